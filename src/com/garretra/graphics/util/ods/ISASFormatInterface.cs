namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASFormatInterface
	{
        string GetFormatName();

        /// <summary>
        /// Same signature as ISASDataVariable.GetFormattedValue, so one method can implement both.
        /// </summary>
        string GetFormattedValue(object obj);
	}
}
