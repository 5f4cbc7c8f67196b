// Stand-in for java.text.DateFormat, SimpleDateFormat and DateFormatSymbols: dates formatted and
// parsed by Java's pattern letters (G y M d E D F w W a H k K h m s S z Z, quoted text) in the
// formatter's time zone, with the locale's month and day names.
using System.Globalization;
using StringBuffer = java.lang.StringBuffer;

namespace java.text
{
	public partial class DateFormatSymbols : java.lang.Object, java.io.Serializable.__Interface
	{
		/// <summary>
		/// The era names are fixed to BC and AD here for every locale, while Java takes them from
		/// the locale's data.
		/// </summary>
		internal string[] months, shortMonths, weekdays, shortWeekdays, amPm, eras = { "BC", "AD" };
		public DateFormatSymbols() : this(java.util.Locale.getDefault()) { }
		public DateFormatSymbols(java.util.Locale locale)
		{
			DateTimeFormatInfo f = locale.culture().DateTimeFormat;
			if (locale.culture().Name.Length == 0) f = CultureInfo.GetCultureInfo("en-US").DateTimeFormat;
			months = (string[])f.MonthNames.Clone();
			shortMonths = (string[])f.AbbreviatedMonthNames.Clone();
			// Java's weekday arrays are indexed by Calendar.SUNDAY (1) .. SATURDAY (7), with "" at 0.
			weekdays = new string[8]; shortWeekdays = new string[8];
			weekdays[0] = shortWeekdays[0] = "";
			for (int i = 0; i < 7; i++) { weekdays[i + 1] = f.DayNames[i]; shortWeekdays[i + 1] = f.AbbreviatedDayNames[i]; }
			amPm = new[] { f.AMDesignator.Length > 0 ? f.AMDesignator : "AM", f.PMDesignator.Length > 0 ? f.PMDesignator : "PM" };
		}
		internal DateFormatSymbols copy() => (DateFormatSymbols)MemberwiseClone();
	}

	public abstract partial class DateFormat : Format
	{
		public const int FULL = 0, LONG = 1, MEDIUM = 2, SHORT = 3, DEFAULT = MEDIUM;
		protected java.util.Calendar calendar = java.util.Calendar.getInstance();
		protected NumberFormat numberFormat;

		public string format(java.util.Date d) => format(d, new StringBuffer(), new FieldPosition(0)).toString();
		public abstract StringBuffer format(java.util.Date d, StringBuffer sb, FieldPosition pos);
		public override StringBuffer format(object obj, StringBuffer sb, FieldPosition pos)
		{
			if (obj is java.util.Date d) return format(d, sb, pos);
			if (obj is java.lang.Number n) return format(new java.util.Date(n.longValue()), sb, pos);
			throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
		}
		public abstract java.util.Date parse(string text, ParsePosition pos);
		public java.util.Date parse(string text)
		{
			var pos = new ParsePosition(0);
			java.util.Date d = parse(text, pos);
			if (pos.getIndex() == 0) throw new ParseException("Unparseable date: \"" + text + "\"", pos.getErrorIndex());
			return d;
		}
		public override object parseObject(string source, ParsePosition pos) => parse(source, pos);
		public virtual void setTimeZone(java.util.TimeZone zone) { calendar.setTimeZone(zone); }
		public virtual java.util.TimeZone getTimeZone() => calendar.getTimeZone();
		public virtual void setLenient(bool b) { calendar.setLenient(b); }
		public virtual bool isLenient() => calendar.isLenient();

		public static DateFormat getDateInstance() => getDateInstance(DEFAULT, java.util.Locale.getDefault());
		/// <summary>
		/// These are the US English patterns whatever the locale, while Java picks each locale's
		/// own date pattern for the style.
		/// </summary>
		public static DateFormat getDateInstance(int style, java.util.Locale l) =>
			new SimpleDateFormat(style == SHORT ? "M/d/yy" : style == MEDIUM ? "MMM d, yyyy" : style == LONG ? "MMMM d, yyyy" : "EEEE, MMMM d, yyyy", l);
	}

	public partial class SimpleDateFormat : DateFormat
	{
		private string pattern;
		private DateFormatSymbols symbols;
		private int defaultCenturyStart = java.util.Calendar.getInstance().get(java.util.Calendar.YEAR) - 80;

		/// <summary>
		/// Java's no-argument constructor uses the default locale's short date and time pattern,
		/// not this fixed US one.
		/// </summary>
		public SimpleDateFormat() : this("M/d/yy h:mm a") { }
		public SimpleDateFormat(string pattern) : this(pattern, java.util.Locale.getDefault()) { }
		public SimpleDateFormat(string pattern, java.util.Locale locale) : this(pattern, new DateFormatSymbols(locale)) { }
		public SimpleDateFormat(string pattern, DateFormatSymbols symbols)
		{
			this.symbols = symbols.copy();
			numberFormat = new DecimalFormat("0");
			applyPattern(pattern);
		}

		/// <summary>Takes a new pattern; unquoted letters outside the known set are an error.</summary>
		public void applyPattern(string p)
		{
			// Letters that Java's SimpleDateFormat accepts, such as Y and X, are rejected here as
			// illegal.
			bool q = false;
			foreach (char c in p)
			{
				if (c == '\'') q = !q;
				else if (!q && ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')) && "GyMdEDFwWaHkKhmsSzZu".IndexOf(c) < 0)
					throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
			}
			if (q) throw new java.lang.IllegalArgumentException("Unterminated quote");
			pattern = p;
		}

		/// <summary>
		/// The FieldPosition is never filled in here, while Java sets its bounds to the requested
		/// field.
		/// </summary>
		public override StringBuffer format(java.util.Date date, StringBuffer sb, FieldPosition pos)
		{
			var cal = calendar;
			cal.setTime(date);
			for (int i = 0; i < pattern.Length;)
			{
				char c = pattern[i];
				if (c == '\'')
				{
					int close = pattern.IndexOf('\'', i + 1);
					if (close == i + 1) { sb.append('\''); i += 2; continue; }
					sb.append(pattern.Substring(i + 1, close - i - 1));
					i = close + 1;
					continue;
				}
				if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z'))) { sb.append(c); i++; continue; }
				int n = 1;
				while (i + n < pattern.Length && pattern[i + n] == c) n++;
				sb.append(field(cal, c, n, date.getTime()));
				i += n;
			}
			return sb;
		}

		private string field(java.util.Calendar cal, char c, int n, long time)
		{
			switch (c)
			{
				case 'G': return symbols.eras[cal.get(java.util.Calendar.ERA)];
				case 'y': { int y = cal.get(java.util.Calendar.YEAR); return n == 2 ? pad(y % 100, 2) : pad(y, n); }
				case 'M':
					{
						int m = cal.get(java.util.Calendar.MONTH);
						return n >= 4 ? symbols.months[m] : n == 3 ? symbols.shortMonths[m] : pad(m + 1, n);
					}
				case 'd': return pad(cal.get(java.util.Calendar.DATE), n);
				case 'E': { int d = cal.get(java.util.Calendar.DAY_OF_WEEK); return n >= 4 ? symbols.weekdays[d] : symbols.shortWeekdays[d]; }
				case 'u': { int d = cal.get(java.util.Calendar.DAY_OF_WEEK) - 1; return pad(d == 0 ? 7 : d, n); }
				case 'D': return pad(cal.get(java.util.Calendar.DAY_OF_YEAR), n);
				case 'F': return pad(cal.get(java.util.Calendar.DAY_OF_WEEK_IN_MONTH), n);
				case 'w': return pad(cal.get(java.util.Calendar.WEEK_OF_YEAR), n);
				case 'W': return pad(cal.get(java.util.Calendar.WEEK_OF_MONTH), n);
				case 'a': return symbols.amPm[cal.get(java.util.Calendar.AM_PM)];
				case 'H': return pad(cal.get(java.util.Calendar.HOUR_OF_DAY), n);
				case 'k': { int h = cal.get(java.util.Calendar.HOUR_OF_DAY); return pad(h == 0 ? 24 : h, n); }
				case 'K': return pad(cal.get(java.util.Calendar.HOUR), n);
				case 'h': { int h = cal.get(java.util.Calendar.HOUR); return pad(h == 0 ? 12 : h, n); }
				case 'm': return pad(cal.get(java.util.Calendar.MINUTE), n);
				case 's': return pad(cal.get(java.util.Calendar.SECOND), n);
				case 'S': return pad(cal.get(java.util.Calendar.MILLISECOND), n);
				// Any count of z gives the short zone name here, while Java gives the full name
				// for four or more letters.
				case 'z': return cal.getTimeZone().shortName(time);
				case 'Z':
					{
						int off = cal.getTimeZone().getOffset(time) / 60000;
						return (off < 0 ? "-" : "+") + pad(System.Math.Abs(off) / 60, 2) + pad(System.Math.Abs(off) % 60, 2);
					}
				default: throw new java.lang.IllegalArgumentException("Illegal pattern character '" + c + "'");
			}
		}

		private static string pad(int v, int n) => v.ToString(CultureInfo.InvariantCulture).PadLeft(n, '0');

		/// <summary>Reads text by the pattern. A numeric field followed directly by another numeric field takes exactly its letter count of digits.</summary>
		public override java.util.Date parse(string text, ParsePosition pos)
		{
			int i = pos.getIndex();
			int start = i;
			int year = 1970, month = 0, day = 1, hour = 0, minute = 0, second = 0, milli = 0, ampm = -1, hour12 = -1;
			int? tzOffset = null;
			bool twoDigitYear = false;
			for (int p = 0; p < pattern.Length;)
			{
				char c = pattern[p];
				if (c == '\'')
				{
					int close = pattern.IndexOf('\'', p + 1);
					string lit = close == p + 1 ? "'" : pattern.Substring(p + 1, close - p - 1);
					if (string.CompareOrdinal(text, i, lit, 0, lit.Length) != 0 || i + lit.Length > text.Length) return fail(pos, start, i);
					i += lit.Length;
					p = close == p + 1 ? p + 2 : close + 1;
					continue;
				}
				if (!((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z')))
				{
					if (char.IsWhiteSpace(c)) { while (i < text.Length && char.IsWhiteSpace(text[i])) i++; p++; continue; }
					if (i >= text.Length || text[i] != c) return fail(pos, start, i);
					i++; p++;
					continue;
				}
				int n = 1;
				while (p + n < pattern.Length && pattern[p + n] == c) n++;
				p += n;
				bool abutting = p < pattern.Length && "yMdDFwWHkKhmsSu".IndexOf(pattern[p]) >= 0 && !(c == 'M' && n >= 3);
				// An era or weekday name is matched but not applied, so the calendar's current era
				// is kept, while Java sets the era from the parsed name.
				if (c == 'M' && n >= 3 || c == 'E' || c == 'a' || c == 'G')
				{
					string[][] choices = c == 'M' ? new[] { symbols.months, symbols.shortMonths } : c == 'E' ? new[] { symbols.weekdays, symbols.shortWeekdays } : c == 'a' ? new[] { symbols.amPm } : new[] { symbols.eras };
					int best = -1, bestLen = 0;
					foreach (string[] names in choices)
						for (int k = 0; k < names.Length; k++)
						{
							string nm = names[k];
							if (nm.Length > bestLen && i + nm.Length <= text.Length && string.Compare(text, i, nm, 0, nm.Length, System.StringComparison.OrdinalIgnoreCase) == 0)
							{ best = k; bestLen = nm.Length; }
						}
					if (best < 0) return fail(pos, start, i);
					i += bestLen;
					if (c == 'M') month = best;
					else if (c == 'a') ampm = best;
					continue;
				}
				// Only GMT or UTC, a signed hhmm offset, or both are read here, while Java also
				// parses zone names such as PST.
				if (c == 'z' || c == 'Z')
				{
					var m = System.Text.RegularExpressions.Regex.Match(text.Substring(i), @"^(?:GMT|UTC)?(?:([+-])(\d{2}):?(\d{2}))?");
					if (m.Length == 0) return fail(pos, start, i);
					tzOffset = m.Groups[1].Success ? (m.Groups[1].Value == "-" ? -1 : 1) * (int.Parse(m.Groups[2].Value) * 60 + int.Parse(m.Groups[3].Value)) * 60000 : 0;
					i += m.Length;
					continue;
				}
				int j = i;
				bool negative = false;
				if (c == 'y' && j < text.Length && (text[j] == '-' || text[j] == '+') && !abutting) { negative = text[j] == '-'; j++; }
				int digitsStart = j;
				while (j < text.Length && text[j] >= '0' && text[j] <= '9' && (!abutting || j - digitsStart < n)) j++;
				if (j == digitsStart) return fail(pos, start, i);
				int v = int.Parse(text.Substring(digitsStart, j - digitsStart), CultureInfo.InvariantCulture);
				if (negative) v = -v;
				// Values for D, F, w, W and u are read but dropped here, while Java passes them to
				// the calendar.
				switch (c)
				{
					case 'y':
						year = v;
						twoDigitYear = n <= 2 && j - digitsStart == 2;
						break;
					case 'M': month = v - 1; break;
					case 'd': day = v; break;
					case 'H': hour = v; break;
					case 'k': hour = v == 24 ? 0 : v; break;
					case 'K': hour12 = v; break;
					case 'h': hour12 = v == 12 ? 0 : v; break;
					case 'm': minute = v; break;
					case 's': second = v; break;
					case 'S': milli = v; break;
				}
				if (!calendar.isLenient() && ((c == 'M' && (v < 1 || v > 12)) || (c == 'd' && (v < 1 || v > 31)) || (c == 'H' && v > 23) || (c == 'm' && v > 59) || (c == 's' && v > 59)))
					return fail(pos, start, i);
				i = j;
			}
			if (twoDigitYear)
			{
				// Within 80 years before and 20 years after the time the format was made.
				int century = defaultCenturyStart / 100 * 100;
				year += century;
				if (year < defaultCenturyStart) year += 100;
			}
			if (hour12 >= 0) hour = hour12 + (ampm == 1 ? 12 : 0);
			else if (ampm == 1 && hour < 12) hour += 12;
			java.util.Calendar cal = (java.util.Calendar)calendar.clone();
			if (tzOffset.HasValue) cal.setTimeZone(new java.util.SimpleTimeZone(tzOffset.Value, "GMT"));
			cal.set(year, month, day, hour, minute, second);
			cal.set(java.util.Calendar.MILLISECOND, milli);
			if (!calendar.isLenient() && (cal.get(java.util.Calendar.DATE) != day || cal.get(java.util.Calendar.MONTH) != ((month % 12) + 12) % 12))
				return fail(pos, start, i);
			pos.setIndex(i);
			return cal.getTime();
		}

		private static java.util.Date fail(ParsePosition pos, int start, int at)
		{
			pos.setIndex(start);
			pos.setErrorIndex(at);
			return null;
		}
	}
}
