// Stand-in for java.lang.StringBuffer and java.lang.StringBuilder: a growable character sequence
// whose append takes Java's text forms of values (1.0 for a double, true for a boolean, "null").
using SB = System.Text.StringBuilder;

namespace java.lang
{
	public abstract partial class AbstractStringBuilder : Object
	{
		internal readonly SB sb;
		protected AbstractStringBuilder(string s) { sb = new SB(s); }
		public int length() => sb.Length;
		public char charAt(int i) { if (i < 0 || i >= sb.Length) throw new StringIndexOutOfBoundsException("index " + i + ",length " + sb.Length); return sb[i]; }
		public void setCharAt(int i, char c) { if (i < 0 || i >= sb.Length) throw new StringIndexOutOfBoundsException("index " + i); sb[i] = c; }
		public void setLength(int n) { if (n < 0) throw new StringIndexOutOfBoundsException(n.ToString()); if (n < sb.Length) sb.Length = n; else sb.Append('\0', n - sb.Length); }
		public int indexOf(string s) => sb.ToString().IndexOf(s, global::System.StringComparison.Ordinal);
		public int lastIndexOf(string s) => sb.ToString().LastIndexOf(s, global::System.StringComparison.Ordinal);
		public string substring(int begin) => String.instancehelper_substring(sb.ToString(), begin);
		public string substring(int begin, int end) => String.instancehelper_substring(sb.ToString(), begin, end);
		public void getChars(int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			if (srcBegin < 0 || srcEnd > sb.Length || srcBegin > srcEnd) throw new StringIndexOutOfBoundsException("srcBegin " + srcBegin + ", srcEnd " + srcEnd + ", length " + sb.Length);
			sb.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
		}
		public void ensureCapacity(int minimumCapacity) => sb.EnsureCapacity(minimumCapacity);
		public override string toString() => sb.ToString();
	}

	public sealed partial class StringBuffer : AbstractStringBuilder, java.io.Serializable.__Interface
	{
		/// <summary>
		/// Java's StringBuffer methods are synchronized, but none of this class's methods take a
		/// lock, so under concurrent use it behaves like StringBuilder.
		/// </summary>
		public StringBuffer() : base("") { }
		/// <summary>
		/// The capacity argument is ignored here, whereas Java presizes the buffer with it.
		/// </summary>
		public StringBuffer(int capacity) : base("") { }
		public StringBuffer(string s) : base(s) { }
		public StringBuffer append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuffer append(object o) { sb.Append(String.valueOf(o)); return this; }
		public StringBuffer append(char c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c) { sb.Append(c); return this; }
		public StringBuffer append(char[] c, int off, int len) { sb.Append(c, off, len); return this; }
		public StringBuffer append(int i) { sb.Append(String.valueOf(i)); return this; }
		public StringBuffer append(long l) { sb.Append(String.valueOf(l)); return this; }
		public StringBuffer append(double d) { sb.Append(Double.toString(d)); return this; }
		public StringBuffer append(float f) { sb.Append(Float.toString(f)); return this; }
		public StringBuffer append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public StringBuffer append(StringBuffer o) { sb.Append(o == null ? "null" : o.toString()); return this; }
		public StringBuffer insert(int at, string s) { check(at); sb.Insert(at, s ?? "null"); return this; }
		public StringBuffer insert(int at, char c) { check(at); sb.Insert(at, c); return this; }
		public StringBuffer insert(int at, char[] c) { check(at); sb.Insert(at, c); return this; }
		public StringBuffer insert(int at, int i) => insert(at, String.valueOf(i));
		public StringBuffer insert(int at, object o) => insert(at, String.valueOf(o));
		public StringBuffer delete(int start, int end) { if (end > sb.Length) end = sb.Length; if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start.ToString()); sb.Remove(start, end - start); return this; }
		public StringBuffer deleteCharAt(int i) { charAt(i); sb.Remove(i, 1); return this; }
		public StringBuffer replace(int start, int end, string s) { if (end > sb.Length) end = sb.Length; delete(start, end); sb.Insert(start, s); return this; }
		/// <summary>
		/// This reverses UTF-16 units one by one, so a surrogate pair comes out swapped. Java's
		/// reverse keeps each pair in order. StringBuilder.reverse below does the same as this one.
		/// </summary>
		public StringBuffer reverse() { char[] a = sb.ToString().ToCharArray(); global::System.Array.Reverse(a); sb.Clear().Append(a); return this; }
		private void check(int at) { if (at < 0 || at > sb.Length) throw new StringIndexOutOfBoundsException("offset " + at + ", length " + sb.Length); }
	}

	public sealed partial class StringBuilder : AbstractStringBuilder, java.io.Serializable.__Interface
	{
		public StringBuilder() : base("") { }
		public StringBuilder(int capacity) : base("") { }
		public StringBuilder(string s) : base(s) { }
		public StringBuilder append(string s) { sb.Append(s ?? "null"); return this; }
		public StringBuilder append(object o) { sb.Append(String.valueOf(o)); return this; }
		public StringBuilder append(char c) { sb.Append(c); return this; }
		public StringBuilder append(char[] c) { sb.Append(c); return this; }
		public StringBuilder append(int i) { sb.Append(String.valueOf(i)); return this; }
		public StringBuilder append(long l) { sb.Append(String.valueOf(l)); return this; }
		public StringBuilder append(double d) { sb.Append(Double.toString(d)); return this; }
		public StringBuilder append(float f) { sb.Append(Float.toString(f)); return this; }
		public StringBuilder append(bool b) { sb.Append(b ? "true" : "false"); return this; }
		public StringBuilder insert(int at, string s) { if (at < 0 || at > sb.Length) throw new StringIndexOutOfBoundsException(at.ToString()); sb.Insert(at, s ?? "null"); return this; }
		public StringBuilder insert(int at, char c) => insert(at, c.ToString());
		public StringBuilder delete(int start, int end) { if (end > sb.Length) end = sb.Length; if (start < 0 || start > end) throw new StringIndexOutOfBoundsException(start.ToString()); sb.Remove(start, end - start); return this; }
		public StringBuilder deleteCharAt(int i) { charAt(i); sb.Remove(i, 1); return this; }
		public StringBuilder reverse() { char[] a = sb.ToString().ToCharArray(); global::System.Array.Reverse(a); sb.Clear().Append(a); return this; }
	}
}
