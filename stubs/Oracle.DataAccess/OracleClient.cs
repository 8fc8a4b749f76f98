// Stand-in for Oracle's ODP.NET (Oracle.DataAccess), which can't be had here: only the members that
// the application calls, handing on to SQLite through Mono.Data.Sqlite. The data source name of a
// connection string (a TNS alias such as CORE) resolves through the appSetting of that name to the
// SQLite file. What the application's SQL needs from Oracle and SQLite lacks is supplied here: a
// sequence (SEQ.NEXTVAL, kept in a table SEQ(LAST_NUMBER)) and the dd/MM/yyyy date format.
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Oracle.DataAccess.Types;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string connectionString;

        public OracleConnection() { }

        public OracleConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                string alias = (string)new DbConnectionStringBuilder { ConnectionString = value }["Data Source"];
                Inner.ConnectionString = "Data Source=" + (ConfigurationManager.AppSettings[alias] ?? alias);
            }
        }

        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner.State; } }
        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Inner.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new OracleCommand(null, this); }
        protected override DbProviderFactory DbProviderFactory { get { return OracleClientFactory.Instance; } }
    }

    public class OracleCommand : DbCommand, ICloneable
    {
        private SqliteCommand inner = new SqliteCommand();
        private OracleConnection connection;

        public OracleCommand() { }

        public OracleCommand(string commandText, OracleConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        /// <summary>Parameters are always bound by their names here.</summary>
        public bool BindByName { get; set; }

        public new OracleParameterCollection Parameters { get { return new OracleParameterCollection(inner.Parameters); } }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return inner.CommandTimeout; } set { inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return inner.CommandType; } set { inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return inner.UpdatedRowSource; } set { inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return inner.Parameters; } }
        protected override DbTransaction DbTransaction { get { return inner.Transaction; } set { inner.Transaction = (SqliteTransaction)value; } }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (OracleConnection)value;
                inner.Connection = connection == null ? null : connection.Inner;
            }
        }

        public override void Cancel() { inner.Cancel(); }
        public override void Prepare() { }
        /// <summary>
        /// The parameter made here is a SqliteParameter, where ODP.NET would give an
        /// OracleParameter.
        /// </summary>
        protected override DbParameter CreateDbParameter() { return inner.CreateParameter(); }
        public override int ExecuteNonQuery() { return Sqlite().ExecuteNonQuery(); }
        public override object ExecuteScalar() { return Sqlite().ExecuteScalar(); }
        public new OracleDataReader ExecuteReader() { return new OracleDataReader(Sqlite().ExecuteReader()); }
        /// <summary>
        /// Calls through DbCommand, as Entity Framework makes, get SQLite's own reader here,
        /// whereas ODP.NET returns an OracleDataReader.
        /// </summary>
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return Sqlite().ExecuteReader(behavior); }

        public object Clone()
        {
            return new OracleCommand { CommandText = CommandText, inner = (SqliteCommand)inner.Clone() };
        }

        /// <summary>
        /// The SQLite command for this text: each SEQ.NEXTVAL first advances the sequence SEQ, then
        /// reads its new number.
        /// </summary>
        internal SqliteCommand Sqlite()
        {
            // This differs from Oracle, which advances a sequence once per row and gives every
            // NEXTVAL in a statement the same value. Here the table advances once per occurrence
            // in the text, on each execution, and every row reads the same final number. For
            // example, two occurrences add 2, and both read the new value.
            inner.CommandText = Regex.Replace(CommandText, @"(\w+)\.NEXTVAL", m =>
            {
                using (SqliteCommand next = new SqliteCommand("UPDATE " + m.Groups[1].Value + " SET LAST_NUMBER = LAST_NUMBER + 1", inner.Connection, inner.Transaction))
                    next.ExecuteNonQuery();
                return "(SELECT LAST_NUMBER FROM " + m.Groups[1].Value + ")";
            }, RegexOptions.IgnoreCase);
            return inner;
        }
    }

    public class OracleParameter
    {
        public OracleParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        /// <summary>
        /// Name and value are fixed when the parameter is constructed, whereas ODP.NET's
        /// OracleParameter lets both be set afterwards.
        /// </summary>
        public string ParameterName { get; private set; }
        public object Value { get; private set; }
    }

    public class OracleParameterCollection
    {
        private readonly SqliteParameterCollection inner;

        internal OracleParameterCollection(SqliteParameterCollection inner)
        {
            this.inner = inner;
        }

        public OracleParameter Add(OracleParameter parameter)
        {
            inner.Add(new SqliteParameter(parameter.ParameterName, OracleDate.FromText(parameter.Value)));
            return parameter;
        }

        public OracleParameter Add(string parameterName, object value)
        {
            return Add(new OracleParameter(parameterName, value));
        }
    }

    public class OracleDataReader : IDisposable
    {
        private readonly DbDataReader inner;

        internal OracleDataReader(DbDataReader inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Only forward reading and access by column name are offered, whereas ODP.NET's reader is
        /// a full DbDataReader with typed getters and FieldCount.
        /// </summary>
        public bool Read() { return inner.Read(); }
        public object this[string name] { get { return inner[name]; } }
        public void Dispose() { inner.Dispose(); }
    }

    public class OracleDataAdapter
    {
        internal readonly SqliteDataAdapter Inner;

        public OracleDataAdapter(string selectCommandText, OracleConnection connection)
        {
            Inner = new SqliteDataAdapter(new SqliteCommand(selectCommandText, connection.Inner));
        }

        public MissingSchemaAction MissingSchemaAction { get { return Inner.MissingSchemaAction; } set { Inner.MissingSchemaAction = value; } }
        public int Fill(DataSet dataSet, string srcTable) { return Inner.Fill(dataSet, srcTable); }
        public int Update(DataSet dataSet, string srcTable) { return Inner.Update(dataSet, srcTable); }
    }

    public class OracleCommandBuilder
    {
        private readonly SqliteCommandBuilder inner;

        public OracleCommandBuilder(OracleDataAdapter adapter)
        {
            inner = new SqliteCommandBuilder(adapter.Inner);
        }
    }

    /// <summary>
    /// The provider factory that Web.config registers under Oracle.DataAccess.Client, with the Entity
    /// Framework store provider as its service.
    /// </summary>
    public sealed class OracleClientFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly OracleClientFactory Instance = new OracleClientFactory();

        static OracleClientFactory()
        {
            // Mono's System.Data.Entity asks for the schemas it lacks through this event.
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) =>
                typeof(OracleClientFactory).Assembly.GetManifestResourceNames().Contains(args.Name) ? typeof(OracleClientFactory).Assembly : null;
        }

        public override DbConnection CreateConnection() { return new OracleConnection(); }
        public override DbCommand CreateCommand() { return new OracleCommand(); }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(System.Data.Common.DbProviderServices) ? OracleProviderServices.Instance : null;
        }
    }
}

namespace Oracle.DataAccess.Types
{
    public static class OracleDate
    {
        /// <summary>
        /// Text in the database's date format (dd/MM/yyyy) becomes a date, as Oracle converts it when
        /// it is bound into a DATE column; any other value is kept.
        /// </summary>
        public static object FromText(object value)
        {
            DateTime date;
            string text = value as string;
            return text != null && DateTime.TryParseExact(text, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date) ? date : value;
        }
    }
}
