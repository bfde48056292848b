// Stands in for Jet OLE DB / System.Data.OleDb: OleDbParameter. Jet binds parameters by position,
// in the order of the ? marks; the names do not count.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter
    {
        private string m_name = "";
        private object m_value;
        private OleDbType m_type;
        private bool m_typeSet;
        private ParameterDirection m_direction = ParameterDirection.Input;
        private string m_sourceColumn = "";
        private DataRowVersion m_sourceVersion = DataRowVersion.Current;

        public OleDbParameter()
        {
        }

        public OleDbParameter(string name, object value)
        {
            m_name = name ?? "";
            m_value = value;
        }

        public OleDbParameter(string name, OleDbType dataType)
        {
            m_name = name ?? "";
            OleDbType = dataType;
        }

        public OleDbType OleDbType
        {
            get { return m_typeSet ? m_type : TypeOfValue(m_value); }
            set
            {
                m_type = value;
                m_typeSet = true;
            }
        }

        public override DbType DbType
        {
            get
            {
                switch (OleDbType)
                {
                    case OleDbType.Boolean: return DbType.Boolean;
                    case OleDbType.TinyInt: return DbType.SByte;
                    case OleDbType.UnsignedTinyInt: return DbType.Byte;
                    case OleDbType.SmallInt: return DbType.Int16;
                    case OleDbType.Integer: return DbType.Int32;
                    case OleDbType.BigInt: return DbType.Int64;
                    case OleDbType.Single: return DbType.Single;
                    case OleDbType.Double: return DbType.Double;
                    case OleDbType.Currency: return DbType.Currency;
                    case OleDbType.Decimal: case OleDbType.Numeric: case OleDbType.VarNumeric: return DbType.Decimal;
                    case OleDbType.Date: case OleDbType.DBDate: case OleDbType.DBTimeStamp: case OleDbType.Filetime: return DbType.DateTime;
                    case OleDbType.DBTime: return DbType.Time;
                    case OleDbType.Guid: return DbType.Guid;
                    case OleDbType.Binary: case OleDbType.VarBinary: case OleDbType.LongVarBinary: return DbType.Binary;
                    case OleDbType.Variant: return DbType.Object;
                    // Every other type gives String here, unsigned integers and the ANSI types
                    // Char and VarChar included; the real parameter gives UInt16, UInt32 or UInt64
                    // for the unsigned ones and AnsiStringFixedLength or AnsiString for Char and
                    // VarChar.
                    default: return DbType.String;
                }
            }
            set
            {
                switch (value)
                {
                    case DbType.Boolean: OleDbType = OleDbType.Boolean; break;
                    case DbType.Byte: OleDbType = OleDbType.UnsignedTinyInt; break;
                    case DbType.SByte: OleDbType = OleDbType.TinyInt; break;
                    case DbType.Int16: OleDbType = OleDbType.SmallInt; break;
                    case DbType.Int32: OleDbType = OleDbType.Integer; break;
                    case DbType.Int64: OleDbType = OleDbType.BigInt; break;
                    case DbType.Single: OleDbType = OleDbType.Single; break;
                    case DbType.Double: OleDbType = OleDbType.Double; break;
                    case DbType.Currency: OleDbType = OleDbType.Currency; break;
                    case DbType.Decimal: OleDbType = OleDbType.Decimal; break;
                    case DbType.Date: case DbType.DateTime: case DbType.DateTime2: OleDbType = OleDbType.Date; break;
                    case DbType.Time: OleDbType = OleDbType.DBTime; break;
                    case DbType.Guid: OleDbType = OleDbType.Guid; break;
                    case DbType.Binary: OleDbType = OleDbType.VarBinary; break;
                    case DbType.Object: OleDbType = OleDbType.Variant; break;
                    // Other DbTypes, AnsiString among them, become VarWChar here, and Date and
                    // DateTime both become Date; the real parameter maps AnsiString to VarChar,
                    // Date to DBDate and DateTime to DBTimeStamp.
                    default: OleDbType = OleDbType.VarWChar; break;
                }
            }
        }

        private static OleDbType TypeOfValue(object value)
        {
            // With no value and no type set, OleDbType reads Empty here; the real parameter's
            // OleDbType defaults to VarWChar.
            if (value == null || value is DBNull) return OleDbType.Empty;
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Boolean: return OleDbType.Boolean;
                case TypeCode.SByte: return OleDbType.TinyInt;
                case TypeCode.Byte: return OleDbType.UnsignedTinyInt;
                case TypeCode.Int16: return OleDbType.SmallInt;
                case TypeCode.UInt16: return OleDbType.UnsignedSmallInt;
                case TypeCode.Int32: return OleDbType.Integer;
                case TypeCode.UInt32: return OleDbType.UnsignedInt;
                case TypeCode.Int64: return OleDbType.BigInt;
                case TypeCode.UInt64: return OleDbType.UnsignedBigInt;
                case TypeCode.Single: return OleDbType.Single;
                case TypeCode.Double: return OleDbType.Double;
                case TypeCode.Decimal: return OleDbType.Decimal;
                case TypeCode.DateTime: return OleDbType.DBTimeStamp;
                case TypeCode.String: case TypeCode.Char: return OleDbType.VarWChar;
            }
            if (value is byte[]) return OleDbType.VarBinary;
            if (value is Guid) return OleDbType.Guid;
            return OleDbType.Variant;
        }

        public override ParameterDirection Direction
        {
            get { return m_direction; }
            set { m_direction = value; }
        }

        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return m_name; }
            set { m_name = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return m_sourceColumn; }
            set { m_sourceColumn = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion
        {
            get { return m_sourceVersion; }
            set { m_sourceVersion = value; }
        }

        public override object Value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public override void ResetDbType()
        {
            m_typeSet = false;
        }

        /// <summary>The value as SQLite stores it for the parameter's type.</summary>
        internal object ValueForSqlite()
        {
            object value = m_value;
            if (value == null || value is DBNull) return DBNull.Value;
            if (value is bool) return (bool)value ? 1L : 0L;
            if (value is Enum) return Convert.ToInt64(value);
            if (value is char || value is Guid) return value.ToString();
            return value;
        }
    }
}
