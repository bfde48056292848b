// Stands in for Jet OLE DB / System.Data.OleDb: OleDbDataAdapter, filling DataTables from the Jet
// stand-in and writing them back, with the RowUpdating/RowUpdated events of each written row.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataAdapter : DbDataAdapter, IDbDataAdapter
    {
        private OleDbCommand m_selectCommand;
        private OleDbCommand m_insertCommand;
        private OleDbCommand m_updateCommand;
        private OleDbCommand m_deleteCommand;

        private OleDbRowUpdatingEventHandler m_rowUpdating;

        /// <summary>
        /// A command builder made on this adapter replaces the one made before it, as with Jet.
        /// </summary>
        public event OleDbRowUpdatingEventHandler RowUpdating
        {
            add
            {
                if (m_rowUpdating != null && value.Target is DbCommandBuilder)
                {
                    foreach (Delegate d in m_rowUpdating.GetInvocationList())
                    {
                        if (d.Target is DbCommandBuilder)
                            m_rowUpdating -= (OleDbRowUpdatingEventHandler)d;
                    }
                }
                m_rowUpdating += value;
            }
            remove { m_rowUpdating -= value; }
        }

        public event OleDbRowUpdatedEventHandler RowUpdated;

        public OleDbDataAdapter()
        {
        }

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            m_selectCommand = new OleDbCommand(selectCommandText, selectConnection);
        }

        public new OleDbCommand SelectCommand
        {
            get { return m_selectCommand; }
            set { m_selectCommand = value; }
        }

        public new OleDbCommand InsertCommand
        {
            get { return m_insertCommand; }
            set { m_insertCommand = value; }
        }

        public new OleDbCommand UpdateCommand
        {
            get { return m_updateCommand; }
            set { m_updateCommand = value; }
        }

        public new OleDbCommand DeleteCommand
        {
            get { return m_deleteCommand; }
            set { m_deleteCommand = value; }
        }

        IDbCommand IDbDataAdapter.SelectCommand
        {
            get { return m_selectCommand; }
            set { m_selectCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.InsertCommand
        {
            get { return m_insertCommand; }
            set { m_insertCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.UpdateCommand
        {
            get { return m_updateCommand; }
            set { m_updateCommand = (OleDbCommand)value; }
        }

        IDbCommand IDbDataAdapter.DeleteCommand
        {
            get { return m_deleteCommand; }
            set { m_deleteCommand = (OleDbCommand)value; }
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new OleDbRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new OleDbRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            OleDbRowUpdatingEventHandler handler = m_rowUpdating;
            if (handler != null) handler(this, (OleDbRowUpdatingEventArgs)value);
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            OleDbRowUpdatedEventHandler handler = RowUpdated;
            if (handler != null) handler(this, (OleDbRowUpdatedEventArgs)value);
        }
    }

    public delegate void OleDbRowUpdatingEventHandler(object sender, OleDbRowUpdatingEventArgs e);

    public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);

    public sealed class OleDbRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public OleDbRowUpdatingEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }

        public new OleDbCommand Command
        {
            get { return (OleDbCommand)base.Command; }
            set { base.Command = value; }
        }
    }

    public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(dataRow, command, statementType, tableMapping)
        {
        }

        public new OleDbCommand Command
        {
            get { return (OleDbCommand)base.Command; }
        }
    }
}
