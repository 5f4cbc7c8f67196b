/*
 * Serves as the shared base of the numeric formats. Its supported formats are the Pattern, exp and
 * Conversion tables joined into one array, and GARRETRAFormat registers these by name. format lets
 * the base class print missing values and sends any other Number, as a double, to the subclass's
 * format(double). asteriskArray gives subclasses a field of asterisks exactly as wide as the
 * format.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using StringBuffer = java.lang.StringBuffer;


namespace com.garretra.text
{
	[Serializable]
	public abstract class GARRETRANumericFormat : GARRETRAFormat
	{
		
		internal GARRETRAFormatInfo numericInfo;
		
		private static object[] numericFormats;
		
		[HideFromJava]
		static GARRETRANumericFormat()
		{
			// Forces the GARRETRAFormat static constructor, and with it the lookup table, to run
			// first.
			GARRETRAFormat.initClass();
		}
		
		[HideFromJava]
		protected GARRETRANumericFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal GARRETRANumericFormat()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal static void initNumericClass()
		{
		}
		
		/// <summary>
		/// Numeric formats do not parse; the result is always null.
		/// </summary>
		public override object parseObject(string str, java.text.ParsePosition pp)
		{
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override StringBuffer format(object obj, StringBuffer sb, java.text.FieldPosition fp)
		{
			// For missing values this is sb itself, already holding the padded text.
			StringBuffer stringBuffer = base.format(obj, sb, fp);
			if (stringBuffer == null)
			{
				if (obj is java.lang.Number)
				{
					double value = ((java.lang.Number) obj).doubleValue();
					// Unlike the date/time version, this returns the buffer from format(double)
					// rather than sb, though sb also receives the text.
					stringBuffer = format(value);
					sb.append((object) stringBuffer);
				}
				else
				{
					throw new java.lang.IllegalArgumentException("Cannot format given Object as a Date");
				}
			}
			return stringBuffer;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual StringBuffer asteriskArray()
		{
			// Width 5 gives "*****"; width -1 gives an empty buffer.
			StringBuffer stringBuffer = new StringBuffer(numericInfo.getWidth());
			for (int i = 0; i < numericInfo.getWidth(); i++)
			{
				stringBuffer.append('*');
			}
			return stringBuffer;
		}
		
		public abstract StringBuffer format(double d);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static object[] getSupportedFormats()
		{
			// Order is Pattern, exp, Conversion; with 4, 2 and 3 entries the exp entries start at
			// 4 and the Conversion entries at 6.
			if (numericFormats == null)
			{
				object[] patternFormats = Pattern.getDefinedFormats();
				object[] expFormats = exp.getDefinedFormats();
				object[] conversionFormats = Conversion.getDefinedFormats();
				numericFormats = new object[patternFormats.Length + expFormats.Length + conversionFormats.Length];
				patternFormats.CopyTo(numericFormats, 0);
				expFormats.CopyTo(numericFormats, patternFormats.Length);
				conversionFormats.CopyTo(numericFormats, expFormats.Length + patternFormats.Length);
			}
			return numericFormats;
		}
		
		/// <summary>
		/// baseInfo must be a GARRETRAFormatInfo, which getInstance creates only for
		/// GARRETRAFormatEntry entries; for any other entry this cast fails.
		/// </summary>
		protected internal override void init()
		{
			numericInfo = (GARRETRAFormatInfo) baseInfo;
		}
		
		/// <summary>
		/// The setter casts, so only GARRETRAFormatInfo values are accepted.
		/// </summary>
		[Modifiers(Modifiers.Protected)]
		protected internal object info
		{
			[HideFromJava]
			get
			{
				return numericInfo;
			}
			[HideFromJava]
			set
			{
				numericInfo = (GARRETRAFormatInfo) value;
			}
		}
	}
}
