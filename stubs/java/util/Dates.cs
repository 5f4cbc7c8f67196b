// Stand-in for java.util.Date, Calendar, GregorianCalendar, TimeZone, SimpleTimeZone and Locale:
// milliseconds since 1970 (UTC), broken into calendar fields in a time zone (proleptic Gregorian).
using System;
using System.Globalization;

namespace java.util
{
	public partial class Date : java.lang.Object, java.io.Serializable.__Interface, java.lang.Comparable
	{
		private long time;
		public Date() : this(java.lang.System.currentTimeMillis()) { }
		public Date(long time) { this.time = time; }
		public virtual long getTime() => time;
		public virtual void setTime(long time) { this.time = time; }
		public bool before(Date d) => time < d.time;
		public bool after(Date d) => time > d.time;
		public int compareTo(object o) => time.CompareTo(((Date)o).time);
		public override bool equals(object o) => o is Date d && d.getTime() == getTime();
		public override int hashCode() => (int)time ^ (int)(time >> 32);
		/// <summary>As Java: "EEE MMM dd HH:mm:ss zzz yyyy" in the default time zone.</summary>
		public override string toString()
		{
			TimeZone z = TimeZone.getDefault();
			DateTime t = new DateTime(1970, 1, 1).AddMilliseconds(time + z.getOffset(time));
			// The zone is printed as GMT, UTC or GMT±hh:mm, never as an abbreviation such as CET
			// or PST, which Java prints here for named zones.
			return t.ToString("ddd MMM dd HH:mm:ss ", CultureInfo.InvariantCulture) + z.shortName(time) + t.ToString(" yyyy", CultureInfo.InvariantCulture);
		}
	}

	public partial class TimeZone : java.lang.Object, java.io.Serializable.__Interface
	{
		private static TimeZone defaultZone;
		internal readonly TimeZoneInfo info; // null for a fixed offset
		protected int rawOffset;
		private string id;

		protected TimeZone() { }
		internal TimeZone(TimeZoneInfo info, string id) { this.info = info; this.id = id; rawOffset = (int)info.BaseUtcOffset.TotalMilliseconds; }

		public virtual string getID() => id;
		public virtual void setID(string id) { this.id = id; }
		public virtual int getRawOffset() => rawOffset;
		/// <summary>The offset from UTC, in ms, at the given instant (daylight saving included).</summary>
		public virtual int getOffset(long date) =>
			info == null ? rawOffset : (int)info.GetUtcOffset(DateTimeOffset.FromUnixTimeMilliseconds(date)).TotalMilliseconds;

		public static TimeZone getTimeZone(string id)
		{
			if (id == "GMT" || id == "UTC") return new SimpleTimeZone(0, id);
			var m = System.Text.RegularExpressions.Regex.Match(id, @"^GMT([+-])(\d{1,2}):?(\d{2})?$");
			if (m.Success)
			{
				// A custom ID keeps its text as given, so GMT+5 stays GMT+5, where Java normalizes
				// it to GMT+05:00.
				int off = (int.Parse(m.Groups[2].Value) * 60 + (m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0)) * 60000;
				return new SimpleTimeZone(m.Groups[1].Value == "-" ? -off : off, id);
			}
			try { return new TimeZone(TimeZoneInfo.FindSystemTimeZoneById(id), id); }
			catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException) { return new SimpleTimeZone(0, "GMT"); }
		}

		/// <summary>The zone named by the user.timezone property, else the machine's.</summary>
		public static TimeZone getDefault()
		{
			if (defaultZone == null)
			{
				string id = java.lang.System.getProperty("user.timezone");
				defaultZone = !string.IsNullOrEmpty(id) ? getTimeZone(id) : new TimeZone(TimeZoneInfo.Local, TimeZoneInfo.Local.Id == "Local" ? "GMT" : TimeZoneInfo.Local.Id);
			}
			return (TimeZone)defaultZone.MemberwiseClone();
		}
		public static void setDefault(TimeZone zone) { defaultZone = zone; }

		/// <summary>The zone's short name at the instant (e.g. GMT, CET), or GMT+hh:mm.</summary>
		internal string shortName(long date)
		{
			int off = getOffset(date);
			if (id == "GMT" || id == "UTC") return id;
			if (off == 0 && (info == null || id == "Etc/UTC" || id == "Universal" || id == "Etc/GMT")) return id.EndsWith("GMT") || info == null ? "GMT" : "UTC";
			int m = Math.Abs(off) / 60000;
			return "GMT" + (off < 0 ? "-" : "+") + (m / 60).ToString("00") + ":" + (m % 60).ToString("00");
		}
	}

	public partial class SimpleTimeZone : TimeZone
	{
		public SimpleTimeZone(int rawOffset, string id) { this.rawOffset = rawOffset; setID(id); }
	}

	public abstract partial class Calendar : java.lang.Object, java.io.Serializable.__Interface
	{
		public const int ERA = 0, YEAR = 1, MONTH = 2, WEEK_OF_YEAR = 3, WEEK_OF_MONTH = 4, DATE = 5, DAY_OF_MONTH = 5,
			DAY_OF_YEAR = 6, DAY_OF_WEEK = 7, DAY_OF_WEEK_IN_MONTH = 8, AM_PM = 9, HOUR = 10, HOUR_OF_DAY = 11,
			MINUTE = 12, SECOND = 13, MILLISECOND = 14, ZONE_OFFSET = 15, DST_OFFSET = 16;
		public const int SUNDAY = 1, MONDAY = 2, TUESDAY = 3, WEDNESDAY = 4, THURSDAY = 5, FRIDAY = 6, SATURDAY = 7;
		public const int JANUARY = 0, FEBRUARY = 1, MARCH = 2, APRIL = 3, MAY = 4, JUNE = 5, JULY = 6, AUGUST = 7,
			SEPTEMBER = 8, OCTOBER = 9, NOVEMBER = 10, DECEMBER = 11, AM = 0, PM = 1;

		internal long time;
		internal TimeZone zone;
		private bool lenient = true;

		public static Calendar getInstance() => new GregorianCalendar();
		public static Calendar getInstance(TimeZone zone) => new GregorianCalendar(zone);
		/// <summary>
		/// The locale is ignored, so weeks always start on Sunday and the first week may have one
		/// day, where Java takes both from the locale.
		/// </summary>
		public static Calendar getInstance(Locale locale) => new GregorianCalendar();

		public Date getTime() => new Date(time);
		public void setTime(Date d) { time = d.getTime(); }
		public long getTimeInMillis() => time;
		public TimeZone getTimeZone() => zone;
		public void setTimeZone(TimeZone z) { zone = z; }
		/// <summary>
		/// The flag is only stored, so out-of-range values always roll over, whereas Java with
		/// leniency off throws IllegalArgumentException.
		/// </summary>
		public void setLenient(bool b) { lenient = b; }
		public bool isLenient() => lenient;

		// Wall-clock time of the instant in this calendar's zone.
		internal DateTime local() => new DateTime(1970, 1, 1).AddMilliseconds(time + zone.getOffset(time));
		private void setLocal(DateTime t)
		{
			long wall = (long)(t - new DateTime(1970, 1, 1)).TotalMilliseconds;
			long guess = wall - zone.getOffset(wall);
			time = wall - zone.getOffset(guess);
		}

		public int get(int field)
		{
			DateTime t = local();
			switch (field)
			{
				case ERA: return 1;
				case YEAR: return t.Year;
				case MONTH: return t.Month - 1;
				case DATE: return t.Day;
				case DAY_OF_YEAR: return t.DayOfYear;
				case DAY_OF_WEEK: return (int)t.DayOfWeek + 1;
				case DAY_OF_WEEK_IN_MONTH: return (t.Day - 1) / 7 + 1;
				case WEEK_OF_YEAR: return (t.DayOfYear - 1 + (int)new DateTime(t.Year, 1, 1).DayOfWeek) / 7 + 1;
				case WEEK_OF_MONTH: return (t.Day - 1 + (int)new DateTime(t.Year, t.Month, 1).DayOfWeek) / 7 + 1;
				case AM_PM: return t.Hour / 12;
				case HOUR: return t.Hour % 12;
				case HOUR_OF_DAY: return t.Hour;
				case MINUTE: return t.Minute;
				case SECOND: return t.Second;
				case MILLISECOND: return t.Millisecond;
				case ZONE_OFFSET: return zone.getRawOffset();
				case DST_OFFSET: return zone.getOffset(time) - zone.getRawOffset();
				default: throw new java.lang.ArrayIndexOutOfBoundsException(field);
			}
		}

		/// <summary>Sets one field; out-of-range values roll over into the larger fields (lenient).</summary>
		public void set(int field, int value)
		{
			// The instant is recomputed at once, unlike Java, which waits until a field is read:
			// from 31 January, set(MONTH, FEBRUARY) then set(DATE, 10) gives 10 March here but 10
			// February in Java.
			DateTime t = local();
			int y = t.Year, mo = t.Month - 1, d = t.Day, h = t.Hour, mi = t.Minute, s = t.Second, ms = t.Millisecond;
			switch (field)
			{
				case YEAR: y = value; break;
				case MONTH: mo = value; break;
				case DATE: d = value; break;
				case DAY_OF_YEAR: mo = 0; d = value; break;
				case DAY_OF_WEEK: d += value - ((int)t.DayOfWeek + 1); break;
				case AM_PM: h = value * 12 + h % 12; break;
				case HOUR: h = (h / 12) * 12 + value; break;
				case HOUR_OF_DAY: h = value; break;
				case MINUTE: mi = value; break;
				case SECOND: s = value; break;
				case MILLISECOND: ms = value; break;
				// ERA, WEEK_OF_YEAR and other fields that Java accepts throw here.
				default: throw new java.lang.IllegalArgumentException("field " + field);
			}
			set(y, mo, d, h, mi, s, ms);
		}

		public void set(int year, int month, int date) { DateTime t = local(); set(year, month, date, t.Hour, t.Minute, t.Second, t.Millisecond); }
		public void set(int year, int month, int date, int hour, int minute) { DateTime t = local(); set(year, month, date, hour, minute, t.Second, t.Millisecond); }
		public void set(int year, int month, int date, int hour, int minute, int second) => set(year, month, date, hour, minute, second, local().Millisecond);

		private void set(int y, int mo, int d, int h, int mi, int s, int ms)
		{
			y += Math.DivRem(mo, 12, out mo) + (mo < 0 ? -1 : 0);
			if (mo < 0) mo += 12;
			DateTime t = new DateTime(1, 1, 1).AddYears(Math.Max(0, y - 1)).AddMonths(mo);
			setLocal(t.AddDays(d - 1).AddHours(h).AddMinutes(mi).AddSeconds(s).AddMilliseconds(ms));
		}

		public void clear() { zone = zone ?? TimeZone.getDefault(); time = -zone.getOffset(0); }

		public void add(int field, int amount)
		{
			DateTime t = local();
			switch (field)
			{
				case YEAR: setLocal(t.AddYears(amount)); break;
				case MONTH: setLocal(t.AddMonths(amount)); break;
				case DATE: case DAY_OF_YEAR: case DAY_OF_WEEK: setLocal(t.AddDays(amount)); break;
				case WEEK_OF_YEAR: case WEEK_OF_MONTH: setLocal(t.AddDays(7 * amount)); break;
				case AM_PM: time += 12L * 3600000 * amount; break;
				case HOUR: case HOUR_OF_DAY: time += 3600000L * amount; break;
				case MINUTE: time += 60000L * amount; break;
				case SECOND: time += 1000L * amount; break;
				case MILLISECOND: time += amount; break;
				default: throw new java.lang.IllegalArgumentException("field " + field);
			}
		}

		/// <summary>
		/// Fields other than these four throw, where Java answers for every field.
		/// </summary>
		public int getActualMaximum(int field)
		{
			DateTime t = local();
			switch (field)
			{
				case DATE: return DateTime.DaysInMonth(t.Year, t.Month);
				case DAY_OF_YEAR: return DateTime.IsLeapYear(t.Year) ? 366 : 365;
				case WEEK_OF_MONTH: return (DateTime.DaysInMonth(t.Year, t.Month) - 1 + (int)new DateTime(t.Year, t.Month, 1).DayOfWeek) / 7 + 1;
				case MONTH: return 11;
				default: throw new java.lang.IllegalArgumentException("field " + field);
			}
		}

		public bool before(object o) => o is Calendar c && time < c.time;
		public bool after(object o) => o is Calendar c && time > c.time;
		/// <summary>
		/// Only the instants are compared, where Java also requires the same zone, leniency and
		/// week settings.
		/// </summary>
		public override bool equals(object o) => o is Calendar c && c.time == time;
		public override int hashCode() => (int)time ^ (int)(time >> 32);
		public virtual object clone() => MemberwiseClone();
	}

	public partial class GregorianCalendar : Calendar
	{
		public GregorianCalendar() : this(TimeZone.getDefault()) { }
		public GregorianCalendar(TimeZone zone) { this.zone = zone; time = java.lang.System.currentTimeMillis(); }
		public GregorianCalendar(Locale locale) : this() { }
		public GregorianCalendar(int year, int month, int date) : this(year, month, date, 0, 0, 0) { }
		public GregorianCalendar(int year, int month, int date, int hour, int minute, int second) : this() { set(year, month, date, hour, minute, second); set(MILLISECOND, 0); }
	}

	public sealed partial class Locale : java.lang.Object, java.io.Serializable.__Interface
	{
		public static readonly Locale US = new Locale("en", "US"), ENGLISH = new Locale("en", ""), UK = new Locale("en", "GB");
		private static Locale defaultLocale;
		private readonly string language, country;
		public Locale(string language) : this(language, "") { }
		public Locale(string language, string country) { this.language = language.ToLowerInvariant(); this.country = country.ToUpperInvariant(); }
		public string getLanguage() => language;
		public string getCountry() => country;

		/// <summary>user.language/user.country when set, else the machine's culture (en_US when it has none).</summary>
		public static Locale getDefault()
		{
			if (defaultLocale == null)
			{
				string lang = java.lang.System.getProperty("user.language"), ctry = java.lang.System.getProperty("user.country", "");
				if (lang == null)
				{
					CultureInfo c = CultureInfo.CurrentCulture;
					if (string.IsNullOrEmpty(c.Name)) { lang = "en"; ctry = "US"; }
					else { string[] p = c.Name.Split('-'); lang = p[0]; ctry = p.Length > 1 ? p[p.Length - 1] : ""; }
				}
				defaultLocale = new Locale(lang, ctry);
			}
			return defaultLocale;
		}
		public static void setDefault(Locale l) { defaultLocale = l; }

		/// <summary>The .NET culture of the locale (invariant when .NET lacks it).</summary>
		internal CultureInfo culture()
		{
			try { return CultureInfo.GetCultureInfo(country.Length > 0 ? language + "-" + country : language); }
			catch (CultureNotFoundException) { return CultureInfo.InvariantCulture; }
		}

		public override string toString() => country.Length > 0 ? language + "_" + country : language;
		public override bool equals(object o) => o is Locale l && l.language == language && l.country == country;
		public override int hashCode() => java.lang.String.instancehelper_hashCode(toString());
	}
}
