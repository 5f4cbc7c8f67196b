/*
 * Declares a single accessor that returns a JavaScriptObject.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASScriptableApplet
	{
        JavaScriptObject GetScriptObject();
	}
}
