/*
 * Formats numbers through user-defined picture definitions. createPictureFormat registers a
 * PictureEntry in the shared GARRETRAFormat lookup table under its first base format name. Later,
 * init binds an instance to the entry held by baseInfo and settles the width. format first lets
 * the base class try; for a Number it then asks the entry for the range segment matching the
 * value. It either delegates to a Format that the segment holds or fills a picture string with the
 * value's digits in loadPicture. loadPicture builds its text in the reused result buffer, so its
 * return is valid only until the next call on the same instance.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public class GARRETRAPictureFormat : com.garretra.text.GARRETRAUserDefinedFormat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		internal PictureEntry entry;
		/// <summary>
		/// Output buffer for loadPicture. It is cleared at the start of each call and returned as
		/// is, so callers must append or copy it before calling again.
		/// </summary>
		private java.lang.StringBuffer result = new java.lang.StringBuffer();
		private static java.lang.Class pictureFormatClass;
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private java.lang.StringBuffer loadPicture(PictureRangeSegment segment, double value)
		{
			// Uses the segment's own value, fetched with a null argument, as the picture text,
			// together with the segment's picture options.
			return loadPicture(segment.getValue(null).ToString(), segment.getPictureOptions(), value);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private java.lang.StringBuffer loadPicture(string str, PictureOptions pos, double value)
		{
			result.setLength(0);
			if ( ! pos.getNoEdit())
			{
				// The absolute value times the option multiplier, truncated to an int, gives the
				// digit string, so the value's sign plays no part in the digits.
				string tmp = System.Convert.ToString(IKVM.Runtime.ByteCodeHelper.d2i((java.lang.Math.abs(value) * pos.getMult())));
				int digitIndex = tmp.Length - 1;
				int i = str.Length - 1;
				// Walks the picture from right to left, putting one value digit on each digit
				// position. Example: picture 009,999 with value 1234 gives 1,234. The positions
				// take 4, 3 and 2, the comma is copied, the next position takes 1, and the two
				// leading 0 positions are dropped once the digits run out. A value with more
				// digits than positions loses its leftmost digits.
				for(; i >= 0; i--)
				{

					int ch = str[i];
					if (char.IsDigit((System.Char) ch))
					{
						if (digitIndex >= 0)
						{
							result.insert(0, tmp[digitIndex]);
							digitIndex--;
						}
						else if (ch != 48)
						{
							result.insert(0, (System.Char) 48);
						}
					}
					else
					{
						result.insert(0, (System.Char) ch);
					}
				}

				i = 32;
				int noPrefix = 0;
				int x = 0;
				// Counts the non-digit characters before the first digit and keeps the last of
				// them in i, which stays 32 when there are none.
				for(; x < result.length(); x++)
				{
					if (char.IsDigit(result.charAt(x)))
					{
						break;
					}
					else
					{
						i = result.charAt(x);
						noPrefix++;
					}
				}

				if (noPrefix > 0)
				{
					// Inserting a period in front and then cutting noPrefix characters keeps only
					// that last period. Example: x.12 has two leading non-digits, so the insert
					// gives .x.12 and the cut leaves .12. Without a trailing period the cut leaves
					// 12.
					if (i == 46)
					{
						result.insert(0, (System.Char) i);
					}
					result = new java.lang.StringBuffer(result.toString().Substring(noPrefix));
				}
				result.insert(0, pos.getPrefix());
				x = entry.getWidth();
				int resultLength = result.length();
				// A result longer than the entry width keeps its rightmost width characters. A
				// shorter one is padded on the left with the fill character, so width 6 turns
				// 1,234 into one fill character followed by 1,234.
				if (x - resultLength < 0)
				{
					result = new java.lang.StringBuffer(result.toString().Substring(resultLength - x));
				}
				else
				{
					if (x - resultLength != 0)
					{
						int fillChar = pos.getFill();
						for (int j = 0; j < (x - resultLength); j++)
						{
							result.insert(0, (System.Char) fillChar);
						}
					}
				}
			}
			else
			{
				// With editing off, the picture text is output unchanged, and value, prefix and
				// width are not applied.
				result.append(str);
			}

			return result;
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
		public override java.lang.StringBuffer format(object obj, java.lang.StringBuffer sb, java.text.FieldPosition fp)
		{
			// This method formats obj itself only when the base format returns null; otherwise sb
			// is returned as the base left it.
			if (base.format(obj, sb, fp) == null)
			{
				if (obj is java.lang.Number)
				{
					PictureRangeSegment segment = (PictureRangeSegment) entry.getRangeSegment(obj);
					if (segment != null)
					{
						object segmentValue = segment.getValue(obj);
						if (segmentValue is java.text.Format)
						{
							sb.append((object)((java.text.Format) segmentValue).format(obj, new java.lang.StringBuffer(), fp));
						}
						else
						{
							sb.append((object)loadPicture(segment, ((java.lang.Number) obj).doubleValue()));
						}
					}
					else
					{
						// When no range segment matches, the entry's other value for obj serves as
						// the picture, with the entry-wide options.
						sb.append((object)loadPicture(entry.getOtherValue(obj), entry.getPictureOptions(), ((java.lang.Number) obj).doubleValue()));
					}
				}
				else
				{
					throw new java.lang.IllegalArgumentException("Value should be a Numeric");
				}
			}

			return sb;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GARRETRAPictureFormat() : base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static PictureEntry createPictureFormat(string str)
		{
			java.lang.Class formatClass = (pictureFormatClass != null) ? pictureFormatClass : (pictureFormatClass = class_("com.garretra.text.GARRETRAPictureFormat"));
			string className = formatClass.getName();
			PictureEntry entry = new PictureEntry(str.ToUpper(), className);
			string[] baseFormats = entry.getBaseFormatNames();
			// Names must be unique in the shared table. A second definition with the same first
			// base name throws and leaves the earlier one registered.
			if ( ! com.garretra.text.GARRETRAFormat.lookUpTable.containsKey(baseFormats[0]))
			{
				com.garretra.text.GARRETRAFormat.lookUpTable.put(baseFormats[0], entry);
			}
			else
			{
				string message = (((("Error: Format" + baseFormats[0]) + " could not be") + " written because it has the same name as an previously") + " defined format");
				throw new java.lang.RuntimeException(message);
			}
			return entry;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void init()
		{
			// Order matters: the width from baseInfo is handed to the entry before entry.init
			// runs, and the width the entry settles on is then copied back to baseInfo.
			entry = (PictureEntry) baseInfo.getEntry();
			entry.setWidth(baseInfo.getWidth());
			entry.init();
			baseInfo.width = entry.getWidth();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID GetCallerId() 
		{
			return callerId == null ? callerId = new com.garretra.text.GARRETRAPictureFormat.CallerIdImpl() : callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}

		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static GARRETRAPictureFormat()
		{
			// Calling the parent's ClassInit makes its static constructor run first, and that
			// constructor runs GARRETRAFormat.initClass.
			com.garretra.text.GARRETRAUserDefinedFormat.ClassInit();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected GARRETRAPictureFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
