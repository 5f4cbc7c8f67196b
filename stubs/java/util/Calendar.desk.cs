// Stand-in for java.util.Calendar.getDisplayName (partial of the core stand-in): the name of the
// month or of the day of the week in the given locale's language, long (LONG, 2) or short
// (SHORT, 1); null for a field that has no names. Used by Main.updateMonth (src/Main.TablesAndTrees.cs).
namespace java.util
{
	public abstract partial class Calendar
	{
		public const int SHORT = 1, LONG = 2;

		public string getDisplayName(int field, int style, Locale locale)
		{
			var names = System.Globalization.CultureInfo.GetCultureInfo(locale == null || locale.getLanguage().Length == 0 ? "en" : locale.getLanguage()).DateTimeFormat;
			switch (field)
			{
				case MONTH:
					return style == LONG ? names.GetMonthName(get(MONTH) + 1) : names.GetAbbreviatedMonthName(get(MONTH) + 1);
				case DAY_OF_WEEK:
					return style == LONG ? names.GetDayName((System.DayOfWeek)(get(DAY_OF_WEEK) - 1)) : names.GetAbbreviatedDayName((System.DayOfWeek)(get(DAY_OF_WEEK) - 1));
				default:
					return null;
			}
		}
	}
}
