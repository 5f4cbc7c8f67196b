/*
 * Renders table cells with the default Swing cell renderer, then sets the text alignment and color
 * by the cell value's type. Numbers are right-aligned and colored by sign, while dates and all
 * other values are left-aligned, each with a fixed color.
 */
using System;

namespace alrevio.kp.swing {
  [global::System.Serializable]
  public class ColorRenderer : global::javax.swing.table.DefaultTableCellRenderer {
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(9)]
    public ColorRenderer()
      : base() {
    }

    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    [global::IKVM.Attributes.LineNumberTable(new byte[] {
            159, 139, 133, 99, 38, 134, 103, 104, 103, 113, 
            109, 118, 98, 146, 106, 111, 98, 150
        })]
    public override global::java.awt.Component getTableCellRendererComponent(global::javax.swing.JTable table, object value, bool isSelected
        , bool hasFocus, int row, int col) {
      // The base call does the standard text and selection setup and returns this renderer, so the
      // alignment calls below act on that same component.
      global::java.awt.Component component = base.getTableCellRendererComponent(table, value, isSelected, hasFocus, row, col);
      // Reset to left on each call, because one renderer instance draws every cell and a number's
      // right alignment would otherwise carry over.
      setHorizontalAlignment(global::javax.swing.SwingConstants.__Fields.LEFT);
      if (value is global::java.lang.Number) {
        setHorizontalAlignment(global::javax.swing.SwingConstants.__Fields.RIGHT);
        // Zero, such as 0 or 0.0, fails this test and gets the non-negative color.
        if (((global::java.lang.Number)value).doubleValue() < 0) {
          component.setForeground(new global::java.awt.Color(128, 0, 128));
        } else {
          component.setForeground(new global::java.awt.Color(0, 0, 139));
        }
      } else if (value is global::java.util.Date) {
        component.setForeground(new global::java.awt.Color(0, 100, 0));
      } else {
        // Null values land here too, since null matches neither type check.
        component.setForeground(new global::java.awt.Color(0, 139, 139));
      }
      return component;
    }

    [global::IKVM.Attributes.HideFromJava]
    static ColorRenderer() {
    }

    [global::IKVM.Attributes.HideFromJava]
    protected ColorRenderer(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
      : base(info, context) {
    }
  }
}
