/*
 * String interval compared by ordinal character order. inRange gives -1 below, 0 inside, 1 above,
 * and -2 for null input, and non-string input throws. A bound left null leaves that side open.
 */
using IKVM.Attributes;

namespace com.garretra.util
{
	[Signature("Lcom/garretra/util/RangeSegment;")]
	public class StringRangeSegment : RangeSegment
	{
		
		public virtual string getMin()
		{
			return this.min;
		}
		
		public virtual string getMax()
		{
			return this.max;
		}

		[LineNumberTable(new byte[] { 58, 114, 99, 103, 104, 105, 137, 103, 103 })]
		public StringRangeSegment(string str1, string str2, bool b1, bool b2, object obj)
		{
			this.min = str1;
			this.max = str2;
			this.setValue(obj);
			this.setMinExclude(b1);
			this.setMaxExclude(b2);
		}

		[LineNumberTable(new byte[]
		{
			59, 201, 133, 111, 104, 111, 130, 139, 231, 211,
			110, 103, 103, 106
		})]
		public virtual int inRange(string str)
		{
			// A null min counts as below every string and a null max as above every string.
			// Example: min "a", max "m", max excluded; "apple" gives 0, "m" gives 1, and "A" gives
			// -1 because uppercase letters sort before lowercase ones in ordinal order.
			int result = 0;
			if (str != null)
			{
				int minOrder = (this.min != null) ? string.CompareOrdinal(str, this.min) : 1;
				int maxOrder = (this.max != null) ? string.CompareOrdinal(str, this.max) : -1;
				if (minOrder < 0 || (this.minExclude && minOrder == 0))
				{
					result = -1;
				}
				else if (maxOrder > 0 || (this.maxExclude && maxOrder == 0))
				{
					result = 1;
				}
			}
			else
			{
				result = -2;
			}
			return result;
		}

		public virtual void setMin(string str)
		{
			this.min = str;
		}

		/// <summary>
		/// Same layout as the numeric toString; a null bound is appended as the text null.
		/// </summary>
		[LineNumberTable(new byte[] { 59, 216, 104, 103, 103, 103, 103 })]
		public override string toString()
		{
			return new java.lang.StringBuffer().append(this.min).append(this.minExclude ? "<" : "").append("-").append(this.maxExclude ? "<" : "").append(this.max).toString();
		}

		/// <summary>
		/// Both bounds are null, so every non-null string falls in range.
		/// </summary>
		[LineNumberTable(58)]
		public StringRangeSegment() : this(null, null, false, true, null)
		{
		}

		[LineNumberTable(61)]
		public StringRangeSegment(string str1, string str2) : this(str1, str2, false, true, null)
		{
		}

		[LineNumberTable(63)]
		public StringRangeSegment(string str1, string str2, object obj) : this(str1, str2, false, true, obj)
		{
		}

		[LineNumberTable(67)]
		public virtual string toString(java.text.Format f)
		{
            return new java.lang.StringBuffer().append(f.format(this.min)).append(this.minExclude ? "<" : "").append("-").append(this.maxExclude ? "<" : "").append(f.format(this.max)).toString();
        }
		[LineNumberTable(new byte[] { 59, 190, 104, 103, 103, 232, 70 })]
		public override int inRange(object obj)
		{
			if (obj != null)
			{
				if (obj is string)
				{
					return this.inRange((string)obj);
				}
				string message = "Error: Invalid input type for StringRangeSegment";
				throw new java.lang.RuntimeException(message);
			}
			return -2;
		}
		
		public virtual void setMax(string str)
		{
			this.max = str;
		}

		private string min;
		private string max;
	}
}
