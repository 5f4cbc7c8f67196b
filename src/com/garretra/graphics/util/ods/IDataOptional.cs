/*
 * Declares observation counts and a reverse-order flag, read through GetReverseDataOrder and
 * written through SetReverseDataOrder.
 */
namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface IDataOptional
	{
        bool GetReverseDataOrder();

        /// <summary>
        /// GetNumberObservations and GetTotalNumberObservations are separate members; the interface
        /// states no relation between them.
        /// </summary>
        int GetNumberObservations();

        int GetTotalNumberObservations();

        void SetReverseDataOrder(bool b);
	}
}
