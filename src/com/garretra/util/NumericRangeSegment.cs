/*
 * Numeric interval carrying a label value; inRange places a double below (-1), inside (0) or above
 * (1) it. Boxed java.lang.Double input is unwrapped, null gives -2, and other types throw. The
 * shorter constructors make the interval include min and exclude max, and the no-argument one
 * spans all doubles.
 */
using System;
using IKVM.Attributes;

namespace com.garretra.util
{
	[Signature("Lcom/garretra/util/RangeSegment;")]
	public class NumericRangeSegment : RangeSegment
	{
		
		public virtual double getMin()
		{
			return this.min;
		}
		
		public virtual double getMax()
		{
			return this.max;
		}

		[LineNumberTable(new byte[] { 58, 114, 99, 103, 104, 108, 137, 103, 103 })]
		public NumericRangeSegment(double d1, double d2, bool b1, bool b2, object obj)
		{
			this.min = d1;
			this.max = d2;
			this.setValue(obj);
			this.setMinExclude(b1);
			this.setMaxExclude(b2);
		}

		/// <summary>
		/// Example: min 0, max 10, max excluded; 10 gives 1, 0 gives 0, and -0.5 gives -1.
		/// </summary>
		[LineNumberTable(new byte[] { 59, 160, 133, 99, 104, 139, 225, 98, 103, 103, 106 })]
		public virtual int inRange(double d)
		{
			int result = 0;
			if (d < this.min || (this.minExclude && d == this.min))
			{
				result = -1;
			}
			else if (d > this.max || (this.maxExclude && d == this.max))
			{
				result = 1;
			}
			return result;
		}
		
		public virtual void setMin(double d)
		{
			this.min = d;
		}

		/// <summary>
		/// Prints min, a '&lt;' if min is excluded, a dash, a '&lt;' if max is excluded, then max;
		/// e.g. 0 to 10 with max excluded prints 0.0-&lt;10.0.
		/// </summary>
		[LineNumberTable(new byte[] { 59, 166, 104, 103, 103, 103, 108 })]
		public override string toString()
		{
			return new java.lang.StringBuffer().append(java.lang.String.valueOf(this.min)).append(this.minExclude ? "<" : "").append("-").append(this.maxExclude ? "<" : "").append(java.lang.String.valueOf(this.max)).toString();
		}

		/// <summary>
		/// Spans negative to positive infinity, with the max excluded.
		/// </summary>
		[LineNumberTable(58)]
		public NumericRangeSegment() : this(double.NegativeInfinity, double.PositiveInfinity, false, true, null)
		{
		}

		[LineNumberTable(61)]
		public NumericRangeSegment(double d1, double d2) : this(d1, d2, false, true, null)
		{
		}

		[LineNumberTable(63)]
		public NumericRangeSegment(double d1, double d2, object obj) : this(d1, d2, false, true, obj)
		{
		}

		/// <summary>
		/// Same layout as toString, with each bound boxed as a Double and formatted through f.
		/// </summary>
		[LineNumberTable(new byte[] { 59, 178, 133, 103, 105, 103, 104, 167, 108 })]
		public virtual string toString(java.text.Format f)
		{
			return new java.lang.StringBuffer().append(f.format(new java.lang.Double(this.min))).append(this.minExclude ? "<" : "").append("-").append(this.maxExclude ? "<" : "").append(f.format(new java.lang.Double(this.max))).toString();
		}

		[LineNumberTable(new byte[] { 59, 144, 103, 104, 103, 232, 70 })]
		public override int inRange(object obj)
		{
			if (obj != null)
			{
				if (obj is java.lang.Double)
				{
					return this.inRange(((java.lang.Double)obj).doubleValue());
				}
				string message = "Error: Invalid input type for NumericRangeSegment";
				throw new java.lang.RuntimeException(message);
			}
			return -2;
		}
		
		public virtual void setMax(double d)
		{
			this.max = d;
		}

		private double min;
		private double max;
	}
}
