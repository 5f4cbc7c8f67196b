/*
 * Declares a legend visibility query and ShowLegend, which takes a bool and returns a bool.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ILegend
	{
        bool IsLegendVisible();

        bool ShowLegend(bool b);
	}
}
