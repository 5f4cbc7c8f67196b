/// <summary>
/// Orders rows of a string table (string[][] as processTree builds it) by the text of one column;
/// a null cell sorts first.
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
        string s1 = ((string[])o1)[column];
        string s2 = ((string[])o2)[column];
        if (s1 == null)
        {
            return s2 == null ? 0 : -1;
        }
        if (s2 == null)
        {
            return 1;
        }
        return java.lang.String.instancehelper_compareTo(s1, s2);
    }
}
