/*
 * Declares line settings: color, style and visibility setters that return bool, a thickness
 * ISASUnit, and the color read back as java.awt.Color.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASLine
	{
        bool IsVisible();

        bool SetColor(string str);

        global::java.awt.Color GetColor();

        ISASUnit GetThickness();

        bool SetVisible(bool b);

        bool SetStyle(string str);

        /// <summary>
        /// Declared alongside IsVisible with the same bool return; implementers must supply both.
        /// </summary>
        bool GetVisible();
	}
}
