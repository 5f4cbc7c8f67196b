/*
 * Extends Drawable with hit testing against a java.awt.Rectangle on a Graphics, plus getNameList,
 * which returns a java.util.Stack.
 */
namespace com.garretra.graphics.util.jxd
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Interface)]
    public interface Pickable : Drawable
	{
        bool pick(global::java.awt.Graphics p0, global::java.awt.Rectangle p1);

        /// <summary>
        /// This overload also receives another Pickable; both overloads return bool.
        /// </summary>
        bool pick(global::java.awt.Graphics p0, global::java.awt.Rectangle p1, Pickable p2);

        global::java.util.Stack getNameList();
    }
}
