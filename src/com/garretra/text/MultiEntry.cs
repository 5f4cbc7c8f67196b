using System;
using ikvm.lang;
using IKVM.Attributes;
using System.Runtime;
using System.Runtime.CompilerServices;
namespace com.garretra.text
{
	//----------------------------------------------------
	// MultiEntry
	//----------------------------------------------------
	internal sealed class MultiEntry : SingleEntry
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MultiEntry(string baseFormat, string baseFormatNoExp, char delim) : base(baseFormat, baseFormatNoExp)
		{
			this.delim = delim;
		}

		private string replace(string format, string oldPattern)
		{
			char[] array = java.lang.String.instancehelper_toCharArray(oldPattern);
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(java.lang.String.instancehelper_length(oldPattern));
			int num = 0;
			// A format equal in length to baseFormat has no suffix, so the pattern is returned
			// unchanged.
			if (java.lang.String.instancehelper_length(baseFormat) != java.lang.String.instancehelper_length(format))
			{
				int num2 = delim;
				// The character just past baseFormat picks the replacement separator; an
				// unrecognised suffix leaves num2 as delim, so the pattern is copied unchanged.
				int num3 = java.lang.String.instancehelper_charAt(format, java.lang.String.instancehelper_length(baseFormat));
				switch (num3)
				{
					case 'B':
					case 'b':
						num2 = ' ';
						break;
					case 'C':
					case 'c':
						num2 = ':';
						break;
					case 'D':
					case 'd':
						num2 = '-';
						break;
					case 'N':
					case 'n':
						num2 = 'N';
						break;
					case 'P':
					case 'p':
						num2 = '.';
						break;
					case 'S':
					case 's':
						num2 = '/';
						break;
				}
				// A letter delimiter can only appear quoted in a pattern, so only the three-char
				// sequence quote, delimiter, quote is replaced; bare letters are pattern symbols
				// and must stay.
				if ((delim >= 'a' && delim <= 'z') || (delim >= 'A' && delim <= 'Z'))
				{
					while (num < array.Length)
					{
						if (array[num] != '\'')
						{
							stringBuffer.append(array[num]);
						}
						else if (num + 2 < array.Length && array[num + 1] == delim && array[num + 2] == '\'')
						{
							// 'N' marks "drop the separator", so nothing is appended in its place.
							if (num2 != 'N')
							{
								stringBuffer.append((char)num2);
							}
							// Skips the delimiter and closing quote; with the loop increment the
							// whole quoted run is consumed.
							num += 2;
						}
						else
						{
							stringBuffer.append(array[num]);
						}
						num++;
					}
				}
				else
				{
					while (num < array.Length)
					{
						if (array[num] == delim)
						{
							if (num2 != 'N')
							{
								stringBuffer.append((char)num2);
							}
						}
						else
						{
							stringBuffer.append(array[num]);
						}
						num++;
					}
				}
			}
			else
			{
				stringBuffer.append(oldPattern);
			}
			return stringBuffer.toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPattern(string format, int precision)
		{
			return replace(format, base.getPattern(format, precision));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getPattern(string format)
		{
			return replace(format, base.getPattern(format));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string[] getBaseFormatNames()
		{
			// Lists the base name plus one name per suffix handled in replace; keep both in step
			// when adding a suffix.
			string[] result = new string[7]
			{
				baseFormat,
				new java.lang.StringBuffer().append(baseFormat).append("B")
					.toString(),
				new java.lang.StringBuffer().append(baseFormat).append("C")
					.toString(),
				new java.lang.StringBuffer().append(baseFormat).append("D")
					.toString(),
				new java.lang.StringBuffer().append(baseFormat).append("N")
					.toString(),
				new java.lang.StringBuffer().append(baseFormat).append("P")
					.toString(),
				new java.lang.StringBuffer().append(baseFormat).append("S")
					.toString()
			};
			return result;
		}

		internal char delim;
	}
}
