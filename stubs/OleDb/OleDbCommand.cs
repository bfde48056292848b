// Stands in for Jet OLE DB / System.Data.OleDb: OleDbCommand. The Jet SQL text stays as the program
// wrote it; it is turned into SQLite SQL when the command runs (JetSql), and its ? parameters bind by
// position.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand, IJetCatalog
    {
        private string m_commandText = "";
        private OleDbConnection m_connection;
        private OleDbTransaction m_transaction;
        private readonly OleDbParameterCollection m_parameters = new OleDbParameterCollection();
        private int m_commandTimeout = 30;
        private CommandType m_commandType = CommandType.Text;
        private UpdateRowSource m_updatedRowSource = UpdateRowSource.Both;
        private bool m_designTimeVisible = true;

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText)
        {
            CommandText = cmdText;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            m_connection = connection;
        }

        public OleDbCommand(string cmdText, OleDbConnection connection, OleDbTransaction transaction)
        {
            CommandText = cmdText;
            m_connection = connection;
            m_transaction = transaction;
        }

        public override string CommandText
        {
            get { return m_commandText; }
            set { m_commandText = value ?? ""; }
        }

        public override int CommandTimeout
        {
            get { return m_commandTimeout; }
            // Any value is stored, negative ones too; the real OleDbCommand throws
            // ArgumentException for a timeout below zero.
            set { m_commandTimeout = value; }
        }

        /// <summary>
        /// Stored but never read when the command runs: the text is always treated as SQL, unlike
        /// OleDb, which also runs StoredProcedure and TableDirect commands.
        /// </summary>
        public override CommandType CommandType
        {
            get { return m_commandType; }
            set { m_commandType = value; }
        }

        public new OleDbConnection Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
            set { m_connection = (OleDbConnection)value; }
        }

        public new OleDbTransaction Transaction
        {
            get { return m_transaction; }
            set { m_transaction = value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return m_transaction; }
            set { m_transaction = (OleDbTransaction)value; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return m_parameters; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return m_parameters; }
        }

        public override bool DesignTimeVisible
        {
            get { return m_designTimeVisible; }
            set { m_designTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return m_updatedRowSource; }
            set { m_updatedRowSource = value; }
        }

        /// <summary>
        /// Does nothing in this stub; the real OleDbCommand asks the provider to stop a command
        /// that is running.
        /// </summary>
        public override void Cancel()
        {
        }

        /// <summary>
        /// An empty body here, whereas System.Data.OleDb prepares the command at the data source
        /// and throws when no open connection is set.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        public override int ExecuteNonQuery()
        {
            List<string> statements = Translate("ExecuteNonQuery");
            try
            {
                int result = 0;
                foreach (string sql in statements)
                {
                    result = Run(sql);
                }
                return result;
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        private int Run(string sql)
        {
            try
            {
                using (SqliteCommand inner = CreateInner(sql))
                {
                    return inner.ExecuteNonQuery();
                }
            }
            finally
            {
                // Column types read earlier may no longer hold once a table is made, changed or dropped.
                if (JetSql.IsDdl(sql)) m_connection.LayoutChanged();
            }
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader(CommandBehavior.Default))
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public new OleDbDataReader ExecuteReader()
        {
            return ExecuteReader(CommandBehavior.Default);
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            List<string> statements = Translate("ExecuteReader");
            SqliteCommand inner = null;
            try
            {
                for (int i = 0; i < statements.Count - 1; i++)
                {
                    Run(statements[i]);
                }
                string sql = statements[statements.Count - 1];
                inner = CreateInner(sql);
                SqliteDataReader reader = inner.ExecuteReader(behavior & ~CommandBehavior.CloseConnection);
                if (JetSql.IsDdl(sql)) m_connection.LayoutChanged();
                return new OleDbDataReader(m_connection, inner, reader, behavior, sql, this);
            }
            catch (SqliteException e)
            {
                if (inner != null) inner.Dispose();
                throw OleDbException.From(e);
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            return ExecuteReader(behavior);
        }

        /// <summary>
        /// Checks what OLE DB checks before running a command (an open connection, and the connection's
        /// pending transaction on the command), then gives the SQLite statements for the Jet text.
        /// </summary>
        private List<string> Translate(string method)
        {
            if (m_connection == null)
                throw new InvalidOperationException(method + ": Connection property has not been initialized.");
            if (m_connection.State != ConnectionState.Open)
                throw new InvalidOperationException(method + " requires an open and available Connection. The connection's current state is closed.");
            OleDbTransaction pending = m_connection.PendingTransaction;
            if (pending != null && m_transaction == null)
                throw new InvalidOperationException(method + " requires the command to have a transaction when the connection assigned to the command is in a pending local transaction.  The Transaction property of the command has not been initialized.");
            if ((pending != null && m_transaction != pending) || (pending == null && m_transaction != null && m_transaction.IsPending))
                throw new InvalidOperationException("The transaction is either not associated with the current connection or has been completed.");
            try
            {
                return JetSql.Translate(m_commandText, this);
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        private SqliteCommand CreateInner(string sql)
        {
            SqliteCommand inner = m_connection.Inner.CreateCommand();
            inner.CommandText = sql;
            inner.CommandTimeout = m_commandTimeout;
            if (m_connection.PendingTransaction != null) inner.Transaction = m_connection.PendingTransaction.Inner;
            if (JetSql.HasParameters(sql))
            {
                foreach (OleDbParameter p in m_parameters)
                {
                    // Only the value is copied; direction, type and size are dropped, so output
                    // and return-value parameters get nothing back, unlike OleDb, which fills them
                    // in after the command runs.
                    SqliteParameter sp = new SqliteParameter();
                    sp.Value = p.ValueForSqlite();
                    inner.Parameters.Add(sp);
                }
            }
            return inner;
        }

        DataTable IJetCatalog.DescribeQuery(string sql)
        {
            DataTable table = new DataTable();
            table.Columns.Add("ColumnName", typeof(string));
            table.Columns.Add("DataTypeName", typeof(string));
            using (SqliteCommand inner = CreateInner(sql))
            using (SqliteDataReader reader = inner.ExecuteReader(CommandBehavior.SchemaOnly))
            {
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Rows.Add(reader.GetName(i), reader.GetDataTypeName(i) ?? "");
                }
            }
            return table;
        }

        string IJetCatalog.TableSql(string table)
        {
            return m_connection.TableSql(table);
        }

        string IJetCatalog.ColumnDecl(string table, string column)
        {
            return m_connection.ColumnDecl(table, column);
        }
    }
}
