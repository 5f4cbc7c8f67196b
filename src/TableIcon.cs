/// <summary>
/// The program's window and dialog icon: a 16x16 PNG of a small table (blue frame, header row
/// and grid), handed out as the bytes that ImageIcon reads.
/// </summary>
internal sealed class TableIcon : java.lang.Object
{
    private static readonly byte[] png = new byte[] {
        137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 16, 0, 0, 0, 16, 8, 2, 0, 0,
        0, 144, 145, 104, 54, 0, 0, 0, 40, 73, 68, 65, 84, 120, 218, 99, 80, 112, 104, 32, 9, 49, 0, 113,
        193, 140, 27, 112, 68, 144, 59, 72, 53, 144, 236, 233, 255, 72, 128, 32, 119, 144, 106, 24, 245, 52,
        33, 4, 0, 239, 237, 218, 240, 231, 122, 85, 139, 0, 0, 0, 0, 73, 69, 78, 68, 174, 66, 96, 130 };

    public byte[] getBytes()
    {
        // A copy, so a caller that changes the array leaves the icon as it is.
        return (byte[])png.Clone();
    }
}
