// Stands in for Jet OLE DB / System.Data.OleDb: OleDbSchemaGuid, the schema rowsets asked of
// OleDbConnection.GetOleDbSchemaTable (the program asks only for Tables).
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
