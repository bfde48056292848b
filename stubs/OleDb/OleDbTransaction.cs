// Stands in for Jet OLE DB / System.Data.OleDb: OleDbTransaction, a transaction of one connection
// (an SQLite transaction underneath).
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbTransaction : DbTransaction
    {
        private readonly OleDbConnection m_connection;
        private readonly IsolationLevel m_isolationLevel;
        private SqliteTransaction m_inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner, IsolationLevel isolationLevel)
        {
            m_connection = connection;
            m_inner = inner;
            m_isolationLevel = isolationLevel;
        }

        public new OleDbConnection Connection
        {
            get { return m_connection; }
        }

        protected override DbConnection DbConnection
        {
            get { return m_connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return m_isolationLevel; }
        }

        internal bool IsPending
        {
            get { return m_inner != null; }
        }

        internal SqliteTransaction Inner
        {
            get { return m_inner; }
        }

        public override void Commit()
        {
            SqliteTransaction inner = Complete();
            try
            {
                inner.Commit();
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        public override void Rollback()
        {
            SqliteTransaction inner = Complete();
            try
            {
                inner.Rollback();
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        private SqliteTransaction Complete()
        {
            if (m_inner == null)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            SqliteTransaction inner = m_inner;
            m_inner = null;
            if (m_connection.PendingTransaction == this) m_connection.PendingTransaction = null;
            return inner;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_inner != null) Rollback();
            base.Dispose(disposing);
        }
    }
}
