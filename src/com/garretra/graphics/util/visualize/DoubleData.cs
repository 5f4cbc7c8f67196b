/*
 * Parses and formats doubles using the default locale's decimal separator. Parsing rewrites the
 * locale's separators into the form Double.valueOf accepts. Formatting writes Double.toString's
 * digits with the locale's decimal separator and sign affixes, in place of the locale's rounding
 * and grouping. Each direction caches its own NumberFormat in static fields, together with the
 * locale it was built for, and rebuilds it when the default locale changes.
 */
using System;
using global::java.lang;
using global::java.text;
using global::java.util;

namespace com.garretra.graphics.util.visualize
{
	public class DoubleData : global::java.lang.Object
	{
		private static global::java.text.NumberFormat numFormatter;

		private static global::java.text.NumberFormat numberFormatter;

		private static global::java.util.Locale lastLocale;

		private static global::java.util.Locale numberFormatterLocale;

		public static double valueOf(string str) 
		{
			global::java.util.Locale locale = global::java.util.Locale.getDefault();
			// Under the US locale the text is parsed directly, so grouping commas are not accepted
			// there.
			if (locale.equals(global::java.util.Locale.US))
			{
				return global::java.lang.Double.valueOf(str).doubleValue();
			}
			// Compared with equals, so a distinct but equal Locale instance reuses the cached
			// formatter.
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
				// Swaps the locale's separators for US ones by way of a placeholder, so that
				// separators swapped both ways, such as "1.234,5", do not collide: it becomes
				// "1234.5".
				string text = str.Replace((char)groupingSeparator, '@');
				text = text.Replace((char)decimalSeparator, '.');
				text = text.Replace("@", "");
				return global::java.lang.Double.valueOf(text).doubleValue();
			}
			// Reached only when the locale's NumberFormat is not a DecimalFormat, since its
			// separators are then unknown.
			string message = new global::java.lang.StringBuffer().append("Unable to convert String ").append(str).append(" to double.").toString();
			throw new global::java.lang.NumberFormatException(message);
		}

		public static string toString(double d) 
		{
			global::java.util.Locale locale = global::java.util.Locale.getDefault();
			// Compared by reference here, unlike valueOf, so a distinct but equal Locale object
			// rebuilds the formatter.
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
			if (global::java.lang.Double.isNaN(d) || decimalFormat == null)
			{
				return numFormatter.format(d);
			}
			global::java.text.DecimalFormatSymbols decimalFormatSymbols = decimalFormat.getDecimalFormatSymbols();
			global::java.lang.StringBuffer stringBuffer = new global::java.lang.StringBuffer();
			// Example: -1234.5, under a locale with ',' as decimal separator and '-' as negative
			// prefix, gives "-1234,5". No grouping is added, and very large or small values keep
			// Double.toString's exponent form, such as "1.0E10". -0.0 is not below zero, so it
			// gets the positive prefix.
			stringBuffer.append(d < 0f ? decimalFormat.getNegativePrefix() : decimalFormat.getPositivePrefix());
			string text = global::java.lang.Double.toString(global::java.lang.Math.abs(d));
			for (int i = 0, length = text.Length; i < length; i++)
			{
				char c = text[i];
				stringBuffer.append(c != '.' ? c : decimalFormatSymbols.getDecimalSeparator());
			}
			stringBuffer.append(d < 0f ? decimalFormat.getNegativeSuffix() : decimalFormat.getPositiveSuffix());
			return stringBuffer.toString();
		}

		public static string toString(java.lang.Double d) 
		{
			if (d == null)
			{
				return "null";
			}
			return global::com.garretra.graphics.util.visualize.DoubleData.toString(d.doubleValue());
		}

		public DoubleData() : base()
		{
		}
	}
}
