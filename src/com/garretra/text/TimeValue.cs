/*
 * Formats time values given in seconds by converting them to milliseconds and passing them to the
 * inherited date-time formatting.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public class TimeValue : com.garretra.text.GARRETRADateTimeFormat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		private static object[] TimeValueFormats;
		public static long toJavaDate(double sd_seconds)
		{
			// Seconds times 1000, truncated to a long: 1.5 becomes 1500 and 0.0009 becomes 0.
			return IKVM.Runtime.ByteCodeHelper.d2l(sd_seconds * 1000);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.lang.StringBuffer format(double sd_seconds)
		{
			return base.formatValue(TimeValue.toJavaDate(sd_seconds));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TimeValue() : base()
		{
		}

		internal static object[] getDefinedFormats()
		{
			return TimeValueFormats;
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static TimeValue()
		{
			// Runs the shared date-time class setup before this class is first used.
			com.garretra.text.GARRETRADateTimeFormat.initDateTimeClass();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected TimeValue(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
