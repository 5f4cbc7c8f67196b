/// <summary>
/// Sets up three Swing and AWT helpers: a tree cell renderer, a clickable rectangular URL region,
/// and an image writer. TreeRenderer picks an icon for each tree row by comparing the node's text
/// with a name given through setName. URLParam stores two corner points and a URL text, and tests
/// whether a point falls inside that rectangle. WriteImage reads pixels from an AWT Image with a
/// PixelGrabber. It writes a 14-byte header, a 40-byte header and then bottom-up rows of blue,
/// green and red bytes, each row padded to a multiple of four.
/// </summary>
[global::System.Serializable]
public class TreeRenderer : global::javax.swing.tree.DefaultTreeCellRenderer
{
    /// <summary>
    /// Both icons are read from UIManager once, here, so a look-and-feel change made later has no
    /// effect on them. UIManager.getIcon returns null for a missing key, and the row is then shown
    /// with no icon.
    /// </summary>
    public TreeRenderer() : base()
    {
        this.homeIcon = global::javax.swing.UIManager.getIcon("FileChooser.homeFolderIcon");
        this.driveIcon = global::javax.swing.UIManager.getIcon("FileView.hardDriveIcon");
    }

    /// <summary>
    /// This does not call the base setName, so only the private field changes and the Component's
    /// own name stays as it was.
    /// </summary>
    public override void setName(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The base call sets the row's text, colours and default icon first, and only the icon is
    /// replaced afterwards. Each value must be a DefaultMutableTreeNode, because the cast fails for
    /// any other type.
    /// </summary>
    public override global::java.awt.Component getTreeCellRendererComponent(global::javax.swing.JTree tree, object value, bool selected, bool expanded, bool leaf, int row, bool hasFocus)
    {
        base.getTreeCellRendererComponent(tree, value, selected, expanded, leaf, row, hasFocus);
        global::javax.swing.tree.DefaultMutableTreeNode node = (global::javax.swing.tree.DefaultMutableTreeNode)value;
        // With name "Home", a node whose text is "Home" gets homeIcon when it is the root or has
        // children, and driveIcon when it is a leaf.
        if (global::java.lang.String.instancehelper_equals(node.toString(), this.name))
        {
            if (global::java.lang.Object.instancehelper_equals(tree.getModel().getRoot(), node))
            {
                this.setIcon(this.homeIcon);
            }
            else if (node.getChildCount() > 0)
            {
                this.setIcon(this.homeIcon);
            }
            else
            {
                this.setIcon(this.driveIcon);
            }
        }
        else if (global::java.lang.Object.instancehelper_equals(tree.getModel().getRoot(), node))
        {
            // Every node whose text differs from name gets driveIcon, whatever its position, so
            // these three branches give the same result.
            this.setIcon(this.driveIcon);
        }
        else if (node.getChildCount() > 0)
        {
            this.setIcon(this.driveIcon);
        }
        else
        {
            this.setIcon(this.driveIcon);
        }
        // One renderer instance is returned for every row, so only the icon set during this call
        // applies to this row.
        return this;
    }

    [global::IKVM.Attributes.HideFromJavaAttribute]
    static TreeRenderer()
    {
        global::javax.swing.tree.DefaultTreeCellRenderer.__n3f1040d18b54b1c2cd1e4b5e();
    }

    [global::IKVM.Attributes.HideFromJavaAttribute]
    protected TreeRenderer(global::System.Runtime.Serialization.SerializationInfo q, global::System.Runtime.Serialization.StreamingContext r)
        : base(q, r)
    {
    }

    private global::javax.swing.Icon homeIcon;

    private global::javax.swing.Icon driveIcon;

    /// <summary>
    /// This stays null until setName is called; String.equals(null) is false, so until then every
    /// node takes the drive-icon branches.
    /// </summary>
    private string name;
}

[global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Super)]
[global::IKVM.Attributes.SourceFileAttribute("GraphApplet.java")]
public sealed class URLParam : global::java.lang.Object
{
    /// <summary>
    /// The constructor sets this to true, and only SetURLActive changes it.
    /// </summary>
    protected internal bool isActive;

    protected internal int topLeftx;

    protected internal int topLefty;

    protected internal int bottomRightx;

    protected internal int bottomRighty;

    protected internal string urlText;

    public void SetURLActive(bool active)
    {
        this.isActive = active;
    }

    /// <summary>
    /// Both edges count as inside: for corners (10,10) and (20,20), the point (20,20) returns true
    /// and (21,20) returns false.
    /// </summary>
    public bool PointIsinRegion(int x, int y)
    {
        if (x >= this.topLeftx && x <= this.bottomRightx && y >= this.topLefty && y <= this.bottomRighty)
            return true;

        return false;
    }

    /// <summary>
    /// The corners are not checked or reordered. If leftX is greater than rightX, or topY is
    /// greater than bottomY, PointIsinRegion returns false for every point.
    /// </summary>
    public URLParam(int leftX, int topY, int rightX, int bottomY, string URL)
    {
        this.isActive = true;
        this.topLeftx = leftX;
        this.topLefty = topY;
        this.bottomRightx = rightX;
        this.bottomRighty = bottomY;
        this.urlText = global::java.lang.String.newhelper(URL);
    }

    public bool GetURLActive()
    {
        return this.isActive;
    }

    public string GetURLText()
    {
        return global::java.lang.String.newhelper(this.urlText);
    }
    
    /// <summary>
    /// Width and height are the corner differences: corners (10,10) and (20,20) give
    /// Rectangle(10,10,10,10).
    /// </summary>
    public global::java.awt.Rectangle Bounds()
    {
        global::java.awt.Rectangle.__n3f1040d18b54b1c2cd1e4b5e();
        return new global::java.awt.Rectangle(this.topLeftx, this.topLefty, this.bottomRightx - this.topLeftx, this.bottomRighty - this.topLefty);
    }
}

public class WriteImage : global::java.lang.Object
{
    /// <summary>
    /// PelsPerMeter 2952 matches the bytes 136 and 11 that SaveImage writes (136 + 11 * 256 =
    /// 2952).
    /// </summary>
    public WriteImage() : base()
    {
        this.BITMAPFILEHEADERSIZE = 14;
        this.BITMAPINFOHEADERSIZE = 40;
        this.PelsPerMeter = 2952;
        this.BufferSize = 4096;
    }

    /// <summary>
    /// Returns true only after every row has been written. It returns false if grabbing is refused
    /// or interrupted, the file cannot be opened, the pixels are not an int array or have the wrong
    /// count, or a write throws IOException.
    /// </summary>
    public virtual bool SaveImage(string str, global::java.awt.Image i)
    {
        bool result;
        
        // The -1, -1 size grabs the whole image. Passing false keeps the image's own colour model,
        // so getPixels may return a byte array, which is rejected further down.
        global::java.awt.image.PixelGrabber pixelGrabber = new global::java.awt.image.PixelGrabber(i, 0, 0, -1, -1, false);
        byte[] buffer = new byte[4096];
        if (buffer == null)
        {
            result = false;
        }
        else
        {
            try
            {
                // grabPixels blocks until the pixels have been delivered.
                if (!pixelGrabber.grabPixels())
                {
                    result = false;
                    return result;
                }
            }
            catch (global::java.lang.InterruptedException)
            {
                return false;
            }

            global::java.io.FileOutputStream fileOutputStream;
            try
            {
                fileOutputStream = new global::java.io.FileOutputStream(str);
            }
            catch (global::java.io.IOException)
            {
                return false;
            }

            try
            {
                int width = i.getWidth(null);
                // Each row takes three bytes per pixel, rounded up to a multiple of four: a width
                // of 5 gives 15 + 3 = 18, and 18 & -4 gives 16.
                int rowSize = width * 3 + 3 & -4;
                int height = i.getHeight(null);
                // 54 is the two headers together (14 + 40). With rowSize 16 and height 2, fileSize
                // is 86.
                int fileSize = 54 + rowSize * height;
                buffer[0] = 66;
                buffer[1] = 77;
                // Multi-byte values go out lowest byte first, one byte per 8-bit shift.
                buffer[2] = (byte)fileSize;
                buffer[3] = (byte)(fileSize >> 8);
                buffer[4] = (byte)(fileSize >> 16);
                buffer[5] = (byte)(fileSize >> 24);
                buffer[6] = 0;
                buffer[7] = 0;
                buffer[8] = 0;
                buffer[9] = 0;
                // This value, 54, is the byte offset at which the pixel rows begin, right after
                // both headers.
                buffer[10] = 54;
                buffer[11] = 0;
                buffer[12] = 0;
                buffer[13] = 0;
                fileOutputStream.write(buffer, 0, 14);
                // The second header starts with its own length, 40, the same value as
                // BITMAPINFOHEADERSIZE.
                buffer[0] = 40;
                buffer[1] = 0;
                buffer[2] = 0;
                buffer[3] = 0;
                // Width and height are written as positive numbers, and the loop below writes the
                // bottom row first.
                buffer[4] = (byte)width;
                buffer[5] = (byte)(width >> 8);
                buffer[6] = (byte)(width >> 16);
                buffer[7] = (byte)(width >> 24);
                buffer[8] = (byte)height;
                buffer[9] = (byte)(height >> 8);
                buffer[10] = (byte)(height >> 16);
                buffer[11] = (byte)(height >> 24);
                // Bytes 12 to 13 hold 1, and bytes 14 to 15 hold 24, which matches the three bytes
                // written for each pixel.
                buffer[12] = 1;
                buffer[13] = 0;
                buffer[14] = 24;
                buffer[15] = 0;
                buffer[16] = 0;
                buffer[17] = 0;
                buffer[18] = 0;
                buffer[19] = 0;
                int imageSize = width * height * 3;
                buffer[20] = (byte)imageSize;
                buffer[21] = (byte)(imageSize >> 8);
                buffer[22] = (byte)(imageSize >> 16);
                buffer[23] = (byte)(imageSize >> 24);
                // The same 2952-per-meter value is written twice, at bytes 24 and 28.
                buffer[24] = 136;
                buffer[25] = 11;
                buffer[26] = 0;
                buffer[27] = 0;
                buffer[28] = 136;
                buffer[29] = 11;
                buffer[30] = 0;
                buffer[31] = 0;
                buffer[32] = 0;
                buffer[33] = 0;
                buffer[34] = 0;
                buffer[35] = 0;
                buffer[36] = 0;
                buffer[37] = 0;
                buffer[38] = 0;
                buffer[39] = 0;
                fileOutputStream.write(buffer, 0, 40);

                object pixels = pixelGrabber.getPixels();
                if (!(pixels is int[]))
                {
                    result = false;
                    return result;
                }

                int[] pixelVals = (int[])pixels;
                // Stops before any pixel byte is written if the count differs from width times
                // height, leaving only the headers in the file.
                if (pixelVals.Length != width * height)
                {
                    result = false;
                    return result;
                }

                int pixelSize = pixelGrabber.getColorModel().getPixelSize();
                // Rows are read from height - 1 down to 0, so the image's bottom row comes first
                // in the file.
                for (int k = height - 1; k >= 0; k--)
                {
                    for (int l = 0; l < width; l++)
                    {
                        int pixel = pixelVals[k * width + l];
                        int b;
                        int g;
                        int r;

                        // For 16-bit pixels, the fields are split as 5, 6 and 5 bits and scaled to
                        // 8 bits: a blue field of 31 becomes 248.
                        if (pixelSize == 16)
                        {
                            b = (pixel & 31) << 3;
                            g = (pixel >> 5 & 63) << 2;
                            r = (pixel >> 11 & 31) << 3;
                        }
                        else
                        {
                            // OutputStream.write(int) keeps only the low 8 bits, so no masks are
                            // needed. Pixel 0x00FF8040 writes 0x40, 0x80 and 0xFF.
                            b = pixel;
                            g = pixel >> 8;
                            r = pixel >> 16;
                        }
                        fileOutputStream.write(b);
                        fileOutputStream.write(g);
                        fileOutputStream.write(r);
                    }

                    // Pads the row with zero bytes up to rowSize: a width of 5 adds 16 - 15 = 1
                    // byte.
                    for (int m = 0; m < rowSize - width * 3; m++)
                    {
                        fileOutputStream.write(0);
                    }
                }
            }
            catch (global::java.io.IOException)
            {
                return false;
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// These four properties are set only by the constructor, because their setters are private.
    /// </summary>
    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Final)]
    protected internal int BITMAPFILEHEADERSIZE
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        get
        {
            return this.BITMAPFILEHEADERSIZE1;
        }

        [global::IKVM.Attributes.HideFromJavaAttribute]
        private set
        {
            this.BITMAPFILEHEADERSIZE1 = value;
        }
    }

    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Final)]
    protected internal int BITMAPINFOHEADERSIZE
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        get
        {
            return this.BITMAPINFOHEADERSIZE1;
        }

        [global::IKVM.Attributes.HideFromJavaAttribute]
        private set
        {
            this.BITMAPINFOHEADERSIZE1 = value;
        }
    }

    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Final)]
    protected internal int PelsPerMeter
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        get
        {
            return this.PelsPerMeter1;
        }

        [global::IKVM.Attributes.HideFromJavaAttribute]
        private set
        {
            this.PelsPerMeter1 = value;
        }
    }

    [global::IKVM.Attributes.ModifiersAttribute(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Final)]
    protected internal int BufferSize
    {
        [global::IKVM.Attributes.HideFromJavaAttribute]
        get
        {
            return this.BufferSize1;
        }

        [global::IKVM.Attributes.HideFromJavaAttribute]
        private set
        {
            this.BufferSize1 = value;
        }
    }

    internal int BITMAPFILEHEADERSIZE1;

    internal int BITMAPINFOHEADERSIZE1;

    internal int PelsPerMeter1;

    internal int BufferSize1;
}
