/// <summary>
/// The model between the result table and the database adapter: it hands every call on to the
/// model it wraps and passes that model's change events on, so the table follows each new query;
/// the subclass decides which model row stands at which table row (sortByColumn).
/// </summary>
public abstract class TableSortingModel : javax.swing.table.AbstractTableModel, javax.swing.@event.TableModelListener
{
    protected javax.swing.table.TableModel model;

    public virtual void setModel(javax.swing.table.TableModel model)
    {
        this.model = model;
        model.addTableModelListener(this);
    }

    /// <summary>The model row shown at the given table row.</summary>
    protected virtual int modelRow(int row)
    {
        return row;
    }

    public override int getRowCount()
    {
        return model == null ? 0 : model.getRowCount();
    }

    public override int getColumnCount()
    {
        return model == null ? 0 : model.getColumnCount();
    }

    public override string getColumnName(int column)
    {
        return model.getColumnName(column);
    }

    public override java.lang.Class getColumnClass(int column)
    {
        return model.getColumnClass(column);
    }

    public override bool isCellEditable(int row, int column)
    {
        return model.isCellEditable(modelRow(row), column);
    }

    public override object getValueAt(int row, int column)
    {
        return model.getValueAt(modelRow(row), column);
    }

    public override void setValueAt(object value, int row, int column)
    {
        model.setValueAt(value, modelRow(row), column);
    }

    public virtual void tableChanged(javax.swing.@event.TableModelEvent e)
    {
        // The adapter reports a new result with a null event; it is passed on as it came, so the
        // table rebuilds its columns.
        fireTableChanged(e);
    }

    public abstract void sortByColumn(int column, bool ascending);
}
