// Stand-in for java.util's collections: Collection, List, Map, Enumeration, Iterator,
// Vector, Stack, ArrayList, Hashtable, HashMap, Arrays and Comparator. They really hold their
// elements; keys and elements compare by Java's equals/hashCode.
using System.Collections.Generic;
using SCG = System.Collections.Generic;

namespace java.util
{
	public partial interface Enumeration { bool hasMoreElements(); object nextElement(); }
	public partial interface Iterator { bool hasNext(); object next(); void remove(); }
	public partial interface Comparator { int compare(object a, object b); }

	public partial interface Collection
	{
		int size();
		bool isEmpty();
		bool contains(object o);
		bool add(object o);
		Iterator iterator();
		object[] toArray();
	}

	public partial interface List : Collection
	{
		object get(int index);
		object set(int index, object element);
		int indexOf(object o);
	}

	public partial interface Map
	{
		int size();
		bool isEmpty();
		object get(object key);
		object put(object key, object value);
		object remove(object key);
		bool containsKey(object key);
		void clear();
		Collection keySet();
		Collection values();
		Collection entrySet();
		public partial interface Entry { object getKey(); object getValue(); }
	}

	/// <summary>Java's equals/hashCode for .NET collections (strings by value, java objects by their own methods).</summary>
	internal sealed class JavaEquality : IEqualityComparer<object>
	{
		internal static readonly JavaEquality Instance = new JavaEquality();
		public new bool Equals(object a, object b) => a == null ? b == null : java.lang.Object.instancehelper_equals(a, b);
		public int GetHashCode(object o) => o == null ? 0 : java.lang.Object.instancehelper_hashCode(o);
	}

	/// <summary>
	/// This iterator never throws ConcurrentModificationException. Java's list iterators are
	/// fail-fast: they throw it when the list is changed by other means during iteration.
	/// </summary>
	internal sealed class ListIterator : java.lang.Object, Iterator, Enumeration
	{
		private readonly SCG.List<object> list;
		private int cursor, last = -1;
		internal ListIterator(SCG.List<object> list) { this.list = list; }
		public bool hasNext() => cursor < list.Count;
		public object next() { if (cursor >= list.Count) throw new NoSuchElementException(); last = cursor; return list[cursor++]; }
		public void remove() { if (last < 0) throw new java.lang.IllegalStateException(); list.RemoveAt(last); cursor = last; last = -1; }
		public bool hasMoreElements() => hasNext();
		public object nextElement() => next();
	}

	/// <summary>A read-only snapshot collection (key sets, values, entry sets of the maps).</summary>
	internal sealed class SnapshotCollection : java.lang.Object, Collection
	{
		private readonly SCG.List<object> items;
		internal SnapshotCollection(IEnumerable<object> items) { this.items = new SCG.List<object>(items); }
		public int size() => items.Count;
		public bool isEmpty() => items.Count == 0;
		public bool contains(object o) => items.Exists(x => JavaEquality.Instance.Equals(x, o));
		public bool add(object o) => throw new java.lang.UnsupportedOperationException();
		public Iterator iterator() => new ListIterator(items);
		public object[] toArray() => items.ToArray();
	}

	public abstract partial class AbstractList : java.lang.Object, List
	{
		internal readonly SCG.List<object> items = new SCG.List<object>();
		/// <summary>
		/// This stub never increments modCount, so it stays zero. Java's lists count every
		/// structural change in it.
		/// </summary>
		protected int modCount;
		public virtual int size() => items.Count;
		public virtual bool isEmpty() => items.Count == 0;
		public virtual bool contains(object o) => indexOf(o) >= 0;
		public virtual int indexOf(object o) => items.FindIndex(x => JavaEquality.Instance.Equals(x, o));
		public virtual int lastIndexOf(object o) => items.FindLastIndex(x => JavaEquality.Instance.Equals(x, o));
		public virtual bool add(object o) { items.Add(o); return true; }
		public virtual void add(int index, object o) { check(index, items.Count + 1); items.Insert(index, o); }
		public virtual object get(int index) { check(index, items.Count); return items[index]; }
		public virtual object set(int index, object o) { check(index, items.Count); object old = items[index]; items[index] = o; return old; }
		public virtual object remove(int index) { check(index, items.Count); object old = items[index]; items.RemoveAt(index); return old; }
		public virtual bool remove(object o) { int i = indexOf(o); if (i < 0) return false; items.RemoveAt(i); return true; }
		public virtual void clear() => items.Clear();
		public virtual Iterator iterator() => new ListIterator(items);
		public virtual object[] toArray() => items.ToArray();
		/// <summary>
		/// Any out-of-range index throws ArrayIndexOutOfBoundsException here, even for ArrayList.
		/// Java's ArrayList throws a plain IndexOutOfBoundsException with a different message
		/// instead.
		/// </summary>
		internal void check(int index, int bound) { if (index < 0 || index >= bound) throw new java.lang.ArrayIndexOutOfBoundsException("Array index out of range: " + index); }
		public override string toString() => "[" + string.Join(", ", items.ConvertAll(x => x == this ? "(this Collection)" : java.lang.String.valueOf(x))) + "]";
		public override bool equals(object o)
		{
			if (!(o is AbstractList l) || l.items.Count != items.Count) return false;
			for (int i = 0; i < items.Count; i++) if (!JavaEquality.Instance.Equals(items[i], l.items[i])) return false;
			return true;
		}
		public override int hashCode() { int h = 1; foreach (object o in items) h = 31 * h + JavaEquality.Instance.GetHashCode(o); return h; }
	}

	public partial class Vector : AbstractList, java.io.Serializable.__Interface
	{
		/// <summary>
		/// Java's Vector methods are synchronized, but none of this stub's Vector or Stack methods
		/// take a lock.
		/// </summary>
		public Vector() { }
		public Vector(int initialCapacity) { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity); }
		public Vector(int initialCapacity, int capacityIncrement) : this(initialCapacity) { }
		public virtual void addElement(object o) => items.Add(o);
		public virtual object elementAt(int index) { check(index, items.Count); return items[index]; }
		public virtual void setElementAt(object o, int index) { check(index, items.Count); items[index] = o; }
		public virtual void insertElementAt(object o, int index) { check(index, items.Count + 1); items.Insert(index, o); }
		public virtual void removeElementAt(int index) { check(index, items.Count); items.RemoveAt(index); }
		public virtual bool removeElement(object o) => remove(o);
		public virtual void removeAllElements() => items.Clear();
		public virtual object lastElement() { if (items.Count == 0) throw new NoSuchElementException(); return items[items.Count - 1]; }
		public virtual void copyInto(object[] array) => items.CopyTo(array);
		public virtual Enumeration elements() => new ListIterator(items);
		/// <summary>Grows with nulls or cuts to the new size.</summary>
		public virtual void setSize(int n)
		{
			if (n < 0) throw new java.lang.ArrayIndexOutOfBoundsException(n);
			if (n < items.Count) items.RemoveRange(n, items.Count - n);
			else while (items.Count < n) items.Add(null);
		}
		/// <summary>A new vector of the same class holding the same elements.</summary>
		public virtual object clone() { var v = (Vector)System.Activator.CreateInstance(GetType(), true); v.items.AddRange(items); return v; }
	}

	public partial class Stack : Vector
	{
		public Stack() { }
		public virtual object push(object o) { items.Add(o); return o; }
		public virtual object pop() { object o = peek(); items.RemoveAt(items.Count - 1); return o; }
		public virtual object peek() { if (items.Count == 0) throw new EmptyStackException(); return items[items.Count - 1]; }
		public virtual bool empty() => items.Count == 0;
		public virtual int search(object o) { int i = lastIndexOf(o); return i >= 0 ? items.Count - i : -1; }
	}

	public partial class ArrayList : AbstractList, java.io.Serializable.__Interface
	{
		public ArrayList() { }
		public ArrayList(int initialCapacity) { }
	}

	/// <summary>A map keeping keys in insertion order (Java's iteration order differs; callers don't rely on it).</summary>
	public abstract partial class AbstractMap : java.lang.Object, Map
	{
		internal readonly SCG.Dictionary<object, object> map = new SCG.Dictionary<object, object>(JavaEquality.Instance);
		private object nullKeyValue; private bool hasNullKey;
		internal virtual void checkKey(object key, object value) { }
		public virtual int size() => map.Count + (hasNullKey ? 1 : 0);
		public virtual bool isEmpty() => size() == 0;
		public virtual object get(object key) { if (key == null) { checkKey(null, ""); return nullKeyValue; } return map.TryGetValue(key, out object v) ? v : null; }
		public virtual object put(object key, object value)
		{
			checkKey(key, value);
			object old;
			if (key == null) { old = nullKeyValue; nullKeyValue = value; hasNullKey = true; return old; }
			map.TryGetValue(key, out old);
			map[key] = value;
			return old;
		}
		public virtual object remove(object key)
		{
			if (key == null) { object o = nullKeyValue; nullKeyValue = null; hasNullKey = false; return o; }
			return map.Remove(key, out object v) ? v : null;
		}
		public virtual bool containsKey(object key) => key == null ? hasNullKey : map.ContainsKey(key);
		public virtual bool containsValue(object value) { foreach (var v in allValues()) if (JavaEquality.Instance.Equals(v, value)) return true; return false; }
		public virtual void clear() { map.Clear(); hasNullKey = false; nullKeyValue = null; }
		private IEnumerable<object> allKeys() { if (hasNullKey) yield return null; foreach (var k in map.Keys) yield return k; }
		private IEnumerable<object> allValues() { if (hasNullKey) yield return nullKeyValue; foreach (var v in map.Values) yield return v; }
		/// <summary>
		/// Java returns live views backed by the map. These are copies taken at the call: later
		/// puts and removes don't show in them. Removing through their iterators changes only the
		/// copy, not the map.
		/// </summary>
		public virtual Collection keySet() => new SnapshotCollection(allKeys());
		public virtual Collection values() => new SnapshotCollection(allValues());
		public virtual Collection entrySet() { var l = new SCG.List<object>(); foreach (var k in allKeys()) l.Add(new MapEntry(k, get(k))); return new SnapshotCollection(l); }
		public virtual Enumeration keys() => new ListIterator(new SCG.List<object>(allKeys()));
		public virtual Enumeration elements() => new ListIterator(new SCG.List<object>(allValues()));
		public override string toString()
		{
			var parts = new SCG.List<string>();
			foreach (var k in allKeys()) parts.Add(java.lang.String.valueOf(k) + "=" + java.lang.String.valueOf(get(k)));
			return "{" + string.Join(", ", parts) + "}";
		}
	}

	internal sealed class MapEntry : java.lang.Object, Map.Entry
	{
		private readonly object key, value;
		internal MapEntry(object key, object value) { this.key = key; this.value = value; }
		public object getKey() => key;
		public object getValue() => value;
		public override string toString() => java.lang.String.valueOf(key) + "=" + java.lang.String.valueOf(value);
	}

	public partial class HashMap : AbstractMap, java.io.Serializable.__Interface
	{
		public HashMap() { }
		public HashMap(int initialCapacity) { }
	}

	/// <summary>The synchronized map of old: no null keys or values.</summary>
	public partial class Hashtable : AbstractMap, java.io.Serializable.__Interface
	{
		public Hashtable() { }
		public Hashtable(int initialCapacity) { if (initialCapacity < 0) throw new java.lang.IllegalArgumentException("Illegal Capacity: " + initialCapacity); }
		internal override void checkKey(object key, object value) { if (key == null || value == null) throw new java.lang.NullPointerException(); }
		/// <summary>
		/// Java's Hashtable synchronizes every method. This stub locks only get, put and remove.
		/// Also, containsKey(null) returns false here, where Java's Hashtable throws
		/// NullPointerException.
		/// </summary>
		public override object get(object key) { lock (map) return base.get(key); }
		public override object put(object key, object value) { lock (map) return base.put(key, value); }
		public override object remove(object key) { lock (map) return key == null ? throw new java.lang.NullPointerException() : base.remove(key); }
		public virtual bool contains(object value) { if (value == null) throw new java.lang.NullPointerException(); return containsValue(value); }
	}

	public static partial class Arrays
	{
		public static bool equals(byte[] a, byte[] b) => a == b || a != null && b != null && System.MemoryExtensions.SequenceEqual<byte>(a, b);
		/// <summary>A stable sort (merge order kept for equal elements) by the comparator, or by Comparable.</summary>
		public static void sort(object[] a, Comparator c)
		{
			var keyed = new SCG.List<(object v, int i)>();
			for (int i = 0; i < a.Length; i++) keyed.Add((a[i], i));
			keyed.Sort((x, y) => { int r = c != null ? c.compare(x.v, y.v) : compareNatural(x.v, y.v); return r != 0 ? r : x.i.CompareTo(y.i); });
			for (int i = 0; i < a.Length; i++) a[i] = keyed[i].v;
		}
		public static void sort(object[] a) => sort(a, null);
		internal static int compareNatural(object a, object b) =>
			a is string s ? java.lang.String.instancehelper_compareTo(s, (string)b) : ((java.lang.Comparable)a).compareTo(b);
	}

	public partial class NoSuchElementException : java.lang.RuntimeException
	{
		public NoSuchElementException() { }
		public NoSuchElementException(string message) : base(message) { }
	}
	public partial class EmptyStackException : java.lang.RuntimeException { }
	public partial class MissingResourceException : java.lang.RuntimeException
	{
		private readonly string className, key;
		public MissingResourceException(string message, string className, string key) : base(message) { this.className = className; this.key = key; }
		public string getClassName() => className;
		public string getKey() => key;
	}
	public partial class IllegalFormatException : java.lang.IllegalArgumentException
	{
		public IllegalFormatException(string message) : base(message) { }
	}
	public partial class MissingFormatArgumentException : IllegalFormatException
	{
		public MissingFormatArgumentException(string s) : base(s) { }
	}
	public partial class UnknownFormatConversionException : IllegalFormatException
	{
		public UnknownFormatConversionException(string s) : base("Conversion = '" + s + "'") { }
	}
}
