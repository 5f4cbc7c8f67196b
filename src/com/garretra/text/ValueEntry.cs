/*
 * Maps one value to display text by finding the range segment that holds it, where each segment
 * carries either a literal label or a format. addRangeSegment puts missing-value segments on their
 * own list. It accepts numeric segments only for non-character entries and string segments only
 * for character entries. init must run before lookups: it unquotes labels or turns bracketed ones
 * into GARRETRAFormat objects, sorts and checks the segments unless notSort is set, prepares the
 * fallback used when nothing matches, and settles the widths. getValue then uses the first
 * matching segment, or the fallback from getOtherValue.
 */
using System;
using IKVM.Attributes;

namespace com.garretra.text
{
	[Signature("Lcom/garretra/text/TableEntry;")]
	public class ValueEntry : TableEntry
	{
		[LineNumberTable(new byte[]
		{
			160, 204, 130, 159, 18, 142, 183, 99, 103, 104,
			104, 104, 103, 103
		})]
		public virtual com.garretra.util.RangeSegment getRangeSegment(object obj)
		{
			com.garretra.util.RangeSegment result = null;
			// MissingValues inputs are searched only among the missing-value segments, and every
			// other input only among the ordinary ones.
			java.util.Vector vector = (obj is MissingValues) ? this.missingRangeSegments : this.rangeSegments;
			int count = vector.size();
            int i = 0;
			// Scans in list order and stops at the first segment whose inRange returns 0, so order
			// decides which segment wins when ranges share a bound; returns null when none
			// matches.
			while (i < count)
			{
				com.garretra.util.RangeSegment rangeSegment = (com.garretra.util.RangeSegment)vector.elementAt(i);
				if (rangeSegment.inRange(obj) == 0)
				{
					result = rangeSegment;
					break;
				}
				i++;
			}
			return result;
		}

		[LineNumberTable(new byte[]
		{
			160, 221, 138, 116, 103, 103
		})]
		public virtual string getOtherValue(object obj)
		{
			string result;
			// fmt is true when the fallback label was bracketed or when init built a default
			// format, so the value itself is formatted; otherwise the fixed label is returned.
			if (this.fmt)
			{
				result = this.oFormat.format(obj);
			}
			else
			{
				result = this.otherLabel;
			}
			return result;
		}

		/// <summary>
		/// Normalises a segment's label in place and returns its display width. For example, 'abc'
		/// is stored as abc with width 3, and [name] is replaced by
		/// GARRETRAFormat.getInstance("name"), whose baseInfo.getWidth() becomes the width. Any
		/// other string keeps its trimmed length as the width, and a non-string value gives 0.
		/// </summary>
		[LineNumberTable(new byte[] { 66, 172, 112, 238, 61, 229, 73, 230, 73, 132, 66, 103, 148, 183, 118, 151, 190, 236, 69, 151, 149, 183, 73, 106, 0, 19, 183, 71, 103, 96, 27, 202, 72, 149, 162, 73, 104, 233, 90, 68, 143, 43, 199, 121, 19, 71, 73, 167, 138, 134, 73, 104, 233, 90, 68, 73, 72, 135, 138, 134, 73, 104, 233, 102, 101, 12, 12, 71, 73, 167, 138 })]
		protected internal virtual int parseValue(com.garretra.util.RangeSegment rs)
		{
			int valueWidth = 0;
			if (rs.getValue(null) is string)
			{
				string text = ((string)rs.getValue(null)).Trim();
				valueWidth = text.Length;
				if (valueWidth >= 1)
				{
					int first = (int)text[0];
					// 91 is '[' and 39 is the single quote; an opening bracket or quote without
					// its matching closing character leaves the stored value untouched, not even
					// trimmed, but the trimmed length is still returned.
					if (first != 91)
					{
						if (first == 39)
						{
							if (text[valueWidth - 1] == '\'')
							{
								string unquoted = text.Substring(1, valueWidth - 1 - 1);
								valueWidth = unquoted.Length;
								rs.setValue(unquoted);
							}
						}
					}
					else if (text[valueWidth - 1] == ']')
					{
						com.garretra.text.GARRETRAFormat garreTraFormat = com.garretra.text.GARRETRAFormat.getInstance(text.Substring(1, valueWidth - 1 - 1));
						valueWidth = garreTraFormat.baseInfo.getWidth();
						rs.setValue(garreTraFormat);
					}
				}
			}
			return valueWidth;
		}

		/// <summary>
		/// A matching segment's Format is applied to obj, and a plain label is turned into text
		/// with ToString; with no match, the fallback text comes from getOtherValue.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 1, 130, 127, 18, 142, 99, 103, 103, 104,
			104, 104, 104, 104, 103, 104, 104, 104, 183, 152,
			227, 0, 248, 70, 72, 104, 103, 70, 159, 9,
			159, 13, 107, 103, 103, 104, 104, 136, 127, 11,
			130, 99, 67, 174, 0, 169, 0, 97, 103, 103,
			104, 104, 104, 183, 152, 227, 0, 248, 70, 104,
			103, 70, 10, 104, 104, 103, 103, 103
		})]
		public virtual string getValue(object obj)
		{
			com.garretra.util.RangeSegment rangeSegment = this.getRangeSegment(obj);
			string result;
			if (rangeSegment != null)
			{
				object value = rangeSegment.getValue(obj);
				if (value is java.text.Format)
				{
                    result = (value as java.text.Format).format(obj).ToString();
                }
				else
				{
					result = value.ToString();
				}
			}
			else
			{
				result = this.getOtherValue(obj);
			}
			return result;
		}
		
		public override int getMindValue()
		{
			return -1;
		}

		/// <summary>
		/// The width fields start at -1, meaning not yet set, and init resolves them later; notSort
		/// starts true, so segments keep insertion order unless setNotSort(false) is called first.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 38, 103, 103, 103, 107, 103, 103, 103, 103,
			106, 103, 131, 111, 111, 111, 107, 106, 106, 106,
			107, 106
		})]
		public ValueEntry(string str1, string str2) : base(str1, str2)
		{
			this.notSort = true;
			this.rangeSegments = new java.util.Vector();
			this.missingRangeSegments = new java.util.Vector();
			// A leading '$' in the first argument marks a character entry, which takes string
			// segments instead of numeric ones.
			if (str1[0] == '$')
			{
				this.characterEntry = true;
			}
			else
			{
				this.characterEntry = false;
			}
			this.fmt = false;
			this.otherLabel = null;
			this.oFormat = null;
			this.setMinWidth(1);
			this.setMaxWidth(200);
			this.setDefaultWidth(-1);
			this.width = -1;
			this.dWidth = 1;
		}
		[LineNumberTable(new byte[] { 37, 110 })]
		public virtual void setNotSort(bool b)
		{
			this.notSort = b;
		}
		
		public virtual bool isCharacterEntry()
		{
			return this.characterEntry;
		}
		
		public virtual bool isNotSort()
		{
			return this.notSort;
		}
		public override bool isdValue()
		{
			return false;
		}

		/// <summary>
		/// Returns false and stores nothing when the segment kind does not match the entry kind,
		/// e.g. a StringRangeSegment added to an entry whose name lacks the leading '$';
		/// missing-value segments are accepted by both kinds.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 164, 104, 103, 104, 119, 103, 104, 127, 20,
			114, 103, 104, 127, 40, 114, 103, 103, 104, 104
		})]
		public virtual bool addRangeSegment(com.garretra.util.RangeSegment rs)
		{
			bool added = true;
			if (rs is com.garretra.util.MissingValueRangeSegment)
			{
				this.missingRangeSegments.addElement(rs);
			}
			else if (!this.characterEntry && rs is com.garretra.util.NumericRangeSegment)
			{
				this.rangeSegments.addElement(rs);
			}
			else if (this.characterEntry && rs is com.garretra.util.StringRangeSegment)
			{
				this.rangeSegments.addElement(rs);
			}
			else
			{
				added = false;
			}
			return added;
		}
		
		public override int getMaxdValue()
		{
			return -1;
		}
		public override string[] getBaseFormatNames()
		{
			return new string[]
			{
				this.format
			};
		}

		/// <summary>
		/// Sets the label used when no segment matches. After trimming, 'text' is stored as text,
		/// and [name] is stored as name with fmt set so that init builds a GARRETRAFormat from it.
		/// Anything else is stored as it is, and null or blank input changes nothing, leaving any
		/// earlier label and fmt in place.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 214, 141, 232, 189, 104, 103, 104, 127, 5,
			135, 127, 15, 136, 130, 173, 0, 97, 103, 104,
			136, 139, 135, 159, 34, 111, 131, 103, 104, 136,
			132, 7, 142, 103, 103
		})]
		public virtual void setOtherValue(string str)
		{
			if (str != null)
			{
				str = str.Trim();
				int length = str.Length;
				if (length >= 1)
				{
					// Cleared first so that a bracketed label set earlier does not leave fmt true
					// for a plain one.
					this.fmt = false;
					int first = (int)str[0];
					if (first != 91)
					{
						if (first != 39)
						{
							this.otherLabel = str;
							return;
						}
						if (str[length - 1] == '\'')
						{
							this.otherLabel = str.Substring(1, length - 1 - 1);
							return;
						}
						this.otherLabel = str;
						return;
					}
					else
					{
						if (str[length - 1] == ']')
						{
							this.otherLabel = str.Substring(1, length - 1 - 1);
							this.fmt = true;
							return;
						}
						this.otherLabel = str;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Must run after all segments and the other value are set, and before getValue, because it
		/// rewrites segment labels, may reorder rangeSegments and creates oFormat.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			162, 96, 103, 104, 103, 103, 104, 158, 127, 72,
			103, 104, 103, 104, 103, 104, 103, 230, 76, 98,
			98, 177, 229, 71, 151, 151, 71, 104, 103, 104,
			31, 167, 77, 130, 177, 230, 71, 151, 149, 71,
			104, 144, 104, 65, 117, 103, 104, 187, 177, 230,
			181, 71, 151, 151, 190, 236, 71, 133, 102, 4,
			231, 102, 104, 66, 232, 185, 2, 177, 19, 149,
			183, 137, 231, 169, 130, 71, 133, 88, 4, 103,
			104, 232, 223, 1, 231, 104, 151, 190, 236, 71,
			218, 133, 203, 103, 137, 231, 169, 71, 133, 77,
			103, 103, 104, 137, 231, 179, 104, 104, 104, 104,
			177, 149, 183, 169, 127, 29, 167, 105, 183, 171,
			167, 103, 104, 183, 170, 158, 111, 139, 134, 231,
			197, 113, 72, 103, 147, 144, 104, 179, 226, 63,
			110, 103, 147, 167, 196, 104, 183, 170, 71, 104,
			167, 108, 231, 167, 183, 170, 190, 228, 63, 103,
			103, 144, 104, 104, 167, 44, 183, 170, 190, 228,
			63, 231, 69, 103, 103, 144, 104, 104, 104, 104,
			103
		})]
		public virtual void init()
		{
			// Sorted copy built by insertion; it replaces rangeSegments only when sorting is
			// enabled.
			java.util.Vector vector = new java.util.Vector();
			java.util.Enumeration enumeration = this.rangeSegments.elements();
			while (enumeration.hasMoreElements())
			{
				com.garretra.util.RangeSegment rangeSegment = (com.garretra.util.RangeSegment)enumeration.nextElement();
				// dWidth keeps the widest label seen; it starts at 1, so even an entry whose
				// labels are all empty ends up with width 1.
				int valueWidth = this.parseValue(rangeSegment);
				this.dWidth = java.lang.Math.max(this.dWidth, valueWidth);
				if (!this.notSort)
				{
					bool inserted = false;
					// Scans back from the end for the last segment whose min is below the new
					// one's and inserts right after it, keeping ascending min order. E.g. with
					// mins 0 and 10 and a new min 5, i=1 fails (5>10), i=0 holds (5>0), so the new
					// segment lands at index 1.
					int i = vector.size() - 1;
					while (i >= 0 && !inserted)
					{
						if (!this.characterEntry)
						{
							com.garretra.util.NumericRangeSegment numericRangeSegment = (com.garretra.util.NumericRangeSegment)vector.elementAt(i);
							com.garretra.util.NumericRangeSegment numericRangeSegment2 = (com.garretra.util.NumericRangeSegment)rangeSegment;
							if (numericRangeSegment2.getMin() > numericRangeSegment.getMin())
							{
								// A new range lying strictly inside the earlier one throws; equal
								// maxes make the new segment exclude its min, so a value at that
								// min is matched by the earlier segment, which comes first.
								if (numericRangeSegment2.getMax() < numericRangeSegment.getMax())
								{
									string message = "ERROR: These two ranges overlap:";
									throw new java.lang.RuntimeException(message);
								}
								if (numericRangeSegment2.getMax() == numericRangeSegment.getMax())
								{
									numericRangeSegment2.setMinExclude(true);
								}
								inserted = true;
								vector.insertElementAt(rangeSegment, i + 1);
							}
						}
						else
						{
							com.garretra.util.StringRangeSegment stringRangeSegment = (com.garretra.util.StringRangeSegment)vector.elementAt(i);
							com.garretra.util.StringRangeSegment stringRangeSegment2 = (com.garretra.util.StringRangeSegment)rangeSegment;
							// Applies the same ordering and overlap rules as the numeric branch,
							// comparing bounds by ordinal string order.
							int minOrder = string.CompareOrdinal(stringRangeSegment2.getMin(), stringRangeSegment.getMin());
							int maxOrder = string.CompareOrdinal(stringRangeSegment2.getMax(), stringRangeSegment.getMax());
							if (minOrder > 0)
							{
								if (maxOrder < 0)
								{
									string message2 = "ERROR: These two ranges overlap:";
									throw new java.lang.RuntimeException(message2);
								}
								if (maxOrder == 0)
								{
									stringRangeSegment2.setMinExclude(true);
								}
								inserted = true;
								vector.insertElementAt(rangeSegment, i + 1);
							}
						}
						i--;
					}
					// No earlier segment has a smaller min, or the list is still empty, so the
					// segment goes first.
					if (!inserted)
					{
						vector.insertElementAt(rangeSegment, 0);
					}
				}
			}
			if (!this.notSort)
			{
				this.rangeSegments = vector;
			}
			// With a fallback label, a bracketed one becomes a format whose width counts toward
			// dWidth, and the label's own length counts in every case.
			if (this.otherLabel != null)
			{
				if (this.fmt)
				{
					this.oFormat = GARRETRAFormat.getInstance(this.otherLabel);
					this.dWidth = java.lang.Math.max(this.dWidth, this.oFormat.baseInfo.getWidth());
				}
				this.dWidth = java.lang.Math.max(this.dWidth, this.otherLabel.Length);
			}
			else
			{
				// Without a fallback label, unmatched values are printed by a default format built
				// from the first set width among width, default width and dWidth. E.g. with both
				// widths at -1 and dWidth 8, the name is "BEST8", or "$8" for a character entry.
				this.fmt = true;
				int formatWidth = (this.width == -1) ? ((this.getDefaultWidth() == -1) ? this.dWidth : this.getDefaultWidth()) : this.width;
				if (this.characterEntry)
				{
                    this.oFormat = GARRETRAFormat.getInstance("$" + formatWidth);
                }
                else
				{
                    this.oFormat = GARRETRAFormat.getInstance("BEST" + formatWidth);
                }
			}
			// An unset default width takes dWidth, and an unset width then takes the default
			// width.
			if (this.getDefaultWidth() == -1)
			{
				this.setDefaultWidth(this.dWidth);
			}
			this.width = ((this.width == -1) ? this.getDefaultWidth() : this.width);
		}
		
		public virtual void setWidth(int i)
		{
			this.width = i;
		}
		
		public virtual int getWidth()
		{
			return this.width;
		}
		
		public virtual void setCharacterEntry(bool b)
		{
			this.characterEntry = b;
		}

		/// <summary>
		/// When true, segments keep the order they were added in, and init neither sorts them nor
		/// checks them for overlap.
		/// </summary>
		private bool notSort;
		protected internal bool fmt;
		protected internal string otherLabel;
		protected internal GARRETRAFormat oFormat;
		/// <summary>
		/// Ordinary segments: numeric ones for non-character entries, string ones for character
		/// entries.
		/// </summary>
		protected internal java.util.Vector rangeSegments;
		protected internal java.util.Vector missingRangeSegments;
		private bool characterEntry;
		/// <summary>
		/// -1 means unset; init replaces it with the default width.
		/// </summary>
		protected internal int width;
		/// <summary>
		/// Widest label width seen by init, starting at 1.
		/// </summary>
		protected internal int dWidth;
	}
}
