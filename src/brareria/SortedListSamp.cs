/*
 * Implements a dictionary from ISKey to SPSymbol that keeps keys and values in two parallel
 * arrays, sorted by SPID and then by name, and finds keys by binary search. ISKey supplies
 * equality, hashing and the ordering used by ISKeyComparable, which is the default comparer. Every
 * change to SPSymbolSortedList bumps a version counter that SortedListEnumerator checks on each
 * step, so changing the list while enumerating throws. KeyList and ValueList are live views that
 * read through the owning list. SyncSortedList wraps a list so that each call runs under a lock on
 * the wrapped list's SyncRoot.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace brareria
{
	/// <summary>
	/// A composite key of a name and an SPID. Two keys are equal when both parts are equal, and ==
	/// and != compare by value, not by reference.
	/// </summary>
	public class ISKey
	{
		public string m_name;

		public int SPID;

		public ISKey(string name, int id)
		{
			this.m_name = name;
			this.SPID = id;
		}
		public virtual bool Equals(ISKey k1)
		{
			if (k1.m_name.Equals(this.m_name) && k1.SPID.Equals(this.SPID))
			{
				return true;
			}
			return false;
		}

		public static bool Equals(ISKey k1, ISKey k2)
		{
			if (k1.m_name.Equals(k2.m_name) && k1.SPID.Equals(k2.SPID))
			{
				return true;
			}
			return false;
		}
		public override string ToString()
		{
			return "the ID of " + this.SPID.ToString() + " And name is " + m_name;
		}
		public static bool operator !=(ISKey a, ISKey b)
		{
			return !ISKey.Equals(a, b);
		}
		public static bool operator ==(ISKey a, ISKey b)
		{
			return ISKey.Equals(a, b);
		}
		/// <summary>
		/// This requires the exact runtime type ISKey, so an instance of a subclass is never equal
		/// to a key through this overload.
		/// </summary>
		public override bool Equals(object kk)
		{
			return kk == null ? false : kk.GetType().Equals(typeof(ISKey)) && this.Equals(kk as ISKey);
		}
		/// <summary>
		/// Orders first by SPID and, only on a tie, by name via string.CompareTo. For example,
		/// (3,"b") sorts before (5,"a") because 3 &lt; 5, while (5,"a") sorts before (5,"b"). The
		/// sorted list's binary search depends on this exact order.
		/// </summary>
		public static int Compare(ISKey k1, ISKey k2)
		{
			if (k1.SPID == k2.SPID)
			{
				return k1.m_name.CompareTo(k2.m_name);
			}
			return k1.SPID.CompareTo(k2.SPID);
		}
		public int CompareTo(ISKey k1)
		{
			return ISKey.Compare(this, k1);
		}
		/// <summary>
		/// Hashes a fixed prefix joined with SPID and name, so keys that are equal under Equals
		/// produce the same hash.
		/// </summary>
		public override int GetHashCode()
		{
			return ("单项工程" + this.SPID.ToString() + this.m_name).GetHashCode();
		}
	}
	[Serializable]
	public class ISKeyComparable : IComparer
	{
		/// <summary>
		/// Nulls sort before any key, and two nulls compare equal. Otherwise both arguments are
		/// cast with as and passed to ISKey.Compare.
		/// </summary>
		public int Compare(object obj1, object obj2)
		{
			if (obj1 == null && obj2 == null)
			{
				return 0;
			}
			return (obj1 == null) ? -1 : ((obj2 == null) ? 1 : ISKey.Compare(obj1 as ISKey, obj2 as ISKey));
		}
	}

	/// <summary>
	/// A sorted map from ISKey to SPSymbol. Slots 0..count-1 of keys and values are in use, and
	/// keys[i] is kept paired with values[i] through every insert, removal and sort.
	/// </summary>
	[Serializable]
	public class SPSymbolSortedList : IDictionary, ICollection, IEnumerable, ICloneable
	{
		private const int DEFAULT_CAPACITY = 16;

		/// <summary>
		/// Only the first count slots matter, and they stay in ascending comparer order; the slots
		/// past count are null.
		/// </summary>
		private ISKey[] keys;

		private SPSymbol[] values;

		private int count;

		/// <summary>
		/// Incremented by every change so enumerators can detect modification. Because it is
		/// NonSerialized, it restarts at zero after deserialization.
		/// </summary>
		[NonSerialized]
		private int version;

		/// <summary>
		/// The comparer decides both sort order and key identity for lookups; ISKey.Equals is never
		/// consulted by the binary search.
		/// </summary>
		private IComparer comparer;

		/// <summary>
		/// Created lazily by GetKeyList and then reused, so every call returns the same view
		/// object; valueList works the same way.
		/// </summary>
		private SPSymbolSortedList.KeyList keyList;

		private SPSymbolSortedList.ValueList valueList;

		public SPSymbolSortedList()
		{
            this.keys = new ISKey[DEFAULT_CAPACITY];
            this.values = new SPSymbol[DEFAULT_CAPACITY];
			// Starts with DEFAULT_CAPACITY slots and the ISKey ordering.
			this.comparer = new ISKeyComparable();
		}

		/// <summary>
		/// A capacity of zero gives empty arrays; the first Insert then grows them to
		/// DEFAULT_CAPACITY through EnsureCapacity.
		/// </summary>
		public SPSymbolSortedList(int capacity)
		{
			if (capacity < 0)
			{
				throw new ArgumentOutOfRangeException("capacity", capacity, "Initial capacity cannot be less than zero.");
			}
			this.keys = new ISKey[capacity];
			this.values = new SPSymbol[capacity];
			this.comparer = new ISKeyComparable();
		}

		/// <summary>
		/// A null comparer keeps the ISKeyComparable default.
		/// </summary>
		public SPSymbolSortedList(IComparer comparer) : this()
		{
			if (comparer != null)
			{
				this.comparer = comparer;
			}
		}

		public SPSymbolSortedList(IComparer comparer, int capacity) : this(capacity)
		{
			if (comparer != null)
			{
				this.comparer = comparer;
			}
		}

		public SPSymbolSortedList(IDictionary d) : this(d, null)
		{
		}

		/// <summary>
		/// Sizes the arrays to exactly d.Count and copies keys and values in the dictionary's
		/// enumeration order. It then sorts both arrays together by key so each value stays beside
		/// its key. The ternary in the chained call avoids dereferencing a null d before the null
		/// check below runs.
		/// </summary>
		public SPSymbolSortedList(IDictionary d, IComparer comparer) : this(comparer, (d == null) ? 0 : d.Count)
		{
			if (d == null)
			{
				throw new ArgumentNullException("d", "The IDictionary cannot be null.");
			}
			d.Keys.CopyTo(this.keys, 0);
			d.Values.CopyTo(this.values, 0);
			Array.Sort(this.keys, this.values, this.comparer);
			this.count = d.Count;
		}
		/// <summary>
		/// Validates the untyped key (and value) and forwards to the typed indexer, so a missing
		/// key throws there instead of yielding null.
		/// </summary>
		object IDictionary.this[object key]
		{
			get
			{
				if (key == null)
				{
					throw new ArgumentNullException("key", "The key cannot be null.");
				}
				if (!(key is ISKey))
				{
					throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
				}
				return this[(ISKey)key];
			}
			set
			{
				if (key == null)
				{
					throw new ArgumentNullException("key", "The key cannot be null.");
				}
				if (!(key is ISKey))
				{
					throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
				}
				if (!(value is SPSymbol))
				{
					throw new ArgumentException("The value must be of type: " + typeof(SPSymbol).FullName, "value");
				}
				this[(ISKey)key] = (SPSymbol)value;
			}
		}
		public virtual SPSymbol this[ISKey key]
		{
			get
			{
				int num = this.IndexOfKey(key);
				if (num >= 0)
				{
					return this.values[num];
				}
				// A failed lookup throws NullReferenceException with a message rather than
				// returning null.
				throw new NullReferenceException("The specified key could not be found.");
			}
			set
			{
				if (object.ReferenceEquals(key, null))
				{
					throw new ArgumentNullException("key", "The key cannot be null.");
				}
				// BinarySearch returns the index of an equal key, or the bitwise complement of the
				// slot where the key belongs. For keys with SPIDs 1, 3, 5 and a new SPID 4, it
				// returns ~2, so ~num is 2 and the key goes between 3 and 5.
				int num = Array.BinarySearch(this.keys, 0, this.count, key, this.comparer);
				if (num >= 0)
				{
					// An existing key keeps its slot and its original key object; only the value
					// is replaced.
					this.values[num] = value;
					this.version++;
					return;
				}
				this.Insert(~num, key, value);
			}
		}

		public virtual int Capacity
		{
			get
			{
				return this.keys.Length;
			}
			set
			{
				// Capacity never shrinks below count, so existing entries are never dropped.
				if (value < this.count)
				{
					value = this.count;
				}
				if (value != this.keys.Length)
				{
					// Reallocates both arrays to the new size and copies only the used prefix.
					if (value > 0)
					{
						ISKey[] destinationArray = new ISKey[value];
						SPSymbol[] destinationArray2 = new SPSymbol[value];
						if (this.count > 0)
						{
							Array.Copy(this.keys, 0, destinationArray, 0, this.count);
							Array.Copy(this.values, 0, destinationArray2, 0, this.count);
						}
						this.keys = destinationArray;
						this.values = destinationArray2;
						return;
					}
                    // Reached only when the requested size and count are both zero while the
                    // arrays are non-empty. The arrays are reset to DEFAULT_CAPACITY rather than
                    // zero length, so trimming an empty list of capacity 32 leaves 16.
                    this.keys = new ISKey[DEFAULT_CAPACITY];
                    this.values = new SPSymbol[DEFAULT_CAPACITY];
				}
			}
		}

		public virtual int Count
		{
			get
			{
				return this.count;
			}
		}

		public virtual bool IsFixedSize
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public virtual bool IsSynchronized
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the cached live KeyList view, not a copy.
		/// </summary>
		public virtual ICollection Keys
		{
			get
			{
				return this.GetKeyList();
			}
		}

		/// <summary>
		/// The list itself is the lock object, which SyncSortedList locks on.
		/// </summary>
		public virtual object SyncRoot
		{
			get
			{
				return this;
			}
		}

		public virtual ICollection Values
		{
			get
			{
				return this.GetValueList();
			}
		}
		void IDictionary.Add(object key, object value)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			if (!(key is ISKey))
			{
				throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
			}
			if (!(value is SPSymbol))
			{
				throw new ArgumentException("The value must be of type: " + typeof(SPSymbol).FullName, "value");
			}
			this.Add((ISKey)key, (SPSymbol)value);
		}

		/// <summary>
		/// Unlike the indexer setter, an existing equal key is an error here. Otherwise it uses the
		/// same insertion point from BinarySearch.
		/// </summary>
		public virtual void Add(ISKey key, SPSymbol value)
		{
			if (object.ReferenceEquals(key, null))
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			int num = Array.BinarySearch(this.keys, 0, this.count, key, this.comparer);
			if (num >= 0)
			{
				throw new ArgumentException(string.Format("Item has already been added.  Key being added: \"{0}\".", key));
			}
			this.Insert(~num, key, value);
		}

		/// <summary>
		/// Replaces the arrays with fresh DEFAULT_CAPACITY arrays instead of clearing them in
		/// place, so any larger capacity is dropped and old entries are released.
		/// </summary>
		public virtual void Clear()
		{
            this.keys = new ISKey[DEFAULT_CAPACITY];
            this.values = new SPSymbol[DEFAULT_CAPACITY];
			this.count = 0;
			this.version++;
		}

		/// <summary>
		/// Builds a list whose capacity equals count and copies only the used slots. The copy
		/// shares the same ISKey and SPSymbol objects and the same comparer, and it carries over
		/// the version.
		/// </summary>
		public virtual object Clone()
		{
			SPSymbolSortedList myList_new = new SPSymbolSortedList(this.count);
			Array.Copy(this.keys, 0, myList_new.keys, 0, this.count);
			Array.Copy(this.values, 0, myList_new.values, 0, this.count);
			myList_new.count = this.count;
			myList_new.version = this.version;
			myList_new.comparer = this.comparer;
			return myList_new;
		}
		bool IDictionary.Contains(object key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			if (!(key is ISKey))
			{
				throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
			}
			return this.IndexOfKey((ISKey)key) >= 0;
		}

		public virtual bool Contains(ISKey key)
		{
			return this.IndexOfKey(key) >= 0;
		}

		public virtual bool ContainsKey(ISKey key)
		{
			return this.IndexOfKey(key) >= 0;
		}

		public virtual bool ContainsValue(SPSymbol value)
		{
			return this.IndexOfValue(value) >= 0;
		}

		/// <summary>
		/// Writes one DictionaryEntry per pair, in sorted order, starting at arrayIndex. The space
		/// check requires count free slots from arrayIndex onward.
		/// </summary>
		public virtual void CopyTo(Array array, int arrayIndex)
		{
			if (array == null)
			{
				throw new ArgumentNullException("array", "The destination array cannot be null.");
			}
			if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException("arrayIndex", "Destination index cannot be less than zero.");
			}
			if (array.Rank != 1)
			{
				throw new ArgumentException("Multidimensional arrays are not supported.", "array");
			}
			if (arrayIndex >= array.Length)
			{
				throw new ArgumentException("Destination index cannot be greater than the size of the destination array.", "arrayIndex");
			}
			if (this.count > array.Length - arrayIndex)
			{
				throw new ArgumentException("Not enough available space in the destination array.");
			}
			for (int i = 0; i < this.count; i++)
			{
				DictionaryEntry value = new DictionaryEntry(this.keys[i], this.values[i]);
				array.SetValue(value, arrayIndex + i);
			}
		}

		/// <summary>
		/// The index is a position in sorted order and must be in 0..count-1.
		/// </summary>
		public virtual SPSymbol GetByIndex(int index)
		{
			if (index < 0 || index >= this.count)
			{
				throw new ArgumentOutOfRangeException("index", index, "The index is outside the range of valid indices.");
			}
			return this.values[index];
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		/// <summary>
		/// Enumerates all count entries as DictionaryEntry values (return type 3).
		/// </summary>
		public virtual IDictionaryEnumerator GetEnumerator()
		{
			return new SPSymbolSortedList.SortedListEnumerator(this, 0, this.count, 3);
		}

		public virtual ISKey GetKey(int index)
		{
			if (index < 0 || index >= this.count)
			{
				throw new ArgumentOutOfRangeException("index", index, "The index is outside the range of valid indices.");
			}
			return this.keys[index];
		}

		public virtual IList GetKeyList()
		{
			if (this.keyList == null)
			{
				this.keyList = new SPSymbolSortedList.KeyList(this);
			}
			return this.keyList;
		}

		public virtual IList GetValueList()
		{
			if (this.valueList == null)
			{
				this.valueList = new SPSymbolSortedList.ValueList(this);
			}
			return this.valueList;
		}

		/// <summary>
		/// Collapses BinarySearch's negative insertion hint to -1, so callers cannot use the result
		/// to find the insertion slot.
		/// </summary>
		public virtual int IndexOfKey(ISKey key)
		{
			if (object.ReferenceEquals(key, null))
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			int num = Array.BinarySearch(this.keys, 0, this.count, key, this.comparer);
			if (num < 0)
			{
				return -1;
			}
			return num;
		}

		/// <summary>
		/// A linear scan over the used slots. SPSymbol does not override Equals, so this matches
		/// the same object reference, not a symbol with equal fields.
		/// </summary>
		public virtual int IndexOfValue(SPSymbol value)
		{
			return Array.IndexOf(this.values, value, 0, this.count);
		}
		void IDictionary.Remove(object key)
		{
			if (key == null)
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			if (!(key is ISKey))
			{
				throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
			}
			this.Remove((ISKey)key);
		}
		/// <summary>
		/// A key that is not present is ignored rather than reported.
		/// </summary>
		public virtual void Remove(ISKey key)
		{
			if (object.ReferenceEquals(key, null))
			{
				throw new ArgumentNullException("key", "The key cannot be null.");
			}
			int index = this.IndexOfKey(key);
			if (index >= 0)
			{
				this.RemoveAt(index);
			}
		}

		/// <summary>
		/// Shifts the tail one slot left over the removed entry and clears the now-unused last
		/// slot. With count 4 and index 1, entries 2 and 3 move to 1 and 2, and slot 3 becomes
		/// null.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			if (index < 0 || index >= this.count)
			{
				throw new ArgumentOutOfRangeException("index", index, "The index is outside the range of valid indices.");
			}
			this.count--;
			if (index < this.count)
			{
				Array.Copy(this.keys, index + 1, this.keys, index, this.count - index);
				Array.Copy(this.values, index + 1, this.values, index, this.count - index);
			}
			// Copying from fresh one-element arrays writes null into the vacated slot, so it no
			// longer references the removed objects.
			ISKey[] src = new ISKey[1];
			SPSymbol[] src2 = new SPSymbol[1];
			Array.Copy(src, 0, this.keys, this.count, 1);
			Array.Copy(src2, 0, this.values, this.count, 1);
			this.version++;
		}

		/// <summary>
		/// Replaces a value in place without touching keys, so sort order is unaffected. It still
		/// bumps version, which ends any enumeration in progress.
		/// </summary>
		public virtual void SetByIndex(int index, SPSymbol value)
		{
			if (index < 0 || index >= this.count)
			{
				throw new ArgumentOutOfRangeException("index", index, "The index is outside the range of valid indices.");
			}
			this.values[index] = value;
			this.version++;
		}

		/// <summary>
		/// Each call returns a new wrapper. All wrappers of one list lock the same SyncRoot, so
		/// they exclude each other.
		/// </summary>
		public static SPSymbolSortedList Synchronized(SPSymbolSortedList list)
		{
			if (list == null)
			{
				throw new ArgumentNullException("list", "The list cannot be null.");
			}
			return new SPSymbolSortedList.SyncSortedList(list);
		}

		/// <summary>
		/// Works through the Capacity setter, which keeps count as the lower bound.
		/// </summary>
		public virtual void TrimToSize()
		{
			this.Capacity = this.count;
		}

		/// <summary>
		/// The index must be the insertion point from BinarySearch for order to hold. If the list
		/// is full it grows first, then shifts entries index..count-1 right by one and writes the
		/// pair into the gap. For example, with SPIDs [1,3,5] and index 2, the 5 moves to slot 3.
		/// </summary>
		private void Insert(int index, ISKey key, SPSymbol value)
		{
			if (this.count == this.keys.Length)
			{
				this.EnsureCapacity(this.count + 1);
			}
			if (index < this.count)
			{
				Array.Copy(this.keys, index, this.keys, index + 1, this.count - index);
				Array.Copy(this.values, index, this.values, index + 1, this.count - index);
			}
			this.keys[index] = key;
			this.values[index] = value;
			this.count++;
			this.version++;
		}

		/// <summary>
		/// Doubles the current length, or starts at DEFAULT_CAPACITY from zero length, but never
		/// goes below min; a full list of 16 grows to 32.
		/// </summary>
		private void EnsureCapacity(int min)
		{
            int num = this.keys.Length == 0 ? DEFAULT_CAPACITY : (this.keys.Length * 2);
			if (num < min)
			{
				num = min;
			}
			this.Capacity = num;
		}

		/// <summary>
		/// A read-only live view of the keys. Every read goes to the owning list, so it reflects
		/// later inserts and removals, and every mutator throws NotSupportedException.
		/// </summary>
		[Serializable]
		private class KeyList : IList, ICollection, IEnumerable
		{
			private SPSymbolSortedList list;

			internal KeyList(SPSymbolSortedList list)
			{
				this.list = list;
			}

			public virtual int Count
			{
				get
				{
					return this.list.Count;
				}
			}

			public virtual bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public virtual bool IsFixedSize
			{
				get
				{
					return true;
				}
			}

			public virtual bool IsSynchronized
			{
				get
				{
					return this.list.IsSynchronized;
				}
			}

			public virtual object SyncRoot
			{
				get
				{
					return this.list.SyncRoot;
				}
			}

			public virtual int Add(object key)
			{
				throw new NotSupportedException("Cannot add to a read-only list.");
			}

			public virtual void Clear()
			{
				throw new NotSupportedException("Cannot clear a read-only list.");
			}
			/// <summary>
			/// Delegates to IDictionary.Contains, which throws for a null or non-ISKey argument
			/// instead of returning false.
			/// </summary>
			bool IList.Contains(object key)
			{
				return ((IDictionary)this.list).Contains(key);
			}

			public virtual bool Contains(ISKey key)
			{
				return this.list.Contains(key);
			}

			/// <summary>
			/// Copies the used prefix of the raw key array with Array.Copy, which handles the
			/// remaining argument checks.
			/// </summary>
			public virtual void CopyTo(Array array, int index)
			{
				if (array != null && array.Rank != 1)
				{
					throw new ArgumentException("Multidimensional arrays are not supported.", "array");
				}
				Array.Copy(this.list.keys, 0, array, index, this.list.Count);
			}

			public virtual void Insert(int index, object value)
			{
				throw new NotSupportedException("Cannot insert into a read-only list.");
			}
			object IList.this[int index]
			{
				get
				{
					return this.list.GetKey(index);
				}
				set
				{
					throw new NotSupportedException("Cannot modify a read-only list.");
				}
			}
			public virtual ISKey this[int index]
			{
				get
				{
					return this.list.GetKey(index);
				}
				set
				{
					throw new NotSupportedException("Cannot modify a read-only list.");
				}
			}

			public virtual IEnumerator GetEnumerator()
			{
				// Return type 1 makes Current yield keys.
				return new SPSymbolSortedList.SortedListEnumerator(this.list, 0, this.list.Count, 1);
			}
			/// <summary>
			/// A non-ISKey argument, including null, throws instead of returning -1.
			/// </summary>
			int IList.IndexOf(object key)
			{
				if (!(key is ISKey))
				{
					throw new ArgumentException("The key must be of type: " + typeof(ISKey).FullName, "key");
				}
				return this.list.IndexOfKey((ISKey)key);
			}

			public virtual int IndexOf(ISKey key)
			{
				return this.list.IndexOfKey(key);
			}

			public virtual void Remove(object key)
			{
				throw new NotSupportedException("Cannot modify a read-only list.");
			}

			public virtual void RemoveAt(int index)
			{
				throw new NotSupportedException("Cannot modify a read-only list.");
			}
		}

		/// <summary>
		/// Walks list slots startIndex..endIndex-1. The version captured at creation must still
		/// match the list's on every MoveNext, Reset and property read, so any change to the list,
		/// even SetByIndex, invalidates the enumerator.
		/// </summary>
		[Serializable]
		private class SortedListEnumerator : IDictionaryEnumerator, IEnumerator, ICloneable
		{
			/// <summary>
			/// Return-type codes read by Current; any other value yields a DictionaryEntry.
			/// </summary>
			internal const int Keys = 1;

			internal const int Values = 2;

			internal const int DictEntry = 3;

			private SPSymbolSortedList list;

			private ISKey key;

			private SPSymbol value;

			private int index;

			private int startIndex;

			private int endIndex;

			private int version;

			/// <summary>
			/// True only after a MoveNext that returned true, until MoveNext runs past the end or
			/// Reset is called; every property read checks it.
			/// </summary>
			private bool currentValid;

			private int returnType;

			internal SortedListEnumerator(SPSymbolSortedList list, int index, int count, int returnType)
			{
				this.list = list;
				this.index = index;
				this.startIndex = index;
				this.endIndex = index + count;
				this.version = list.version;
				this.returnType = returnType;
				this.currentValid = false;
			}

			/// <summary>
			/// MemberwiseClone copies the position and captured version but shares the list, so the
			/// clone advances independently from the same point.
			/// </summary>
			public object Clone()
			{
				return base.MemberwiseClone();
			}
			object IDictionaryEnumerator.Key
			{
				get
				{
					this.CheckState();
					return this.key;
				}
			}

			public virtual ISKey Key
			{
				get
				{
					this.CheckState();
					return this.key;
				}
			}

			public virtual DictionaryEntry Entry
			{
				get
				{
					this.CheckState();
					return new DictionaryEntry(this.key, this.value);
				}
			}

			public virtual object Current
			{
				get
				{
					this.CheckState();
					switch (this.returnType)
					{
					case 1:
						return this.key;
					case 2:
						return this.value;
					default:
						return new DictionaryEntry(this.key, this.value);
					}
				}
			}
			object IDictionaryEnumerator.Value
			{
				get
				{
					this.CheckState();
					return this.value;
				}
			}

			public virtual SPSymbol Value
			{
				get
				{
					this.CheckState();
					return this.value;
				}
			}

			/// <summary>
			/// Loads the entry at index and then advances, so after a successful call index is one
			/// past the current entry. Past the end, it clears key and value to null and marks
			/// Current invalid.
			/// </summary>
			public virtual bool MoveNext()
			{
				if (this.version != this.list.version)
				{
					throw new InvalidOperationException("The collection was modified - enumeration cannot continue.");
				}
				if (this.index < this.endIndex)
				{
					this.key = this.list.keys[this.index];
					this.value = this.list.values[this.index];
					this.index++;
					this.currentValid = true;
					return true;
				}
                // Fresh one-element arrays supply null for both fields.
                ISKey[] dist_test = new ISKey[1];
                SPSymbol[] dist_test2 = new SPSymbol[1];
                this.key = dist_test[0];
                this.value = dist_test2[0];
				this.currentValid = false;
				return false;
			}

			/// <summary>
			/// Rewinds to startIndex; MoveNext must be called again before Current can be read.
			/// </summary>
			public virtual void Reset()
			{
				if (this.version != this.list.version)
				{
					throw new InvalidOperationException("The collection was modified - enumeration cannot continue.");
				}
                ISKey[] dist_test = new ISKey[1];
                SPSymbol[] dist_test2 = new SPSymbol[1];                
                this.key = dist_test[0];
                this.value = dist_test2[0];
				this.currentValid = false;
				this.index = this.startIndex;
			}

			private void CheckState()
			{
				if (this.version != this.list.version)
				{
					throw new InvalidOperationException("The collection was modified - enumeration cannot continue.");
				}
				if (!this.currentValid)
				{
					throw new InvalidOperationException("Enumeration either has not started or has already finished.");
				}
			}
		}

		/// <summary>
		/// A live view of the values in key order. Adding, inserting, removing and clearing throw,
		/// but the indexer setter writes through SetByIndex even though IsReadOnly reports true.
		/// </summary>
		[Serializable]
		private class ValueList : IList, ICollection, IEnumerable
		{
			private SPSymbolSortedList list;

			internal ValueList(SPSymbolSortedList list)
			{
				this.list = list;
			}

			public virtual int Count
			{
				get
				{
					return this.list.Count;
				}
			}

			public virtual bool IsReadOnly
			{
				get
				{
					return true;
				}
			}

			public virtual bool IsFixedSize
			{
				get
				{
					return true;
				}
			}

			public virtual bool IsSynchronized
			{
				get
				{
					return this.list.IsSynchronized;
				}
			}

			public virtual object SyncRoot
			{
				get
				{
					return this.list.SyncRoot;
				}
			}

			public virtual int Add(object key)
			{
				throw new NotSupportedException("Cannot add to a read-only list.");
			}

			public virtual void Clear()
			{
				throw new NotSupportedException("Cannot clear a read-only list.");
			}
			/// <summary>
			/// A non-SPSymbol argument, including null, throws rather than returning false;
			/// matching is by reference through IndexOfValue.
			/// </summary>
			bool IList.Contains(object value)
			{
				if (!(value is SPSymbol))
				{
					throw new ArgumentException("The value must be of type: " + typeof(SPSymbol).FullName, "value");
				}
				return this.list.ContainsValue((SPSymbol)value);
			}

			public virtual bool Contains(SPSymbol value)
			{
				return this.list.ContainsValue(value);
			}

			public virtual void CopyTo(Array array, int index)
			{
				if (array != null && array.Rank != 1)
				{
					throw new ArgumentException("Multidimensional arrays are not supported.", "array");
				}
				Array.Copy(this.list.values, 0, array, index, this.list.Count);
			}

			public virtual void Insert(int index, object value)
			{
				throw new NotSupportedException("Cannot insert into a read-only list.");
			}
			object IList.this[int index]
			{
				get
				{
					return this.list.GetByIndex(index);
				}
				set
				{
					if (!(value is SPSymbol))
					{
						throw new ArgumentException("The value must be of type: " + typeof(SPSymbol).FullName, "value");
					}
					this.list.SetByIndex(index, (SPSymbol)value);
				}
			}
			public virtual SPSymbol this[int index]
			{
				get
				{
					return this.list.GetByIndex(index);
				}
				set
				{
					this.list.SetByIndex(index, value);
				}
			}

			public virtual IEnumerator GetEnumerator()
			{
				// Return type 2 makes Current yield values.
				return new SPSymbolSortedList.SortedListEnumerator(this.list, 0, this.list.Count, 2);
			}
			int IList.IndexOf(object value)
			{
				if (!(value is SPSymbol))
				{
					throw new ArgumentException("The value must be of type: " + typeof(SPSymbol).FullName, "value");
				}
				return this.list.IndexOfValue((SPSymbol)value);
			}

			public virtual int IndexOf(SPSymbol value)
			{
				return this.list.IndexOfValue(value);
			}

			public virtual void Remove(object key)
			{
				throw new NotSupportedException("Cannot modify a read-only list.");
			}

			public virtual void RemoveAt(int index)
			{
				throw new NotSupportedException("Cannot modify a read-only list.");
			}
		}

		/// <summary>
		/// The wrapper returned by Synchronized. It derives from SPSymbolSortedList so it can stand
		/// in for one, and each override locks the wrapped list's SyncRoot before forwarding. Its
		/// own inherited arrays are allocated by the base constructor but are not read by the
		/// overridden members.
		/// </summary>
		[Serializable]
		private class SyncSortedList : SPSymbolSortedList, IDictionary, ICollection, IEnumerable
		{
			private SPSymbolSortedList list;

			private object root;

			/// <summary>
			/// Captures the wrapped list's SyncRoot once. Since SyncRoot returns the list itself,
			/// this lock also excludes other wrappers of the same list.
			/// </summary>
			internal SyncSortedList(SPSymbolSortedList list)
			{
				this.list = list;
				this.root = list.SyncRoot;
			}

			public override int Capacity
			{
				get
				{
					int capacity;
					lock (this.root)
					{
						capacity = this.list.Capacity;
					}
					return capacity;
				}
			}

			public override int Count
			{
				get
				{
					int count;
					lock (this.root)
					{
						count = this.list.Count;
					}
					return count;
				}
			}

			public override bool IsFixedSize
			{
				get
				{
					return this.list.IsFixedSize;
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return this.list.IsReadOnly;
				}
			}

			public override bool IsSynchronized
			{
				get
				{
					return true;
				}
			}

			/// <summary>
			/// Returns the wrapped list's root, so outside code can lock across several calls using
			/// the same object.
			/// </summary>
			public override object SyncRoot
			{
				get
				{
					return this.root;
				}
			}
			/// <summary>
			/// SyncSortedList re-lists IDictionary, so these explicit members replace the base
			/// ones. Without them, calls through IDictionary would run the base implementation
			/// against the wrapper's own empty arrays.
			/// </summary>
			object IDictionary.this[object key]
			{
				get
				{
					object result;
					lock (this.root)
					{
						result = ((IDictionary)this.list)[key];
					}
					return result;
				}
				set
				{
					lock (this.root)
					{
						((IDictionary)this.list)[key] = value;
					}
				}
			}
			public override SPSymbol this[ISKey key]
			{
				get
				{
					SPSymbol result;
					lock (this.root)
					{
						result = this.list[key];
					}
					return result;
				}
				set
				{
					lock (this.root)
					{
						this.list[key] = value;
					}
				}
			}
			/// <summary>
			/// The untyped checks happen inside the wrapped list's IDictionary.Add, which runs
			/// while the lock is held.
			/// </summary>
			void IDictionary.Add(object key, object value)
			{
				lock (this.root)
				{
					((IDictionary)this.list).Add(key, value);
				}
			}

			public override void Add(ISKey key, SPSymbol value)
			{
				lock (this.root)
				{
					this.list.Add(key, value);
				}
			}

			public override void Clear()
			{
				lock (this.root)
				{
					this.list.Clear();
				}
			}

			/// <summary>
			/// Returns a plain, unsynchronized copy of the wrapped list, not another wrapper.
			/// </summary>
			public override object Clone()
			{
				object result;
				lock (this.root)
				{
					result = this.list.Clone();
				}
				return result;
			}
			bool IDictionary.Contains(object key)
			{
				bool result;
				lock (this.root)
				{
					result = ((IDictionary)this.list).Contains(key);
				}
				return result;
			}

			public override bool Contains(ISKey key)
			{
				bool result;
				lock (this.root)
				{
					result = this.list.Contains(key);
				}
				return result;
			}

			public override bool ContainsKey(ISKey key)
			{
				bool result;
				lock (this.root)
				{
					result = this.list.ContainsKey(key);
				}
				return result;
			}

			public override bool ContainsValue(SPSymbol value)
			{
				bool result;
				lock (this.root)
				{
					result = this.list.ContainsValue(value);
				}
				return result;
			}

			public override void CopyTo(Array array, int index)
			{
				lock (this.root)
				{
					this.list.CopyTo(array, index);
				}
			}

			public override SPSymbol GetByIndex(int index)
			{
				SPSymbol byIndex;
				lock (this.root)
				{
					byIndex = this.list.GetByIndex(index);
				}
				return byIndex;
			}

			/// <summary>
			/// The lock covers only creating the enumerator; the enumerator then reads the wrapped
			/// list's arrays without locking. To keep writers out during iteration, hold SyncRoot
			/// for the whole loop.
			/// </summary>
			public override IDictionaryEnumerator GetEnumerator()
			{
				IDictionaryEnumerator enumerator;
				lock (this.root)
				{
					enumerator = this.list.GetEnumerator();
				}
				return enumerator;
			}

			public override ISKey GetKey(int index)
			{
				ISKey key;
				lock (this.root)
				{
					key = this.list.GetKey(index);
				}
				return key;
			}

			/// <summary>
			/// Keys and Values are not overridden, but they reach the wrapped list's views through
			/// this virtual call. The returned view reads the list without taking the lock.
			/// </summary>
			public override IList GetKeyList()
			{
				IList keyList;
				lock (this.root)
				{
					keyList = this.list.GetKeyList();
				}
				return keyList;
			}

			public override IList GetValueList()
			{
				IList valueList;
				lock (this.root)
				{
					valueList = this.list.GetValueList();
				}
				return valueList;
			}

			public override int IndexOfKey(ISKey key)
			{
				int result;
				lock (this.root)
				{
					result = this.list.IndexOfKey(key);
				}
				return result;
			}

			public override int IndexOfValue(SPSymbol value)
			{
				int result;
				lock (this.root)
				{
					result = this.list.IndexOfValue(value);
				}
				return result;
			}
			void IDictionary.Remove(object key)
			{
				lock (this.root)
				{
					((IDictionary)this.list).Remove(key);
				}
			}

			public override void Remove(ISKey key)
			{
				lock (this.root)
				{
					this.list.Remove(key);
				}
			}

			/// <summary>
			/// The shift and the clearing of the vacated slot both happen under the one lock, so
			/// other wrapped calls never see a half-moved tail.
			/// </summary>
			public override void RemoveAt(int index)
			{
				lock (this.root)
				{
					this.list.RemoveAt(index);
				}
			}

			public override void SetByIndex(int index, SPSymbol value)
			{
				lock (this.root)
				{
					this.list.SetByIndex(index, value);
				}
			}

			/// <summary>
			/// Any reallocation done by TrimToSize also runs entirely under the lock.
			/// </summary>
			public override void TrimToSize()
			{
				lock (this.root)
				{
					this.list.TrimToSize();
				}
			}
		}
	}
}
