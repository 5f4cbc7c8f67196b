using System.Runtime.CompilerServices;

namespace com.garretra.text
{
    /// <summary>
    /// Formatting settings for one picture template: fill character (default space), prefix
    /// (default empty), scaling multiplier (default 1.0) and no-edit flag (default false).
    /// </summary>
    public class PictureOptions : global::java.lang.Object
    {
        private char fill;

        private string prefix;

        /// <summary>
        /// Left non-private so that PictureEntry can multiply it in place through the digit count
        /// of a template.
        /// </summary>
        protected internal double mult;

        private bool noEdit;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PictureOptions()
        {
            PictureOptions pictureOptions = this;
            pictureOptions.fill = ' ';
            pictureOptions.prefix = "";
            pictureOptions.mult = 1.0;
            pictureOptions.noEdit = false;
        }

        public virtual void setNoEdit(bool b)
        {
            PictureOptions pictureOptions = this;
            pictureOptions.noEdit = b;
        }

        public virtual bool getNoEdit()
        {
            PictureOptions pictureOptions = this;
            return pictureOptions.noEdit;
        }

        public virtual void setPrefix(string str)
        {
            PictureOptions pictureOptions = this;
            pictureOptions.prefix = str;
        }

        public virtual void setFill(char ch)
        {
            PictureOptions pictureOptions = this;
            pictureOptions.fill = ch;
        }

        public virtual string getPrefix()
        {
            PictureOptions pictureOptions = this;
            return pictureOptions.prefix;
        }

        public virtual char getFill()
        {
            PictureOptions pictureOptions = this;
            return pictureOptions.fill;
        }

        /// <summary>
        /// Replaces any multiplier accumulated from template digits.
        /// </summary>
        public virtual void setMult(double d)
        {
            PictureOptions pictureOptions = this;
            pictureOptions.mult = d;
        }

        public virtual double getMult()
        {
            PictureOptions pictureOptions = this;
            return pictureOptions.mult;
        }
    }
}
