/*
 * Base for labelled ranges: it holds the label object and the exclusion flags for both bounds,
 * while subclasses define the bounds and inRange. getValue here ignores its argument. A new
 * segment includes its min and excludes its max until a subclass constructor sets the flags.
 */
using System;
using IKVM.Attributes;

namespace com.garretra.util
{
	[Signature("Ljava/lang/Object;")]
	public abstract class RangeSegment : java.lang.Object
	{
		public abstract int inRange(object obj);
		
		public virtual object getValue(object obj)
		{
			return this.value;
		}
		
		public virtual void setMinExclude(bool b)
		{
			this.minExclude = b;
		}
		
		public virtual void setValue(object obj)
		{
			this.value = obj;
		}

		[LineNumberTable(new byte[] { 58, 111, 136, 103, 104, 103 })]
		protected internal RangeSegment()
		{
			this.value = null;
			this.minExclude = false;
			this.maxExclude = true;
		}
		
		public virtual bool getMinExclude()
		{
			return this.minExclude;
		}
		
		public virtual void setMaxExclude(bool b)
		{
			this.maxExclude = b;
		}
		
		public virtual bool getMaxExclude()
		{
			return this.maxExclude;
		}

		protected internal object value;
		protected internal bool minExclude;
		protected internal bool maxExclude;
	}
}
