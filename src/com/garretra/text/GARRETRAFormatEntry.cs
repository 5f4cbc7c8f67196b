/*
 * Abstract table entry whose constructor splits a format name into a base format and trailing
 * lowercase flag letters. It reports a d-value range of 0 to maxWidth - 1 only when a 'd' flag was
 * found. Subclasses supply pattern storage and lookup.
 */
using System;


#pragma warning disable 109

namespace com.garretra.text
{
	public abstract class GARRETRAFormatEntry : global::com.garretra.text.TableEntry
	{
		public abstract void addPattern(int minWidth, int maxWidth, string pattern, bool dval);

		public abstract void addPattern(int minWidth, int maxWidth, string pattern);

		public abstract string getPattern(string format);

		public abstract string getPattern(string format, int width);

		public override bool isdValue()
		{
			return d;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getMindValue()
		{
			if (isdValue())
			{
				return 0;
			}
			return -1;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal GARRETRAFormatEntry(string formatName, string description)
			: base(formatName, description)
		{
			d = false;
			x = false;
			baseFormat = null;
			// Widths start inverted, with the minimum at int.MaxValue and the maximum at
			// int.MinValue, so the range is empty until set.
			setMinWidth(int.MaxValue);
			setMaxWidth(-2147483648);
			bool found = false;
			// Scans backward over trailing lowercase letters, and lowercase letters other than 'd'
			// and 'x' are passed over. After a 'd', the preceding character is skipped unread, so
			// "F.d" gives d true and base "F".
			for (int index = global::java.lang.String.instancehelper_length(formatName) - 1; index >= 0 && !found; index += -1)
			{
				int ch = global::java.lang.String.instancehelper_charAt(formatName, index);
				if (global::java.lang.Character.isLowerCase((char)ch) && ch != '$')
				{
					if (ch == 'd')
					{
						d = true;
						index += -1;
					}
					else if (ch == 'x')
					{
						x = true;
					}
				}
				else
				{
					baseFormat = global::java.lang.String.instancehelper_substring(formatName, 0, index + 1);
					found = true;
				}
			}
			// An empty name, or one made only of lowercase letters, leaves baseFormat as a single
			// space.
			if (baseFormat == null)
			{
				baseFormat = global::java.lang.String.valueOf(' ');
			}
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int getMaxdValue()
		{
			if (isdValue())
			{
				// For example, a maxWidth of 10 gives 9.
				return maxWidth - 1;
			}
			return -1;
		}

		protected internal string baseFormat;

		protected internal bool d;

		protected internal bool x;
	}
}
