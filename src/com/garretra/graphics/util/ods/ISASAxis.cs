/*
 * Declares axis configuration. Setters take bools, doubles, shorts or strings and return bool.
 * Getters hand back ISASText, ISASLine, ISASUnit or ISASReferenceLine objects, which are
 * configured further through their own members.
 */
using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
    [global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Interface)]
    public interface ISASAxis
	{
        ISASText GetValues();

        ISASText GetLabel();

        ISASText GetGroupValues();

        bool SetReverseAxis(bool b);

        /// <summary>
        /// AutoFillReferenceLines and SetAutoFillReferenceLines both take no argument and return
        /// bool; implementers must supply each.
        /// </summary>
        bool AutoFillReferenceLines();

        bool SetGridPosition(string str);

        bool LabelOrientation(string str);

        bool SetTicksBeginAtZero(bool b);

        bool GetReverseAxis();

        bool SetLogarithmicBase(double d);

        bool SetAllLines(ISASLine isasl);

        ISASLine GetMajorTick();

        /// <summary>
        /// Tick counts are shorts, unlike the int indices used elsewhere in this interface.
        /// </summary>
        bool SetMajorTickCount(short s);

        /// <summary>
        /// Indexed counterpart to GetValues, just as GetGroupValue pairs with GetGroupValues.
        /// </summary>
        ISASText GetValue(int i);

        bool SetMinimum(double d);

        bool SetMaximum(double d);

        ISASLine GetLine();

        ISASLine GetGrid();

        ISASUnit GetGroupSpacing();

        ISASUnit GetAxisMargin();

        bool SetVisible(bool b);

        bool SetAutoFillReferenceLines();

        ISASLine GetMinorTick();

        bool SetBracketGroupValues(bool b);

        bool SetMinorTickCount(short s);

        ISASText GetGroupValue(int i);

        ISASText GetGroupLabel();

        /// <summary>
        /// Takes an int and a string and returns an ISASReferenceLine, whose line and position are
        /// then set through GetLine and SetPosition.
        /// </summary>
        ISASReferenceLine NewReferenceLine(int i, string str);

        bool SetLogarithmicPowerVisible(bool b);

        bool SetAxisScale(string str);
	}
}
