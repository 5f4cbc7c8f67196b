/*
 * Formats character values at a fixed width, either as plain text or as hexadecimal, binary or
 * octal character codes. getDefinedFormats builds the table of built-in character format
 * definitions once. format picks the conversion from the second character of the base format name
 * in baseInfo. Each conversion writes into the instance buffer, which format clears first, and
 * then cuts or pads the result to the width. The returned buffer is reused by the next call on the
 * same instance.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public class StandardCharacter : com.garretra.text.GARRETRACharacterFormat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		/// <summary>
		/// Output buffer returned by format and overwritten by each call.
		/// </summary>
		private java.lang.StringBuffer buffer = new java.lang.StringBuffer(32);
		private static object[] standardCharFormats;
		private static java.lang.Class standardCharacterClass;
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object[] getDefinedFormats()
		{
			// Built on the first call and cached in the static field; later calls return the same
			// six-entry array.
			if (StandardCharacter.standardCharFormats == null)
			{
				java.util.Vector formats = new java.util.Vector(20, 5);
				java.lang.Class formatClass = (standardCharacterClass != null) ? standardCharacterClass : (standardCharacterClass = class_("com.garretra.text.StandardCharacter"));
				string className = formatClass.getName();
				// Each SingleEntry names a built-in format, records this class's name, and gets
				// its patterns through addPattern.
				SingleEntry entry = new SingleEntry("$ASCIIw", className);
				entry.addPattern(1, 200, null, true);
				formats.addElement(entry);
				entry = new SingleEntry("$BINARYw", className);
				entry.addPattern(8, 200, null, true);
				entry.addPattern(1, 7, null);
				formats.addElement(entry);
				entry = new SingleEntry("$CHARw", className);
				entry.addPattern(1, 200, null, true);
				formats.addElement(entry);
				entry = new SingleEntry("$HEXw", className);
				entry.addPattern(4, 200, null, true);
				entry.addPattern(1, 3, null);
				formats.addElement(entry);
				entry = new SingleEntry("$OCTALw", className);
				entry.addPattern(8, 200, null, true);
				entry.addPattern(1, 7, null);
				formats.addElement(entry);
				entry = new SingleEntry("$w", className);
				entry.addPattern(1, 200, null, true);
				formats.addElement(entry);
				StandardCharacter.standardCharFormats = new object[formats.size()];
				formats.copyInto(StandardCharacter.standardCharFormats);
			}

			return StandardCharacter.standardCharFormats;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void characterToHex(string str, int i, java.lang.StringBuffer sb)
		{
			
			// Each character becomes its uppercase hex code, zero-padded to at least two digits,
			// so AB gives 4142. Codes above FF give more than two digits.
			for (int index = 0; index < str.Length; index++)
			{
				string hex = System.Convert.ToString( System.Convert.ToInt32( str[index] ), 16).ToUpper();
				
				for (int j = hex.Length; j < 2; j++)
				{
					sb.append('0');
				}

				sb.append(hex);
			}

			// The check covers all of sb, not just what this call added. The whole buffer is cut
			// to i or padded by the shortfall, so 4142 with i = 6 gets a padding count of 2.
			if (i - sb.length() < 0)
			{
				sb.setLength(i);
			}
			else
			{
				insertTrailingWhitespaces(sb, i - sb.length());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void characterToBinary(string str, int i, java.lang.StringBuffer sb)
		{
			for (int index = 0; index < str.Length; index++)
			{
				// Eight binary digits per character, zero-padded on the left, so A (code 65) gives
				// 01000001.
				string bin = System.Convert.ToString(System.Convert.ToInt32(str[index]), 2);
				for (int j = bin.Length; j < 8; j++)
				{
					sb.append('0');
				}
				sb.append(bin);
			}

			if (i - sb.length() < 0)
			{
				sb.setLength(i);
			}
			else
			{
				insertTrailingWhitespaces(sb, i - sb.length());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void characterToOctal(string str, int i, java.lang.StringBuffer sb)
		{
			for (int index = 0; index < str.Length; index++)
			{
				// Three octal digits per character, zero-padded on the left, so A gives 101.
				string bin = System.Convert.ToString(System.Convert.ToInt32(str[index]), 8);
				for (int j = bin.Length; j < 3; j++)
				{
					sb.append('0');
				}

				sb.append(bin);
			}

			if (i - sb.length() < 0)
			{
				sb.setLength(i);
			}
			else
			{
				insertTrailingWhitespaces(sb, i - sb.length());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static java.lang.Class class_(string className)
		{
			try
			{
				return java.lang.Class.forName(className, GetCallerId());
			}
			catch (java.lang.ClassNotFoundException ex)
			{
				throw new java.lang.NoClassDefFoundError(ex.getMessage());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.lang.StringBuffer format(string str)
		{
			this.buffer.setLength(0);
			int w = baseInfo.getWidth();
			int stringLength = str.Length;
			string baseFormat = baseInfo.getBaseFormat();
			int formatIndicator;
			if (baseFormat.Length > 1)
			{
				// The second character of the base format name selects the conversion: 66 is B, 72
				// is H and 79 is O. A one-character name gets 36, the dollar sign, and falls to
				// the default.
				formatIndicator = baseFormat[1];
			}
			else
			{
				formatIndicator = 36;
			}

			switch(formatIndicator)
			{
			case 66:
				this.characterToBinary(str, w, this.buffer);
				break;
			case 72:
				this.characterToHex(str, w, this.buffer);
				break;
			case 79:
				this.characterToOctal(str, w, this.buffer);
				break;
			default:
				// Default case: plain text, cut to w characters or padded after the text by the
				// difference.
				if (w - stringLength < 0)
				{
					this.buffer.append((object) str.Substring(0, w));
				}
				else
				{
					this.insertTrailingWhitespaces(this.buffer.append((object) str), w - stringLength);
				}
				break;
			}
			return this.buffer;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public StandardCharacter() : base()
		{
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID GetCallerId() 
		{
			return callerId == null ? callerId = new com.garretra.text.StandardCharacter.CallerIdImpl() : callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}

		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static StandardCharacter()
		{
			// Runs the character-format class setup before this class is used.
			com.garretra.text.GARRETRACharacterFormat.initClass();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected StandardCharacter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
