/*
 * Extends DepthInfo, so implementers also supply getZmin and getZmax. It adds pairwise comparison
 * through test, a polygon Vector and insertion into a State.
 */
namespace com.garretra.graphics.util.jxd
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Interface)]
    public interface Sortable : DepthInfo
	{
        int test(Sortable p0);

        global::java.util.Vector getPolygonList();

        void insertToSortlist(State p0);

        /// <summary>
        /// Has the same signature as Drawable.isClipped, though this interface does not extend
        /// Drawable; a class implementing both can satisfy both with one public method.
        /// </summary>
        bool isClipped();
    }
}
