// Stand-in for ADO (namespace ADODB, COM) as 012's old-version import uses it (RenraTiaO/ImportData.cs,
// ImportRation.cs): a Connection over the Visual FoxPro ODBC driver with SourceType=DBF, i.e. a folder of
// free FoxPro/dBASE tables, and the Recordsets that Execute returns. There is neither COM nor a FoxPro
// ODBC driver here, and no served package reads these files, so this file reads the .dbf tables itself
// (DbfTable below) and runs the small part of FoxPro SQL the import sends:
//   SELECT * | column, ... FROM table [WHERE operand op operand] [ORDER BY column [ASC|DESC]]
//   operands: column, number, 'text', Len(...), Alltrim(...) / Trim(...); op: = <> < <= > >= [NOT] LIKE
// A connection string of any other kind, a missing table or SQL outside that part throws a
// COMException, as ADO reports an error of its provider. Only the members the callers use.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace ADODB
{
    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1,
    }

    public enum CursorLocationEnum
    {
        adUseServer = 2,
        adUseClient = 3,
    }

    public enum ConnectOptionEnum
    {
        adConnectUnspecified = -1,
    }

    public class Connection
    {
        private const int E_FAIL = unchecked((int)0x80004005);
        private const int adErrObjectClosed = unchecked((int)0x800A0E78);
        private const int adErrObjectOpen = unchecked((int)0x800A0E79);

        private string m_connectionString = "";
        private int m_connectionTimeout = 15;
        private CursorLocationEnum m_cursorLocation = CursorLocationEnum.adUseServer;
        private string m_folder;

        public string ConnectionString
        {
            get { return m_connectionString; }
            set
            {
                if (m_folder != null)
                    throw new COMException("Operation is not allowed when the object is open.", adErrObjectOpen);
                m_connectionString = value == null ? "" : value;
            }
        }

        /// <summary>
        /// This value is stored but never read here; in ADO it limits how long Open waits for the
        /// connection.
        /// </summary>
        public int ConnectionTimeout
        {
            get { return m_connectionTimeout; }
            set { m_connectionTimeout = value; }
        }

        /// <summary>Kept for the caller: the records are always read whole, as a client cursor does.</summary>
        public CursorLocationEnum CursorLocation
        {
            get { return m_cursorLocation; }
            set { m_cursorLocation = value; }
        }

        /// <summary>An ObjectStateEnum value.</summary>
        public int State
        {
            get { return (int)(m_folder != null ? ObjectStateEnum.adStateOpen : ObjectStateEnum.adStateClosed); }
        }

        /// <summary>
        /// Opens the source the connection string names (the argument when not empty, else
        /// ConnectionString). Only SourceType=DBF with an existing SourceDB folder can be read.
        /// </summary>
        public void Open(string connectionString, string userId, string password, int options)
        {
            // userId, password and options are never read here, unlike ADO, which passes the user
            // and password to the provider and uses options for asynchronous opening.
            if (m_folder != null)
                throw new COMException("Operation is not allowed when the object is open.", adErrObjectOpen);
            if (!string.IsNullOrEmpty(connectionString))
                m_connectionString = connectionString;
            Dictionary<string, string> keys = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string part in m_connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq > 0)
                    keys[part.Substring(0, eq).Trim()] = part.Substring(eq + 1).Trim();
            }
            string sourceType, sourceDb;
            keys.TryGetValue("SourceType", out sourceType);
            keys.TryGetValue("SourceDB", out sourceDb);
            if (!string.Equals(sourceType, "DBF", StringComparison.OrdinalIgnoreCase) || string.IsNullOrEmpty(sourceDb))
                throw new COMException("[ODBC Driver Manager] Data source name not found and no default driver specified", E_FAIL);
            string folder = sourceDb.Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(folder))
                throw new COMException("[Visual FoxPro ODBC Driver] Invalid path or file name: " + sourceDb, E_FAIL);
            m_folder = folder;
        }

        public void Close()
        {
            if (m_folder == null)
                throw new COMException("Operation is not allowed when the object is closed.", adErrObjectClosed);
            m_folder = null;
        }

        /// <summary>Runs a SELECT (the part of FoxPro SQL at the top of this file) and returns its records.</summary>
        public Recordset Execute(string commandText, out object recordsAffected, int options)
        {
            if (m_folder == null)
                throw new COMException("Operation is not allowed when the object is closed.", adErrObjectClosed);
            // options is not read here; in ADO it tells how commandText is to be taken (adCmdText,
            // adCmdTable and so on).
            recordsAffected = 0;
            return new Recordset(DbfSelect.Run(m_folder, commandText));
        }
    }

    public class ConnectionClass : Connection
    {
    }

    /// <summary>The records a query returned, read forward from the first.</summary>
    public class Recordset
    {
        private DataTable m_table;
        private int m_position;
        private readonly Fields m_fields;

        internal Recordset(DataTable table)
        {
            m_table = table;
            m_fields = new Fields(this);
        }

        internal DataTable Table
        {
            get
            {
                if (m_table == null)
                    throw new COMException("Operation is not allowed when the object is closed.", unchecked((int)0x800A0E78));
                return m_table;
            }
        }

        internal DataRow Current
        {
            get
            {
                if (EOF)
                    throw new COMException("Either BOF or EOF is True, or the current record has been deleted.", unchecked((int)0x800A0BCD));
                return Table.Rows[m_position];
            }
        }

        public bool EOF
        {
            get { return m_position >= Table.Rows.Count; }
        }

        /// <summary>
        /// This gives the full count whatever the cursor location, whereas ADO gives -1 for a
        /// forward-only server-side cursor, where the count is not known.
        /// </summary>
        public int RecordCount
        {
            get { return Table.Rows.Count; }
        }

        public Fields Fields
        {
            get { return m_fields; }
        }

        public void MoveNext()
        {
            if (EOF)
                throw new COMException("Either BOF or EOF is True, or the current record has been deleted.", unchecked((int)0x800A0BCD));
            m_position++;
        }

        public void Close()
        {
            Table.Dispose();
            m_table = null;
        }

        /// <summary>Value of the named field (or field number) in the current record.</summary>
        public object get_Collect(object index)
        {
            return m_fields[index].Value;
        }
    }

    public class Fields
    {
        private readonly Recordset m_recordset;

        internal Fields(Recordset recordset)
        {
            m_recordset = recordset;
        }

        public int Count
        {
            get { return m_recordset.Table.Columns.Count; }
        }

        /// <summary>The field by name (any case) or by number from 0.</summary>
        public Field this[object index]
        {
            get
            {
                DataColumnCollection columns = m_recordset.Table.Columns;
                DataColumn column = index is string ? columns[(string)index] : columns[Convert.ToInt32(index)];
                if (column == null)
                    throw new COMException("Item cannot be found in the collection corresponding to the requested name or ordinal.", unchecked((int)0x800A0CC1));
                return new Field(m_recordset, column);
            }
        }
    }

    public class Field
    {
        private readonly Recordset m_recordset;
        private readonly DataColumn m_column;

        internal Field(Recordset recordset, DataColumn column)
        {
            m_recordset = recordset;
            m_column = column;
        }

        /// <summary>The field's value in the current record (DBNull for a null).</summary>
        public object Value
        {
            get { return m_recordset.Current[m_column]; }
        }
    }

    /// <summary>Reads one FoxPro/dBASE table file into a DataTable.</summary>
    internal static class DbfTable
    {
        internal static DataTable Read(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length < 32)
                throw new InvalidDataException("Not a table: " + fileName);
            int recordCount = BitConverter.ToInt32(data, 4);
            int headerLength = BitConverter.ToUInt16(data, 8);
            int recordLength = BitConverter.ToUInt16(data, 10);
            Encoding encoding = EncodingOf(data[29]);

            DataTable table = new DataTable(Path.GetFileNameWithoutExtension(fileName));
            List<char> types = new List<char>();
            List<int> offsets = new List<int>();
            List<int> lengths = new List<int>();
            List<int> decimals = new List<int>();
            int offset = 1;
            for (int pos = 32; pos + 32 <= headerLength && data[pos] != 0x0D; pos += 32)
            {
                int nameEnd = Array.IndexOf(data, (byte)0, pos, 11);
                string name = Encoding.ASCII.GetString(data, pos, (nameEnd < 0 ? pos + 11 : nameEnd) - pos);
                char type = char.ToUpperInvariant((char)data[pos + 11]);
                int length = data[pos + 16];
                int dec = data[pos + 17];
                types.Add(type);
                offsets.Add(offset);
                lengths.Add(length);
                decimals.Add(dec);
                offset += length;
                table.Columns.Add(name, ColumnType(type, dec));
            }

            table.BeginLoadData();
            for (int r = 0; r < recordCount; r++)
            {
                int start = headerLength + r * recordLength;
                if (start + recordLength > data.Length)
                    break;
                // Deleted records are skipped here whatever the connection string says; the Visual
                // FoxPro driver shows them when Deleted=No.
                if (data[start] == (byte)'*')
                    continue;   // marked deleted (Deleted=Yes hides these)
                object[] values = new object[types.Count];
                for (int f = 0; f < types.Count; f++)
                    values[f] = FieldValue(data, start + offsets[f], lengths[f], types[f], encoding);
                table.Rows.Add(values);
            }
            table.EndLoadData();
            table.AcceptChanges();
            return table;
        }

        // Code page by the language-driver byte; Chinese (936) when the file names none.
        private static Encoding EncodingOf(byte driver)
        {
            switch (driver)
            {
                case 0x01: return Encoding.GetEncoding(437);
                case 0x02: return Encoding.GetEncoding(850);
                case 0x03: return Encoding.GetEncoding(1252);
                case 0x78: return Encoding.GetEncoding(950);
                case 0x7A: return Encoding.GetEncoding(936);
                default: return Encoding.GetEncoding(936);
            }
        }

        private static Type ColumnType(char type, int dec)
        {
            switch (type)
            {
                case 'N':
                case 'F':
                case 'Y':
                    return typeof(decimal);
                case 'I':
                    return typeof(int);
                case 'B':
                    return typeof(double);
                case 'L':
                    return typeof(bool);
                case 'D':
                case 'T':
                    return typeof(DateTime);
                default:
                    return typeof(string);
            }
        }

        private static object FieldValue(byte[] data, int pos, int length, char type, Encoding encoding)
        {
            switch (type)
            {
                case 'C':
                    return encoding.GetString(data, pos, length);
                case 'N':
                case 'F':
                    {
                        string text = Encoding.ASCII.GetString(data, pos, length).Trim();
                        decimal value;
                        if (text.Length == 0)
                            return 0m;
                        if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                            return value;
                        return DBNull.Value;    // overflow marks (****) and the like
                    }
                case 'I':
                    return BitConverter.ToInt32(data, pos);
                case 'Y':
                    return BitConverter.ToInt64(data, pos) / 10000m;
                case 'B':
                    return BitConverter.ToDouble(data, pos);
                case 'L':
                    {
                        char c = (char)data[pos];
                        if (c == '?' || c == ' ')
                            return DBNull.Value;
                        return c == 'T' || c == 't' || c == 'Y' || c == 'y';
                    }
                case 'D':
                    {
                        string text = Encoding.ASCII.GetString(data, pos, length).Trim();
                        DateTime date;
                        if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                            return date;
                        return DBNull.Value;
                    }
                case 'T':
                    {
                        int julian = BitConverter.ToInt32(data, pos);
                        int ms = BitConverter.ToInt32(data, pos + 4);
                        if (julian == 0)
                            return DBNull.Value;
                        // Julian day 2440588 is 1970-01-01.
                        return new DateTime(1970, 1, 1).AddDays(julian - 2440588).AddMilliseconds(ms);
                    }
                // Memo fields come back as DBNull here, unlike the Visual FoxPro driver, which
                // returns their text.
                default:
                    return DBNull.Value;    // memo and general fields live in a separate file not read here
            }
        }
    }

    /// <summary>Runs the part of FoxPro SQL named at the top of this file over the folder's tables.</summary>
    internal static class DbfSelect
    {
        private static readonly Regex s_select = new Regex(
            @"^\s*SELECT\s+(?<cols>.+?)\s+FROM\s+(?<table>[^\s,]+)(\s+WHERE\s+(?<where>.+?))?(\s+ORDER\s+BY\s+(?<order>\w+)(\s+(?<dir>ASC|DESC))?)?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex s_condition = new Regex(
            @"^(?<left>.+?)\s*(?<op>\bNOT\s+LIKE\b|\bLIKE\b|<>|<=|>=|!=|=|<|>)\s*(?<right>.+)$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        internal static DataTable Run(string folder, string sql)
        {
            Match m = s_select.Match(sql);
            if (!m.Success)
                throw Unsupported(sql);
            string tableName = m.Groups["table"].Value;
            string file = FindTableFile(folder, tableName);
            if (file == null)
                throw new COMException("[Visual FoxPro ODBC Driver] File '" + tableName + ".dbf' does not exist.", unchecked((int)0x80004005));
            DataTable source = DbfTable.Read(file);

            List<DataRow> rows = new List<DataRow>();
            Func<DataRow, bool> where = m.Groups["where"].Success ? Condition(m.Groups["where"].Value, source, sql) : null;
            foreach (DataRow row in source.Rows)
                if (where == null || where(row))
                    rows.Add(row);

            if (m.Groups["order"].Success)
            {
                DataColumn key = Column(source, m.Groups["order"].Value, sql);
                bool desc = string.Equals(m.Groups["dir"].Value, "DESC", StringComparison.OrdinalIgnoreCase);
                List<DataRow> byPosition = new List<DataRow>(rows);
                rows.Sort(delegate (DataRow a, DataRow b)
                {
                    int c = CompareValues(a[key], b[key]);
                    if (desc)
                        c = -c;
                    return c != 0 ? c : byPosition.IndexOf(a).CompareTo(byPosition.IndexOf(b));
                });
            }

            List<DataColumn> columns = new List<DataColumn>();
            string cols = m.Groups["cols"].Value.Trim();
            if (cols == "*")
                foreach (DataColumn c in source.Columns)
                    columns.Add(c);
            else
                foreach (string name in cols.Split(','))
                    columns.Add(Column(source, name.Trim(), sql));

            DataTable result = new DataTable(source.TableName);
            foreach (DataColumn c in columns)
                result.Columns.Add(c.ColumnName, c.DataType);
            foreach (DataRow row in rows)
            {
                object[] values = new object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                    values[i] = row[columns[i]];
                result.Rows.Add(values);
            }
            result.AcceptChanges();
            source.Dispose();
            return result;
        }

        private static string FindTableFile(string folder, string tableName)
        {
            string wanted = tableName.EndsWith(".dbf", StringComparison.OrdinalIgnoreCase) ? tableName : tableName + ".dbf";
            foreach (string file in Directory.GetFiles(folder))
                if (string.Equals(Path.GetFileName(file), wanted, StringComparison.OrdinalIgnoreCase))
                    return file;
            return null;
        }

        private static DataColumn Column(DataTable table, string name, string sql)
        {
            DataColumn column = table.Columns[name];
            if (column == null)
                throw new COMException("[Visual FoxPro ODBC Driver] SQL: Column '" + name.ToUpperInvariant() + "' is not found.", unchecked((int)0x80004005));
            return column;
        }

        private static Func<DataRow, bool> Condition(string text, DataTable table, string sql)
        {
            Match m = s_condition.Match(text.Trim());
            if (!m.Success)
                throw Unsupported(sql);
            Func<DataRow, object> left = Operand(m.Groups["left"].Value.Trim(), table, sql);
            Func<DataRow, object> right = Operand(m.Groups["right"].Value.Trim(), table, sql);
            string op = Regex.Replace(m.Groups["op"].Value.ToUpperInvariant(), @"\s+", " ");
            if (op == "LIKE" || op == "NOT LIKE")
            {
                bool not = op == "NOT LIKE";
                return delegate (DataRow row)
                {
                    object l = left(row), r = right(row);
                    if (l is DBNull || r is DBNull)
                        return false;
                    return Like(l.ToString(), r.ToString()) != not;
                };
            }
            return delegate (DataRow row)
            {
                object l = left(row), r = right(row);
                if (l is DBNull || r is DBNull)
                    return false;
                int c = CompareValues(l, r);
                switch (op)
                {
                    case "=": return c == 0;
                    case "<>":
                    case "!=": return c != 0;
                    case "<": return c < 0;
                    case "<=": return c <= 0;
                    case ">": return c > 0;
                    default: return c >= 0;
                }
            };
        }

        private static Func<DataRow, object> Operand(string text, DataTable table, string sql)
        {
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
            {
                string literal = text.Substring(1, text.Length - 2);
                return delegate { return literal; };
            }
            decimal number;
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return delegate { return number; };
            Match call = Regex.Match(text, @"^(?<fn>\w+)\s*\((?<arg>.*)\)$", RegexOptions.Singleline);
            if (call.Success)
            {
                Func<DataRow, object> arg = Operand(call.Groups["arg"].Value.Trim(), table, sql);
                switch (call.Groups["fn"].Value.ToUpperInvariant())
                {
                    case "LEN":
                        return delegate (DataRow row)
                        {
                            object v = arg(row);
                            return v is DBNull ? (object)DBNull.Value : (decimal)v.ToString().Length;
                        };
                    case "ALLTRIM":
                        return delegate (DataRow row)
                        {
                            object v = arg(row);
                            return v is DBNull ? v : v.ToString().Trim();
                        };
                    case "TRIM":
                    case "RTRIM":
                        return delegate (DataRow row)
                        {
                            object v = arg(row);
                            return v is DBNull ? v : v.ToString().TrimEnd();
                        };
                }
                throw Unsupported(sql);
            }
            DataColumn column = Column(table, text, sql);
            return delegate (DataRow row) { return row[column]; };
        }

        // Numbers compare as numbers; anything else compares as text, character by character
        // (Collate=Machine), with trailing blanks ignored as FoxPro does.
        private static int CompareValues(object a, object b)
        {
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            if (a is DBNull || b is DBNull)
                return (a is DBNull ? 0 : 1) - (b is DBNull ? 0 : 1);
            if (a is DateTime && b is DateTime)
                return ((DateTime)a).CompareTo((DateTime)b);
            return string.CompareOrdinal(a.ToString().TrimEnd(), b.ToString().TrimEnd());
        }

        private static bool IsNumber(object value)
        {
            return value is decimal || value is int || value is double;
        }

        // % matches any run of characters, _ one character.
        private static bool Like(string value, string pattern)
        {
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in pattern)
            {
                if (c == '%')
                    regex.Append(".*");
                else if (c == '_')
                    regex.Append('.');
                else
                    regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append("$");
            return Regex.IsMatch(value.TrimEnd(), regex.ToString(), RegexOptions.Singleline);
        }

        private static COMException Unsupported(string sql)
        {
            return new COMException("[Visual FoxPro ODBC Driver] SQL statement not handled here: " + sql, unchecked((int)0x80004005));
        }
    }
}
