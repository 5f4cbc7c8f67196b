/*
 * Numeric range segment that also carries its own PictureOptions, so each range of values can have
 * its own fill, prefix and multiplier.
 */
using com.garretra.util;
using System.Runtime.CompilerServices;

namespace com.garretra.text
{
    public partial class PictureRangeSegment : NumericRangeSegment
    {
        private PictureOptions options;

        /// <summary>
        /// Copies bounds, exclusion flags and value from an existing numeric segment, but always
        /// starts with fresh default options.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureRangeSegment(NumericRangeSegment nrs) : this(nrs.getMin(), nrs.getMax(), nrs.getMinExclude(), nrs.getMaxExclude(), nrs.getValue(null), new PictureOptions())
        {
        }

        /// <summary>
        /// Main constructor: d1 and d2 are min and max, and b1 and b2 their exclusion flags, in the
        /// order the copy constructor passes them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureRangeSegment(double d1, double d2, bool b1, bool b2, object obj, PictureOptions po) : base(d1, d2, b1, b2, obj)
        {
            options = po;
        }

        public virtual PictureOptions getPictureOptions()
        {
            return options;
        }

        public virtual void setPictureOptions(PictureOptions po)
        {
            options = po;
        }

        /// <summary>
        /// The shorter forms include the minimum and exclude the maximum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureRangeSegment(double d1, double d2, object obj) : this(d1, d2, false, true, obj, new PictureOptions())
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureRangeSegment(double d1, double d2, object obj, PictureOptions po) : this(d1, d2, false, true, obj, po)
        {
        }
    }
}
