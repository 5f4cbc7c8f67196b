/*
 * Declares a pair of double depth bounds, read through getZmin and getZmax.
 */
namespace com.garretra.graphics.util.jxd
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Interface)]
    public interface DepthInfo
	{
        double getZmin();

        double getZmax();
    }
}
