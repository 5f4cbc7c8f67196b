/*
 * Numeric value entry whose range segments each carry PictureOptions with a scaling multiplier.
 * addRangeSegment stores missing-value segments apart and turns every other numeric segment into a
 * PictureRangeSegment, so parseValue can later cast it. init and parseValue multiply a multiplier
 * by ten for each digit after the decimal point in a label or value string.
 */
using com.garretra.util;

namespace com.garretra.text
{
    public class PictureEntry : ValueEntry
    {
        /// <summary>
        /// Entry-level options; init scales their mult from otherLabel, apart from each segment's
        /// own options.
        /// </summary>
        private PictureOptions options;

        /// <summary>
        /// Returns 10 raised to the count of consecutive digits after the first '.', stopping at
        /// the first non-digit: "9.99" gives 100.0, "1.5x" gives 10.0 and a string without a dot
        /// gives 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double calMult(string str)
        {
            double mult = 1.0;
            int dot = str.IndexOf(".");
            if (dot != -1)
            {
                for (int i = dot + 1; i < str.Length; i++)
                {
                    int ch = (int)(char)str[i];
                    if (!global::java.lang.Character.isDigit((char)ch))
                    {
                        break;
                    }
                    mult = mult * 10.0;
                }
            }
            return mult;
        }

        public virtual void setPictureOptions(PictureOptions po)
        {
            options = po;
        }

        public virtual PictureOptions getPictureOptions()
        {
            return options;
        }

        /// <summary>
        /// Throws for character-type entries, so only numeric formats are accepted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PictureEntry(string otherLabel, string str2) : base(otherLabel, str2)
        {
            if (isCharacterEntry())
            {
                throw new global::java.lang.RuntimeException("Error: Invalid format type. Must be and numeric format");
            }
            options = new PictureOptions();
        }

        /// <summary>
        /// Order of tests matters: a PictureRangeSegment is itself a NumericRangeSegment, so
        /// testing it first keeps its own options instead of rewrapping it with defaults. Any other
        /// type is not stored and returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool addRangeSegment(RangeSegment rs)
        {
            bool added = true;
            if (rs is MissingValueRangeSegment)
            {
                missingRangeSegments.addElement(rs);
            }
            else if (rs is PictureRangeSegment)
            {
                rangeSegments.addElement(rs);
            }
            else if (rs is NumericRangeSegment)
            {
                rangeSegments.addElement(new PictureRangeSegment((NumericRangeSegment)rs));
            }
            else
            {
                added = false;
            }
            return added;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void init()
        {
            base.init();
            // Runs only when fmt is false; mult is multiplied rather than set, so it builds on
            // whatever value options already holds.
            if (!fmt)
            {
                options.mult *= calMult(otherLabel);
            }
        }

        /// <summary>
        /// Casts without checking, so rs must be a PictureRangeSegment, which addRangeSegment
        /// ensures for non-missing segments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal override int parseValue(RangeSegment rs)
        {
            int result = 0;
            PictureRangeSegment pictureRangeSegment = (PictureRangeSegment)rs;
            // Non-string values yield 0 and leave the multiplier alone; a string yields its
            // trimmed length, so " 9.99 " gives 4 and multiplies that segment's mult by 100.
            if (pictureRangeSegment.getValue(null) is string)
            {
                string str = ((string)pictureRangeSegment.getValue(null)).Trim();
                result = str.Length;
                pictureRangeSegment.getPictureOptions().mult *= calMult(str);
            }
            return result;
        }
    }
}
