// Stands in for Jet OLE DB / System.Data.OleDb: the Jet SQL function Str() the program's SQL calls,
// registered with SQLite.
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Jet's Str(number): the number as text, with a leading space for zero and positive numbers and no
    /// leading zero before the decimal point (Str(500) = " 500", Str(0.25) = " .25", Str(-2) = "-2").
    /// </summary>
    [SqliteFunction(Name = "Str", Arguments = 1, FuncType = FunctionType.Scalar)]
    internal sealed class JetStrFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            object value = args[0];
            if (value == null || value is DBNull) return DBNull.Value;
            double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
            string text = Math.Abs(number).ToString("G15", CultureInfo.InvariantCulture);
            if (text.StartsWith("0.", StringComparison.Ordinal)) text = text.Substring(1);
            return (number < 0 ? "-" : " ") + text;
        }
    }
}
