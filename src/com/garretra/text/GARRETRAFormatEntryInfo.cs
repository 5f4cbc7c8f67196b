/*
 * Binds a format entry to a format string, a width and a d value, and keeps a pattern looked up
 * from the entry by format and width. The pattern is looked up again on every setWidth call. The d
 * value is stored or reported only when the entry has its 'd' flag, and for the base format "BEST"
 * it is derived from the width instead.
 */
using System;


#pragma warning disable 109

namespace com.garretra.text
{
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("GARRETRAFormat.java")]
	public class GARRETRAFormatEntryInfo : global::com.garretra.text.TableEntryInfo
	{
		private global::com.garretra.text.GARRETRAFormatEntry sfe;

		private string pattern;

		private int dValue;

		[global::IKVM.Attributes.HideFromJava]
		[global::IKVM.Attributes.NameSig("<init>", "(Lcom.garretra.text.GARRETRAFormatEntry;Ljava.lang.String;II)V")]
		public GARRETRAFormatEntryInfo(global::com.garretra.text.TableEntry entry, string format, int formatWidth, int decimals)
			: this((global::com.garretra.text.GARRETRAFormatEntry)(object)entry, format, formatWidth, decimals)
		{
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getdValue()
		{
			int result = 0;
			if (sfe.isdValue())
			{
				// baseFormat is the format string given at construction, not the entry's parsed
				// base. With a width of 8, "BEST" yields 7.
				if (global::java.lang.String.instancehelper_equals(baseFormat, "BEST"))
				{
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
		public virtual bool setdValue(int i)
		{
			bool result = false;
			if (sfe.isdValue())
			{
				dValue = i;
				result = true;
			}
			return result;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GARRETRAFormatEntryInfo(global::com.garretra.text.GARRETRAFormatEntry sasfe, string str, int i1, int i2)
			: base(sasfe, str, i1)
		{
			dValue = i2;
			sfe = sasfe;
			// A width of -1 asks the entry for its default pattern and sets the default width,
			// which the base constructor has already stored.
			if (i1 == -1)
			{
				pattern = sfe.getPattern(str);
				width = sfe.getDefaultWidth();
			}
			else
			{
				pattern = sfe.getPattern(str, i1);
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool isdValue()
		{
			bool result = false;
			if (sfe.isdValue() && !global::java.lang.String.instancehelper_equals(baseFormat, "BEST"))
			{
				result = dValue != 0;
			}
			return result;
		}

		public virtual string getPattern()
		{
			return pattern;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setWidth(int i)
		{
			width = i;
			// Unlike the constructor, this keeps -1 as the stored width, so a later getdValue for
			// "BEST" gives -2.
			if (i == -1)
			{
				pattern = sfe.getPattern(baseFormat);
			}
			else
			{
				pattern = sfe.getPattern(baseFormat, i);
			}
		}

		public virtual bool isPattern()
		{
			// False when the entry's getPattern returned null for this format and width.
			if (pattern == null)
			{
				return false;
			}
			return true;
		}
	}
}
