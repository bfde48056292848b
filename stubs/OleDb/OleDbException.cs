// Stands in for Jet OLE DB / System.Data.OleDb: OleDbException, carrying the OLE DB error code
// (HRESULT) Jet gave, e.g. DB_E_INTEGRITYVIOLATION for a duplicate key.
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbException : DbException
    {
        // 0x80040E2F: a value breaks a key, index or integrity rule.
        internal const int DB_E_INTEGRITYVIOLATION = -2147217873;
        // 0x80040E14: the command text has an error.
        internal const int DB_E_ERRORSINCOMMAND = -2147217900;
        // 0x80004005: unspecified error.
        internal const int E_FAIL = -2147467259;

        internal OleDbException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            HResult = errorCode;
        }

        internal static OleDbException From(SqliteException e)
        {
            int code;
            switch (e.ErrorCode)
            {
                case SQLiteErrorCode.Constraint:
                    code = DB_E_INTEGRITYVIOLATION;
                    break;
                case SQLiteErrorCode.Error:
                    code = DB_E_ERRORSINCOMMAND;
                    break;
                default:
                    code = E_FAIL;
                    break;
            }
            return new OleDbException(e.Message, code, e);
        }
    }
}
