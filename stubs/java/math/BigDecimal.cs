// Stand-in for java.math.BigDecimal and java.math.BigInteger: arbitrary precision over
// System.Numerics.BigInteger (a BigDecimal is an unscaled integer and a scale).
using System.Globalization;
using BI = System.Numerics.BigInteger;

namespace java.math
{
	public partial class BigDecimal : java.lang.Number, java.lang.Comparable
	{
		private readonly BI unscaled;
		private readonly int scale;
		private BigDecimal(BI unscaled, int scale) { this.unscaled = unscaled; this.scale = scale; }

		/// <summary>Reads [sign]digits[.digits][E[sign]digits].</summary>
		public BigDecimal(string val)
		{
			var m = System.Text.RegularExpressions.Regex.Match(val ?? "", @"^([+-]?)(\d*)(?:\.(\d*))?(?:[eE]([+-]?\d+))?$");
			if (!m.Success || m.Groups[2].Length + m.Groups[3].Length == 0) throw new java.lang.NumberFormatException("Character array is missing \"exponent\" mark 'e' or 'E'.");
			unscaled = BI.Parse(m.Groups[2].Value + m.Groups[3].Value, CultureInfo.InvariantCulture);
			if (m.Groups[1].Value == "-") unscaled = -unscaled;
			scale = m.Groups[3].Length - (m.Groups[4].Success ? int.Parse(m.Groups[4].Value, CultureInfo.InvariantCulture) : 0);
		}

		/// <summary>The exact value of the double (its full binary expansion).</summary>
		public BigDecimal(double d)
		{
			if (double.IsNaN(d) || double.IsInfinity(d)) throw new java.lang.NumberFormatException("Infinite or NaN");
			long bits = System.BitConverter.DoubleToInt64Bits(d);
			int exp = (int)((bits >> 52) & 0x7ff);
			long mant = bits & 0xfffffffffffffL;
			if (exp == 0) exp = 1; else mant |= 1L << 52;
			exp -= 1075;
			BI u = mant;
			int sc = 0;
			if (exp >= 0) u <<= exp;
			else { u *= BI.Pow(5, -exp); sc = -exp; }
			while (sc > 0 && !u.IsZero && u % 10 == 0) { u /= 10; sc--; }
			if (u.IsZero) sc = 0;
			unscaled = bits < 0 ? -u : u;
			scale = sc;
		}

		public static BigDecimal valueOf(double d) => new BigDecimal(java.lang.Double.toString(d));
		public static BigDecimal valueOf(long l) => new BigDecimal(l, 0);

		public override int intValue() => (int)(long)truncated();
		/// <summary>
		/// Converting the truncated value to long throws OverflowException when it lies outside the
		/// long range, whereas Java's longValue and intValue keep the low-order bits instead;
		/// intValue then narrows through an unchecked cast, which matches Java inside that range.
		/// </summary>
		public override long longValue() => (long)truncated();
		private BI truncated() => scale <= 0 ? unscaled * BI.Pow(10, -scale) : BI.Divide(unscaled, BI.Pow(10, scale));
		public override float floatValue() => (float)doubleValue();
		public override double doubleValue() => double.Parse(toString(), NumberStyles.Float, CultureInfo.InvariantCulture);

		public string toPlainString()
		{
			if (scale <= 0) return (unscaled * BI.Pow(10, -scale)).ToString(CultureInfo.InvariantCulture);
			string digits = BI.Abs(unscaled).ToString(CultureInfo.InvariantCulture).PadLeft(scale + 1, '0');
			return (unscaled.Sign < 0 ? "-" : "") + digits.Substring(0, digits.Length - scale) + "." + digits.Substring(digits.Length - scale);
		}

		/// <summary>Plain when the scale is not negative and the adjusted exponent is at least -6, else scientific.</summary>
		public override string toString()
		{
			string digits = BI.Abs(unscaled).ToString(CultureInfo.InvariantCulture);
			long adjusted = -(long)scale + (digits.Length - 1);
			if (scale >= 0 && adjusted >= -6) return toPlainString();
			string s = digits.Length > 1 ? digits[0] + "." + digits.Substring(1) : digits;
			return (unscaled.Sign < 0 ? "-" : "") + s + "E" + (adjusted >= 0 ? "+" : "") + adjusted.ToString(CultureInfo.InvariantCulture);
		}

		public int compareTo(object o)
		{
			var b = (BigDecimal)o;
			int s = System.Math.Max(scale, b.scale);
			return (unscaled * BI.Pow(10, s - scale)).CompareTo(b.unscaled * BI.Pow(10, s - b.scale));
		}
		public override bool equals(object o) => o is BigDecimal b && b.scale == scale && b.unscaled == unscaled;
		/// <summary>
		/// The hash comes from the .NET BigInteger hash, so its number differs from Java's for the
		/// same unscaled value and scale, though equal objects still hash alike.
		/// </summary>
		public override int hashCode() => 31 * unscaled.GetHashCode() + scale;
	}

	public partial class BigInteger : java.lang.Number, java.lang.Comparable
	{
		private readonly BI value;
		public BigInteger(string val)
		{
			if (val == null || !System.Text.RegularExpressions.Regex.IsMatch(val, @"^[+-]?\d+$")) throw new java.lang.NumberFormatException("For input string: \"" + val + "\"");
			value = BI.Parse(val, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
		public override int intValue() => (int)(uint)(value & uint.MaxValue);
		public override long longValue() => (long)(ulong)(value & ulong.MaxValue);
		public override float floatValue() => (float)value;
		public override double doubleValue() => (double)value;
		public override string toString() => value.ToString(CultureInfo.InvariantCulture);
		public int compareTo(object o) => value.CompareTo(((BigInteger)o).value);
		public override bool equals(object o) => o is BigInteger b && b.value == value;
		/// <summary>
		/// The hash number differs from Java's BigInteger.hashCode, which Java computes from the
		/// magnitude's int words and the sign.
		/// </summary>
		public override int hashCode() => value.GetHashCode();
	}
}
