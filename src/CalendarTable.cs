/*
 * Table whose columns each get an equal, fixed share of the current width. Both constructors turn
 * auto-resize off, so JTable does not redistribute column widths itself. doLayout recomputes the
 * widths on every layout pass, before the base layout runs. getScrollableTracksViewportWidth
 * returns true, so the table keeps the width of its viewport.
 */
using System;
[global::System.Serializable]
[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
internal sealed class CalendarTable : javax.swing.JTable
{
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::System.Runtime.CompilerServices.SpecialName]
    public static void classInit()
    {
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 150, 105, 105 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CalendarTable(javax.swing.table.TableModel model)
        : base(model)
    {
        setAutoResizeMode(AUTO_RESIZE_OFF);
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[] { 159, 154, 104, 105 })]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public CalendarTable()
    {
        setAutoResizeMode(AUTO_RESIZE_OFF);
    }

    [global::IKVM.Attributes.LineNumberTable(new byte[]
	{
		159, 159, 103, 103, 100, 108, 100, 110,
		104, 232, 61, 232, 70, 104
	})]
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void doLayout()
    {
        int width = this.getWidth();
        int columnCount = this.getColumnCount();
        if (columnCount > 0)
        {
		// Integer division: a width of 705 over 7 columns gives 100 each and leaves 5 pixels
		// unassigned; with no columns the loop is skipped, which avoids dividing by zero.
		int columnWidth = width / columnCount;
            for (int idx = 0; idx < columnCount; idx++)
            {
                javax.swing.table.TableColumn column = this.getColumnModel().getColumn(idx);
                // Resizing is switched off on every pass, since the next layout would overwrite
                // any width the user dragged.
                column.setResizable(false);
                column.setPreferredWidth(columnWidth);
            }
        }
        // The base layout runs after the preferred widths are set, so it sees the new values.
        base.doLayout();
    }

    public override bool getScrollableTracksViewportWidth()
    {
        return true;
    }

    [global::IKVM.Attributes.HideFromJava]
    static CalendarTable()
    {
        global::javax.swing.JTable.__n3f1040d18b54b1c2cd1e4b5e();
    }

    [global::IKVM.Attributes.HideFromJava]
    protected CalendarTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }
}
