// Tests of the value-format library: each job through GARRETRAFormat.getInstance as
// the chart engine and the applet call it, then its rules and error paths.
using com.garretra;
using com.garretra.text;
using com.garretra.util;
using Xunit;

/// <summary>
/// Checks the format library by asking GARRETRAFormat.getInstance for a format by name and
/// comparing the result with exact expected text, padding included. User-defined value and picture
/// formats are first registered through createValueFormat or createPictureFormat and given their
/// segments, then fetched by the same name in upper case. Names are shared across both kinds of
/// user format, so each test that registers one uses a name no other test uses. Parsing is checked
/// through parseObject, whose ParsePosition reports where reading stopped or failed.
/// </summary>
public class FormatTests
{
	/// <summary>
	/// Fixing Locale.US keeps separators and month names in the expected strings the same on every
	/// machine.
	/// </summary>
	private static GARRETRAFormat Get(string name) => GARRETRAFormat.getInstance(name, java.util.Locale.US);
	private static string Num(string name, double v) => Get(name).format(new java.lang.Double(v));

	[Fact]
	public void NumbersFormatByNameAndWidth()
	{
		// The number after the name is the output width, and numbers align right: 42 gets six
		// spaces to fill BEST8, while 1234.567 fills all eight columns.
		Assert.Equal("1234.567", Num("BEST8.", 1234.567));
		Assert.Equal("      42", Num("BEST8.", 42));
		Assert.Equal("  1,234.57", Num("COMMA10.2", 1234.567));
		Assert.Equal(" $1,234.57", Num("DOLLAR10.2", 1234.567));
		// NEGPAREN wraps negatives in parentheses, and -0.125 shows as 0.12 at two decimals.
		// PERCENT multiplies by 100, giving 12.5%.
		Assert.Equal("(    0.12)", Num("NEGPAREN10.2", -0.125));
		Assert.Equal("( 12.5%)", Num("PERCENT8.1", -0.125));
		// The X variants swap separators, with a period grouping thousands and a comma before the
		// decimals.
		Assert.Equal("  1.234,57", Num("COMMAX10.2", 1234.567));
		Assert.Equal(" $1.234,57", Num("DOLLARX10.2", 1234.567));
		Assert.Equal("   1234,57", Num("NUMX10.2", 1234.567));
		// E10 leaves four significant digits, so 1.235E+03 takes nine columns plus one leading
		// space.
		Assert.Equal(" 1.235E+03", Num("E10.", 1234.567));
		// Base formats pad with leading zeros to the width: 42 is 101010 in binary, 2A in hex and
		// 52 in octal.
		Assert.Equal("00101010", Num("BINARY8.", 42));
		Assert.Equal("0000002A", Num("HEX8.", 42));
		Assert.Equal("000052", Num("OCTAL6.", 42));
	}

	[Fact]
	public void DatesHeldAsDaysSince1960()
	{
		// Day 17000 is Tuesday 18 July 2006; day 0 is 1 January 1960.
		Assert.Equal("18Jul2006", Num("DATE9.", 17000));
		// With a width of seven there is no room for the century, so the year prints as 60.
		Assert.Equal("01Jan60", Num("DATE7.", 0));
		Assert.Equal("18", Num("DAY2.", 17000));
		// Word formats such as MONNAME and WEEKDATE also align right within their width.
		Assert.Equal("     July", Num("MONNAME9.", 17000));
		Assert.Equal(" 7", Num("MONTH2.", 17000));
		Assert.Equal("Jul2006", Num("MONYY7.", 17000));
		Assert.Equal("       Tuesday, July 18, 2006", Num("WEEKDATE29.", 17000));
		Assert.Equal("   January 1, 1960", Num("WORDDATE18.", 0));
		Assert.Equal("2006", Num("YEAR4.", 17000));
		Assert.Equal("2006Jul", Num("YYMON7.", 17000));
		// The D and P suffixes change the separator to a dash or a period, and MMDDYY8 fits only a
		// two-digit year.
		Assert.Equal("18/07/2006", Num("DDMMYY10.", 17000));
		Assert.Equal("18-07-2006", Num("DDMMYYD10.", 17000));
		Assert.Equal("07/18/06", Num("MMDDYY8.", 17000));
		Assert.Equal("2006-07-18", Num("YYMMDD10.", 17000));
		Assert.Equal("2006.07.18", Num("YYMMDDP10.", 17000));
		Assert.Equal("3", Num("QTR1.", 17000));
		Assert.Equal("2006Q3", Num("YYQ6.", 17000));
	}

	[Fact]
	public void DateTimesHeldAsSecondsSince1960_FormatAndParseBack()
	{
		// Day 17000 (18 July 2006) plus 4:43:20.
		double seconds = 17000.0 * 86400 + 4 * 3600 + 43 * 60 + 20;
		// The 18 characters of the date-time are right-aligned in 20 columns.
		Assert.Equal("  18Jul2006:04:43:20", Num("DATETIME20.", seconds));
		// TOD keeps only the time of day and drops the 17000 days.
		Assert.Equal("04:43:20", Num("TOD8.", seconds));
		// A fraction that rounds just below a whole second keeps its second.
		Assert.Equal("04:43:20.999", Num("TOD12.3", 4 * 3600 + 43 * 60 + 20.9994));
		// Parsing starts at index 0, and a successful result is a java.util.Date.
		var parsed = (java.util.Date)Get("DATETIME20.").parseObject("18Jul2006:04:43:20", new java.text.ParsePosition(0));
		// Milliseconds since 1970 in GMT: 1960 lies 3653 days before 1970.
		Assert.Equal((long)(seconds - 3653.0 * 86400) * 1000, parsed.getTime());
	}

	[Fact]
	public void CharacterValues()
	{
		// The $ prefix marks character formats, and their text pads on the right.
		Assert.Equal("AB      ", Get("$8.").format("AB"));
		Assert.Equal("AB      ", Get("$CHAR8.").format("AB"));
		// Each character becomes its code: A and B are 41 and 42 in hex, or 101 and 102 in octal.
		Assert.Equal("4142    ", Get("$HEX8.").format("AB"));
		Assert.Equal("0100000101000010", Get("$BINARY16.").format("AB"));
		Assert.Equal("101102   ", Get("$OCTAL9.").format("AB"));
	}

	[Fact]
	public void UserDefinedValueAndPictureFormats()
	{
		ValueEntry value = GARRETRAValueFormat.createValueFormat("agegrp");
		value.addRangeSegment(new NumericRangeSegment(0, 18, "'Child'"));
		value.addRangeSegment(new NumericRangeSegment(18, 65, "'Adult'"));
		value.addRangeSegment(new MissingValueRangeSegment(MissingValues.Dot, MissingValues.Dot, false, false, "None"));
		value.setOtherValue("'Other'");
		// A range includes its low end and excludes its high end, so 18 is Adult and 65, outside
		// both ranges, is Other. Quoted labels print without their quotes.
		Assert.Equal("Child", Get("AGEGRP").format(new java.lang.Double(17.9)));
		Assert.Equal("Adult", Get("AGEGRP").format(new java.lang.Double(18)));
		Assert.Equal("Other", Get("AGEGRP").format(new java.lang.Double(65)));
		// The missing dot maps to None, padded to five columns like the other labels.
		Assert.Equal("None ", Get("AGEGRP").format(MissingValues.Dot));

		PictureEntry picture = GARRETRAPictureFormat.createPictureFormat("moneypic");
		var options = new PictureOptions();
		options.setFill('*');
		options.setPrefix("$");
		// The template's two decimals multiply in another 100: 24.5 * 0.5 * 100 = 1225 fills 000.00.
		options.setMult(0.5);
		picture.addRangeSegment(new PictureRangeSegment(0, 1000, "000.00", options));
		// The fill character takes the two columns to the left of the prefix. The leading zero of
		// 012.25 does not print.
		Assert.Equal("**$12.25", Get("MONEYPIC8.").format(new java.lang.Double(24.5)));
	}

	[Fact]
	public void MissingValuesPrintByTheirCodes()
	{
		// Numeric missing values print as their code character, aligned right.
		Assert.Equal("       .", Get("BEST8.").format(MissingValues.Dot));
		Assert.Equal("       A", Get("BEST8.").format(MissingValues.A));
		Assert.Equal("       Z", Get("BEST8.").format(MissingValues.Z));
		Assert.Equal("       _", Get("BEST8.").format(MissingValues.@_));
		// Character formats pad on the right instead.
		Assert.Equal("A   ", Get("$4.").format(MissingValues.A));
	}

	[Fact]
	public void UnknownNameGivesNull_TwoDotsAreRefused()
	{
		// An unknown name returns null instead of throwing, while a second period in the name
		// throws.
		Assert.Null(Get("NOSUCHFMT8."));
		var e = Assert.Throws<java.lang.RuntimeException>(() => Get("BEST8.2.1"));
		Assert.Equal("Invalid format BEST8.2.1", e.getMessage());
	}

	[Fact]
	public void Names_AreTrimmedAndUpperCased()
	{
		Assert.Equal("  1,234.57", GARRETRAFormat.getInstance(" comma10.2 ", java.util.Locale.US).format(new java.lang.Double(1234.567)));
	}

	[Fact]
	public void Decimals_NotBelowTheWidth_AreCutToWidthLessOne()
	{
		// COMMA5.7 becomes COMMA5.4: the value still fits five columns through BEST's shrinking rules.
		Assert.Equal(5, Num("COMMA5.7", 1.5).Length);
		// Without a width, the decimals are kept and the default width applies.
		Assert.Equal(Num("COMMA6.2", 1234.567), Num("COMMA.2", 1234.567));
	}

	[Fact]
	public void Best_TooWideValue_FallsBackToExponentForm()
	{
		// Trim removes the padding of the six-column width.
		Assert.Equal("1.23E9", Num("BEST6.", 1234567890).Trim());
		// Two mantissa digits are rounded before their trailing zeros move into the exponent.
		Assert.Equal("11E4", Num("COMMA4.", 109000));
	}

	[Fact]
	public void DateFormat_RefusesAnythingButNumbers()
	{
		// Date formats accept only numbers, so a string throws.
		var e = Assert.Throws<java.lang.IllegalArgumentException>(() => Get("DATE9.").format("x"));
		Assert.Equal("Cannot format given Object as a Date", e.getMessage());
	}

	[Fact]
	public void UserDefinedFormat_SameNameTwice_IsRefused()
	{
		// Names are matched regardless of case, so DUPNAME collides with dupname even though one
		// is a value format and the other a picture format.
		GARRETRAValueFormat.createValueFormat("dupname");
		var e = Assert.Throws<java.lang.RuntimeException>(() => GARRETRAPictureFormat.createPictureFormat("DUPNAME"));
		Assert.Contains("same name as an previously defined format", e.getMessage());
	}

	[Fact]
	public void ValueFormat_OverlappingRanges_AreAnError()
	{
		ValueEntry value = GARRETRAValueFormat.createValueFormat("overlap");
		value.setNotSort(false);
		value.addRangeSegment(new NumericRangeSegment(0, 100, "'Wide'"));
		// Adding the overlapping segment does not throw; the 10 to 20 range inside 0 to 100 is
		// refused only when the format is fetched.
		value.addRangeSegment(new NumericRangeSegment(10, 20, "'Inner'"));
		// The entry's own error is reported as a failure to make the format.
		var e = Assert.Throws<java.lang.RuntimeException>(() => Get("OVERLAP"));
		Assert.Equal("Unable to Instantiate com.garretra.text.GARRETRAValueFormat", e.getMessage());
	}

	[Fact]
	public void PictureFormat_TooLongKeepsTheRightmostColumns()
	{
		PictureEntry picture = GARRETRAPictureFormat.createPictureFormat("shortpic");
		picture.addRangeSegment(new PictureRangeSegment(0, 1e9, "00,000", new PictureOptions()));
		// 12345 edits to 12,345, six columns, so width five loses the leftmost digit.
		Assert.Equal("2,345", Get("SHORTPIC5.").format(new java.lang.Double(12345)));
	}

	[Fact]
	public void TooWideNumber_DropsItsGroupingSeparatorsFirst()
	{
		// 1,234,567.89 needs twelve columns; without its commas it fits the ten exactly.
		Assert.Equal("1234567.89", Num("COMMA10.2", 1234567.891));
	}

	[Fact]
	public void DateTimeParse_OfOtherText_GivesNullAndTheErrorPlace()
	{
		var pos = new java.text.ParsePosition(0);
		// Parsing fails at index 2, where a month name should start, and the index stays at 0.
		Assert.Null(Get("DATETIME20.").parseObject("18Xyz2006:04:43:20", pos));
		Assert.Equal(0, pos.getIndex());
		Assert.Equal(2, pos.getErrorIndex());
	}

	[Fact]
	public void ValueFormat_OtherInBrackets_FormatsThroughThatFormat()
	{
		ValueEntry value = GARRETRAValueFormat.createValueFormat("scorefmt");
		value.addRangeSegment(new NumericRangeSegment(0, 50, "'Fail'"));
		// A format name in brackets handles values that match no range. Here 75.5 goes through
		// DOLLAR8.2 and aligns right, while the Fail label pads on the right.
		value.setOtherValue("[DOLLAR8.2]");
		Assert.Equal("Fail    ", Get("SCOREFMT8.").format(new java.lang.Double(10)));
		Assert.Equal("  $75.50", Get("SCOREFMT8.").format(new java.lang.Double(75.5)));
	}

	[Fact]
	public void CharacterValueFormat_MapsStringRanges()
	{
		ValueEntry value = GARRETRAValueFormat.createValueFormat("$sexfmt");
		value.addRangeSegment(new StringRangeSegment("F", "F", false, false, "'Female'"));
		value.addRangeSegment(new StringRangeSegment("M", "M", false, false, "'Male'"));
		value.setOtherValue("'?'");
		Assert.Equal("Female", Get("$SEXFMT").format("F"));
		// Labels pad to six columns, the length of Female, and X matches no range, so it gets the
		// other value.
		Assert.Equal("Male  ", Get("$SEXFMT").format("M"));
		Assert.Equal("?     ", Get("$SEXFMT").format("X"));
	}

	[Fact]
	public void PictureFormat_NoEdit_PrintsTheTemplateAsItIs()
	{
		PictureEntry picture = GARRETRAPictureFormat.createPictureFormat("zeropic");
		var options = new PictureOptions();
		options.setNoEdit(true);
		// With NoEdit set, the template prints as written instead of being filled with digits. The
		// range from negative infinity to 1 covers 0.
		picture.addRangeSegment(new PictureRangeSegment(double.NegativeInfinity, 1, "None", options));
		Assert.Equal("None", Get("ZEROPIC").format(new java.lang.Double(0)).Trim());
	}
}
