/// <summary>
/// Sorts the rows of the result table by one column (a header click, see Main.mouseClicked)
/// without touching the rows of the model: it keeps the order as an index of model rows. A new
/// result from the model starts again in the model's own order.
/// </summary>
public class TableSorter : TableSortingModel
{
    private int[] indexes = new int[0];

    public TableSorter()
    {
    }

    public override void setModel(javax.swing.table.TableModel model)
    {
        base.setModel(model);
        reallocateIndexes();
    }

    private void reallocateIndexes()
    {
        int rowCount = model == null ? 0 : model.getRowCount();
        indexes = new int[rowCount];
        for (int row = 0; row < rowCount; row++)
        {
            indexes[row] = row;
        }
    }

    protected override int modelRow(int row)
    {
        // Rows added to the model since the last sort are shown where they stand in the model.
        return row < indexes.Length ? indexes[row] : row;
    }

    public override void tableChanged(javax.swing.@event.TableModelEvent e)
    {
        reallocateIndexes();
        base.tableChanged(e);
    }

    /// <summary>
    /// Compares two cells of one column: empty cells first, numbers by value, dates by time,
    /// anything else by its text.
    /// </summary>
    private int compare(int row1, int row2, int column)
    {
        object o1 = model.getValueAt(row1, column);
        object o2 = model.getValueAt(row2, column);
        if (o1 == null)
        {
            return o2 == null ? 0 : -1;
        }
        if (o2 == null)
        {
            return 1;
        }
        if (o1 is java.lang.Number && o2 is java.lang.Number)
        {
            return java.lang.Double.compare(((java.lang.Number)o1).doubleValue(), ((java.lang.Number)o2).doubleValue());
        }
        if (o1 is java.util.Date && o2 is java.util.Date)
        {
            long t1 = ((java.util.Date)o1).getTime();
            long t2 = ((java.util.Date)o2).getTime();
            return t1 < t2 ? -1 : (t1 == t2 ? 0 : 1);
        }
        return java.lang.String.instancehelper_compareTo(java.lang.Object.instancehelper_toString(o1), java.lang.Object.instancehelper_toString(o2));
    }

    public override void sortByColumn(int column, bool ascending)
    {
        if (indexes.Length != model.getRowCount())
        {
            reallocateIndexes();
        }
        // An insertion sort keeps rows with equal cells in their present order.
        for (int i = 1; i < indexes.Length; i++)
        {
            int row = indexes[i];
            int j = i - 1;
            while (j >= 0)
            {
                int c = compare(indexes[j], row, column);
                if (ascending ? c <= 0 : c >= 0)
                {
                    break;
                }
                indexes[j + 1] = indexes[j];
                j--;
            }
            indexes[j + 1] = row;
        }
        fireTableChanged(new javax.swing.@event.TableModelEvent(this));
    }
}
