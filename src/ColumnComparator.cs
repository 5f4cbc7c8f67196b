/// <summary>
/// Orders the rows of a string table (string[][], as processTree builds it) by the text of one
/// column.
/// </summary>
internal sealed class ColumnComparator : java.lang.Object, java.util.Comparator
{
    private readonly int column;

    public ColumnComparator(int column)
    {
        this.column = column;
    }

    public int compare(object o1, object o2)
    {
        return java.lang.String.instancehelper_compareTo(((string[])o1)[column], ((string[])o2)[column]);
    }
}
