// Stands in for Jet OLE DB / System.Data.OleDb: OleDbParameterCollection, the parameters of a
// command in the order they bind to the ? marks.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<OleDbParameter> m_items = new List<OleDbParameter>();

        internal OleDbParameterCollection()
        {
        }

        public new OleDbParameter this[int index]
        {
            get { return m_items[index]; }
            set { m_items[index] = value; }
        }

        public new OleDbParameter this[string parameterName]
        {
            // An unknown name makes IndexOf give -1, so List throws ArgumentOutOfRangeException;
            // the real collection throws IndexOutOfRangeException.
            get { return m_items[IndexOf(parameterName)]; }
            set { m_items[IndexOf(parameterName)] = value; }
        }

        public OleDbParameter Add(OleDbParameter value)
        {
            // Takes any argument, null or a parameter already held by another collection included;
            // the real collection throws ArgumentNullException or ArgumentException for these.
            m_items.Add(value);
            return value;
        }

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            return Add(new OleDbParameter(parameterName, oleDbType));
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            return Add(new OleDbParameter(parameterName, value));
        }

        public override int Add(object value)
        {
            m_items.Add((OleDbParameter)value);
            return m_items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values) Add(value);
        }

        public override void Clear()
        {
            m_items.Clear();
        }

        public override bool Contains(object value)
        {
            return m_items.Contains(value as OleDbParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)m_items).CopyTo(array, index);
        }

        public override int Count
        {
            get { return m_items.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return m_items.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return m_items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        public override int IndexOf(object value)
        {
            return m_items.IndexOf(value as OleDbParameter);
        }

        public override int IndexOf(string parameterName)
        {
            return m_items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            m_items.Insert(index, (OleDbParameter)value);
        }

        public override bool IsFixedSize
        {
            get { return false; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool IsSynchronized
        {
            get { return false; }
        }

        public override void Remove(object value)
        {
            m_items.Remove(value as OleDbParameter);
        }

        public override void RemoveAt(int index)
        {
            m_items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            m_items.RemoveAt(IndexOf(parameterName));
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            m_items[index] = (OleDbParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            m_items[IndexOf(parameterName)] = (OleDbParameter)value;
        }

        public override object SyncRoot
        {
            get { return ((ICollection)m_items).SyncRoot; }
        }
    }
}
