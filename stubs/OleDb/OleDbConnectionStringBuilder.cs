// Stands in for Jet OLE DB / System.Data.OleDb: OleDbConnectionStringBuilder, the keyword/value
// form of a connection string.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbConnectionStringBuilder : DbConnectionStringBuilder
    {
        public OleDbConnectionStringBuilder()
        {
        }

        public OleDbConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }
    }
}
