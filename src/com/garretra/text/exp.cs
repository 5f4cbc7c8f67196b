using com.garretra.util;
using java.lang;
using java.text;

namespace com.garretra.text
{
	
	/// <summary> This class provides methods to convert Double values to E notation
	/// according to the requested format.  When converting a value to E
	/// notation, the space between the some number of significant digits
	/// and the 'E' is removed (you know, like "1E39" verses "1 E39") and
	/// always two digits are used to represent the exponent.  This means
	/// that some values have a leading zero while others don't.
	/// </summary>
	/// <seealso cref="java.text.Format">
	/// </seealso>
	/// <seealso cref="java.text.NumberFormat">
	/// </seealso>
	[System.Serializable]
	public class exp:GARRETRANumericFormat
	{
		private DecimalFormat expdf;
		private DecimalFormat df;
		private StringBuffer result;
		private StringBuffer pattern;
		
		private static System.Object[] expFormats = null;

		/// <summary> Returns an array of formats, the base format name and encoding class name for
		/// all defined formats in this class.
		/// </summary>
		/// <returns> an array of formats associated with this class
		/// 
		/// </returns>
		internal static System.Object[] getDefinedFormats()
		{
			if (expFormats == null)
			{
				var baseFormatName = "Ew";
				var srcClassName = typeof (exp).FullName;
				
				var format = new SingleEntry(baseFormatName, srcClassName);
				format.addPattern(12, 32, null, true);
				format.addPattern(7,  11, null);
				exp.expFormats = new System.Object[1];
				exp.expFormats[0] = format;
			}
			return exp.expFormats;

		}

		/// <summary> This method takes a double as input and returns a string formatted as an
		/// exponential string within the specified width.  If necessary the leading
		/// blanks are truncated to fit the specified field width.
		/// 
		/// </summary>
		/// <param name="d">                   the double to be converted into a String
		/// </param>
		protected internal virtual StringBuffer exponentialNotation(double d)
		{
			var power = 0;
			this.result.setLength(0);
			
			var tmpval  = System.Math.Abs(d);
			// The magnitude is scaled into the range [1, 10) while the power is counted. Zero
			// skips both loops and keeps power 0.
			if (tmpval >= 10)
			{
				while (tmpval >= 10)
				{
					tmpval = (tmpval/10);
					power++;
				}
			}
			else if (0 < tmpval && tmpval < 1)
			{
				while (tmpval < 1)
				{
					tmpval = (tmpval*10);
					power--;
				}
			}
			
			var width = numericInfo.getWidth();
			
			// Non-negative values give up one column, which is left as a blank, except at width 7.
			if (d >= 0 && width != 7)
				width--;
			
			// Four columns are kept for "E+dd"; the rest hold the mantissa digits and the point.
			var numFracDigits = width - 4;
			
			if (d < 0)
			{
				this.result.append('-');
				numFracDigits--;
			}
			// With two or fewer columns, the mantissa is a single rounded whole digit with no
			// point.
			if (numFracDigits <= 2)
			{
				tmpval = round(tmpval, 0);
				this.df.applyPattern("#");
			}
			else
			{
				this.pattern.setLength(0);
				this.pattern.append("0.0");
				
				// The pattern's length equals numFracDigits. For example, width 12 and a positive
				// value give "0.00000", so 12345.678 prints as "1.23457E+04".
				for (var j = 3; j < numFracDigits; j++)
					this.pattern.append('0');
				
				tmpval = round(tmpval, numFracDigits - 2);
				
				this.df.applyPattern(this.pattern.toString());
			}
			
			// Rounding can carry up to 10, as when 9.99 at one decimal place becomes 10.0. The
			// value is renormalized to 1.0 and the power is raised by one.
			while (tmpval >= 10)
			{
				tmpval = (tmpval/10);
				power++;
			}
			
			this.result.append(this.df.format(tmpval));
			// The exponent always carries its sign and at least two digits, so 1E-5 gives "E-05".
			this.result.append("E" + this.expdf.format(power));
			
			this.insertLeadingBlanks(this.result);
			return this.result;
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
		public override StringBuffer format(double d)
		{
			return exponentialNotation(d);
		}

		/// <summary>  This constructor provides the mechanism for creating a GARRETRA Ew conversion
		/// object from information provided in a Java Format object.  Please
		/// use the GARRETRAFormat.createInstance method to create an instance of this class.
		/// 
		/// </summary>
		/// <summary>  This is a zero arg constructor.
		/// 
		/// </summary>
		/// <seealso cref="GARRETRAFormat.ceateInstance()"/>
		/// 
		/// </seealso>
		public exp()
		{
			
			this.expdf = new DecimalFormat("+00;-00");
			this.df = new DecimalFormat();
			this.result = new StringBuffer();
			this.pattern = new StringBuffer();
		}
	}
}
