/*
 * Declares a single count method returning an int.
 */
namespace com.garretra.util
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface Countable
	{
        int count();
    }
}
