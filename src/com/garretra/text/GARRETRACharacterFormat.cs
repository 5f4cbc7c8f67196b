/*
 * Base for formats that turn a string into text. The object-level format first lets the base class
 * try, and only when that returns null does it append the result of the subclass's format(string)
 * for string input. Format info reaches subclasses through init or the info property, and both
 * store it as a GARRETRAFormatInfo.
 */
using com.garretra.text;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using System;
using java.lang;
using java.text;

#nullable enable

namespace com.garretra.text
{
    [Serializable]
    public abstract class GARRETRACharacterFormat : GARRETRAFormat
    {
        internal GARRETRAFormatInfo characterInfo;
        private static object[] characterFormats = null;

        public abstract StringBuffer format(string str);

        public static object[] getSupportedFormats()
        {
            // The list from StandardCharacter is fetched on the first call, and the same array is
            // returned after that, so every caller shares it.
            if (characterFormats == null)
            {
                characterFormats = StandardCharacter.getDefinedFormats();
            }
            return characterFormats;
        }

        public override StringBuffer format(object obj, StringBuffer sb, FieldPosition fp)
        {
            if (base.format(obj, sb, fp) == null)
            {
                if (obj is string)
                {
                    sb.append(format((string)obj));
                }
                else
                {
                    // A non-string, null included, ends up here whenever the base class did not
                    // handle it.
                    string message = "Cannot format given Object";
                    throw new java.lang.IllegalArgumentException(message);
                }
            }
            return sb;
        }

        protected internal GARRETRACharacterFormat()
        {
        }

        [HideFromJava]
        protected GARRETRACharacterFormat(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }

        public override object parseObject(string? str, ParsePosition? pp)
        {
            // Returns null for any input and leaves pp unchanged.
            return null;
        }

        protected internal override void init()
        {
            // formatInfo must be a GARRETRAFormatInfo, or the cast throws.
            characterInfo = (GARRETRAFormatInfo)(object)formatInfo;
        }

        protected internal object info
        {
            get
            {
                return characterInfo;
            }
            set
            {
                // The value set must be a GARRETRAFormatInfo, or the cast throws.
                characterInfo = (GARRETRAFormatInfo)value;
            }
        }
    }
}
