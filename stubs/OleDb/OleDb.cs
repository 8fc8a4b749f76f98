// Stand-in for the Jet OLE DB provider that reads Excel workbooks, which Mono lacks (its
// System.Data.OleDb throws NotImplementedException). Compiled into the web assembly, where these
// types shadow the framework's. It reads the sheet named in "SELECT * FROM [Sheet$]" from the file
// in "Data Source=" with ExcelDataReader: the first row gives the column names (HDR=Yes), dates come
// as DateTime and empty cells as DBNull.
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; private set; }
        public void Open() { }
        public void Close() { }
    }

    public class OleDbCommand : IDisposable
    {
        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public string CommandText { get; private set; }
        public OleDbConnection Connection { get; private set; }
        public void Dispose() { }
    }

    public class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            string file = (string)new DbConnectionStringBuilder { ConnectionString = SelectCommand.Connection.ConnectionString }["Data Source"];
            string sheet = Regex.Match(SelectCommand.CommandText, @"\[(.*)\$\]").Groups[1].Value;
            DataTable table = dataSet.Tables.Add("Table");
            using (Stream stream = File.OpenRead(file))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                while (reader.Name != sheet)
                    if (!reader.NextResult())
                        throw new ArgumentException("No sheet named " + sheet + " in " + file);
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        string name = Convert.ToString(reader.GetValue(i));
                        table.Columns.Add(name == "" || table.Columns.Contains(name) ? "F" + (i + 1) : name, typeof(object));
                    }
                while (reader.Read())
                    table.Rows.Add(Enumerable.Range(0, table.Columns.Count).Select(i => reader.GetValue(i) ?? DBNull.Value).ToArray());
            }
            return table.Rows.Count;
        }

        public void Dispose() { }
    }
}
