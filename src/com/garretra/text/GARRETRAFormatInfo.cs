/*
 * Internal counterpart of the entry info, built on Info and following the same rules. The pattern
 * is looked up from the entry at construction and on each setWidth call. The d value is stored or
 * reported only when the entry has its 'd' flag.
 */
using System;


#pragma warning disable 109

namespace com.garretra.text
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class GARRETRAFormatInfo : global::com.garretra.text.Info
	{
		private global::com.garretra.text.GARRETRAFormatEntry sfe;

		private string pattern;

		private int dValue;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GARRETRAFormatInfo(global::com.garretra.text.GARRETRAFormatEntry entry, string format, int formatWidth, int decimals)
			: base(entry, format, formatWidth)
		{
			dValue = decimals;
			sfe = entry;
			// -1 selects the entry's default pattern and replaces the width with the entry's
			// default width.
			if (formatWidth == -1)
			{
				pattern = sfe.getPattern(format);
				width = sfe.getDefaultWidth();
			}
			else
			{
				pattern = sfe.getPattern(format, formatWidth);
			}
		}

		public bool isPattern()
		{
			if (pattern == null)
			{
				return false;
			}
			return true;
		}

		public string getPattern()
		{
			return pattern;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool isdValue()
		{
			bool result = false;
			// baseFormat is inherited from Info. For "BEST" the d value comes from the width, so
			// this returns false even when a nonzero value is stored.
			if (sfe.isdValue() && !global::java.lang.String.instancehelper_equals(baseFormat, "BEST"))
			{
				result = dValue != 0;
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int getdValue()
		{
			int result = 0;
			if (sfe.isdValue())
			{
				if (global::java.lang.String.instancehelper_equals(baseFormat, "BEST"))
				{
					// For example, a width of 6 gives 5.
					result = width - 1;
				}
				else
				{
					result = dValue;
				}
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void setWidth(int newWidth)
		{
			width = newWidth;
			// Here -1 stays as the stored width, so "BEST" would then report -2 from getdValue.
			if (newWidth == -1)
			{
				pattern = sfe.getPattern(baseFormat);
			}
			else
			{
				pattern = sfe.getPattern(baseFormat, newWidth);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool setdValue(int value)
		{
			bool result = false;
			// Without the 'd' flag, the call returns false and ignores the value.
			if (sfe.isdValue())
			{
				dValue = value;
				result = true;
			}
			return result;
		}
	}
}
