/*
 * Formats numeric time values as date and time text through a java.text.SimpleDateFormat, as part
 * of the GARRETRAFormat family. init casts baseInfo to the date/time info and builds the formatter
 * from the info's pattern, or from a fallback pattern, with the locale's symbols, then fixes the
 * zone to GMT. formatValue reuses one Date, buffer and FieldPosition per instance, so each call
 * overwrites the buffer that the previous call returned. format lets the base class handle missing
 * values and sends numbers to the subclass's format(double).
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using StringBuffer = java.lang.StringBuffer;


namespace com.garretra.text
{
	[Serializable]
	public abstract class GARRETRADateTimeFormat : GARRETRAFormat
	{
		
		internal GARRETRAFormatInfo dateTimeInfo;
		
		internal java.text.SimpleDateFormat formatter;
		
		private java.util.Date date;
		
		private java.lang.StringBuffer valueBuffer;
		
		private java.text.FieldPosition position;
		
		/// <summary>
		/// Cached union of the date and date-time tables, built on the first getSupportedFormats
		/// call.
		/// </summary>
		private static object[] dateTimeFormat;
		
		[HideFromJava]
		static GARRETRADateTimeFormat()
		{
			// Calling a static member of GARRETRAFormat makes its static constructor run first,
			// and that constructor builds the name lookup table.
			GARRETRAFormat.initClass();
		}
		
		[HideFromJava]
		protected GARRETRADateTimeFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal GARRETRADateTimeFormat()
		{
			// These three objects are reused by every formatValue call instead of being allocated
			// per value.
			date = new java.util.Date();
			valueBuffer = new StringBuffer(32);
			position = new java.text.FieldPosition(0);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void initDateTimeClass()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object[] getSupportedFormats()
		{
			// Date entries come first, then date-time entries; with 2 and 3 entries the array has
			// 5, date-time at indices 2 to 4.
			if (dateTimeFormat == null)
			{
				object[] dateFormats = DateValue.getDefinedFormats();
				object[] dateTimeFormats = DateTimeValue.getDefinedFormats();
				dateTimeFormat = new object[dateFormats.Length + dateTimeFormats.Length];
				int index = 0;
				for (int i = 0; i < dateFormats.Length; i++)
				{
					dateTimeFormat[index++] = dateFormats[i];
				}
				for (int j = 0; j < dateTimeFormats.Length; j++)
				{
					dateTimeFormat[index++] = dateTimeFormats[j];
				}
			}
			return dateTimeFormat;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object parseObject(string str, java.text.ParsePosition pp)
		{
			// Parsing only works for pattern-based info; otherwise it returns null without
			// touching pp.
			if (dateTimeInfo.isPattern())
			{
				formatter.applyPattern(dateTimeInfo.getPattern());
				return formatter.parseObject(str, pp);
			}
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void init()
		{
			dateTimeInfo = (GARRETRAFormatInfo) baseInfo;
			// Fallback pattern, used only when the info carries no pattern of its own.
			string s = "M/d/yy h:mm a";
			if (dateTimeInfo.isPattern())
			{
				formatter = new java.text.SimpleDateFormat(dateTimeInfo.getPattern(), new java.text.DateFormatSymbols(locale));
			}
			else
			{
				formatter = new java.text.SimpleDateFormat(s, new java.text.DateFormatSymbols(locale));
			}
			// A zero-offset zone means millisecond values are rendered without the local zone's
			// shift.
			setTimeZone(new java.util.SimpleTimeZone(0, "GMT"));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setTimeZone(java.util.TimeZone tz)
		{
			((java.text.DateFormat) formatter).setTimeZone(tz);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual java.util.TimeZone getTimeZone()
		{
			return formatter.getTimeZone();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual StringBuffer formatValue(long l)
		{
			return formatValue(l, true);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual StringBuffer formatValue(long l, bool b)
		{
			// For non-pattern info the buffer is simply cleared and returned empty.
			date.setTime(l);
			valueBuffer.setLength(0);
			if (dateTimeInfo.isPattern())
			{
				formatter.format((object) date, valueBuffer, position);
				if (b)
				{
					// Left-pads to the info's width; passing false leaves the raw formatted text.
					insertLeadingBlanks(valueBuffer);
				}
			}
			return valueBuffer;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override StringBuffer format(object obj, StringBuffer sb, java.text.FieldPosition fp)
		{
			// A non-null result means the base class already appended a missing-value text to sb.
			if (base.format(obj, sb, fp) == null)
			{
				if (obj is java.lang.Number)
				{
					double value = ((java.lang.Number) obj).doubleValue();
					sb.append((object) format(value));
				}
				else
				{
					// Anything that is neither a missing value nor a Number is rejected here.
					throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
				}
			}
			return sb;
		}
		
		public abstract StringBuffer format(double d);
		
		[Modifiers(Modifiers.Protected)]
		protected internal object info
		{
			[HideFromJava]
			get
			{
				return dateTimeInfo;
			}
			[HideFromJava]
			set
			{
				dateTimeInfo = (GARRETRAFormatInfo) value;
			}
		}
	}
}
