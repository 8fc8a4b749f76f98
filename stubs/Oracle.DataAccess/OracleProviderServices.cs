// Part of the ODP.NET stand-in (see OracleClient.cs): the Entity Framework store provider, turning
// the command trees of the application's queries and changes into SQLite's SQL.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.Globalization;
using System.Linq;
using System.Xml;
using Mono.Data.Sqlite;

namespace Oracle.DataAccess.Client
{
    internal class OracleProviderServices : DbProviderServices
    {
        internal static readonly OracleProviderServices Instance = new OracleProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            OracleCommand command = new OracleCommand();
            command.CommandText = new SqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }

        /// <summary>
        /// The token is fixed whatever the connection, whereas ODP.NET's provider derives it from
        /// the server version.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "11g"; }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return new OracleProviderManifest(); }
    }

    internal class OracleProviderManifest : DbXmlEnabledProviderManifest
    {
        public OracleProviderManifest()
            : base(XmlReader.Create(typeof(OracleProviderManifest).Assembly.GetManifestResourceStream("ProviderManifest.xml"))) { }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            // Only the kind is used, so length, precision and other facets of the EDM type are
            // dropped. Every kind other than String and DateTime maps to number.
            string name = kind == PrimitiveTypeKind.String ? "varchar2" : kind == PrimitiveTypeKind.DateTime ? "date" : "number";
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every request for provider information throws, whereas ODP.NET's provider returns
            // its store schema definitions here.
            throw new NotSupportedException(informationType);
        }
    }

    /// <summary>
    /// Each relational node becomes a SELECT over its input as a subquery named by the node's
    /// variable; values of changes are bound as parameters.
    /// </summary>
    internal class SqlGenerator
    {
        private readonly OracleCommand command;
        private bool unqualified;

        public SqlGenerator(OracleCommand command)
        {
            this.command = command;
        }

        public string Generate(DbCommandTree tree)
        {
            foreach (KeyValuePair<string, TypeUsage> parameter in tree.Parameters)
                command.Parameters.Add(parameter.Key, null);
            DbQueryCommandTree query = tree as DbQueryCommandTree;
            if (query != null)
                return Select(query.Query);
            DbModificationCommandTree change = (DbModificationCommandTree)tree;
            string table = Quote(((DbScanExpression)change.Target.Expression).Target.Name);
            unqualified = true;
            DbInsertCommandTree insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                IEnumerable<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>();
                return "INSERT INTO " + table + " (" + string.Join(", ", clauses.Select(c => Scalar(c.Property))) + ") VALUES ("
                    + string.Join(", ", clauses.Select(c => Scalar(c.Value))) + ")";
            }
            DbUpdateCommandTree update = tree as DbUpdateCommandTree;
            if (update != null)
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Scalar(c.Property) + " = " + Scalar(c.Value)))
                    + " WHERE " + Scalar(update.Predicate);
            return "DELETE FROM " + table + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        private string Select(DbExpression e)
        {
            DbScanExpression scan = e as DbScanExpression;
            if (scan != null)
                return "SELECT * FROM " + Quote(scan.Target.Name);
            DbFilterExpression filter = e as DbFilterExpression;
            if (filter != null)
                return "SELECT * FROM " + From(filter.Input) + " WHERE " + Scalar(filter.Predicate);
            DbProjectExpression project = e as DbProjectExpression;
            if (project != null)
            {
                DbNewInstanceExpression row = (DbNewInstanceExpression)project.Projection;
                IEnumerable<string> columns = ((RowType)row.ResultType.EdmType).Properties.Select((p, i) => Scalar(row.Arguments[i]) + " AS " + Quote(p.Name));
                return "SELECT " + string.Join(", ", columns) + " FROM " + From(project.Input);
            }
            DbSortExpression sort = e as DbSortExpression;
            if (sort != null)
                return "SELECT * FROM " + From(sort.Input) + " ORDER BY "
                    + string.Join(", ", sort.SortOrder.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
            DbLimitExpression limit = e as DbLimitExpression;
            if (limit != null)
                return "SELECT * FROM (" + Select(limit.Argument) + ") LIMIT " + Scalar(limit.Limit);
            // Joins, grouping, skip and any other node kinds throw here, though ODP.NET's provider
            // translates them into SQL.
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private string From(DbExpressionBinding input)
        {
            return "(" + Select(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        private string Scalar(DbExpression e)
        {
            DbPropertyExpression property = e as DbPropertyExpression;
            if (property != null)
                return (unqualified ? "" : Scalar(property.Instance) + ".") + Quote(property.Property.Name);
            if (e is DbVariableReferenceExpression)
                return Quote(((DbVariableReferenceExpression)e).VariableName);
            if (e is DbParameterReferenceExpression)
                return "@" + ((DbParameterReferenceExpression)e).ParameterName;
            if (e is DbNullExpression)
                return "NULL";
            DbConstantExpression constant = e as DbConstantExpression;
            if (constant != null)
            {
                if (!unqualified)
                    return constant.Value is string ? "'" + ((string)constant.Value).Replace("'", "''") + "'"
                        : Convert.ToString(constant.Value is bool ? (object)((bool)constant.Value ? 1 : 0) : constant.Value, CultureInfo.InvariantCulture);
                string name = "p" + ((DbCommand)command).Parameters.Count;
                command.Parameters.Add(name, constant.Value);
                return "@" + name;
            }
            DbComparisonExpression comparison = e as DbComparisonExpression;
            if (comparison != null)
                return "(" + Scalar(comparison.Left) + Operators[comparison.ExpressionKind] + Scalar(comparison.Right) + ")";
            DbBinaryExpression binary = e as DbBinaryExpression;
            if (binary != null)
                return "(" + Scalar(binary.Left) + (e is DbAndExpression ? " AND " : " OR ") + Scalar(binary.Right) + ")";
            if (e is DbNotExpression)
                return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
            if (e is DbIsNullExpression)
                return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
            if (e is DbCastExpression)
                return Scalar(((DbCastExpression)e).Argument);
            DbCaseExpression choice = e as DbCaseExpression;
            if (choice != null)
                return "(CASE" + string.Concat(choice.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(choice.Then[i])))
                    + " ELSE " + Scalar(choice.Else) + " END)";
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }

        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " },
            { DbExpressionKind.LessThan, " < " }, { DbExpressionKind.LessThanOrEquals, " <= " },
            { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
        };

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }
    }
}
