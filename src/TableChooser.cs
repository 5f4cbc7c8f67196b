/// <summary>
/// The file chooser of the registration step (initRegistration2), where the user picks the key
/// file (*.key) to register with.
/// </summary>
internal sealed class TableChooser : javax.swing.JFileChooser
{
    public TableChooser()
    {
    }
}
