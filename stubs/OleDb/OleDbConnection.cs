// Stands in for Jet OLE DB / System.Data.OleDb: OleDbConnection. A Jet connection string's Data Source
// is the SQLite file (Mono.Data.Sqlite); Provider, password and the other Jet keys are ignored.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : DbConnection
    {
        private string m_connectionString = "";
        private SqliteConnection m_inner;
        private OleDbTransaction m_transaction;
        // Declared column types per table (lower-case names), read lazily and dropped on layout changes.
        private readonly Dictionary<string, Dictionary<string, string>> m_columns = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetStrFunction));
        }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            m_connectionString = connectionString ?? "";
        }

        public override string ConnectionString
        {
            get { return m_connectionString; }
            // Taken as is, even while open; System.Data.OleDb refuses a new string on an open
            // connection and throws when no Provider is named.
            set { m_connectionString = value ?? ""; }
        }

        public override string Database
        {
            get { return ""; }
        }

        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
                builder.ConnectionString = m_connectionString;
                object source;
                return builder.TryGetValue("Data Source", out source) ? Convert.ToString(source) : "";
            }
        }

        /// <summary>
        /// A fixed value, returned even while closed; the real property reports the provider's
        /// version and throws when the connection is closed.
        /// </summary>
        public override string ServerVersion
        {
            get { return "04.00.0000"; }
        }

        public override ConnectionState State
        {
            get { return m_inner != null ? ConnectionState.Open : ConnectionState.Closed; }
        }

        internal SqliteConnection Inner
        {
            get { return m_inner; }
        }

        internal OleDbTransaction PendingTransaction
        {
            get { return m_transaction; }
            set { m_transaction = value; }
        }

        public override void Open()
        {
            if (m_inner != null)
                throw new InvalidOperationException("The connection was not closed. The connection's current state is open.");
            string path = DataSource;
            if (Path.DirectorySeparatorChar == '/') path = path.Replace('\\', '/');
            if (path.Length == 0 || !File.Exists(path))
                throw new OleDbException(string.Format("Could not find file '{0}'.", path), OleDbException.E_FAIL, null);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = path;
            builder.FailIfMissing = true;
            SqliteConnection inner = new SqliteConnection(builder.ToString());
            try
            {
                inner.Open();
            }
            catch (SqliteException e)
            {
                inner.Dispose();
                throw OleDbException.From(e);
            }
            m_inner = inner;
            m_columns.Clear();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (m_inner == null) return;
            if (m_transaction != null)
            {
                m_transaction.Rollback();
            }
            m_inner.Close();
            m_inner.Dispose();
            m_inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new OleDbTransaction BeginTransaction()
        {
            return BeginTransaction(IsolationLevel.ReadCommitted);
        }

        public new OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return (OleDbTransaction)BeginDbTransaction(isolationLevel);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The asked-for level is only recorded on the OleDbTransaction, and SQLite always gets
            // ReadCommitted; the real provider asks the data source for that level and fails when
            // it is not supported.
            if (m_inner == null)
                throw new InvalidOperationException("BeginTransaction requires an open and available Connection. The connection's current state is closed.");
            if (m_transaction != null)
                throw new InvalidOperationException("OleDbConnection does not support parallel transactions.");
            // Jet takes its locks as it goes, like SQLite's deferred transaction.
            m_transaction = new OleDbTransaction(this, m_inner.BeginTransaction(IsolationLevel.ReadCommitted), isolationLevel);
            return m_transaction;
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand("", this);
        }

        protected override DbCommand CreateDbCommand()
        {
            return CreateCommand();
        }

        /// <summary>
        /// Schema rowsets; the program asks only for OleDbSchemaGuid.Tables with the restrictions
        /// {catalog, schema, table name, table type}.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (m_inner == null)
                throw new InvalidOperationException("GetOleDbSchemaTable requires an open and available Connection. The connection's current state is closed.");
            // Any other rowset throws here, though System.Data.OleDb serves many schema rowsets
            // such as Columns and Indexes.
            if (schema != OleDbSchemaGuid.Tables)
                throw new ArgumentException("The schema Guid is not supported.", "schema");
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG", typeof(string));
            table.Columns.Add("TABLE_SCHEMA", typeof(string));
            table.Columns.Add("TABLE_NAME", typeof(string));
            table.Columns.Add("TABLE_TYPE", typeof(string));
            table.Columns.Add("TABLE_GUID", typeof(Guid));
            table.Columns.Add("DESCRIPTION", typeof(string));
            table.Columns.Add("TABLE_PROPID", typeof(long));
            table.Columns.Add("DATE_CREATED", typeof(DateTime));
            table.Columns.Add("DATE_MODIFIED", typeof(DateTime));
            string name = restrictions != null && restrictions.Length > 2 ? restrictions[2] as string : null;
            string type = restrictions != null && restrictions.Length > 3 ? restrictions[3] as string : null;
            using (SqliteCommand cmd = m_inner.CreateCommand())
            {
                cmd.CommandText = "SELECT name, type FROM sqlite_master WHERE type IN ('table','view') ORDER BY name";
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string tableName = reader.GetString(0);
                        string tableType = reader.GetString(1) == "view" ? "VIEW"
                            : tableName.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : "TABLE";
                        if (name != null && !string.Equals(name, tableName, StringComparison.OrdinalIgnoreCase)) continue;
                        if (type != null && type != tableType) continue;
                        // The catalog and schema restrictions are ignored, and only the name and
                        // type are filled, so TABLE_GUID, DESCRIPTION and the DATE_CREATED and
                        // DATE_MODIFIED columns stay null, unlike Jet, which gives each table its
                        // dates.
                        DataRow row = table.NewRow();
                        row["TABLE_NAME"] = tableName;
                        row["TABLE_TYPE"] = tableType;
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }

        /// <summary>Declared type of a table's column, or null when the table or column is unknown.</summary>
        internal string ColumnDecl(string table, string column)
        {
            Dictionary<string, string> columns;
            if (!m_columns.TryGetValue(table, out columns))
            {
                columns = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                using (SqliteCommand cmd = m_inner.CreateCommand())
                {
                    cmd.CommandText = "PRAGMA table_info([" + table.Replace("]", "]]") + "])";
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            columns[reader.GetString(1)] = reader.IsDBNull(2) ? "" : reader.GetString(2);
                        }
                    }
                }
                m_columns[table] = columns;
            }
            string decl;
            return columns.TryGetValue(column, out decl) ? decl : null;
        }

        internal string TableSql(string table)
        {
            using (SqliteCommand cmd = m_inner.CreateCommand())
            {
                cmd.CommandText = "SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ? COLLATE NOCASE";
                cmd.Parameters.Add(new SqliteParameter { Value = table });
                return cmd.ExecuteScalar() as string;
            }
        }

        internal void LayoutChanged()
        {
            m_columns.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }
    }
}
