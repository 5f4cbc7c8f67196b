// Stand-in for java.lang's boxed numbers and characters (Number, Integer, Long, Short, Byte,
// Double, Float, Boolean, Character) and Comparable: Java's parsing and Java's text forms.
using System.Globalization;

namespace java.lang
{
	public partial interface Comparable { int compareTo(object o); }

	public abstract partial class Number : Object, java.io.Serializable.__Interface
	{
		public abstract int intValue();
		public abstract long longValue();
		public abstract float floatValue();
		public abstract double doubleValue();
	}

	public sealed partial class Integer : Number, Comparable
	{
		public const int MIN_VALUE = int.MinValue, MAX_VALUE = int.MaxValue;
		private readonly int value;
		public Integer(int value) { this.value = value; }
		public Integer(string s) : this(parseInt(s)) { }
		/// <summary>
		/// Every call makes a new object, and so do the other valueOf methods for Long, Short, Byte
		/// and Character. Java returns cached instances from -128 to 127, so == between two results
		/// differs from Java.
		/// </summary>
		public static Integer valueOf(int i) => new Integer(i);
		public static Integer valueOf(string s) => new Integer(parseInt(s));
		public static Integer valueOf(string s, int radix) => new Integer(parseInt(s, radix));
		public static int parseInt(string s) => parseInt(s, 10);
		public static int parseInt(string s, int radix)
		{
			// The radix is not checked. Java throws NumberFormatException for a radix outside 2 to
			// 36, while here radix 1 still parses "0" as 0.
			long v = Long.parse(s, radix);
			if (v < int.MinValue || v > int.MaxValue) throw NumberFormatException.forInputString(s);
			return (int)v;
		}
		public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);
		public static string toString(int i, int radix) => Long.toString(i, radix);
		public static string toHexString(int i) => ((uint)i).ToString("x");
		public override int intValue() => value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public override string toString() => toString(value);
		public override bool equals(object o) => o is Integer i && i.value == value;
		public override int hashCode() => value;
		public int compareTo(object o) => value.CompareTo(((Integer)o).value);
	}

	public sealed partial class Long : Number, Comparable
	{
		public const long MIN_VALUE = long.MinValue, MAX_VALUE = long.MaxValue;
		private readonly long value;
		public Long(long value) { this.value = value; }
		public static Long valueOf(long l) => new Long(l);
		public static Long valueOf(string s) => new Long(parseLong(s));
		public static long parseLong(string s) => parse(s, 10);
		public static long parseLong(string s, int radix) => parse(s, radix);
		internal static long parse(string s, int radix)
		{
			if (s == null) throw new NumberFormatException("null");
			int i = 0; bool neg = false;
			if (s.Length > 0 && (s[0] == '-' || s[0] == '+')) { neg = s[0] == '-'; i = 1; }
			if (i >= s.Length) throw NumberFormatException.forInputString(s);
			global::System.Numerics.BigInteger v = 0;
			for (; i < s.Length; i++)
			{
				int d = Character.digit(s[i], radix);
				if (d < 0) throw NumberFormatException.forInputString(s);
				v = v * radix + d;
			}
			if (neg) v = -v;
			if (v < long.MinValue || v > long.MaxValue) throw NumberFormatException.forInputString(s);
			return (long)v;
		}
		public static string toString(long l) => l.ToString(CultureInfo.InvariantCulture);
		public static string toString(long l, int radix)
		{
			// Java uses radix 10 for a radix outside 2 to 36. This stub does not, so radix 0
			// throws DivideByZeroException.
			if (radix == 10) return toString(l);
			global::System.Numerics.BigInteger v = global::System.Numerics.BigInteger.Abs(l);
			var sb = new global::System.Text.StringBuilder();
			do { sb.Insert(0, Character.forDigit((int)(v % radix), radix)); v /= radix; } while (v > 0);
			if (l < 0) sb.Insert(0, '-');
			return sb.ToString();
		}
		public static string toHexString(long l) => ((ulong)l).ToString("x");
		public override int intValue() => (int)value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public override string toString() => toString(value);
		public override bool equals(object o) => o is Long l && l.value == value;
		public override int hashCode() => (int)(value ^ (long)((ulong)value >> 32));
		public int compareTo(object o) => value.CompareTo(((Long)o).value);
	}

	public sealed partial class Short : Number, Comparable
	{
		private readonly short value;
		public Short(short value) { this.value = value; }
		public static Short valueOf(short s) => new Short(s);
		public override int intValue() => value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public override string toString() => Integer.toString(value);
		public override bool equals(object o) => o is Short s && s.value == value;
		public override int hashCode() => value;
		public int compareTo(object o) => value - ((Short)o).value;
	}

	public sealed partial class Byte : Number, Comparable
	{
		private readonly sbyte value;
		public Byte(sbyte value) { this.value = value; }
		public static Byte valueOf(sbyte b) => new Byte(b);
		public override int intValue() => value;
		public override long longValue() => value;
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public override string toString() => Integer.toString(value);
		public override bool equals(object o) => o is Byte b && b.value == value;
		public override int hashCode() => value;
		public int compareTo(object o) => value - ((Byte)o).value;
	}

	public sealed partial class Double : Number, Comparable
	{
		public const double MAX_VALUE = double.MaxValue, MIN_VALUE = double.Epsilon;
		public const double POSITIVE_INFINITY = double.PositiveInfinity, NEGATIVE_INFINITY = double.NegativeInfinity, NaN = double.NaN;
		private readonly double value;
		public Double(double value) { this.value = value; }
		public Double(string s) : this(parseDouble(s)) { }
		public static Double valueOf(double d) => new Double(d);
		public static Double valueOf(string s) => new Double(parseDouble(s));
		public static bool isNaN(double d) => double.IsNaN(d);
		public bool isNaN() => double.IsNaN(value);
		public static long doubleToLongBits(double d) => double.IsNaN(d) ? 0x7ff8000000000000L : global::System.BitConverter.DoubleToInt64Bits(d);
		/// <summary>
		/// double.CompareTo puts NaN below every number and counts -0.0 equal to 0.0. Java's
		/// compare puts NaN above Infinity and -0.0 below 0.0, and the compareTo methods of Double
		/// and Float differ from Java in the same way.
		/// </summary>
		public static int compare(double a, double b) => a.CompareTo(b);

		/// <summary>Java's floating-point literal syntax: surrounding blanks, sign, digits, exponent, an optional d/f suffix, NaN, Infinity.</summary>
		public static double parseDouble(string s)
		{
			if (s == null) throw new NullPointerException();
			string t = String.instancehelper_trim(s);
			if (t.Length > 0 && "dDfF".IndexOf(t[t.Length - 1]) >= 0 && !t.EndsWith("Infinity")) t = t.Substring(0, t.Length - 1);
			switch (t)
			{
				case "NaN": case "+NaN": case "-NaN": return double.NaN;
				case "Infinity": case "+Infinity": return double.PositiveInfinity;
				case "-Infinity": return double.NegativeInfinity;
			}
			// Java also reads hexadecimal forms such as 0x1p3, which this pattern rejects with
			// NumberFormatException.
			if (t.Length == 0 || !global::System.Text.RegularExpressions.Regex.IsMatch(t, @"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?$"))
				throw NumberFormatException.forInputString(s);
			return double.Parse(t, NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		/// <summary>Java's text of a double: plain between 10^-3 and 10^7, else computerized scientific notation.</summary>
		public static string toString(double d) => javaText(d, d.ToString("R", CultureInfo.InvariantCulture));

		internal static string javaText(double d, string shortest)
		{
			if (double.IsNaN(d)) return "NaN";
			if (double.IsPositiveInfinity(d)) return "Infinity";
			if (double.IsNegativeInfinity(d)) return "-Infinity";
			if (d == 0) return global::System.BitConverter.DoubleToInt64Bits(d) < 0 ? "-0.0" : "0.0";
			// Digits and decimal exponent of the shortest form that reads back the same value.
			string r = shortest, sign = "";
			if (r[0] == '-') { sign = "-"; r = r.Substring(1); }
			int exp = 0, e = r.IndexOfAny(new[] { 'E', 'e' });
			if (e >= 0) { exp = int.Parse(r.Substring(e + 1), CultureInfo.InvariantCulture); r = r.Substring(0, e); }
			int dot = r.IndexOf('.');
			string digits = dot < 0 ? r : r.Remove(dot, 1);
			int pointPos = (dot < 0 ? r.Length : dot) + exp; // digits before the decimal point
			int lead = 0;
			while (lead < digits.Length - 1 && digits[lead] == '0') { lead++; pointPos--; }
			digits = digits.Substring(lead).TrimEnd('0');
			if (digits.Length == 0) digits = "0";
			double a = global::System.Math.Abs(d);
			if (a >= 1e-3 && a < 1e7)
			{
				string ip, fp;
				if (pointPos <= 0) { ip = "0"; fp = new string('0', -pointPos) + digits; }
				else if (pointPos >= digits.Length) { ip = digits + new string('0', pointPos - digits.Length); fp = "0"; }
				else { ip = digits.Substring(0, pointPos); fp = digits.Substring(pointPos); }
				return sign + ip + "." + fp;
			}
			return sign + digits[0] + "." + (digits.Length > 1 ? digits.Substring(1) : "0") + "E" + (pointPos - 1).ToString(CultureInfo.InvariantCulture);
		}

		public override int intValue() => IKVM.Runtime.ByteCodeHelper.d2i(value);
		public override long longValue() => IKVM.Runtime.ByteCodeHelper.d2l(value);
		public override float floatValue() => (float)value;
		public override double doubleValue() => value;
		public override string toString() => toString(value);
		public override bool equals(object o) => o is Double d && doubleToLongBits(d.value) == doubleToLongBits(value);
		public override int hashCode() { long b = doubleToLongBits(value); return (int)(b ^ (long)((ulong)b >> 32)); }
		public int compareTo(object o) => value.CompareTo(((Double)o).value);
	}

	public sealed partial class Float : Number, Comparable
	{
		public const float MAX_VALUE = float.MaxValue, MIN_VALUE = float.Epsilon;
		private readonly float value;
		public Float(float value) { this.value = value; }
		public Float(double value) { this.value = (float)value; }
		public static Float valueOf(float f) => new Float(f);
		public static Float valueOf(string s) => new Float(parseFloat(s));
		/// <summary>
		/// Rounding to double first and then to float can differ from Java's single rounding to
		/// float for a few inputs near a halfway point.
		/// </summary>
		public static float parseFloat(string s) => (float)Double.parseDouble(s);
		public static bool isNaN(float f) => float.IsNaN(f);
		public static string toString(float f) => Double.javaText(f, f.ToString("R", CultureInfo.InvariantCulture));
		public override int intValue() => IKVM.Runtime.ByteCodeHelper.f2i(value);
		public override long longValue() => IKVM.Runtime.ByteCodeHelper.f2l(value);
		public override float floatValue() => value;
		public override double doubleValue() => value;
		public override string toString() => toString(value);
		/// <summary>
		/// float.Equals counts 0.0f and -0.0f as equal, where Java's Float.equals compares
		/// floatToIntBits and tells them apart.
		/// </summary>
		public override bool equals(object o) => o is Float f && f.value.Equals(value);
		/// <summary>
		/// The raw bits are used, so NaNs with different payloads hash differently, where Java maps
		/// every NaN to one value first.
		/// </summary>
		public override int hashCode() => global::System.BitConverter.SingleToInt32Bits(value);
		public int compareTo(object o) => value.CompareTo(((Float)o).value);
	}

	public sealed partial class Boolean : Object, java.io.Serializable.__Interface, Comparable
	{
		public static readonly Boolean TRUE = new Boolean(true), FALSE = new Boolean(false);
		private readonly bool value;
		public Boolean(bool value) { this.value = value; }
		public Boolean(string s) : this(parseBoolean(s)) { }
		public static Boolean valueOf(bool b) => b ? TRUE : FALSE;
		public static Boolean valueOf(string s) => valueOf(parseBoolean(s));
		public static bool parseBoolean(string s) => s != null && String.instancehelper_equalsIgnoreCase(s, "true");
		public static string toString(bool b) => b ? "true" : "false";
		public bool booleanValue() => value;
		public override string toString() => toString(value);
		public override bool equals(object o) => o is Boolean b && b.value == value;
		public override int hashCode() => value ? 1231 : 1237;
		public int compareTo(object o) => value.CompareTo(((Boolean)o).value);
	}

	public sealed partial class Character : Object, java.io.Serializable.__Interface, Comparable
	{
		public const char MIN_VALUE = '\0', MAX_VALUE = '\uffff';
		private readonly char value;
		public Character(char value) { this.value = value; }
		public static Character valueOf(char c) => new Character(c);
		public char charValue() => value;
		public static bool isDigit(char c) => char.IsDigit(c);
		public static bool isLetterOrDigit(char c) => char.IsLetterOrDigit(c);
		public static bool isLowerCase(char c) => char.IsLower(c);
		public static string toString(char c) => c.ToString();
		public static int digit(char c, int radix)
		{
			int d = c >= '0' && c <= '9' ? c - '0' : c >= 'a' && c <= 'z' ? c - 'a' + 10 : c >= 'A' && c <= 'Z' ? c - 'A' + 10 : char.IsDigit(c) ? (int)char.GetNumericValue(c) : -1;
			// Java gives -1 for a radix outside 2 to 36. Here only d < radix is checked.
			return d < radix ? d : -1;
		}
		public static char forDigit(int digit, int radix) =>
			digit < 0 || digit >= radix || radix < 2 || radix > 36 ? '\0' : (char)(digit < 10 ? '0' + digit : 'a' + digit - 10);
		public override string toString() => value.ToString();
		public override bool equals(object o) => o is Character c && c.value == value;
		public override int hashCode() => value;
		public int compareTo(object o) => value - ((Character)o).value;
	}
}
