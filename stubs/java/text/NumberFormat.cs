// Stand-in for java.text.NumberFormat, DecimalFormat and DecimalFormatSymbols: numbers formatted
// and parsed by Java's decimal patterns (prefix/suffix, grouping, integer and fraction digits,
// exponent, percent and per-mille, quoted text, a negative subpattern), rounding half-even on
// the value's exact binary magnitude as Java does.
using System.Globalization;
using System.Numerics;
using StringBuffer = java.lang.StringBuffer;

namespace java.text
{
	public partial class DecimalFormatSymbols : java.lang.Object, java.io.Serializable.__Interface
	{
		private char zeroDigit = '0', groupingSeparator = ',', decimalSeparator = '.', perMill = '\u2030', percent = '%',
			minusSign = '-', exponential = 'E';
		private string infinity = "\u221e", nan = "\ufffd", currencySymbol = "$", intlCurrencySymbol = "USD";

		public DecimalFormatSymbols() : this(java.util.Locale.getDefault()) { }
		public DecimalFormatSymbols(java.util.Locale locale)
		{
			NumberFormatInfo n = locale.culture().NumberFormat;
			if (n.NumberGroupSeparator.Length == 1) groupingSeparator = n.NumberGroupSeparator[0] == '\u202f' ? '\u00a0' : n.NumberGroupSeparator[0];
			if (n.NumberDecimalSeparator.Length == 1) decimalSeparator = n.NumberDecimalSeparator[0];
			if (n.NegativeSign.Length == 1) minusSign = n.NegativeSign[0];
			if (!string.IsNullOrEmpty(locale.getCountry()) && n.CurrencySymbol != "\u00a4")
			{
				currencySymbol = n.CurrencySymbol;
				try { intlCurrencySymbol = new RegionInfo(locale.culture().Name).ISOCurrencySymbol; } catch (global::System.ArgumentException) { }
			}
		}
		public static DecimalFormatSymbols getInstance() => new DecimalFormatSymbols();
		public static DecimalFormatSymbols getInstance(java.util.Locale l) => new DecimalFormatSymbols(l);
		public char getZeroDigit() => zeroDigit;
		public char getGroupingSeparator() => groupingSeparator;
		public void setGroupingSeparator(char c) { groupingSeparator = c; }
		public char getDecimalSeparator() => decimalSeparator;
		public void setDecimalSeparator(char c) { decimalSeparator = c; }
		public char getPercent() => percent;
		public char getPerMill() => perMill;
		public char getMinusSign() => minusSign;
		public string getInfinity() => infinity;
		public string getNaN() => nan;
		public string getCurrencySymbol() => currencySymbol;
		public string getInternationalCurrencySymbol() => intlCurrencySymbol;
		internal char exponentChar() => exponential;
		internal DecimalFormatSymbols copy() => (DecimalFormatSymbols)MemberwiseClone();
	}

	public abstract partial class NumberFormat : Format
	{
		protected bool groupingUsed = true, parseIntegerOnly;
		protected int minInt = 1, maxInt = int.MaxValue, minFrac, maxFrac = 3;

		public static NumberFormat getInstance() => getNumberInstance(java.util.Locale.getDefault());
		public static NumberFormat getInstance(java.util.Locale l) => getNumberInstance(l);
		public static NumberFormat getNumberInstance() => getNumberInstance(java.util.Locale.getDefault());
		public static NumberFormat getNumberInstance(java.util.Locale l) => new DecimalFormat("#,##0.###", new DecimalFormatSymbols(l));
		public static NumberFormat getPercentInstance() => getPercentInstance(java.util.Locale.getDefault());
		public static NumberFormat getPercentInstance(java.util.Locale l) => new DecimalFormat("#,##0%", new DecimalFormatSymbols(l));

		public string format(double d) => format(d, new StringBuffer(), new FieldPosition(0)).toString();
		public string format(long l) => format(l, new StringBuffer(), new FieldPosition(0)).toString();
		public abstract StringBuffer format(double d, StringBuffer sb, FieldPosition pos);
		public abstract StringBuffer format(long l, StringBuffer sb, FieldPosition pos);

		public override StringBuffer format(object number, StringBuffer sb, FieldPosition pos)
		{
			switch (number)
			{
				case java.lang.Long _: case java.lang.Integer _: case java.lang.Short _: case java.lang.Byte _:
					return format(((java.lang.Number)number).longValue(), sb, pos);
				// Any other Number, BigInteger and BigDecimal included, goes through doubleValue
				// here and can lose digits; Java's DecimalFormat formats those two exactly.
				case java.lang.Number n: return format(n.doubleValue(), sb, pos);
				case int i: return format((long)i, sb, pos);
				case long l: return format(l, sb, pos);
				case double d: return format(d, sb, pos);
				default: throw new java.lang.IllegalArgumentException("Cannot format given Object as a Number");
			}
		}

		public abstract java.lang.Number parse(string text, ParsePosition pos);
		public java.lang.Number parse(string text)
		{
			var pos = new ParsePosition(0);
			java.lang.Number r = parse(text, pos);
			if (pos.getIndex() == 0) throw new ParseException("Unparseable number: \"" + text + "\"", pos.getErrorIndex());
			return r;
		}
		public override object parseObject(string source, ParsePosition pos) => parse(source, pos);

		public void setGroupingUsed(bool b) { groupingUsed = b; }
		public virtual void setMinimumFractionDigits(int n) { minFrac = global::System.Math.Max(0, n); if (minFrac > maxFrac) maxFrac = minFrac; }
	}

	public partial class DecimalFormat : NumberFormat
	{
		private DecimalFormatSymbols symbols;
		private string posPrefix = "", posSuffix = "", negPrefix = "-", negSuffix = "";
		private bool explicitNegative;
		private int multiplier = 1, groupingSize = 3, minExpDigits;
		private bool useExponent, decimalSeparatorAlwaysShown;

		public DecimalFormat() : this("#,##0.###") { }
		public DecimalFormat(string pattern) : this(pattern, new DecimalFormatSymbols()) { }
		public DecimalFormat(string pattern, DecimalFormatSymbols symbols) { this.symbols = symbols.copy(); applyPattern(pattern); }

		public DecimalFormatSymbols getDecimalFormatSymbols() => symbols.copy();
		public void setDecimalFormatSymbols(DecimalFormatSymbols s) { symbols = s.copy(); }
		public string getPositivePrefix() => posPrefix;
		public string getPositiveSuffix() => posSuffix;
		public string getNegativePrefix() => negPrefix;
		public string getNegativeSuffix() => negSuffix;

		/// <summary>Reads a pattern such as "#,##0.00;(#,##0.00)", "0.###E0", "'$'#,##0%", "+00;-00".</summary>
		public void applyPattern(string pattern)
		{
			multiplier = 1; useExponent = false; minExpDigits = 0; decimalSeparatorAlwaysShown = false; explicitNegative = false;
			string[] parts = splitSubpatterns(pattern);
			int i = 0;
			string prefix = affix(parts[0], ref i, true);
			int numStart = i;
			int hashes = 0, zeros = 0, fracZeros = 0, fracHashes = 0, lastGroup = -1, intCount = 0;
			bool inFraction = false, sawGrouping = false;
			for (; i < parts[0].Length; i++)
			{
				char c = parts[0][i];
				if (c == '#') { if (inFraction) fracHashes++; else { if (zeros > 0) throw bad(pattern); hashes++; intCount++; } }
				else if (c == '0') { if (inFraction) { if (fracHashes > 0) throw bad(pattern); fracZeros++; } else { zeros++; intCount++; } }
				else if (c == ',' && !inFraction) { sawGrouping = true; lastGroup = intCount; }
				else if (c == '.' && !inFraction) inFraction = true;
				else if (c == 'E' && !useExponent)
				{
					useExponent = true;
					for (i++; i < parts[0].Length && parts[0][i] == '0'; i++) minExpDigits++;
					if (minExpDigits == 0) throw bad(pattern);
					break;
				}
				else break;
			}
			if (i == numStart && pattern.Length > 0) throw bad(pattern);
			string suffix = affix(parts[0], ref i, true);
			if (i < parts[0].Length) throw bad(pattern);
			posPrefix = prefix; posSuffix = suffix;
			groupingUsed = sawGrouping && intCount - lastGroup > 0;
			groupingSize = sawGrouping ? intCount - lastGroup : 3;
			if (useExponent)
			{
				minInt = zeros; maxInt = hashes + zeros;
				if (minInt == 0 && maxInt == 0) minInt = maxInt = 1;
			}
			else
			{
				// "#" alone and "#.##" show no integer zero unless the value needs one.
				minInt = zeros; maxInt = int.MaxValue;
			}
			minFrac = fracZeros; maxFrac = fracZeros + fracHashes;
			decimalSeparatorAlwaysShown = inFraction && maxFrac == 0 && !useExponent;
			if (parts.Length > 1)
			{
				int j = 0;
				negPrefix = affix(parts[1], ref j, false);
				while (j < parts[1].Length && "#0,.E".IndexOf(parts[1][j]) >= 0) j++;
				negSuffix = affix(parts[1], ref j, false);
				explicitNegative = true;
			}
			else { negPrefix = symbols.getMinusSign() + posPrefix; negSuffix = posSuffix; }
		}

		private static java.lang.IllegalArgumentException bad(string p) => new java.lang.IllegalArgumentException("Malformed pattern \"" + p + "\"");

		private static string[] splitSubpatterns(string p)
		{
			bool q = false;
			for (int i = 0; i < p.Length; i++)
			{
				if (p[i] == '\'') q = !q;
				else if (p[i] == ';' && !q) return new[] { p.Substring(0, i), p.Substring(i + 1) };
			}
			return new[] { p };
		}

		/// <summary>Reads prefix or suffix text up to the number part; sets the multiplier for % and per-mille.</summary>
		private string affix(string p, ref int i, bool setMultiplier)
		{
			var sb = new global::System.Text.StringBuilder();
			for (; i < p.Length; i++)
			{
				char c = p[i];
				if (c == '\'')
				{
					int close = p.IndexOf('\'', i + 1);
					if (close == i + 1) { sb.Append('\''); i++; continue; }
					if (close < 0) close = p.Length;
					sb.Append(p, i + 1, close - i - 1);
					i = close;
					continue;
				}
				if (c == '#' || c == '0' || c == ',' || c == '.') break;
				if (c == '%') { if (setMultiplier) multiplier = 100; sb.Append(symbols.getPercent()); }
				else if (c == '\u2030') { if (setMultiplier) multiplier = 1000; sb.Append(symbols.getPerMill()); }
				else if (c == '\u00a4')
				{
					if (i + 1 < p.Length && p[i + 1] == '\u00a4') { sb.Append(symbols.getInternationalCurrencySymbol()); i++; }
					else sb.Append(symbols.getCurrencySymbol());
				}
				else if (c == '-') sb.Append(symbols.getMinusSign());
				else sb.Append(c);
			}
			return sb.ToString();
		}

		/// <summary>
		/// A value whose product with the multiplier passes the long range is formatted as a double
		/// here and can lose digits, while Java formats it as a BigInteger.
		/// </summary>
		public override StringBuffer format(long l, StringBuffer sb, FieldPosition pos)
		{
			if (multiplier != 1 && (global::System.Math.Abs(l) > long.MaxValue / global::System.Math.Abs(multiplier)))
				return format((double)l, sb, pos);
			bool neg = l < 0;
			BigInteger v = BigInteger.Abs(new BigInteger(l) * multiplier);
			return emit(DigitList.of(v), neg, sb, pos);
		}

		public override StringBuffer format(double d, StringBuffer sb, FieldPosition pos)
		{
			if (double.IsNaN(d)) { pos.setBeginIndex(sb.length()); sb.append(symbols.getNaN()); pos.setEndIndex(sb.length()); return sb; }
			bool neg = d < 0 || (d == 0 && 1 / d < 0);
			d = global::System.Math.Abs(d) * multiplier;
			if (double.IsInfinity(d))
			{
				sb.append(neg ? negPrefix : posPrefix).append(symbols.getInfinity()).append(neg ? negSuffix : posSuffix);
				return sb;
			}
			return emit(DigitList.of(d), neg, sb, pos);
		}

		private StringBuffer emit(DigitList digits, bool neg, StringBuffer sb, FieldPosition pos)
		{
			var body = new global::System.Text.StringBuilder();
			if (useExponent) digits = scientific(digits, body);
			else
			{
				digits.round(digits.decimalAt + maxFrac);
				plain(digits, body);
			}
			sb.append(neg ? negPrefix : posPrefix);
			// The position here always spans the whole number text, whatever field was asked for,
			// while Java sets it to the requested field, such as the integer or fraction part.
			pos.setBeginIndex(sb.length());
			sb.append(body.ToString());
			pos.setEndIndex(sb.length());
			sb.append(neg ? negSuffix : posSuffix);
			return sb;
		}

		private void plain(DigitList dl, global::System.Text.StringBuilder r)
		{
			int count = global::System.Math.Max(minInt, dl.decimalAt);
			int digitIndex = 0;
			if (count > maxInt) { digitIndex = dl.decimalAt - maxInt; count = maxInt; }
			int start = r.Length;
			for (int i = count - 1; i >= 0; i--)
			{
				if (i < dl.decimalAt && digitIndex < dl.count) r.Append((char)(symbols.getZeroDigit() + dl.digits[digitIndex++]));
				else { r.Append(symbols.getZeroDigit()); if (i < dl.decimalAt) digitIndex++; }
				if (groupingUsed && i > 0 && groupingSize > 0 && i % groupingSize == 0) r.Append(symbols.getGroupingSeparator());
			}
			if (dl.decimalAt <= 0) digitIndex = 0;
			bool fractionPresent = minFrac > 0 || digitIndex < dl.count;
			if (!fractionPresent && r.Length == start) r.Append(symbols.getZeroDigit());
			if (decimalSeparatorAlwaysShown || fractionPresent) r.Append(symbols.getDecimalSeparator());
			for (int i = 0; i < maxFrac; i++)
			{
				if (i >= minFrac && digitIndex >= dl.count) break;
				if (-1 - i > dl.decimalAt - 1) { r.Append(symbols.getZeroDigit()); continue; }
				r.Append(digitIndex < dl.count ? (char)(symbols.getZeroDigit() + dl.digits[digitIndex++]) : symbols.getZeroDigit());
			}
		}

		private DigitList scientific(DigitList dl, global::System.Text.StringBuilder r)
		{
			int intDigits, exponent;
			if (maxInt > minInt && maxInt > 1)
			{
				// Engineering form: the exponent is a multiple of the maximum integer digits.
				dl.round(minInt + maxFrac);
				exponent = dl.isZero() ? 0 : (int)global::System.Math.Floor((double)(dl.decimalAt - 1) / maxInt) * maxInt;
				intDigits = dl.isZero() ? 1 : dl.decimalAt - exponent;
			}
			else
			{
				intDigits = global::System.Math.Max(1, minInt);
				dl.round(intDigits + maxFrac);
				exponent = dl.isZero() ? 0 : dl.decimalAt - intDigits;
			}
			int idx = 0;
			for (int i = 0; i < intDigits; i++) r.Append(idx < dl.count ? (char)(symbols.getZeroDigit() + dl.digits[idx++]) : symbols.getZeroDigit());
			int fracShown = 0;
			var frac = new global::System.Text.StringBuilder();
			while (idx < dl.count && fracShown < maxFrac) { frac.Append((char)(symbols.getZeroDigit() + dl.digits[idx++])); fracShown++; }
			while (fracShown < minFrac) { frac.Append(symbols.getZeroDigit()); fracShown++; }
			if (frac.Length > 0 || decimalSeparatorAlwaysShown) r.Append(symbols.getDecimalSeparator()).Append(frac);
			r.Append(symbols.exponentChar());
			if (exponent < 0) r.Append(symbols.getMinusSign());
			r.Append(global::System.Math.Abs(exponent).ToString(new string('0', minExpDigits), CultureInfo.InvariantCulture));
			return dl;
		}

		/// <summary>Reads a number at the position: the longer of the positive and negative affixes that match, digits with grouping, a fraction and an exponent. Gives a Long when the value is whole and fits, else a Double.</summary>
		public override java.lang.Number parse(string text, ParsePosition pos)
		{
			// The NaN symbol is not recognised here, while Java's DecimalFormat parse returns
			// Double.NaN for it.
			int start = pos.getIndex();
			bool pos1 = text.Length >= start && string.CompareOrdinal(text, start, posPrefix, 0, posPrefix.Length) == 0 && start + posPrefix.Length <= text.Length;
			bool neg1 = text.Length >= start && string.CompareOrdinal(text, start, negPrefix, 0, negPrefix.Length) == 0 && start + negPrefix.Length <= text.Length;
			if (pos1 && neg1) { if (posPrefix.Length > negPrefix.Length) neg1 = false; else if (negPrefix.Length > posPrefix.Length) pos1 = false; }
			if (!pos1 && !neg1) { pos.setErrorIndex(start); return null; }
			int i = start + (neg1 && !pos1 ? negPrefix.Length : posPrefix.Length);
			var num = new global::System.Text.StringBuilder();
			bool sawDigit = false, sawDecimal = false;
			for (; i < text.Length; i++)
			{
				char c = text[i];
				int dv = c - symbols.getZeroDigit();
				if (dv >= 0 && dv <= 9) { num.Append((char)('0' + dv)); sawDigit = true; }
				else if (c == symbols.getDecimalSeparator() && !sawDecimal && !parseIntegerOnly) { num.Append('.'); sawDecimal = true; }
				else if (c == symbols.getGroupingSeparator() && groupingUsed && !sawDecimal) { }
				else if (c == symbols.exponentChar() && sawDigit)
				{
					int j = i + 1; string sign = "";
					if (j < text.Length && (text[j] == symbols.getMinusSign() || text[j] == '+')) { sign = text[j] == '+' ? "" : "-"; j++; }
					int k = j;
					while (k < text.Length && text[k] >= '0' && text[k] <= '9') k++;
					if (k > j) { num.Append('E').Append(sign).Append(text, j, k - j); i = k; }
					break;
				}
				else break;
			}
			if (!sawDigit)
			{
				if (text.Length - i >= symbols.getInfinity().Length && string.CompareOrdinal(text, i, symbols.getInfinity(), 0, symbols.getInfinity().Length) == 0)
				{ i += symbols.getInfinity().Length; num.Append("Infinity"); }
				else { pos.setErrorIndex(i); return null; }
			}
			bool neg = false;
			if (pos1 && text.Length - i >= posSuffix.Length && string.CompareOrdinal(text, i, posSuffix, 0, posSuffix.Length) == 0 && (!neg1 || posSuffix.Length >= negSuffix.Length || string.CompareOrdinal(text, i, negSuffix, 0, negSuffix.Length) != 0))
				i += posSuffix.Length;
			else if (neg1 && text.Length - i >= negSuffix.Length && string.CompareOrdinal(text, i, negSuffix, 0, negSuffix.Length) == 0)
			{ i += negSuffix.Length; neg = true; }
			else { pos.setErrorIndex(i); return null; }
			pos.setIndex(i);
			string s = num.ToString();
			if (s == "Infinity") return new java.lang.Double(neg ? double.NegativeInfinity : double.PositiveInfinity);
			decimal dec;
			bool exact = decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out dec);
			if (exact)
			{
				if (multiplier != 1) dec /= multiplier;
				if (neg) dec = -dec;
				if (dec == decimal.Truncate(dec) && dec >= long.MinValue && dec <= long.MaxValue && !(neg && dec == 0))
					return new java.lang.Long((long)dec);
				return new java.lang.Double((double)dec);
			}
			double d = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture) / multiplier;
			return new java.lang.Double(neg ? -d : d);
		}

	}

	/// <summary>The decimal digits of a non-negative value (no leading or trailing zeros) and where the point falls.</summary>
	internal sealed class DigitList
	{
		internal int[] digits = new int[0];
		internal int count, decimalAt;
		// For a double: the exact binary value as num/den, to settle ties when rounding.
		private BigInteger exactNum, exactDen;
		private bool fromDouble;

		internal bool isZero() => count == 0;

		internal static DigitList of(BigInteger v)
		{
			var dl = new DigitList();
			string s = v.ToString(CultureInfo.InvariantCulture).TrimStart('0');
			dl.decimalAt = s.Length;
			s = s.TrimEnd('0');
			dl.set(s);
			return dl;
		}

		/// <summary>Digits of the shortest text that reads back as d (as Java's Double.toString gives them).</summary>
		internal static DigitList of(double d)
		{
			var dl = new DigitList();
			if (d == 0) return dl;
			string shortest = d.ToString("R", CultureInfo.InvariantCulture);
			int e = 0, ei = shortest.IndexOfAny(new[] { 'E', 'e' });
			string mant = shortest;
			if (ei >= 0) { e = int.Parse(shortest.Substring(ei + 1), CultureInfo.InvariantCulture); mant = shortest.Substring(0, ei); }
			int dot = mant.IndexOf('.');
			string digs = dot < 0 ? mant : mant.Remove(dot, 1);
			int at = (dot < 0 ? mant.Length : dot) + e;
			int lead = 0;
			while (lead < digs.Length && digs[lead] == '0') { lead++; at--; }
			digs = digs.Substring(lead).TrimEnd('0');
			dl.decimalAt = at;
			dl.set(digs);
			long bits = global::System.BitConverter.DoubleToInt64Bits(d);
			int exp = (int)((bits >> 52) & 0x7ff);
			long m = bits & 0xfffffffffffffL;
			if (exp == 0) exp = 1; else m |= 1L << 52;
			exp -= 1075;
			dl.exactNum = exp >= 0 ? new BigInteger(m) << exp : new BigInteger(m);
			dl.exactDen = exp >= 0 ? BigInteger.One : BigInteger.One << -exp;
			dl.fromDouble = true;
			return dl;
		}

		private void set(string s)
		{
			count = s.Length;
			digits = new int[count];
			for (int i = 0; i < count; i++) digits[i] = s[i] - '0';
		}

		/// <summary>Keeps <paramref name="keep"/> digits, rounding half-even (a tie is settled by the exact binary value).</summary>
		internal void round(int keep)
		{
			if (keep >= count) return;
			if (keep < 0) { count = 0; digits = new int[0]; return; }
			bool up;
			int next = digits[keep];
			bool restNonZero = false;
			for (int i = keep + 1; i < count; i++) if (digits[i] != 0) { restNonZero = true; break; }
			if (next > 5 || (next == 5 && restNonZero)) up = true;
			else if (next < 5) up = false;
			else
			{
				int cmp = 0;
				if (fromDouble)
				{
					// Compare the exact value with the shortest decimal: digits * 10^(decimalAt-count).
					BigInteger dec = BigInteger.Zero;
					for (int i = 0; i < count; i++) dec = dec * 10 + digits[i];
					int p = decimalAt - count;
					BigInteger left = exactNum * (p < 0 ? BigInteger.Pow(10, -p) : BigInteger.One);
					BigInteger right = dec * exactDen * (p > 0 ? BigInteger.Pow(10, p) : BigInteger.One);
					cmp = left.CompareTo(right);
				}
				up = cmp > 0 || (cmp == 0 && keep > 0 && digits[keep - 1] % 2 == 1);
			}
			count = keep;
			if (up)
			{
				int i = keep - 1;
				while (i >= 0 && digits[i] == 9) i--;
				if (i < 0) { digits = new int[] { 1 }; count = 1; decimalAt++; fromDouble = false; return; }
				digits[i]++;
				count = i + 1;
			}
			while (count > 0 && digits[count - 1] == 0) count--;
			if (count == 0) decimalAt = 0;
			fromDouble = false;
		}
	}
}
