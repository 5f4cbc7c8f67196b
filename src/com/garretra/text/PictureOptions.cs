/*
 * Holds display settings for a picture format: a fill character, a prefix, a numeric multiplier
 * and a no-edit flag, each with a plain getter and setter.
 */
using System.Runtime.CompilerServices;

namespace com.garretra.text
{
    public class PictureOptions : global::java.lang.Object
    {
        private char fill;

        private string prefix;

        /// <summary>
        /// Protected internal so PictureEntry can scale it in place with *= instead of going
        /// through setMult.
        /// </summary>
        protected internal double mult;

        private bool noEdit;

        /// <summary>
        /// Starts neutral: space fill, noEdit off, and a multiplier of 1.0 so later scaling starts
        /// from identity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureOptions()
        {
            fill = ' ';
            prefix = "";
            mult = 1.0;
            noEdit = false;
        }

        public virtual void setNoEdit(bool b)
        {
            noEdit = b;
        }

        public virtual bool getNoEdit()
        {
            return noEdit;
        }

        public virtual void setPrefix(string str)
        {
            prefix = str;
        }

        public virtual void setFill(char ch)
        {
            fill = ch;
        }

        public virtual string getPrefix()
        {
            return prefix;
        }

        public virtual char getFill()
        {
            return fill;
        }

        public virtual void setMult(double d)
        {
            mult = d;
        }

        public virtual double getMult()
        {
            return mult;
        }
    }
}
