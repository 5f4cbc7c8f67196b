/*
 * Drives the chart applet as a browser page would and checks what it draws by reading pixels back.
 * Page stands in for the browser: it supplies the tag's parameters and records the status lines
 * and documents the applet asks to show. Start runs the applet's lifecycle, Paint renders it into
 * an image, and Bars finds the red bars and measures them so that their ratios can be compared
 * with the data's ratios within about ten percent. Mouse events and menu commands go straight to
 * the applet's handlers. Dialogs are answered by swapping standard input. Tests that change the
 * working directory, standard input or a system property restore it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.garretra.graphics.util.ods;
using Xunit;

// The chart engine draws through shared static scratch state (jxd State, TransInfo, RasterText),
// as the single AWT thread it was written for allowed: charts must not be drawn on two threads at
// once, so the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The graph applet's jobs, each through GraphApplet as a page starts it: the page
/// hands the parameters through the applet stub, init and start run, the chart is painted into
/// an image and its pixels are read back.
/// </summary>
public class GraphAppletTests
{
    /// <summary>The browser's part: page parameters, status line and the documents shown.</summary>
    private sealed class Page : java.lang.Object, java.applet.AppletStub, java.applet.AppletContext
    {
        /// <summary>
        /// Keys are matched without regard to case, so a later word with the same key replaces an
        /// earlier one whatever its case.
        /// </summary>
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Each entry of shown is the address, a space and the target; a null target adds nothing
        /// after the space.
        /// </summary>
        public readonly List<string> statuses = new List<string>(), shown = new List<string>();

        public Page(params string[] words)
        {
            // The key is split off at the first '=' only, so a value may hold more '=' signs. A
            // word with no '=' gives IndexOf -1 and Substring throws.
            foreach (string w in words) parameters[w.Substring(0, w.IndexOf('='))] = w.Substring(w.IndexOf('=') + 1);
        }

        /// <summary>
        /// The stub must be set before resize and init so that the applet can read its parameters
        /// through it. Every page started here needs Width and Height, because int.Parse throws on
        /// the missing (null) value.
        /// </summary>
        public GraphApplet Start()
        {
            GraphApplet applet = new GraphApplet();
            applet.setStub(this);
            // As a browser does, the applet gets the size of its tag before init.
            applet.resize(int.Parse(getParameter("Width")), int.Parse(getParameter("Height")));
            applet.init();
            applet.start();
            return applet;
        }

        public bool isActive() => true;
        public java.net.URL getDocumentBase() => new java.net.URL("http://localhost/charts/page.html");
        public java.net.URL getCodeBase() => getDocumentBase();
        public string getParameter(string name) => parameters.TryGetValue(name, out string v) ? v : null;
        public java.applet.AppletContext getAppletContext() => this;
        public void appletResize(int width, int height) { }
        public java.awt.Image getImage(java.net.URL url) => null;
        /// <summary>
        /// The one-argument form records a null target, which shows as nothing after the space.
        /// </summary>
        public void showDocument(java.net.URL url) => showDocument(url, null);
        public void showDocument(java.net.URL url, string target) => shown.Add(url + " " + target);
        public void showStatus(string status) => statuses.Add(status);
    }

    // Sales by region, East 10, West 20, North 40, as page parameters.
    private static readonly string[] sales = {
        "Width=400", "Height=300", "VIEW2D=Y", "SHOWLEGEND=N", "COLORS=red",
        "G_INDEP=REGION", "G_INDEPT=TEXT", "G_DEP=SALES",
        "G_INDEPV1=East", "G_DEPV1=10", "G_INDEPV2=West", "G_DEPV2=20", "G_INDEPV3=North", "G_DEPV3=40" };

    /// <summary>
    /// Copies the shared array rather than changing it. The extras come last, so a repeated key
    /// overrides the base value: With("COLORS=blue") charts in blue, not red.
    /// </summary>
    private static string[] With(params string[] more)
    {
        List<string> words = new List<string>(sales);
        words.AddRange(more);
        return words.ToArray();
    }

    /// <summary>
    /// The image takes the applet's current size, so Start (or resize) must have run first.
    /// TYPE_INT_RGB keeps no alpha, and paint is called directly rather than through a repaint.
    /// </summary>
    private static java.awt.image.BufferedImage Paint(java.awt.Component applet)
    {
        java.awt.image.BufferedImage img = new java.awt.image.BufferedImage(applet.getWidth(), applet.getHeight(), java.awt.image.BufferedImage.TYPE_INT_RGB);
        applet.paint(img.getGraphics());
        return img;
    }

    /// <summary>
    /// Splits out the red, green and blue bytes; 0xFF0000 gives 255, 0, 0 and counts as red, while
    /// a dark red such as 0x800000 (128) does not.
    /// </summary>
    private static bool IsRed(int rgb) => (rgb >> 16 & 255) > 170 && (rgb >> 8 & 255) < 90 && (rgb & 255) < 90;

    /// <summary>The bars: runs of columns holding red pixels, each with its red height (or, across, its red width).</summary>
    private static List<int[]> Bars(java.awt.image.BufferedImage img, bool across)
    {
        // n is the direction being scanned (columns, or rows when across), and m is the run of
        // pixels counted in each one.
        int n = across ? img.getHeight() : img.getWidth(), m = across ? img.getWidth() : img.getHeight();
        List<int[]> bars = new List<int[]>();
        int start = -1, longest = 0;
        // i goes one step past the last column. That extra pass counts nothing, which closes a bar
        // that touches the image's far edge.
        for (int i = 0; i <= n; i++)
        {
            int count = 0;
            // The i < n guard skips reading on that extra pass, where index n would be out of
            // range.
            for (int j = 0; i < n && j < m; j++)
            {
                if (IsRed(across ? img.getRGB(j, i) : img.getRGB(i, j))) count++;
            }
            if (count > 0)
            {
                // A bar begins at the first column holding any red pixel. Two bars with no
                // red-free column between them merge into one.
                if (start < 0) start = i;
                // The bar's height is the tallest column inside it, not the sum of its columns.
                longest = Math.Max(longest, count);
            }
            else if (start >= 0)
            {
                // Each bar is {first index, last index, height}; columns 100 to 119 with 80 red
                // pixels each give {100, 119, 80}. Bars come out left to right, or top to bottom
                // across.
                bars.Add(new[] { start, i - 1, longest });
                start = -1;
                longest = 0;
            }
        }
        return bars;
    }

    /// <summary>
    /// Button 1 by default, a click count of 1, no popup trigger and a time of 0.
    /// </summary>
    private static java.awt.@event.MouseEvent Mouse(java.awt.Component c, int id, int x, int y, int modifiers = java.awt.@event.InputEvent.BUTTON1_MASK)
        => new java.awt.@event.MouseEvent(c, id, 0, modifiers, x, y, 1, false);

    /// <summary>
    /// A press and a release at the same point with no drag between them. No mouseClicked event is
    /// sent.
    /// </summary>
    private static void Click(GraphApplet a, int x, int y, int modifiers = java.awt.@event.InputEvent.BUTTON1_MASK)
    {
        a.mousePressed(Mouse(a, java.awt.@event.MouseEvent.MOUSE_PRESSED, x, y, modifiers));
        a.mouseReleased(Mouse(a, java.awt.@event.MouseEvent.MOUSE_RELEASED, x, y, modifiers));
    }

    /// <summary>
    /// The middle column of a bar, by integer division: {100, 119, h} gives 109.
    /// </summary>
    private static int Middle(int[] bar) => (bar[0] + bar[1]) / 2;

    [Fact]
    public void PageParametersChartTheirData()
    {
        GraphApplet vbar = new Page(With("GRAPHTYPE=VBAR")).Start();
        // The resize in Start is what gives the applet its size.
        Assert.Equal(400, vbar.getWidth());
        List<int[]> bars = Bars(Paint(vbar), false);
        Assert.Equal(3, bars.Count);
        // West 20 over East 10 should be about 2, and North 40 over East 10 about 4. Anti-aliased
        // edges account for the tolerance.
        Assert.InRange(bars[1][2] / (double)bars[0][2], 1.8, 2.2);
        Assert.InRange(bars[2][2] / (double)bars[0][2], 3.6, 4.4);

        // Across, rows are scanned from top to bottom, so the first bar found is the one drawn
        // highest.
        List<int[]> hbars = Bars(Paint(new Page(With("GRAPHTYPE=HBAR")).Start()), true);
        Assert.Equal(3, hbars.Count);
        // Across, North (40) is drawn on top and East (10) at the bottom.
        Assert.InRange(hbars[0][2] / (double)hbars[2][2], 3.6, 4.4);

        // A subgroup (optional role, T suffix: text) splits each bar into segments: East is Tea 10
        // (red) under Coffee 30 (blue); the F suffix formats the values.
        GraphApplet segmented = new Page("GRAPHTYPE=VBAR", "Width=400", "Height=300", "VIEW2D=Y", "COLORS=red|blue",
            "G_INDEP=REGION", "G_INDEPT=TEXT", "G_DEP=SALES", "G_DEPF=DOLLAR8.", "G_SUBGR=PRODUCT", "G_SUBGRT=TEXT",
            "G_INDEPV1=East", "G_DEPV1=10", "G_SUBGRV1=Tea", "G_INDEPV2=East", "G_DEPV2=30", "G_SUBGRV2=Coffee",
            "G_INDEPV3=West", "G_DEPV3=20", "G_SUBGRV3=Tea").Start();
        Assert.Equal("PRODUCT", segmented.GetCurrentChartObject().GetSubgroupVariable(false));
        java.awt.image.BufferedImage seg = Paint(segmented);
        // Scans the middle column of the East bar from top to bottom and counts its red (Tea 10)
        // and blue (Coffee 30) pixels, which should come to a ratio near 3.
        int east = Middle(Bars(seg, false)[0]), redRun = 0, blueRun = 0;
        for (int y = 0; y < 300; y++)
        {
            int rgb = seg.getRGB(east, y);
            if (IsRed(rgb)) redRun++;
            else if ((rgb & 255) > 170 && (rgb >> 16 & 255) < 90) blueRun++;
        }
        Assert.InRange(blueRun / (double)redRun, 2.7, 3.3);

        // The pie: the largest slice (North, 40 of 70) takes more than half of the coloured disc.
        GraphApplet pie = new Page("GRAPHTYPE=PIE", "Width=300", "Height=300", "COLORS=red|blue|green", "SHOWLEGEND=N", "G_INDEP=REGION", "G_INDEPT=TEXT", "G_DEP=SALES",
            "G_INDEPV1=East", "G_DEPV1=10", "G_INDEPV2=West", "G_DEPV2=20", "G_INDEPV3=North", "G_DEPV3=40", "VIEW2D=Y").Start();
        Assert.Equal("Pie", pie.GetCurrentChartObject().GetChartTypeString());
        java.awt.image.BufferedImage pieImage = Paint(pie);
        // Pixel counts for red, blue and green in that order; green's test is looser, at g > 100.
        int[] counts = new int[3];
        for (int x = 0; x < 300; x++)
            for (int y = 0; y < 300; y++)
            {
                int rgb = pieImage.getRGB(x, y), r = rgb >> 16 & 255, g = rgb >> 8 & 255, b = rgb & 255;
                if (r > 170 && g < 90 && b < 90) counts[0]++;
                else if (b > 170 && r < 90 && g < 90) counts[1]++;
                else if (g > 100 && r < 90 && b < 90) counts[2]++;
            }
        Assert.True(counts[0] > 0 && counts[1] > 0 && counts[2] > 0);
        int largest = Math.Max(counts[0], Math.Max(counts[1], counts[2]));
        // North is 40 of 70, about 57 percent. The total is halved with integer division.
        Assert.True(largest > (counts[0] + counts[1] + counts[2]) / 2);

        // Scatter with a joined line; grid, backdrop and legend switched by their parameters.
        GraphApplet scatter = new Page("GRAPHTYPE=SCATTER", "Width=300", "Height=200", "SHOWGRID=N", "SHOWBACKDROP=N", "SHAPE=Sphere", "COLORSCHEME=Primary",
            "G_INDEP=X", "G_DEP=Y", "G_INDEPV1=1", "G_DEPV1=1", "G_INDEPV2=2", "G_DEPV2=4", "G_INDEPV3=3", "G_DEPV3=9").Start();
        // Each parameter of the page should show up in the chart's state: type, shape, grid,
        // backdrop and colour scheme.
        Chart sc = scatter.GetCurrentChartObject();
        Assert.Equal("Scatter", sc.GetChartTypeString());
        Assert.Equal("Sphere", sc.GetShape());
        Assert.False(sc.IsGridOn());
        Assert.False(sc.IsBackdropOn());
        Assert.Equal("Primary", sc.GetColorSchemeName());

        // A line chart joins the points: without markers it still draws more than the axes.
        string[] points = { "Width=300", "Height=200", "VIEW2D=Y", "SHAPE=None", "G_INDEP=X", "G_DEP=Y", "G_INDEPV1=1", "G_DEPV1=1", "G_INDEPV2=2", "G_DEPV2=4", "G_INDEPV3=3", "G_DEPV3=9" };
        // Counts pixels of pure black (RGB exactly 0) over the 300 by 200 image for a chart of the
        // given type, built on the shared points.
        int Dark(string type)
        {
            List<string> words = new List<string>(points) { "GRAPHTYPE=" + type };
            java.awt.image.BufferedImage img = Paint(new Page(words.ToArray()).Start());
            int n = 0;
            for (int x = 0; x < 300; x++)
                for (int y = 0; y < 200; y++)
                    if ((img.getRGB(x, y) & 0xFFFFFF) == 0) n++;
            return n;
        }
        // With SHAPE=None neither chart draws markers, so the extra 100 or more black pixels must
        // come from the line joining the points.
        Assert.True(Dark("LINE") > Dark("SCATTER") + 100);
    }

    [Fact]
    public void UnknownColourNamesAreLeftOut()
    {
        // The chart takes the colour names it knows; knowing none, it keeps its default colours.
        static void Same(string[] a, string[] b) => SamePixels(Paint(new Page(a).Start()), Paint(new Page(b).Start()), 3);
        // Both pages should give the same picture, checked at every third pixel. The unknown name
        // chartreuse drops out, leaving blue alone.
        Same(With("GRAPHTYPE=VBAR", "COLORS=blue"), With("GRAPHTYPE=VBAR", "COLORS=chartreuse|blue"));
        // A page with no COLORS at all and a page whose only name is unknown should draw alike.
        Same(Array.FindAll(With("GRAPHTYPE=VBAR"), w => !w.StartsWith("COLORS=")), With("GRAPHTYPE=VBAR", "COLORS=notacolour"));
    }

    [Fact]
    public void ApplicationStartChartsLoadFromFile()
    {
        // GraphApplet.main's steps, short of showing the frame: the applet has no page here.
        GraphAppletFrame frame = new GraphAppletFrame("Java Charting Application");
        frame.setSize(500, 400);
        frame.validate();
        frame.applet.start();
        // A null file name still loads a chart here: the asserts below expect the squares of -5 to
        // 5.
        Assert.True(frame.LoadFromFile(null));
        java.awt.image.BufferedImage img = new java.awt.image.BufferedImage(frame.applet.getWidth(), frame.applet.getHeight(), java.awt.image.BufferedImage.TYPE_INT_RGB);
        // The colour is set and the chart rebuilt before painting so that the bars come out red
        // for Bars to find.
        frame.applet.GetCurrentChartObject().DefineColors("red");
        frame.applet.GetCurrentChartObject().Build();
        frame.applet.paint(img.getGraphics());
        // Y = X * X for X = -5 ... 5: bars of 25, 16, 9, 4, 1, (0), 1, 4, 9, 16, 25.
        List<int[]> bars = Bars(img, false);
        // Eleven values but ten bars, because the bar for 0 has no height and so no red pixels.
        Assert.Equal(10, bars.Count);
        // bars[0] is 25 and bars[3] is 4, giving 6.25; on the right, bars[9] is 25 and bars[6] is
        // 4.
        Assert.InRange(bars[0][2] / (double)bars[3][2], 5.5, 6.9);
        Assert.InRange(bars[9][2] / (double)bars[6][2], 5.5, 6.9);
    }

    [Fact]
    public void ScriptApiBuildsAChart()
    {
        // Without GRAPHTYPE the page makes no chart, so the script calls below build it.
        GraphApplet a = new Page("Width=300", "Height=200", "VIEW2D=Y").Start();
        Assert.Null(a.GetCurrentChartObject());
        ISASData data = a.NewData();
        ISASChartData chartData = a.NewChartData();
        chartData.SetDataObject(data);
        // NewVariable returns the variable as a general type; the cast gives access to the typed
        // Append.
        ISASSDataVariable fruit = (ISASSDataVariable)data.NewVariable("Text", "FRUIT", "Fruit");
        Assert.NotNull(chartData.SetRoleVariable("Category", "FRUIT"));
        ISASNDataVariable qty = (ISASNDataVariable)data.NewVariable("Numeric", "QTY", "Quantity");
        Assert.NotNull(chartData.SetRoleVariable("Response", "QTY"));
        // Values are appended in pairs so that rows line up: Apple 5, then Pear 15.
        fruit.Append("Apple"); qty.Append(5);
        fruit.Append("Pear"); qty.Append(15);
        // Display stays held while the chart is set up and coloured, and is released only once it
        // is complete.
        a.SetHoldDisplay(true);
        ISASChart chart = a.NewChart("Bar");
        chart.SetChartData(chartData);
        Assert.True(chart.SetStyleBy("Group"));
        a.GetCurrentChartObject().DefineColors("red");
        a.SetHoldDisplay(false);
        List<int[]> bars = Bars(Paint(a), false);
        Assert.Equal(2, bars.Count);
        // Pear 15 over Apple 5 gives 3.
        Assert.InRange(bars[1][2] / (double)bars[0][2], 2.7, 3.3);
        Assert.Equal("FRUIT", a.GetCurrentChartObject().GetIndependentVariable(false));
    }

    [Fact]
    public void PopupMenuCommands()
    {
        Page page = new Page(With("GRAPHTYPE=VBAR"));
        GraphApplet a = page.Start();
        // popupMenu is read as a field of the applet; it exists once start has run.
        java.awt.PopupMenu menu = a.popupMenu;
        Assert.NotNull(menu);
        List<string> top = new List<string>();
        for (int i = 0; i < menu.getItemCount(); i++) top.Add(menu.getItem(i).getLabel());
        // New is offered only while there is no chart.
        Assert.Equal(new[] { "Graph", "Options", "Tools", "Variables", "About" }, top);
        // The first top-level item is a submenu here, so the cast holds only while a chart exists.
        java.awt.Menu graph = (java.awt.Menu)menu.getItem(0);
        List<string> graphItems = new List<string>();
        for (int i = 0; i < graph.getItemCount(); i++) graphItems.Add(graph.getItem(i).getLabel());
        Assert.Equal(new[] { "2D", "Backdrop", "Colors", "Image", "Legend", "Grid", "Shape", "Style", "Type" }, graphItems);

        Chart c = a.GetCurrentChartObject();
        // Each command is a short prefix, an underscore and a value. The assert after each one
        // shows the setting it changes.
        a.DoMenuAction("gr_Off");
        Assert.False(c.IsGridOn());
        a.DoMenuAction("gr_On");
        Assert.True(c.IsGridOn());
        a.DoMenuAction("bo_Off");
        Assert.False(c.IsBackdropOn());
        a.DoMenuAction("lg_On");
        Assert.True(c.IsLegendVisible());
        a.DoMenuAction("2d_Off");
        Assert.False(a.Get2DView());
        a.DoMenuAction("2d_On");
        Assert.True(a.Get2DView());
        a.DoMenuAction("bg_yellow");
        Assert.Equal(0xFFFF00, c.GetBackgroundColor().getRGB() & 0xFFFFFF);
        // The painted corner must show the new background, not just the chart's setting.
        Assert.Equal(0xFFFF00, Paint(a).getRGB(2, 2) & 0xFFFFFF);
        a.DoMenuAction("bd_white");
        Assert.Equal(0xFFFFFF, c.GetBackdropColor().getRGB() & 0xFFFFFF);
        a.DoMenuAction("ol_blue");
        Assert.Equal(0x0000FF, c.GetOutlineColor().getRGB() & 0xFFFFFF);
        a.DoMenuAction("tc_green");
        Assert.Equal("green", a.GetText().GetForeColor());
        a.DoMenuAction("sc_Pastel");
        Assert.Equal("Pastel", c.GetColorSchemeName());
        // The status from tc_green is still in the list after sc_Pastel, because statuses keeps
        // every line.
        Assert.Contains("Set color to green", page.statuses);
        a.DoMenuAction("sh_Cylinder");
        Assert.Equal("Cylinder", c.GetShape());
        a.DoMenuAction("st_Horizontal");
        Assert.Equal("Horizontal", a.GetCurrentChartObject().GetStyle());
        a.DoMenuAction("tp_None");
        Assert.Equal("None", a.GetCurrentChartObject().GetTipStyle());
        a.DoMenuAction("st_Vertical");
        Assert.Equal("Vertical", a.GetCurrentChartObject().GetStyle());
        a.DoMenuAction("ct_Pie");
        Assert.Equal("Pie", a.GetCurrentChartObject().GetChartTypeString());
        // With the chart removed, the menu's first item changes to New.
        a.DoMenuAction("ct_None");
        Assert.Null(a.GetCurrentChartObject());
        Assert.Equal("New", a.popupMenu.getItem(0).getLabel());
        a.DoMenuAction("nw_Bar");
        Assert.Equal("Bar", a.GetCurrentChartObject().GetChartTypeString());
        a.DoMenuAction("dd_Off");
        Assert.False(a.GetDrilldownEnabled());
        a.DoMenuAction("dd_On");
        a.DoMenuAction("dm_LOCAL");
        Assert.Equal("LOCAL", a.GetDrilldownMode());
        a.DoMenuAction("dd_Clear_All");
        // Clearing the dependent variable and setting it again by "1:SALES" puts SALES back.
        a.DoMenuAction("dp_none");
        Assert.Null(a.GetCurrentChartObject().GetDependentVariable(false));
        a.DoMenuAction("dp_1:SALES");
        Assert.Equal("SALES", a.GetCurrentChartObject().GetDependentVariable(false));
        // The About window is disposed so that it does not stay open after the test.
        a.DoMenuAction("ab_Applet");
        Assert.True(((java.awt.Window)a.aboutFrame).isVisible());
        ((java.awt.Window)a.aboutFrame).dispose();

        // Tools: Save asks for the file (standard input) and writes a BMP of the chart.
        a.DoMenuAction("sc_Primary");
        // Both the scheme and the background are set before saving, and the painting compared
        // below is made after the save.
        a.DoMenuAction("bg_white");
        string dir = Directory.CreateTempSubdirectory().FullName;
        string bmp = Path.Combine(dir, "chart.bmp"), png = Path.Combine(dir, "print.png");
        // The dialog reads the file name from standard input, so the BMP goes to the temporary
        // directory.
        MenuActionAnswered(a, "tl_Save", bmp);
        java.awt.image.BufferedImage painted = Paint(a);
        using (SkiaSharp.SKBitmap saved = SkiaSharp.SKBitmap.Decode(bmp))
        {
            Assert.Equal(painted.getWidth(), saved.Width);
            Assert.Equal(painted.getHeight(), saved.Height);
            // Every seventh pixel of the saved BMP must equal the painted one, with the RGB
            // rebuilt from SkiaSharp's channels.
            for (int x = 0; x < saved.Width; x += 7)
                for (int y = 0; y < saved.Height; y += 7)
                {
                    SkiaSharp.SKColor p = saved.GetPixel(x, y);
                    Assert.Equal(painted.getRGB(x, y) & 0xFFFFFF, (p.Red << 16) | (p.Green << 8) | p.Blue);
                }
        }
        // Print asks for the printer's file (standard input) and prints the chart onto the page.
        MenuActionAnswered(a, "tl_Print", png);
        using (SkiaSharp.SKBitmap printed = SkiaSharp.SKBitmap.Decode(png))
        {
            int red = 0;
            for (int x = 0; x < printed.Width; x += 2)
                for (int y = 0; y < printed.Height; y += 2)
                    if (IsRed((int)(uint)printed.GetPixel(x, y) & 0xFFFFFF)) red++;
            // Counted at every second pixel, so more than 100 red points means the chart's bars
            // reached the printed page.
            Assert.True(red > 100);
        }
    }

    [Fact]
    public void SaveCancelledWritesNothing()
    {
        GraphApplet a = new Page(With("GRAPHTYPE=VBAR")).Start();
        // The working directory is moved into an empty temporary directory, so any file written
        // relative to it would show up there.
        string dir = Directory.CreateTempSubdirectory().FullName, cwd = Directory.GetCurrentDirectory();
        try
        {
            Directory.SetCurrentDirectory(dir);
            // An empty answer cancels the file dialog.
            MenuActionAnswered(a, "tl_Save", "");
        }
        finally
        {
            // The working directory is process-wide, so it is put back even if the action throws.
            Directory.SetCurrentDirectory(cwd);
        }
        Assert.Empty(Directory.GetFiles(dir));
    }

    [Fact]
    public void DrilldownOnAClickAndBack()
    {
        string[] regionsAndProducts = {
            "GRAPHTYPE=VBAR", "Width=400", "Height=300", "VIEW2D=Y", "SHOWLEGEND=N", "COLORS=red", "DRILLDOWNMODE=LOCAL",
            "G_INDEP=REGION", "G_INDEPT=TEXT", "G_DEP=SALES", "G_GROUP=PRODUCT", "G_GROUPT=TEXT",
            "G_INDEPV1=East", "G_DEPV1=10", "G_GROUPV1=Tea", "G_INDEPV2=East", "G_DEPV2=30", "G_GROUPV2=Coffee",
            "G_INDEPV3=West", "G_DEPV3=20", "G_GROUPV3=Tea" };
        GraphApplet a = new Page(regionsAndProducts).Start();
        Assert.Equal("PRODUCT", a.GetCurrentChartObject().GetGroupVariable(false));
        // Bars grouped by product: Tea (East 10, West 20), Coffee (East 30). A click on the first
        // one, East, drills to the next level: PRODUCT for East alone.
        List<int[]> bars = Bars(Paint(a), false);
        // The click lands 60 pixels above the applet's bottom edge, in the middle of the first
        // bar, East; the asserts rely on that point lying inside the bar.
        Click(a, Middle(bars[0]), a.getHeight() - 60);
        Chart drilled = a.GetCurrentChartObject();
        Assert.Equal("PRODUCT", drilled.GetIndependentVariable(false));
        Assert.Null(drilled.GetGroupVariable(false));
        // East alone: Tea 10 and Coffee 30.
        List<int[]> subset = Bars(Paint(a), false);
        Assert.Equal(2, subset.Count);
        Assert.InRange(subset[1][2] / (double)subset[0][2], 2.7, 3.3);
        // A click with shift and button 1 held goes back up a level: REGION grouped by PRODUCT,
        // with three bars again.
        Click(a, 5, 5, java.awt.@event.InputEvent.SHIFT_MASK | java.awt.@event.InputEvent.BUTTON1_MASK);
        Assert.Equal("REGION", a.GetCurrentChartObject().GetIndependentVariable(false));
        Assert.Equal("PRODUCT", a.GetCurrentChartObject().GetGroupVariable(false));
        Assert.Equal(3, Bars(Paint(a), false).Count);

        // HTML mode hands the substituted address to the browser.
        Page page = new Page(With("GRAPHTYPE=VBAR", "DRILLDOWNMODE=HTML", "DRILLPATTERN=sales/{&G_INDEPV,f}.html", "DRILLTARGET=detail"));
        GraphApplet h = page.Start();
        List<int[]> hb = Bars(Paint(h), false);
        // bars[1] is West, so the pattern's value becomes West, and the address is resolved
        // against the page's document base.
        Click(h, Middle(hb[1]), h.getHeight() - 60);
        Assert.Contains("http://localhost/charts/sales/West.html detail", page.shown);
        // A variable named in the pattern, with the formatted marker, gives its value too.
        Page named = new Page(With("GRAPHTYPE=VBAR", "DRILLDOWNMODE=HTML", "DRILLPATTERN=sales/{&REGION,f}.html", "DRILLTARGET=detail"));
        GraphApplet n = named.Start();
        // The same pattern, but naming REGION directly, should give the same address.
        Click(n, Middle(Bars(Paint(n), false)[1]), n.getHeight() - 60);
        Assert.Contains("http://localhost/charts/sales/West.html detail", named.shown);
    }

    [Fact]
    public void RubberBandChartsTheSubset()
    {
        // Drilldown is switched off so that the press and release below make a rubber band rather
        // than a drill.
        GraphApplet a = new Page(With("GRAPHTYPE=VBAR", "DISABLEDRILLDOWN=Y")).Start();
        List<int[]> bars = Bars(Paint(a), false);
        Assert.Equal(3, bars.Count);
        int y0 = 5, y1 = a.getHeight() - 5;
        // The band runs from 3 pixels left of East to 3 pixels right of West, over nearly the full
        // height, which covers those two bars and leaves North out.
        a.mousePressed(Mouse(a, java.awt.@event.MouseEvent.MOUSE_PRESSED, bars[0][0] - 3, y0));
        a.mouseDragged(Mouse(a, java.awt.@event.MouseEvent.MOUSE_DRAGGED, bars[1][1] + 3, y1));
        a.mouseReleased(Mouse(a, java.awt.@event.MouseEvent.MOUSE_RELEASED, bars[1][1] + 3, y1));
        List<int[]> subset = Bars(Paint(a), false);
        Assert.Equal(2, subset.Count);
        // West 20 over East 10 gives 2.
        Assert.InRange(subset[1][2] / (double)subset[0][2], 1.8, 2.2);
    }

    [Fact]
    public void TipsStatusAndHotSpots()
    {
        Page page = new Page(With("GRAPHTYPE=VBAR"));
        GraphApplet a = page.Start();
        List<int[]> bars = Bars(Paint(a), false);
        // The pointer rests over the North bar, 60 pixels above the bottom.
        a.mouseMoved(Mouse(a, java.awt.@event.MouseEvent.MOUSE_MOVED, Middle(bars[2]), a.getHeight() - 60));
        Assert.Equal("Left click to drill down on graph", page.statuses[page.statuses.Count - 1]);
        Assert.Equal(a.drillableCursor, a.getCursor());
        // The tip (pale yellow box) names the bar under the pointer: it appears only after the move.
        static int Pale(java.awt.image.BufferedImage img)
        {
            int n = 0;
            for (int x = 0; x < img.getWidth(); x++)
                for (int y = 0; y < img.getHeight(); y++)
                {
                    int rgb = img.getRGB(x, y), r = rgb >> 16 & 255, g = rgb >> 8 & 255, b = rgb & 255;
                    if (r > 230 && g > 230 && b > 150 && b < 235) n++;
                }
            return n;
        }
        Assert.True(Pale(Paint(a)) > 200);
        // A fresh applet that has had no mouse move shows no tip at all.
        Assert.Equal(0, Pale(Paint(new Page(With("GRAPHTYPE=VBAR")).Start())));
        a.mouseMoved(Mouse(a, java.awt.@event.MouseEvent.MOUSE_MOVED, 2, 2));
        Assert.Equal("Right click to access popup menu", page.statuses[page.statuses.Count - 1]);

        // A page without a chart follows its hot spots on a click.
        Page spots = new Page("Width=200", "Height=100", "HOTSPOT_1=a.html", "AREA_1=100, 50, 140, 90");
        GraphApplet s = spots.Start();
        Click(s, 120, 70);
        // 180, 70 falls outside the area, so only the first click shows a document, in the _blank
        // target.
        Click(s, 180, 70);
        Assert.Equal(new[] { "http://localhost/charts/a.html _blank" }, spots.shown);
        // Without a chart the applet shows its 92 by 32 icon in the middle.
        java.awt.image.BufferedImage icon = Paint(s);
        HashSet<int> colours = new HashSet<int>();
        // The icon, 92 by 32, is centred in 200 by 100: x from 54 to 145 and y from 34 to 65.
        for (int x = 54; x < 146; x++)
            for (int y = 34; y < 66; y++)
                colours.Add(icon.getRGB(x, y) & 0xFFFFFF);
        Assert.True(colours.Count > 5);
        // Opposite corners, outside the icon, hold the same background.
        Assert.Equal(icon.getRGB(2, 2), icon.getRGB(197, 97));
    }

    [Fact]
    public void StateStringRestoresTheChart()
    {
        // EXTERNALNAME starts the state string, so only an applet of the same name will take it
        // back.
        GraphApplet a = new Page(With("GRAPHTYPE=HBAR", "SHAPE=Prism", "COLORSCHEME=Fall", "EXTERNALNAME=g1")).Start();
        a.DoMenuAction("gr_Off");
        string state = a.GetState();
        Assert.StartsWith("g1GARRETRAJavaApplet={CHART}{BAR}", state);

        // A pie chart with the same name gets the bar chart's state; the test checks that it comes
        // back as the same string and draws the same picture.
        GraphApplet b = new Page(With("GRAPHTYPE=PIE", "EXTERNALNAME=g1", "STATEREDRAW=Y")).Start();
        Assert.True(b.SetState(state));
        Assert.Equal(state, b.GetState());
        // The restored chart is new: like a browser relaying the page out, size it to the applet.
        b.resize(400, 300);
        // The pictures are compared at every fifth pixel.
        SamePixels(Paint(a), Paint(b), 5);
    }

    /// <summary>Two pictures hold the same pixels, looked at every step pixels.</summary>
    private static void SamePixels(java.awt.image.BufferedImage ia, java.awt.image.BufferedImage ib, int step)
    {
        // Loops over the first image's size and compares full ARGB values, alpha included.
        for (int x = 0; x < ia.getWidth(); x += step)
            for (int y = 0; y < ia.getHeight(); y += step)
                Assert.Equal(ia.getRGB(x, y), ib.getRGB(x, y));
    }

    /// <summary>A menu action whose dialog reads one line of standard input, answered with that line.</summary>
    private static void MenuActionAnswered(GraphApplet a, string action, string line)
    {
        // Standard input is process-wide, so the reader in place is kept and put back in the
        // finally block.
        TextReader stdin = Console.In;
        try
        {
            // The answer is ended with a newline so that the dialog reads it as a whole line.
            Console.SetIn(new StringReader(line + "\n"));
            a.DoMenuAction(action);
        }
        finally
        {
            Console.SetIn(stdin);
        }
    }

    [Fact]
    public void ExampleRunsThePageScript()
    {
        // The applet example as the README runs it: the script builds the page's chart from its own
        // data, a call that raises is printed and the script goes on; then the page's
        // window shows the applet until the end of input closes it.
        string dir = Directory.CreateTempSubdirectory().FullName, script = Path.Combine(dir, "page.txt");
        // The script's lines, in order, build the data and roles, try an unsupported Radar chart,
        // then make and colour a Bar chart and release the display.
        File.WriteAllLines(script, new[] {
            "data = NewData()", "chartData = NewChartData()", "chartData.SetDataObject(data)",
            "x = data.NewVariable(\"Text\", \"X\", \"X\")", "y = data.NewVariable(\"Numeric\", \"Y\", \"Y\")",
            "chartData.SetRoleVariable(\"Category\", \"X\")", "chartData.SetRoleVariable(\"Response\", \"Y\")",
            "x.Append(\"a\")", "y.Append(10)", "x.Append(\"b\")", "y.Append(30)",
            "NewChart(\"Radar\")", "chart = NewChart(\"Bar\")", "chart.SetChartData(chartData)", "chart.DefineColors(\"red\")", "SetHoldDisplay(false)" });
        // Runs the program built next to the tests as a separate process: the applet with
        // VIEW2D=Y, the script, and the path of the picture to write.
        var info = new System.Diagnostics.ProcessStartInfo("dotnet", $"\"{Path.Combine(AppContext.BaseDirectory, "Charting.dll")}\" --applet VIEW2D=Y --script \"{script}\" \"{dir}/page.bmp\"")
        { RedirectStandardInput = true, RedirectStandardOutput = true };
        using System.Diagnostics.Process run = System.Diagnostics.Process.Start(info);
        // A "picture" command on standard input saves the page's window. Closing the input
        // afterwards is what ends the run.
        run.StandardInput.WriteLine("picture " + dir + "/window.png");
        run.StandardInput.Close();
        // Standard output is read to its end before waiting, so the child cannot block on a full
        // pipe.
        string output = run.StandardOutput.ReadToEnd();
        // WaitForExit returns false if the process has not ended within 60 seconds, which fails
        // the test.
        Assert.True(run.WaitForExit(60000));
        // The exception from NewChart("Radar") is printed in the output, and the script carries on
        // to the next line.
        Assert.Contains("NewChart(\"Radar\") -> java.lang.RuntimeException: This version of the applet does not support Radar chart", output);
        Assert.Contains("chart.DefineColors(\"red\") -> true", output);
        // The picture and the page's window: the two bars, 10 and 30, at the tag's size.
        foreach (string file in new[] { "page.bmp", "window.png" })
        {
            java.awt.image.BufferedImage img = new java.awt.image.BufferedImage(480, 320, java.awt.image.BufferedImage.TYPE_INT_RGB);
            using (SkiaSharp.SKBitmap saved = SkiaSharp.SKBitmap.Decode(Path.Combine(dir, file)))
            using (SkiaSharp.SKCanvas canvas = new SkiaSharp.SKCanvas(img.getBitmap()))
            {
                Assert.Equal(480, saved.Width);
                Assert.Equal(320, saved.Height);
                canvas.DrawBitmap(saved, 0, 0);
            }
            List<int[]> bars = Bars(img, false);
            Assert.Equal(2, bars.Count);
            // b at 30 over a at 10 gives 3.
            Assert.InRange(bars[1][2] / (double)bars[0][2], 2.7, 3.3);
        }
    }

    [Fact]
    public void FormatsThroughTheValueFormatLibrary()
    {
        GraphApplet a = new Page("Width=100", "Height=100").Start();
        // $HEX4. writes each character as two hex digits, so "AB" gives 41 and 42.
        Assert.Equal("4142", a.FormatCharacterValue("$HEX4.", "AB"));
        // Trim drops any padding added to fill the format's width.
        Assert.Equal("$1,234.50", a.FormatNumericValue("DOLLAR9.2", 1234.5).Trim());
    }

    [Fact]
    public void EmbeddedPanelDrawsLinesAndSavesThePng()
    {
        javax.swing.JFrame frame = new javax.swing.JFrame();
        javax.swing.JPanel container = new javax.swing.JPanel();
        frame.getContentPane().add(container);
        container.add(new javax.swing.JLabel("status"));
        // The panel is sized before the chart is embedded; GraphInternalFrame puts the applet into
        // it, and the asserts below read it back as the panel's first component.
        javax.swing.JPanel panel = new javax.swing.JPanel();
        panel.setSize(320, 200);
        container.add(panel);
        java.util.Vector rows = new java.util.Vector();
        string[] dates = { "2024-01-02", "2024-01-03", "2024-01-04", "2024-01-05" };
        double[] closes = { 10, 12, 11, 15 };
        for (int i = 0; i < dates.Length; i++)
        {
            java.util.Vector row = new java.util.Vector();
            row.add(dates[i]);
            // Invariant culture keeps the decimal point the same whatever the machine's locale.
            row.add(closes[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            rows.add(row);
        }
        new GraphInternalFrame(container, rows, new[] { new[] { "IBM", "Close" } }, new[] { 0, 1, 0, 1 });
        // The applet is sized again before painting, since the asserts below expect 320 by 200.
        GraphApplet a = (GraphApplet)panel.getComponent(0);
        a.setSize(320, 200);
        Assert.Equal("Scatter", a.GetCurrentChartObject().GetChartTypeString());
        java.awt.image.BufferedImage img = Paint(a);
        int dark = 0;
        for (int x = 0; x < 320; x++)
            for (int y = 0; y < 200; y++)
            {
                int rgb = img.getRGB(x, y);
                // Counts blue-dominant pixels, taken here as the drawn points and line.
                if ((rgb & 255) > 100 && (rgb >> 16 & 255) < 60 && (rgb >> 8 & 255) < 60) dark++;
            }
        Assert.True(dark > 50);

        // user.home is pointed at a temporary directory, with the export's subfolder made
        // beforehand, so the PNG lands where it can be checked and removed.
        string home = java.lang.System.getProperty("user.home");
        string dir = Directory.CreateTempSubdirectory().FullName;
        Directory.CreateDirectory(Path.Combine(dir, "BelviMex"));
        java.lang.System.setProperty("user.home", dir);
        try
        {
            // The popup listener that GraphInternalFrame attached; a right-button release shows it.
            MouseApplet popup = (MouseApplet)Array.Find(a.getMouseListeners(), l => l is MouseApplet);
            // A button 3 release with the popup-trigger flag set makes the listener show its menu
            // on the applet.
            popup.mouseReleased(new java.awt.@event.MouseEvent(a, java.awt.@event.MouseEvent.MOUSE_RELEASED, 0, java.awt.@event.InputEvent.BUTTON3_MASK, 5, 5, 1, true));
            // The menu is a private field, so reflection reads it to check that it belongs to the
            // applet and to take its first item.
            java.awt.PopupMenu menu = (java.awt.PopupMenu)typeof(MouseApplet).GetField("popup", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(popup);
            Assert.Same(a, menu.getParent());
            java.awt.MenuItem export = menu.getItem(0);
            // Firing the first item's command writes the chart as a PNG under user.home.
            popup.actionPerformed(new java.awt.@event.ActionEvent(export, java.awt.@event.ActionEvent.ACTION_PERFORMED, export.getActionCommand()));
        }
        finally
        {
            // user.home is a JVM-wide property and must be put back even if the export throws.
            java.lang.System.setProperty("user.home", home);
        }
        using (SkiaSharp.SKBitmap png = SkiaSharp.SKBitmap.Decode(Path.Combine(dir, "BelviMex", "graph.png")))
        {
            // The exported picture has the applet's own size.
            Assert.Equal(320, png.Width);
            Assert.Equal(200, png.Height);
        }
        // The export reports its result in the container's first component, the label added at the
        // start.
        Assert.Equal("Exported Image file in your Documents folder.", ((javax.swing.JLabel)container.getComponent(0)).getText());
    }

    [Fact]
    public void ColoursByNameHexOrScheme()
    {
        // Colours are taken by name, by "#" hex or by "0x" hex; each result is masked to RGB
        // before comparing.
        Assert.Equal(0x00008B, ColorSpec.GetColorFromStrg("DarkBlue").getRGB() & 0xFFFFFF);
        Assert.Equal(0xFF8000, ColorSpec.GetColorFromStrg("#ff8000").getRGB() & 0xFFFFFF);
        Assert.Equal(0x00FF00, ColorSpec.GetColorFromStrg("0x00FF00").getRGB() & 0xFFFFFF);
        // An unknown name and a five-digit hex string both give null rather than a default colour.
        Assert.Null(ColorSpec.GetColorFromStrg("chartreuse"));
        Assert.Null(ColorSpec.GetColorFromStrg("#12345"));
        // Named where a name fits: among all names, or only among the menu's when asked.
        Assert.Equal("darkblue", ColorSpec.GetColorStrg(new java.awt.Color(0, 0, 139), false));
        Assert.Equal("#00008B", ColorSpec.GetColorStrg(new java.awt.Color(0, 0, 139), true));
        Assert.Equal("red", ColorSpec.GetColorStrg(java.awt.Color.red, true));
        // Matching accepts a hex string, while a null colour matches nothing.
        Assert.True(ColorSpec.ColorMatchesString(java.awt.Color.white, "#FFFFFF"));
        Assert.False(ColorSpec.ColorMatchesString(null, "white"));
        Assert.Contains("Pastel", ColorSpec.GetSchemeNames());
        Assert.Null(ColorSpec.GetColorScheme("NoSuchScheme"));
        // Scheme names are looked up as given; an unknown one gives null, and "finance" holds 20
        // colours.
        Assert.Equal(20, ColorSpec.GetColorScheme("finance").Length);
    }

    [Fact]
    public void RolesAndTablesByTheirSortedNames()
    {
        GraphApplet a = new Page("Width=100", "Height=100").Start();
        ISASData data = a.NewData();
        ISASChartData chartData = a.NewChartData();
        chartData.SetDataObject(data);
        // An unknown variable type gives null, and type names are matched without regard to case
        // ("numeric" works).
        Assert.Null(data.NewVariable("Complex", "Z1", "Z1"));
        data.NewVariable("numeric", "A", "A");
        data.NewVariable("Numeric", "B", "B");
        Assert.Null(chartData.SetRoleVariable("Depth", "A"));
        // Role names are matched without regard to case and come back spelled Category; an unknown
        // role such as Depth gives null.
        ISASChartDataRole role = chartData.SetRoleVariable("category", "A");
        Assert.Equal("Category", role.GetRole());
        // The statistic is stored as Mean; Mode is refused with false.
        Assert.True(role.SetStatistic("mean"));
        Assert.Equal("Mean", role.GetStatistic());
        Assert.False(role.SetStatistic("Mode"));
        // A, already the Category variable, is refused as Response, while B is taken.
        Assert.Null(chartData.SetRoleVariable("Response", "A"));
        Assert.NotNull(chartData.SetRoleVariable("Response", "B"));
        Assert.True(a.SetOrientation("HORIZONTAL"));
        Assert.False(a.SetOrientation("Diagonal"));
        ISASChart chart = a.NewChart("Pie");
        Assert.True(chart.GetLegend().SetVisible(false));
        Assert.True(chart.SetStyleBy("Series"));
        Assert.False(chart.SetStyleBy("Colour"));
        Assert.True(chart.SetLabelPosition("Inside"));
        Assert.False(chart.SetLabelPosition("Above"));
        // One chart at a time: a second is refused, and so is an unknown type.
        Assert.Throws<java.lang.RuntimeException>(() => a.NewChart("Bar"));
        a.RemoveChart(chart);
        Assert.Throws<java.lang.RuntimeException>(() => a.NewChart("Radar"));
    }

    [Fact]
    public void PageWithoutScriptingAnswersNoCallback()
    {
        // LOADFUNC hands loading to a page script; a page without scripting runs none, so no chart.
        GraphApplet a = new Page(With("GRAPHTYPE=VBAR", "LOADFUNC=loadChart")).Start();
        Assert.NotNull(a.GetScriptObject());
        // The page has no scripting, so the callback gives null and no chart is loaded.
        Assert.Null(a.GetScriptObject().CallJavaScriptFunction("loadChart", null));
        Assert.Null(a.GetCurrentChartObject());
        // A state string of another applet name is refused.
        GraphApplet b = new Page(With("GRAPHTYPE=VBAR", "EXTERNALNAME=g2")).Start();
        // a has no chart, so its state may be null; the literal stands in with name g1, and b,
        // named g2, must refuse either one.
        Assert.False(b.SetState(a.GetState() ?? "g1GARRETRAJavaApplet={CHART}{PIE}"));
        // The refused state leaves b's own bar chart in place.
        Assert.Equal("Bar", b.GetCurrentChartObject().GetChartTypeString());
    }
}
