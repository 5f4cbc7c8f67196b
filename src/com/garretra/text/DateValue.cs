using com.garretra.util;
using java.lang;
using java.text;
using java.util;

namespace com.garretra.text
{
	
	
	/// <summary> A <code>DateValue</code> is an 8 byte double-precision floating point number in
	/// GARRETRA that represents the number of days between January 1, 1960, and an
	/// arbitrary date.  Each of the GARRETRA date informats read standard notation
	/// dates and return the number of dates between the value and the
	/// epoch.  These days become date values.  Each of the GARRETRA date formats take
	/// a date value and write standard notation dates.
	/// The different formats produce different styles of output dates.
	/// </summary>
	[System.Serializable]
	public class DateValue:GARRETRADateTimeFormat
	{
		private static System.Object[] dateValueFormats;

		/// <summary> Returns an array of formats, the base format name and encoding class name for
		/// all defined formats in this class.
		/// </summary>
		/// <returns> an array of formats associated with this class
		/// 
		/// </returns>
		internal static System.Object[] getDefinedFormats()
		{
			// Built once on the first call to getDefinedFormats and kept in a static field; later
			// calls return the same array.
			if (dateValueFormats == null)
			{
				Vector formats = new Vector(20, 5);
				string srcClassName = typeof(DateValue).FullName;

				//---- date formats
				SingleEntry temp = new SingleEntry("DATEw", srcClassName);
				temp.addPattern(7,  8, "ddMMMyy", true);
				temp.addPattern(5,  6, "ddMMM");
				temp.addPattern(9,  9, "ddMMMyyyy");
				formats.addElement(temp);
				
				// ---- day of the month
				temp = new SingleEntry("DAYw", srcClassName);
				temp.addPattern(2, 32, "d", true);
				formats.addElement(temp);

				// The third argument matches the separator written in the patterns that follow,
				// '/' in this case.
				MultiEntry mtemp = new MultiEntry("DDMMYYxw", srcClassName, '/');
				mtemp.addPattern(8,   9, "dd/MM/yy", true);
				mtemp.addPattern(2,   3, "dd");
				mtemp.addPattern(4,   4, "ddMM");
				mtemp.addPattern(5,   5, "dd/MM");
				mtemp.addPattern(6,   7, "ddMMyy");
				mtemp.addPattern(10, 10, "dd/MM/yyyy");
				formats.addElement(mtemp);

				mtemp = new MultiEntry("MMDDYYxw", srcClassName, '/');
				mtemp.addPattern(8,   9, "MM/dd/yy", true);
				mtemp.addPattern(2,   3, "MM");
				mtemp.addPattern(4,   4, "MMdd");
				mtemp.addPattern(5,   5, "MM/dd");
				mtemp.addPattern(6,   7, "MMddyy");
				mtemp.addPattern(10, 10, "MM/dd/yyyy");
				formats.addElement(mtemp);

				//---- year-month
				mtemp = new MultiEntry("MMYYxw", srcClassName, 'M');
				// The quoted 'M' is a SimpleDateFormat literal, so June 2024 prints as "06M2024".
				mtemp.addPattern(7, 32, "MM'M'yyyy", true);
				mtemp.addPattern(5,  6, "MM'M'yy");
				formats.addElement(mtemp);
				
				//---- month number for year, e.g. JAN should return 1
				temp = new SingleEntry("MONNAMEw", srcClassName);
				// Both width ranges use the full month name. Widths below 9 depend on format
				// cutting the text down.
				temp.addPattern( 9, 32, "MMMM", true);
				temp.addPattern( 1,  8, "MMMM");
				formats.addElement(temp);
				
				//---- month number for year
				temp = new SingleEntry("MONTHw", srcClassName);
				temp.addPattern( 1, 32, "M", true);
				formats.addElement(temp);
				
				//---- month and year
				temp = new SingleEntry("MONYYw", srcClassName);
				temp.addPattern(5,  6, "MMMyy", true);
				temp.addPattern(7,  7, "MMMyyyy");
				formats.addElement(temp);
				
				//---- dow date
				temp = new SingleEntry("WEEKDATEw", srcClassName);
				temp.addPattern(29, 37, "EEEE, MMMM d, yyyy", true);
				// Widths 3 to 14 print only the weekday name, abbreviated below 9 columns.
				temp.addPattern( 3,  8, "EE");
				temp.addPattern( 9, 14, "EEEE");
				temp.addPattern(15, 16, "EE, MMM d, yy");
				temp.addPattern(17, 22, "EE, MMM d, yyyy");
				temp.addPattern(23, 28, "EEEE, MMM d, yyyy");
				formats.addElement(temp);
				
				//---- dow date, European date ordering
				temp = new SingleEntry("WEEKDATXw", srcClassName);
				temp.addPattern(29, 37, "EEEE, d MMMM yyyy", true);
				temp.addPattern(3,   8, "EE");
				temp.addPattern(9,  14, "EEEE");
				temp.addPattern(15, 16, "EE, d MMM yy");
				temp.addPattern(17, 22, "EE, d MMM yyyy");
				temp.addPattern(23, 28, "EEEE, d MMM yyyy");
				formats.addElement(temp);
				
				//---- date, American date ordering
				temp = new SingleEntry("WORDDATEw", srcClassName);
				temp.addPattern(18, 32, "MMMM d, yyyy", true);
				temp.addPattern( 3,  8, "MMM");
				temp.addPattern( 9, 11, "MMMM");
				temp.addPattern(12, 17, "MMM d, yyyy");
				formats.addElement(temp);
				
				//---- date, European date ordering
				temp = new SingleEntry("WORDDATXw", srcClassName);
				temp.addPattern(18, 32, "d MMMM yyyy", true);
				temp.addPattern( 3,  8, "MMM");
				temp.addPattern( 9, 11, "MMMM");
				temp.addPattern(12, 17, "d MMM yyyy");
				formats.addElement(temp);

				//---- year
				temp = new SingleEntry("YEARw", srcClassName);
				temp.addPattern(4, 32, "yyyy", true);
				// At 2 or 3 columns the year prints with two digits.
				temp.addPattern(2,  3, "yy");
				formats.addElement(temp);
				
				//---- yearmonth
				mtemp = new MultiEntry("YYMMxw", srcClassName, 'M');
				mtemp.addPattern(7, 32, "yyyy'M'MM", true);
				mtemp.addPattern(5,  6, "yy'M'MM");
				formats.addElement(mtemp);

				mtemp = new MultiEntry("YYMMDDxw", srcClassName, '-');
				mtemp.addPattern(8,   9, "yy-MM-dd", true);
				mtemp.addPattern(2,   3, "yy");
				mtemp.addPattern(4,   4, "yyMM");
				mtemp.addPattern(5,   5, "yy-MM");
				mtemp.addPattern(6,   7, "yyMMdd");
				mtemp.addPattern(10, 10, "yyyy-MM-dd");
				formats.addElement(mtemp);
				
				//---- year, month
				temp = new SingleEntry("YYMONw", srcClassName);
				temp.addPattern(7, 32, "yyyyMMM", true);
				temp.addPattern(5,  6, "yyMMM");
				formats.addElement(temp);
				
				//---- quarter formats
				System.Object[] quarterFormats = Quarter.getDefinedFormats();
				
				// Quarter's entries follow this class's own entries in the same array.
				dateValueFormats = new System.Object[formats.size() + quarterFormats.Length];
				formats.copyInto(dateValueFormats);
				System.Array.Copy(quarterFormats, 0, dateValueFormats, formats.size(), quarterFormats.Length);
			}

			return dateValueFormats;
		}

		/// <summary> This converts a GARRETRA date value to a Java date</summary>
		/// <param name="numberOfDays">     the number of days since GARRETRA base date
		/// 
		/// </param>
		/// <returns> the number of milliseconds since the epoch, Jan 1, 1970.
		/// 
		/// </returns>
		public static long toJavaDate(double numberOfDays)
		{
			// 3653 is the day count from 1 January 1960 to 1 January 1970. Floor drops the time of
			// day, so 3653.7 maps to 0 ms, and -0.5 maps to -3654 days, the day before the base
			// date.
			return (((long) System.Math.Floor(numberOfDays)) - 3653L) * 
				86400L * 
				1000L;
		}

		/// <summary>  Formats a Double and returns the result as a StringBuffer.  Not not use this
		/// method; instead, you should use the public final method formatValue.
		/// 
		/// </summary>
		/// <param name="number">       the double-precision floating point value to be formatted

		/// <returns>
		///
		/// </returns>
		/// <seealso cref="formatValue"/>
		/// 
		/// </seealso>
		public override StringBuffer format(double number)
		{
			StringBuffer result = formatValue(toJavaDate(number), false);

			// They want the man name of the month but down have enough room.,
			if (result.length() > dateTimeInfo.getWidth() && dateTimeInfo.getBaseFormat().Equals("MONNAME"))
			{
				result.setLength(dateTimeInfo.getWidth());
			}

			insertLeadingBlanks(result);
			return result;
		}

		/// <summary>  This constructor provides the mechanism for creating a GARRETRA DATEw conversion
		/// object from information provided in a Java Format object.  Please
		/// use the GARRETRAFormat.createInstance method to create an instance of this class.
		/// 
		/// </summary>
		/// <seealso cref="GARRETRAFormat.ceateInstance()"/>
		/// 
		/// </seealso>
		public DateValue()
		{
			
		}
	}
}
