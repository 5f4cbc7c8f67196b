/// <summary>
/// The header of the result table. Quote results name their columns by the request codes
/// (S, X, N, D1 ...); the map (ETFVector.getTags2: code to label) gives the tip that says what a
/// column holds.
/// </summary>
internal sealed class TableHeader : javax.swing.table.JTableHeader
{
    private readonly java.util.Map tags;

    public TableHeader(javax.swing.table.TableColumnModel model, java.util.Map tags)
        : base(model)
    {
        this.tags = tags;
    }

    public override string getToolTipText(java.awt.@event.MouseEvent e)
    {
        int column = getColumnModel().getColumnIndexAtX(e.getX());
        if (column < 0)
        {
            return null;
        }
        object header = getColumnModel().getColumn(column).getHeaderValue();
        object label = header == null ? null : tags.get(java.lang.String.instancehelper_toLowerCase(java.lang.Object.instancehelper_toString(header)));
        return label == null ? null : java.lang.Object.instancehelper_toString(label);
    }
}
