/// <summary>
/// Table model holding a grid of values with column names, where no cell is editable and every
/// column reports Integer as its class, which a JTable uses to choose renderers.
/// </summary>
[global::System.Serializable]
[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
internal sealed class CalendarTableModel : javax.swing.table.DefaultTableModel
{
    [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 147, 104, 106 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CalendarTableModel(object[][] data, object[] names)
    {
        // Sets the rows and the column headers together from the two arrays.
        this.setDataVector(data, names);
    }
    /// <summary>
    /// Returning false for every cell makes the whole grid read-only, whatever values it holds.
    /// </summary>
    public override bool isCellEditable(int row, int column)
    {
        return false;
    }

    [global::IKVM.Attributes.LineNumberTable((ushort)14)]
    public override java.lang.Class getColumnClass(int columnIndex)
    {
        return global::ikvm.@internal.ClassLiteral<java.lang.Integer>.Value;
    }

    [global::IKVM.Attributes.HideFromJava]
    protected CalendarTableModel(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }
}
