// Stands in for Jet OLE DB / System.Data.OleDb: OleDbDataReader. Reads SQLite rows and gives each
// column the .NET type Jet gave it (Int32 for integers and autonumbers, Decimal for currency and its
// sums, Boolean for yes/no), whatever SQLite stored. Off a row (before the first Read, after the last)
// a value read throws, as in Jet.
using System.Collections;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly OleDbConnection m_connection;
        private readonly SqliteCommand m_innerCommand;
        private readonly SqliteDataReader m_inner;
        private readonly CommandBehavior m_behavior;
        private readonly Type[] m_types;
        private bool m_closed;
        private bool m_onRow;

        internal OleDbDataReader(OleDbConnection connection, SqliteCommand innerCommand, SqliteDataReader inner, CommandBehavior behavior, string sql, IJetCatalog catalog)
        {
            m_connection = connection;
            m_innerCommand = innerCommand;
            m_inner = inner;
            m_behavior = behavior;
            m_types = new Type[inner.FieldCount];
            Type[] inferred = null;
            for (int i = 0; i < m_types.Length; i++)
            {
                string decl = inner.GetDataTypeName(i);
                Type type = JetTypes.FromDecl(decl);
                if (type == null && string.IsNullOrEmpty(decl))
                {
                    // An expression: its type comes from the columns and functions it is made of.
                    if (inferred == null) inferred = JetSql.InferSelectTypes(sql, inner.VisibleFieldCount, catalog);
                    if (i < inferred.Length) type = inferred[i];
                }
                if (type == null)
                {
                    type = inner.GetFieldType(i);
                    if (type == typeof(long)) type = typeof(int);
                }
                m_types[i] = type;
            }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return m_types.Length; }
        }

        public override int VisibleFieldCount
        {
            get { return m_inner.VisibleFieldCount; }
        }

        public override bool HasRows
        {
            get { return m_inner.HasRows; }
        }

        public override bool IsClosed
        {
            get { return m_closed; }
        }

        public override int RecordsAffected
        {
            get { return m_inner.RecordsAffected; }
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override bool Read()
        {
            try
            {
                return m_onRow = m_inner.Read();
            }
            catch (SqliteException e)
            {
                throw OleDbException.From(e);
            }
        }

        /// <summary>
        /// Always false here, and the rows of the current result stay readable afterwards; the real
        /// reader moves past the current result set, so Read gives false after NextResult.
        /// </summary>
        public override bool NextResult()
        {
            return false;
        }

        public override void Close()
        {
            if (m_closed) return;
            m_closed = true;
            m_inner.Close();
            m_innerCommand.Dispose();
            if ((m_behavior & CommandBehavior.CloseConnection) != 0) m_connection.Close();
        }

        public override string GetName(int ordinal)
        {
            return m_inner.GetName(ordinal);
        }

        public override int GetOrdinal(string name)
        {
            return m_inner.GetOrdinal(name);
        }

        /// <summary>
        /// Gives the type name SQLite declared, which is empty for an expression column, where the
        /// real reader gives an OLE DB type name such as DBTYPE_I4.
        /// </summary>
        public override string GetDataTypeName(int ordinal)
        {
            return m_inner.GetDataTypeName(ordinal);
        }

        public override Type GetFieldType(int ordinal)
        {
            return m_types[ordinal];
        }

        public override object GetValue(int ordinal)
        {
            if (!m_onRow) throw new InvalidOperationException("No data exists for the row/column.");
            return JetTypes.ToJet(m_inner.GetValue(ordinal), m_types[ordinal]);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, m_types.Length);
            for (int i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            if (!m_onRow) throw new InvalidOperationException("No data exists for the row/column.");
            return m_inner.IsDBNull(ordinal);
        }

        // Like OLE DB, a typed getter refuses a null value.
        private object NotNull(int ordinal)
        {
            object value = GetValue(ordinal);
            if (value is DBNull) throw new InvalidCastException("Specified cast is not valid: the value is DBNull.");
            return value;
        }

        /// <summary>
        /// These getters convert through Convert under the invariant culture, so GetString on a
        /// number or GetInt64 on an Int32 column succeeds, and GetGuid parses text; the real reader
        /// converts nothing and throws InvalidCastException when the column's type is not the one
        /// asked for.
        /// </summary>
        public override bool GetBoolean(int ordinal)
        {
            return Convert.ToBoolean(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override byte GetByte(int ordinal)
        {
            return Convert.ToByte(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override char GetChar(int ordinal)
        {
            return Convert.ToChar(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return Convert.ToDateTime(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return Convert.ToDecimal(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override double GetDouble(int ordinal)
        {
            return Convert.ToDouble(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override float GetFloat(int ordinal)
        {
            return Convert.ToSingle(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override Guid GetGuid(int ordinal)
        {
            object value = NotNull(ordinal);
            return value is Guid ? (Guid)value : new Guid(value.ToString());
        }

        public override short GetInt16(int ordinal)
        {
            return Convert.ToInt16(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override int GetInt32(int ordinal)
        {
            return Convert.ToInt32(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override long GetInt64(int ordinal)
        {
            return Convert.ToInt64(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override string GetString(int ordinal)
        {
            return Convert.ToString(NotNull(ordinal), CultureInfo.InvariantCulture);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])NotNull(ordinal);
            if (buffer == null) return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = GetString(ordinal);
            if (buffer == null) return data.Length;
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this, (m_behavior & CommandBehavior.CloseConnection) != 0);
        }

        /// <summary>SQLite's description of the columns, with the .NET types Jet gives them.</summary>
        public override DataTable GetSchemaTable()
        {
            DataTable schema = m_inner.GetSchemaTable();
            DataColumn type = schema.Columns["DataType"];
            DataColumn ordinal = schema.Columns["ColumnOrdinal"];
            type.ReadOnly = false;
            foreach (DataRow row in schema.Rows)
            {
                int i = Convert.ToInt32(row[ordinal]);
                if (i >= 0 && i < m_types.Length && m_types[i] != null) row[type] = m_types[i];
            }
            return schema;
        }
    }
}
