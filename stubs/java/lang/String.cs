// Stand-in for java.lang.String: Java strings are global::System.String; this class holds the runtime's
// static instancehelper_* forms of String's methods and names the type in class literals.
using System.Text.RegularExpressions;

namespace java.lang
{
	public sealed partial class String
	{
		private String() { }

		public static int instancehelper_length(string s) => s.Length;
		public static char instancehelper_charAt(string s, int i)
		{
			if (i < 0 || i >= s.Length) throw new StringIndexOutOfBoundsException("String index out of range: " + i);
			return s[i];
		}
		public static bool instancehelper_isEmpty(string s) => s.Length == 0;
		public static bool instancehelper_equals(string s, object o) => o is string t && string.Equals(s, t);
		public static bool instancehelper_equalsIgnoreCase(string s, string t) =>
			t != null && s.Length == t.Length && string.Compare(s, t, global::System.StringComparison.OrdinalIgnoreCase) == 0;
		public static int instancehelper_compareTo(string s, string t)
		{
			int n = global::System.Math.Min(s.Length, t.Length);
			for (int i = 0; i < n; i++) if (s[i] != t[i]) return s[i] - t[i];
			return s.Length - t.Length;
		}
		public static int instancehelper_compareTo(string s, object t) => instancehelper_compareTo(s, (string)t);
		public static int instancehelper_hashCode(string s) { int h = 0; foreach (char c in s) h = 31 * h + c; return h; }
		public static string instancehelper_toString(string s) => s;
		public static string instancehelper_trim(string s)
		{
			int b = 0, e = s.Length;
			while (b < e && s[b] <= ' ') b++;
			while (e > b && s[e - 1] <= ' ') e--;
			return b == 0 && e == s.Length ? s : s.Substring(b, e - b);
		}
		public static string instancehelper_substring(string s, int begin) => instancehelper_substring(s, begin, s.Length);
		public static string instancehelper_substring(string s, int begin, int end)
		{
			if (begin < 0 || end > s.Length || begin > end)
				throw new StringIndexOutOfBoundsException("begin " + begin + ", end " + end + ", length " + s.Length);
			return s.Substring(begin, end - begin);
		}
		public static int instancehelper_indexOf(string s, int ch) => instancehelper_indexOf(s, ch, 0);
		public static int instancehelper_indexOf(string s, int ch, int from)
		{
			if (from < 0) from = 0;
			return from >= s.Length ? -1 : s.IndexOf((char)ch, from);
		}
		public static int instancehelper_indexOf(string s, string t) => s.IndexOf(t, global::System.StringComparison.Ordinal);
		public static int instancehelper_indexOf(string s, string t, int from)
		{
			if (from < 0) from = 0;
			return from > s.Length ? (t.Length == 0 ? s.Length : -1) : s.IndexOf(t, from, global::System.StringComparison.Ordinal);
		}
		public static int instancehelper_lastIndexOf(string s, int ch) => s.LastIndexOf((char)ch);
		public static int instancehelper_lastIndexOf(string s, string t) => s.LastIndexOf(t, global::System.StringComparison.Ordinal);
		public static bool instancehelper_startsWith(string s, string p) => s.StartsWith(p, global::System.StringComparison.Ordinal);
		public static bool instancehelper_startsWith(string s, string p, int off) =>
			off >= 0 && off <= s.Length - p.Length && string.CompareOrdinal(s, off, p, 0, p.Length) == 0;
		public static bool instancehelper_endsWith(string s, string p) => s.EndsWith(p, global::System.StringComparison.Ordinal);
		public static string instancehelper_concat(string s, string t) => s + t;
		public static string instancehelper_replace(string s, char a, char b) => s.Replace(a, b);
		public static string instancehelper_replace(string s, object a, object b) => s.Replace(a.ToString(), b.ToString());
		/// <summary>
		/// The pattern and replacement go to .NET Regex, not java.util.regex. Java escapes a
		/// literal dollar in the replacement as \$ and reads a backslash as an escape, while .NET
		/// wants $$ and takes a backslash literally. The two pattern dialects also differ in
		/// places.
		/// </summary>
		public static string instancehelper_replaceAll(string s, string regex, string repl) => new Regex(regex).Replace(s, repl);
		public static string[] instancehelper_split(string s, string regex)
		{
			// .NET Regex.Split adds the text of capturing groups to the result, which Java's split
			// never does, so a pattern with parentheses yields extra elements here.
			string[] parts = s.Length == 0 ? new[] { "" } : new Regex(regex).Split(s);
			int n = parts.Length;
			while (n > 1 && parts[n - 1].Length == 0) n--; // Java drops trailing empty strings
			if (n == 1 && parts[0].Length == 0 && s.Length > 0) n = 0;
			global::System.Array.Resize(ref parts, n);
			return parts;
		}
		/// <summary>
		/// Java's toUpperCase follows the default locale and can lengthen a string, for example
		/// turning ß into SS. ToUpperInvariant uses no locale and leaves ß as it is, so results can
		/// differ from Java.
		/// </summary>
		public static string instancehelper_toUpperCase(string s) => s.ToUpperInvariant();
		public static string instancehelper_toLowerCase(string s) => s.ToLowerInvariant();
		public static char[] instancehelper_toCharArray(string s) => s.ToCharArray();
		public static byte[] instancehelper_getBytes(string s) => global::System.Text.Encoding.UTF8.GetBytes(s);
		public static byte[] instancehelper_getBytes(string s, string charset) => charsetOf(charset).GetBytes(s);

		internal static global::System.Text.Encoding charsetOf(string name)
		{
			try
			{
				switch (name.ToUpperInvariant().Replace("_", "-"))
				{
					case "ISO-8859-1": case "ISO8859-1": case "LATIN1": return global::System.Text.Encoding.Latin1;
					case "UTF8": return global::System.Text.Encoding.UTF8;
					default: return global::System.Text.Encoding.GetEncoding(name);
				}
			}
			catch (global::System.ArgumentException) { throw new java.io.UnsupportedEncodingException(name); }
		}

		public static string newhelper(char[] chars) => new string(chars);
		public static string newhelper(char[] chars, int offset, int count) => new string(chars, offset, count);
		public static string newhelper(byte[] bytes) => global::System.Text.Encoding.UTF8.GetString(bytes);
		public static string newhelper(byte[] bytes, int offset, int length) => global::System.Text.Encoding.UTF8.GetString(bytes, offset, length);
		public static string newhelper(byte[] bytes, string charset) => charsetOf(charset).GetString(bytes);
		public static string newhelper(string s) => new string(s.ToCharArray());
		public static string newhelper(StringBuffer sb) => sb.toString();

		public static string valueOf(object o) => o == null ? "null" : Object.instancehelper_toString(o);
		public static string valueOf(char c) => c.ToString();
		public static string valueOf(char[] c) => new string(c);
		public static string valueOf(bool b) => b ? "true" : "false";
		public static string valueOf(int i) => i.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		public static string valueOf(long l) => l.ToString(global::System.Globalization.CultureInfo.InvariantCulture);
		public static string valueOf(double d) => Double.toString(d);
		public static string valueOf(float f) => Float.toString(f);

		/// <summary>String.format for the conversions %s %d %f %e %x %c %b %n %% with flags, width and precision.</summary>
		public static string format(string fmt, params object[] args) => Formatter.format(fmt, args);
	}
}
