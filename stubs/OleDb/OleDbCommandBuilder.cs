// Stands in for Jet OLE DB / System.Data.OleDb: OleDbCommandBuilder. Derives the INSERT, UPDATE and
// DELETE of an OleDbDataAdapter from its SELECT (one table with a primary key); the autonumber column
// is left out of INSERT.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbCommandBuilder : DbCommandBuilder
    {
        public OleDbCommandBuilder()
        {
            QuotePrefix = "[";
            QuoteSuffix = "]";
            // Rows are found by their key. SQLite keeps decimals as floating point, so comparing every
            // column, as Jet did, would miss rows whose values do not convert back exactly.
            ConflictOption = ConflictOption.OverwriteChanges;
        }

        public OleDbCommandBuilder(OleDbDataAdapter adapter)
            : this()
        {
            DataAdapter = adapter;
        }

        public new OleDbDataAdapter DataAdapter
        {
            get { return (OleDbDataAdapter)base.DataAdapter; }
            set { base.DataAdapter = value; }
        }

        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "?";
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            if (adapter == base.DataAdapter)
                ((OleDbDataAdapter)adapter).RowUpdating -= OnRowUpdating;
            else
                ((OleDbDataAdapter)adapter).RowUpdating += OnRowUpdating;
        }

        private void OnRowUpdating(object sender, OleDbRowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
