/*
 * Takes patterns built by SingleEntry and rewrites the separator in them according to a one-letter
 * suffix after the base format name (B, C, D, N, P or S), while getBaseFormatNames lists the bare
 * name and each of those six suffixed names. The stored delim marks where separators sit in a base
 * pattern. A letter delim is expected in quotes, as in 'x', while any other character stands bare.
 */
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
			char[] chars = java.lang.String.instancehelper_toCharArray(oldPattern);
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer(java.lang.String.instancehelper_length(oldPattern));
			int i = 0;
			// A format the same length as baseFormat has no suffix, so the pattern is copied
			// unchanged.
			if (java.lang.String.instancehelper_length(baseFormat) != java.lang.String.instancehelper_length(format))
			{
				int separator = delim;
				// The character just past baseFormat picks the replacement separator; an
				// unrecognised suffix leaves separator as delim, so the pattern is copied unchanged.
				int suffix = java.lang.String.instancehelper_charAt(format, java.lang.String.instancehelper_length(baseFormat));
				switch (suffix)
				{
					case 'B':
					case 'b':
						separator = ' ';
						break;
					case 'C':
					case 'c':
						separator = ':';
						break;
					case 'D':
					case 'd':
						separator = '-';
						break;
					case 'N':
					case 'n':
						// N is a marker rather than a character to emit: it drops the separator
						// entirely.
						separator = 'N';
						break;
					case 'P':
					case 'p':
						separator = '.';
						break;
					case 'S':
					case 's':
						separator = '/';
						break;
				}
				if ((delim >= 'a' && delim <= 'z') || (delim >= 'A' && delim <= 'Z'))
				{
					while (i < chars.Length)
					{
						if (chars[i] != '\'')
						{
							stringBuffer.append(chars[i]);
						}
						else if (i + 2 < chars.Length && chars[i + 1] == delim && chars[i + 2] == '\'')
						{
							if (separator != 'N')
							{
								stringBuffer.append((char)separator);
							}
							// Skip the delim and its closing quote, so with delim x and suffix D
							// the three characters 'x' become a single '-'.
							i += 2;
						}
						else
						{
							stringBuffer.append(chars[i]);
						}
						i++;
					}
				}
				else
				{
					// A non-letter delim needs no quoting, so each occurrence is replaced
					// directly: with delim '.' and suffix C, 1.2 becomes 1:2.
					while (i < chars.Length)
					{
						if (chars[i] == delim)
						{
							if (separator != 'N')
							{
								stringBuffer.append((char)separator);
							}
						}
						else
						{
							stringBuffer.append(chars[i]);
						}
						i++;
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
			// Seven names: the bare base format plus one for each suffix handled in replace.
			return new string[7]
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
		}

		internal char delim;
	}
}
