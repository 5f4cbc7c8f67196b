/*
 * Parses and formats floats using the default locale's separators. valueOf reads text written with
 * the locale's grouping and decimal separators. toString writes a float with the locale's decimal
 * separator and sign affixes but Float.toString's digits. Parsing and formatting each keep a
 * static NumberFormat cache together with the locale it was built for.
 */
using System;
using global::java.lang;
using global::java.text;
using global::java.util;

namespace com.garretra.graphics.util.visualize
{
	public class FloatData : global::java.lang.Object
	{
		private static global::java.text.NumberFormat numFormatter;

		private static global::java.text.NumberFormat numberFormatter;

		private static global::java.util.Locale lastLocale;

		private static global::java.util.Locale numberFormatterLocale;

		public static float valueOf(string str) 
		{
			global::java.util.Locale locale = global::java.util.Locale.getDefault();
			if (locale.equals(global::java.util.Locale.US))
			{
				return global::java.lang.Float.valueOf(str).floatValue();
			}
			if (numberFormatter == null || !numberFormatterLocale.equals(locale))
			{
				numberFormatterLocale = locale;
				numberFormatter = global::java.text.NumberFormat.getInstance();
			}
			if (numberFormatter is global::java.text.DecimalFormat)
			{
				global::java.text.DecimalFormat decimalFormat = (global::java.text.DecimalFormat)numberFormatter;
				int groupingSeparator = decimalFormat.getDecimalFormatSymbols().getGroupingSeparator();
				int decimalSeparator = decimalFormat.getDecimalFormatSymbols().getDecimalSeparator();
				string text = str.Replace((char)groupingSeparator, '@');
				text = text.Replace((char)decimalSeparator, '.');
				text = text.Replace("@", "");
				return global::java.lang.Float.valueOf(text).floatValue();
			}
			string message = new global::java.lang.StringBuffer().append("Unable to convert String ").append(str).append(" to float.").toString();
			throw new global::java.lang.NumberFormatException(message);
		}

		public static string toString(float f) 
		{
			global::java.util.Locale locale = global::java.util.Locale.getDefault();
			if (numFormatter == null || lastLocale != locale)
			{
				numFormatter = global::java.text.NumberFormat.getInstance(locale);
				lastLocale = locale;
			}
			global::java.text.DecimalFormat decimalFormat = null;
			if (numFormatter is global::java.text.DecimalFormat)
			{
				decimalFormat = (global::java.text.DecimalFormat)numFormatter;
			}
			// NaN, and any formatter that is not a DecimalFormat, goes through
			// NumberFormat.format, which prints the locale's own NaN symbol.
			if (global::java.lang.Float.isNaN(f) || decimalFormat == null)
			{
				return numFormatter.format((double)f);
			}
			global::java.text.DecimalFormatSymbols decimalFormatSymbols = decimalFormat.getDecimalFormatSymbols();
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			// Float.toString(abs(f)) supplies the digits, so 0.1f prints as "0,1" under a ','
			// decimal separator, and infinity appears as "Infinity" between the sign affixes.
			stringBuffer.append(f < 0f ? decimalFormat.getNegativePrefix() : decimalFormat.getPositivePrefix());
			string text = global::java.lang.Float.toString(global::java.lang.Math.abs(f));
			for (int i = 0, length = text.Length; i < length; i++)
			{
				char c = text[i];
				stringBuffer.append(c != '.' ? c : decimalFormatSymbols.getDecimalSeparator());
			}
			stringBuffer.append(f < 0f ? decimalFormat.getNegativeSuffix() : decimalFormat.getPositiveSuffix());
			return stringBuffer.toString();
		}

		/// <summary>
		/// A null box yields the text "null" rather than throwing.
		/// </summary>
		public static string toString(java.lang.Float f) 
		{
			if (f == null)
			{
				return "null";
			}
			return global::com.garretra.graphics.util.visualize.FloatData.toString(f.floatValue());
		}

		public FloatData() : base()
		{
		}
	}
}
