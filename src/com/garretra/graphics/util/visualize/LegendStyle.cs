/*
 * Holds the serializable settings for a legend: whether it is shown, an integer position code, and
 * separate text styles for values and for the label. The default constructor fills these from the
 * class constants. The copy constructor rebuilds both styles as new TextStyle objects, and the
 * setters store whatever reference they are given.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize
{
	[Implements(new[]
	{
		"java.io.Serializable"
	})]
	[Serializable]
	public class LegendStyle : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		
        public virtual TextStyle getLabelStyle()
        {
            return labelStyle;
        }

        public virtual TextStyle getValueStyle()
        {
            return valueStyle;
        }

        public virtual bool getVisible()
        {
            return visible;
        }

        public virtual void setVisible(bool b)
        {
            visible = b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LegendStyle()
        {
            // The arguments match DEFAULT_VALUE_FONT_SIZE, DEFAULT_VALUE_MIN_CHARS and
            // DEFAULT_VALUE_MAX_CHARS: 9, 4 and 16.
            valueStyle = new TextStyle(9, 4, 16);
            labelStyle = new TextStyle(DEFAULT_LABEL_FONT_SIZE, 16, DEFAULT_LABEL_MAX_CHARS);
            visible = true;
            position = SOUTH;
            labelStyle.setBold(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LegendStyle(LegendStyle ls)
        {
            // New TextStyle instances are made so the copy does not hold the same style objects as
            // ls; visibility and position are plain values.
            var textStyle1 = ls.valueStyle;
            valueStyle = new TextStyle(textStyle1);
            var textStyle2 = ls.labelStyle;
            labelStyle = new TextStyle(textStyle2);
            visible = ls.visible;
            position = ls.position;
        }

        public virtual void setValueStyle(TextStyle ts)
        {
            valueStyle = ts;
        }

        public virtual int getPosition()
        {
            return position;
        }

        public virtual void setPosition(int i)
        {
            position = i;
        }

        public virtual void setLabelStyle(TextStyle ts)
        {
            labelStyle = ts;
        }

    // Both serialization directions go through IKVM's Serialization helpers: writeObject here, and
    // readObject in the protected constructor.
    [SecurityCritical]
    [HideFromJava]
    protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        ikvm.@internal.Serialization.writeObject(this, info);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
        this.GetObjectData(info, context);
    }

    [HideFromJava]
    protected LegendStyle(SerializationInfo info, StreamingContext context)
    {
        ikvm.@internal.Serialization.readObject(this, info);
    }
	        

		protected internal const int DEFAULT_VALUE_FONT_SIZE = 9;

        protected internal const int DEFAULT_LABEL_FONT_SIZE = 12;

        protected internal const int DEFAULT_VALUE_MIN_CHARS = 4;

        protected internal const int DEFAULT_VALUE_MAX_CHARS = 16;

        protected internal const int DEFAULT_LABEL_MIN_CHARS = 16;

        protected internal const int DEFAULT_LABEL_MAX_CHARS = 48;

        public const int EAST = 0;

        public const int WEST = 1;

        public const int NORTH = 2;

        public const int SOUTH = 3;

        // The BACK and FLOOR variants reuse the numbers 0 to 3 of EAST to SOUTH, so a stored
        // position cannot tell them apart; ATTACH_TO_PIE adds 4.
        public const int EAST_BACK = 0;

        public const int WEST_BACK = 1;

        public const int NORTH_BACK = 2;

        public const int SOUTH_BACK = 3;

        public const int EAST_FLOOR = 0;

        public const int WEST_FLOOR = 1;

        public const int NORTH_FLOOR = 2;

        public const int SOUTH_FLOOR = 3;

        public const int ATTACH_TO_PIE = 4;

        // These three values overlap numerically with the position codes.
        public const int AUTOMATIC = 0;

        public const int INSIDE = 1;

        public const int OUTSIDE = 2;

        protected internal bool visible;
        // Holds one of the position codes above; setPosition accepts any integer without checking.
        protected internal int position;
        protected internal TextStyle valueStyle;
        protected internal TextStyle labelStyle;
		// Version number for Java-style serialization; data written under another value is
		// rejected when read back.
		internal const long serialVersionUID = -2435764572409830750L;
	}
}
