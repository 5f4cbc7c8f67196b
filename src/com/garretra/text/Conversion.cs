using com.garretra.util;
using java.lang;
using java.text;
using java.util;

namespace com.garretra.text
{

	/// <summary> Conversion is a class that provides methods to convert to and from
	/// binary, hexidecimal, and octal base numbers.  No instances of
	/// com.garretra.text.Conversion are used to perform the conversion.  Instead
	/// clients, the user of this class, need only invoke the format method.
	/// 
	/// </summary>
	[System.Serializable]
	public class Conversion:GARRETRANumericFormat
	{
		internal StringBuffer result;
		
		/// <summary>
		/// Built once on the first call to getDefinedFormats and kept in a static field; later
		/// calls return the same array.
		/// </summary>
		private static System.Object[] conversionFormats = null;

		/// <summary> Returns an array of formats, the base format name and encoding class name for
		/// all defined formats in this class.
		/// </summary>
		/// <returns> an array of formats associated with this class
		/// 
		/// </returns>
		internal static System.Object[] getDefinedFormats()
		{
			if (conversionFormats == null)
			{
				
				var formats = new Vector(20, 5);
				var srcClassName = typeof (Conversion).FullName;
				
				var temp = new SingleEntry("BINARYw", srcClassName);
				temp.addPattern(8, 64, null, true);
				temp.addPattern(1, 7, null);
				formats.addElement(temp);
				
				temp = new SingleEntry("HEXw", srcClassName);
				temp.addPattern(8, 16, null, true);
				temp.addPattern(1, 7, null);
				formats.addElement(temp);
				
				temp = new SingleEntry("OCTALw", srcClassName);
				temp.addPattern(3, 24, null, true);
				temp.addPattern(1, 2, null);
				formats.addElement(temp);
				
				conversionFormats = new System.Object[formats.size()];
				formats.copyInto(conversionFormats);
			}
			return conversionFormats;
		}

		/// <summary> This method determines the width of the conversion and moves
		/// the converted <code>string</code> into the result
		/// <code>StringBuffer</code>.
		/// </summary>
		/// <param name="converted">      A <code>string</code> that contains the converted
		/// binary, hex, or octal number
		/// 
		/// </param>
		/// <param name="width">          The width of the output
		/// </param>
		/// <param name="result">         A <code>StringBuffer</code> to contain the formatted
		/// output
		/// 
		/// </param>
		private void fitToWidth(System.String converted, int width, StringBuffer result)
		{
			if ((width - converted.Length) < 0)
			{
				// When the digits are longer than the width, only the rightmost width characters
				// are kept, which are the low-order digits. For example, "101101" at width 4 gives
				// "1101".
				result.append(converted.Substring(converted.Length - width));
			}
			else
			{
				result.append(converted);
				// The count starts from the buffer's current length, so the buffer must be empty
				// on entry. For example, "101" at width 6 gives "000101".
				for (int i = result.length(); i < width; ++i)
					result.insert(0, '0');
			}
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
			// The same buffer is cleared and returned on every call, so what it holds changes on
			// the next call to format.
			result.setLength(0);
			var width = numericInfo.getWidth();
			var baseFormat = numericInfo.getBaseFormat();
			var firstLetter = baseFormat[0];
			switch (firstLetter)
			{
				case 'B':
					// The cast drops any fraction. A negative value converts as its 64-bit two's
					// complement form, and fitToWidth then cuts that to the width.
					fitToWidth(System.Convert.ToString((long) number, 2), width, result);
					break;

				case 'H':
				// Any first letter other than B or O is formatted as hexadecimal.
				default:
					string hexNumber;
					// At 16 or more columns the raw IEEE 754 bits of the double are shown, so 1.0
					// gives "3FF0000000000000". Narrower widths show only the integer part.
					if (width >= 16)
					{
						hexNumber = System.Convert.ToString(java.lang.Double.doubleToLongBits(number), 16).ToUpper();
					}
					else
					{
						hexNumber = System.Convert.ToString((long)number, 16).ToUpper();
					}
					fitToWidth(hexNumber, width, result);
					break;

				case 'O':
					fitToWidth(System.Convert.ToString((long) number, 8), width, result);
					break;
			}
			return this.result;
		}

		/// <summary> <code>Conversion</code> constructor comment.</summary>
		public Conversion()
		{
			result = new StringBuffer(32);
		}
	}
}
