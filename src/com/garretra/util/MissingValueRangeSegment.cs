/*
 * Range over MissingValues, compared by their getIndex positions, with the exclusion flags taken
 * from RangeSegment. inRange gives -1 below the range, 0 inside, 1 above, and -2 for null input;
 * other input types throw.
 */
using IKVM.Attributes;

namespace com.garretra.util
{
	[Signature("Lcom/garretra/util/RangeSegment;")]
	public class MissingValueRangeSegment : RangeSegment
	{
		[LineNumberTable(new byte[] { 58, 111, 100, 103, 104, 137, 103, 103 })]
		public MissingValueRangeSegment(MissingValues mv1, MissingValues mv2, bool b1, bool b2, object obj)
		{
			this.min = mv1;
			this.max = mv2;
			this.setValue(obj);
			this.setMinExclude(b1);
			this.setMaxExclude(b2);
		}

		/// <summary>
		/// Example: min index 2, max index 5, max excluded; index 5 gives 1, index 2 gives 0 unless
		/// minExclude is set, and index 1 gives -1.
		/// </summary>
		[LineNumberTable(new byte[] { 59, 144, 133, 97, 104, 139, 225, 110, 103, 103, 106 })]
		public virtual int inRange(MissingValues mv)
		{
			int result = 0;
			int index = mv.getIndex();
			if (index < this.min.getIndex() || (this.minExclude && index == this.min.getIndex()))
			{
				result = -1;
			}
			else if (index > this.max.getIndex() || (this.maxExclude && index == this.max.getIndex()))
			{
				result = 1;
			}
			return result;
		}
		
		public virtual void setMin(MissingValues mv)
		{
			this.min = mv;
		}
		
		public virtual MissingValues getMin()
		{
			return this.min;
		}

		/// <summary>
		/// Leaves both bounds null, so setMin and setMax must be called before inRange.
		/// </summary>
		[LineNumberTable(58)]
		public MissingValueRangeSegment() : this((MissingValues)null, (MissingValues)null, false, false, null)
		{
		}

		/// <summary>
		/// Both bounds are inclusive here, unlike the RangeSegment default, which excludes the max.
		/// </summary>
		[LineNumberTable(61)]
		public MissingValueRangeSegment(MissingValues mv1, MissingValues mv2) : this(mv1, mv2, false, false, null)
		{
		}

		[LineNumberTable(new byte[] { 59, 108, 103, 104, 103, 232, 64 })]
		public override int inRange(object obj)
		{
			if (obj != null)
			{
				if (obj is MissingValues)
				{
					return this.inRange((MissingValues)obj);
				}
				string message = "Error: Invalid input type for StringRangeSegment";
				throw new java.lang.RuntimeException(message);
			}
			return -2;
		}
		
		public virtual void setMax(MissingValues mv)
		{
			this.max = mv;
		}
		
		public virtual MissingValues getMax()
		{
			return this.max;
		}

		private MissingValues min;
		private MissingValues max;
	}
}
