using System;
using com.garretra.util;
using java.lang;
using java.text;
using java.util;
using SimpleTimeZone=java.util.SimpleTimeZone;

namespace com.garretra.text
{
	
	/// <summary> A <code>DateTime</code> is an 8 byte double-precision floating point number in
	/// GARRETRA that represents the number of seconds and fractional seconds between
	/// midnight, January 1, 1960, and an arbitrary date and time.  Each of the GARRETRA
	/// date-time informats read standard notation dates, times, or datetimes, and
	/// return the number of seconds between the value and the base date.  These
	/// seconds become datetime values.  Each of the GARRETRA date-time formats take a
	/// datetime value and write standard notation dates, times, or datetimes.
	/// The different formats produce different styles of output.
	/// </summary>
	[Serializable]
	public class DateTimeValue:GARRETRADateTimeFormat
	{
		
		private static System.Object[] dateTimeValueFormats;
		private SimpleDateFormat fourDigitYearFormat;

		/// <summary> Returns an array of formats, the base format name and encoding class name for
		/// all defined formats in this class.
		/// </summary>
		/// <returns> an array of formats associated with this class
		/// 
		/// </returns>
		internal static System.Object[] getDefinedFormats()
		{
			if (dateTimeValueFormats == null)
			{
				var formats = new Vector(5, 1);
				var srcClassName = typeof (DateTimeValue).FullName;
				
				//---- date-time formats 
				var temp = new SingleEntry("DATETIMEw.d", srcClassName);
				temp.addPattern(16, 40, "ddMMMyy:HH:mm:ss", true);
				temp.addPattern(7 , 8 , "ddMMMyy");
				temp.addPattern(9 , 9 , "ddMMMyyyy");
				temp.addPattern(10, 11, "ddMMMyy:HH");
				temp.addPattern(12, 12, "ddMMMyyyy:HH");
				temp.addPattern(13, 14, "ddMMMyy:HH:mm");
				temp.addPattern(15, 15, "ddMMMyyyy:HH:mm");
				formats.addElement(temp);

				//---- time formats
				temp = new SingleEntry("TODw.d", srcClassName);
				temp.addPattern(8,20, "HH:mm:ss", true);
				temp.addPattern(2,4, "HH");
				temp.addPattern(5,7, "HH:mm");
				formats.addElement(temp);

				dateTimeValueFormats = new System.Object[formats.size()];
				formats.copyInto(dateTimeValueFormats);
			}
			
			return dateTimeValueFormats;
		}

		/// <summary> This converts a GARRETRA date value to a Java date</summary>
		/// <param name="numberOfSeconds">     the number of seconds since GARRETRA base date
		/// 
		/// </param>
		/// <returns> the number of milliseconds since the epoch, Jan 1, 1970.
		/// 
		/// </returns>
		public static long toJavaDate(double numberOfSeconds)
		{
			// 315619200 seconds is 3653 days of 86400 seconds, the span from 1 January 1960 to 1
			// January 1970. A value of 0 gives -315619200000 ms. The cast drops fractional
			// milliseconds.
			return (long) ((numberOfSeconds - 315619200d) * 1000d);
		}

		/// <summary> This method inserts trailing zeros into the output.</summary>
		/// <param name="buf">            A buffer that contains the date and time output
		/// </param>
		/// <param name="zeros">          The number of trailing zeros to insert
		///
		/// 
		/// </param>
		private StringBuffer insertTrailingZeros(StringBuffer buf, int zeros)
		{
			for (var i = 0; i < zeros; i++)
				buf.append('0');
			return buf;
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
			var formatDefault = true;

			StringBuffer result = null;

			if (dateTimeInfo.isdValue())
			{
				int fieldWidth = dateTimeInfo.getWidth();

				// Fractional seconds are written only when a d value was given and the width
				// exceeds the default width.
				if (fieldWidth > dateTimeInfo.getDefaultWidth())
				{
					int requestedPrecision = dateTimeInfo.getdValue();

					result = formatValue(toJavaDate(number), false);

					// The precision is trimmed to the columns left after the date text and the
					// decimal point. For example, width 20, d 5 and a 16-character date leave room
					// for 3 digits.
					if (result.length() + requestedPrecision + 1 > fieldWidth)
					{
						requestedPrecision = fieldWidth - (result.length() + 1);
					}

					// If no columns are left, the default path below formats the value instead.
					if (requestedPrecision > 0)
					{
						// toPlainString keeps the text free of exponent notation, so the digits
						// after the point can be cut out directly.
						var roundedNumber = round(number, requestedPrecision);
						result = formatValue(toJavaDate(roundedNumber), false);
						System.String tmpString = java.math.BigDecimal.valueOf(roundedNumber).toPlainString();
						int decimalPointPosition = tmpString.IndexOf('.');

						if (decimalPointPosition != - 1)
						{
							tmpString = tmpString.Substring(decimalPointPosition + 1, (tmpString.Length) - (decimalPointPosition + 1));
							if (requestedPrecision < tmpString.Length)
							{
								tmpString = tmpString.Substring(0, requestedPrecision);
							}

							result.append("." + tmpString);
							// Short fractions are padded with zeros, so "5" at precision 3 becomes
							// ".500".
							insertTrailingZeros(result, requestedPrecision - tmpString.Length);
							// Blanks are inserted only after the fraction has been appended.
							insertLeadingBlanks(result);

							formatDefault = false;
						}
					}
				}
			}

			if (formatDefault)
			{
				// The default path rounds to the nearest whole second before converting.
				result = formatValue(toJavaDate(java.lang.Math.round(number)));
			}

			return result;
		}

		/// <summary> This method is here to initialize the formatter</summary>
		protected internal override void init()
		{
			dateTimeInfo = (GARRETRAFormatInfo) baseInfo;
			if (dateTimeInfo.isPattern())
			{
				
				// A four-digit year is used when the columns beyond the 16-character pattern and
				// the d+1 fraction columns leave at least 2 to spare. For example, DATETIME22.3
				// leaves 22-16-4 = 2.
				if (dateTimeInfo.getBaseFormat().Equals("DATETIME") && (dateTimeInfo.getWidth() - 16) - (dateTimeInfo.getdValue() + 1) >= 2)
				{
					// YEAR IN THE OUTPUT NEEDS TO BE FOUR DIGITS
					formatter = new SimpleDateFormat("ddMMMyyyy:HH:mm:ss", new DateFormatSymbols(locale));
				}
				else
				{
					formatter = new SimpleDateFormat(dateTimeInfo.getPattern(), new DateFormatSymbols(locale));
				}
			}
			else
			{
				formatter = new SimpleDateFormat("M/d/yy h:mm a", new DateFormatSymbols(locale));
			}
			
			// GMT keeps the millisecond offsets free of any local zone or daylight shift.
			this.setTimeZone(new SimpleTimeZone(0, "GMT"));
		}

		/// <summary>  This constructor provides the mechanism for creating a GARRETRA DATETIMEw.d
		/// conversion object from information provided in a Java Format object.  Please
		/// use the GARRETRAFormat.createInstance method to create an instance of this class.
		/// 
		/// </summary>
		/// <seealso cref="GARRETRAFormat.ceateInstance()"/>
		/// 
		/// </seealso>
		public DateTimeValue()
		{
			
		}
	}
}
