/*
 * Declares a drawing contract. computeScreen takes a ChannelLite, isClipped reports a flag, and
 * render draws onto a java.awt.Graphics using a StateLite.
 */
namespace com.garretra.graphics.util.jxd
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Interface)]
    public interface Drawable
	{
        void computeScreen(ChannelLite p0);

        bool isClipped();

        void render(StateLite p0, global::java.awt.Graphics p1);
    }
}
