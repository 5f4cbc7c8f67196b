// The chart engine (com.garretra.graphics.util.visualize and jxd) driven the way ods/Chart.cs
// drives it: a Channel on the chart's component sized by glViewport (ResizeChart), Build
// (makeModel, makeChart), then paint (showChart) or drawChart into an image whose pixels are read.
using System.Collections.Generic;
using Xunit;
using com.garretra.graphics.util.jxd;
using com.garretra.graphics.util.visualize;
using Color = java.awt.Color;

/// <summary>
/// Builds charts from small tables, paints them headlessly into a W by H image and checks the
/// pixels against the data rather than against fixed images. Rig holds one component and its
/// Channel; a test calls Build and then Paint, and calls Build again whenever it changes a chart's
/// settings. Paint returns the image's ARGB pixels, indexed as y * W + x. The colour tests and Runs
/// turn those pixels into bar lengths, slice areas or marker positions. Picking, selecting, probing
/// and scrolling are driven through the chart with screen points that earlier paints located.
/// </summary>
public class ChartEngineTests
{
	/// <summary>
	/// One size serves the component, the viewport, the image and every y * W + x index below.
	/// </summary>
	const int W = 600, H = 400;

	sealed class Rig
	{
		public readonly java.awt.Panel comp = new java.awt.Panel();
		/// <summary>
		/// Reused for every chart a test builds, so several charts can share one rig.
		/// </summary>
		public readonly Channel ch;

		public Rig()
		{
			comp.setSize(W, H);
			ch = new Channel(comp);
			ch.addNotify();
			// The viewport covers the whole component, matching the W by H image that Paint draws
			// into.
			ch.glViewport(0, 0, W, H);
		}

		public void Build(Visualization v)
		{
			// makeModel comes before makeChart; tests call Build again after setDepth or
			// setGroupVariable so the chart reflects the change.
			v.makeModel(ch);
			v.makeChart(ch);
		}

		/// <summary> drawChart (show: showChart) into a fresh image; its pixels, ARGB by rows. </summary>
		public int[] Paint(Visualization v, string png, bool show = false)
		{
			// A fresh image on each call, so pixels from an earlier paint never carry over.
			java.awt.Image img = comp.createImage(W, H);
			java.awt.Graphics g = img.getGraphics();
			if (show)
				v.showChart(ch, g);
			else
				v.drawChart(ch, g);
			g.dispose();
			int[] pix = new int[W * H];
			// The scan width is W, so row y starts at y * W in pix.
			new java.awt.image.PixelGrabber(img, 0, 0, W, H, pix, 0, W).grabPixels();
			SavePng(pix, png);
			return pix;
		}
	}

	/// <summary> With ENGINE_PNG_DIR set, writes the pixels as a PNG there to look at. </summary>
	static void SavePng(int[] pix, string name)
	{
		string dir = System.Environment.GetEnvironmentVariable("ENGINE_PNG_DIR");
		if (dir == null)
			return;
		using var bmp = new SkiaSharp.SKBitmap(W, H);
		for (int y = 0; y < H; y++)
			for (int x = 0; x < W; x++)
				bmp.SetPixel(x, y, new SkiaSharp.SKColor((uint) pix[y * W + x]));
		using var data = bmp.Encode(SkiaSharp.SKEncodedImageFormat.Png, 100);
		// A name painted twice, such as "pick", overwrites its earlier file.
		System.IO.File.WriteAllBytes(System.IO.Path.Combine(dir, name + ".png"), data.ToArray());
	}

	/// <summary> A table as SimpleDataTable takes it: column 0 of rows, names and types is skipped; type 4 is numeric. </summary>
	static SimpleDataTable Table(string[] names, int[] types, params string[][] rows)
	{
		return new SimpleDataTable(rows, names, types);
	}

	/// <summary>
	/// By region East totals 10, West 40 and North 20; by product A totals 40 and B 30.
	/// </summary>
	static SimpleDataTable Sales() => Table(
		new[] {"", "Region", "Product", "Sales"}, new[] {0, 0, 0, 4},
		new[] {"1", "East", "A", "10"},
		new[] {"2", "West", "A", "25"},
		new[] {"3", "West", "B", "15"},
		new[] {"4", "North", "A", "5"},
		new[] {"5", "North", "B", "15"});

	static IndependentVariable Iv(string name) { var v = new IndependentVariable(); v.setName(name); return v; }
	static DependentVariable Dv(string name) { var v = new DependentVariable(); v.setName(name); return v; }

	/// <summary>
	/// Channel extractors for an ARGB int; alpha is ignored.
	/// </summary>
	static int R(int p) => (p >> 16) & 255;
	static int G(int p) => (p >> 8) & 255;
	static int B(int p) => p & 255;
	// Lit faces keep their hue, so colours are told apart by their ruling component.
	static bool Reddish(int p) => R(p) > 60 && R(p) > 2 * G(p) && R(p) > 2 * B(p);
	/// <summary>
	/// Used only by the pie tests, where green is one of the slice colours.
	/// </summary>
	static bool Greenish(int p) => G(p) > 60 && G(p) > 2 * R(p) && G(p) > 2 * B(p);
	static bool Bluish(int p) => B(p) > 60 && B(p) > 2 * R(p) && B(p) > 2 * G(p);
	/// <summary>
	/// The bar tests map their segments to red and blue only, so green pixels never count as bar.
	/// </summary>
	static bool Bar(int p) => Reddish(p) || Bluish(p);

	/// <summary>
	/// Runs of lines (columns when vertical) holding bar pixels: start, end and the longest count.
	/// A run goes on over the outline between the faces of a 3D bar (up to 3 lines).
	/// </summary>
	static List<int[]> Runs(int[] pix, bool vertical, int min)
	{
		// A line joins a run when at least min of its pixels are bar pixels; run[2] keeps the
		// largest such count, which is the bar's length across the lines. Example with min 20:
		// columns 100 to 130 qualify, 131 to 133 do not, 134 does: at 133, 133 - 130 = 3 is not
		// over 3, so the run stays open and 134 extends it to 100..134. A fourth failing line ends
		// the run.
		var runs = new List<int[]>();
		// When vertical, each of the W columns is a line of H pixels; otherwise each of the H rows
		// is a line of W pixels.
		int n = vertical ? W : H, m = vertical ? H : W;
		int[] run = null;
		for (int i = 0; i < n; i++)
		{
			int count = 0;
			for (int j = 0; j < m; j++)
				if (Bar(vertical ? pix[j * W + i] : pix[i * W + j]))
					count++;
			if (count >= min)
			{
				if (run == null)
					runs.Add(run = new[] {i, i, 0});
				run[1] = i;
				run[2] = System.Math.Max(run[2], count);
			}
			else if (run != null && i - run[1] > 3)
				run = null;
		}
		return runs;
	}

	/// <summary>
	/// The run count must match first, with the runs listed in the message; then each run's length
	/// over the first run's must fall within 10% of the same data ratio. For 10, 40, 20, the second
	/// run must be 3.6 to 4.4 times the first.
	/// </summary>
	static void AssertRatios(List<int[]> bars, params double[] values)
	{
		Assert.True(values.Length == bars.Count, string.Join("; ", bars.ConvertAll(r => string.Join(",", r))));
		for (int i = 1; i < values.Length; i++)
			Assert.InRange(bars[i][2] / (double) bars[0][2], values[i] / values[0] * 0.9, values[i] / values[0] * 1.1);
	}

	/// <summary>
	/// Depth 0 draws flat bars; depth 1 draws the 3D bars tested below.
	/// </summary>
	static SegmentedBar VerticalBars(int depth)
	{
		var bar = new VerticalSegmentedBar();
		bar.setColumnVariable(Iv("Region"));
		bar.setSegmentVariable(Iv("Product"));
		bar.setHeightVariable(Dv("Sales"));
		bar.setMapColors(new[] {Color.red, Color.blue});
		bar.setTitle("Sales by region");
		bar.setDepth(depth);
		bar.setRectangularData(Sales());
		return bar;
	}

	[Fact]
	public void BarChartsVerticalAndHorizontalFollowTheData()
	{
		var rig = new Rig();
		var bar = VerticalBars(0);
		rig.Build(bar);
		int[] pix = rig.Paint(bar, "bar-vertical-2d");
		// Region totals East 10, West 40 (25 + 15), North 20; the legend swatches are too short to count.
		AssertRatios(Runs(pix, true, 20), 10, 40, 20);
		// West's two segments: red below for A (25), blue above for B (15).
		int[] west = Runs(pix, true, 20)[1];
		// The middle column of West's run crosses both of its segments, so counting red and blue
		// pixels there gives their heights.
		int x = (west[0] + west[1]) / 2, red = 0, blue = 0;
		for (int y = 0; y < H; y++)
		{
			if (Reddish(pix[y * W + x])) red++;
			if (Bluish(pix[y * W + x])) blue++;
		}
		// A wider 15% margin, since one column holds fewer pixels than a whole run.
		Assert.InRange(red / (double) blue, 25 / 15.0 * 0.85, 25 / 15.0 * 1.15);

		var bar3d = VerticalBars(1);
		rig.Build(bar3d);
		// Bridging the outline between 3D faces keeps each region to one run, so there are still
		// three.
		Assert.Equal(3, Runs(rig.Paint(bar3d, "bar-vertical-3d"), true, 20).Count);

		var hbar = new HorizontalSegmentedBar();
		hbar.setRowVariable(Iv("Region"));
		hbar.setSegmentVariable(Iv("Product"));
		hbar.setHeightVariable(Dv("Sales"));
		hbar.setMapColors(new[] {Color.red, Color.blue});
		hbar.setDepth(0);
		hbar.setRectangularData(Sales());
		rig.Build(hbar);
		// Rows are sorted by length because the test does not rely on their order on screen;
		// ascending they match 10, 20, 40.
		var rows = Runs(rig.Paint(hbar, "bar-horizontal-2d"), false, 40);
		rows.Sort((a, b) => a[2].CompareTo(b[2]));
		AssertRatios(rows, 10, 20, 40);
		hbar.setDepth(1);
		rig.Build(hbar);
		Assert.Equal(3, Runs(rig.Paint(hbar, "bar-horizontal-3d"), false, 40).Count);
	}

	[Fact]
	public void SummedChartFindsItsTexts()
	{
		// West's two rows are summed, so the height axis is labelled with the statistic's name.
		var bar = new VerticalSegmentedBar();
		bar.setColumnVariable(Iv("Region"));
		bar.setHeightVariable(Dv("Sales"));
		bar.setRectangularData(Table(new[] {"", "Region", "Sales"}, new[] {0, 0, 4},
			new[] {"1", "East", "10"}, new[] {"2", "West", "25"}, new[] {"3", "West", "15"}));
		// Console output is captured during Build and restored in finally, so a failing Build does
		// not leave later output redirected.
		var output = new System.IO.StringWriter();
		var stdout = System.Console.Out;
		System.Console.SetOut(output);
		try
		{
			new Rig().Build(bar);
		}
		finally
		{
			System.Console.SetOut(stdout);
		}
		// The height label carries the statistic's name once West's rows are summed.
		Assert.Equal("Sales(Sum)", bar.data.getLabel(bar.getHeightVariable()));
		Assert.DoesNotContain("Missing resource", output.ToString());
	}

	[Fact]
	public void PieSlicesFollowTheData()
	{
		var rig = new Rig();
		var pie = new Pie();
		pie.setSectorVariable(Iv("Region"));
		pie.setWeightVariable(Dv("Sales"));
		pie.setMapColors(new[] {Color.red, Color.green, Color.blue});
		pie.setDepth(0);
		pie.setRectangularData(Table(new[] {"", "Region", "Sales"}, new[] {0, 0, 4},
			new[] {"1", "East", "10"}, new[] {"2", "West", "40"}, new[] {"3", "North", "20"}));
		rig.Build(pie);
		int[] pix = rig.Paint(pie, "pie");
		int red = 0, green = 0, blue = 0;
		foreach (int p in pix)
		{
			if (Reddish(p)) red++;
			if (Greenish(p)) green++;
			if (Bluish(p)) blue++;
		}
		// The test expects the colours to follow the rows: red East, green West, blue North.
		// West's area is 4 times East's and North's twice.
		Assert.InRange(green / (double) red, 4 * 0.85, 4 * 1.15);
		Assert.InRange(blue / (double) red, 2 * 0.85, 2 * 1.15);
	}

	[Fact]
	public void ScatterDrawsMarkersJoinedByALine()
	{
		var rig = new Rig();
		var scatter = new Scatter();
		scatter.setColumnVariable(Iv("X"));
		scatter.setHeightVariable(Dv("Y"));
		scatter.setMapColors(new[] {Color.red, Color.red});
		scatter.setJoinType(Scatter.LINE_JOIN_TYPE);
		scatter.setDepth(0);
		scatter.setRectangularData(Table(new[] {"", "X", "Y"}, new[] {0, 4, 4},
			new[] {"1", "1", "1"}, new[] {"2", "2", "4"}, new[] {"3", "3", "9"}, new[] {"4", "4", "16"}, new[] {"5", "5", "25"}));
		rig.Build(scatter);
		int[] pix = rig.Paint(scatter, "scatter");
		// Marker centres, left to right, from the runs of red columns.
		var centres = new List<double[]>();
		// A low minimum of 3 lets a single marker's few red columns form a run; each centre's y is
		// the mean height of the red pixels in that run.
		foreach (int[] run in Runs(pix, true, 3))
		{
			double sy = 0; int n = 0;
			for (int x = run[0]; x <= run[1]; x++)
				for (int y = 0; y < H; y++)
					if (Reddish(pix[y * W + x])) { sy += y; n++; }
			centres.Add(new[] {(run[0] + run[1]) / 2.0, sy / n});
		}
		Assert.Equal(5, centres.Count);
		// Higher on the screen as Y grows, by steps that grow as Y = X².
		for (int i = 1; i < 5; i++)
			Assert.True(centres[i][1] < centres[i - 1][1]);
		// The steps from 1 to 4 and from 16 to 25 are 3 and 9 units, so on a linear axis the last
		// step is more than twice the first.
		Assert.True(centres[3][1] - centres[4][1] > 2 * (centres[0][1] - centres[1][1]));
		// The joining line passes midway between the last two markers.
		int mx = (int) ((centres[3][0] + centres[4][0]) / 2), my = (int) ((centres[3][1] + centres[4][1]) / 2), dark = 0;
		for (int y = my - 3; y <= my + 3; y++)
			for (int x = mx - 3; x <= mx + 3; x++)
				if (R(pix[y * W + x]) + G(pix[y * W + x]) + B(pix[y * W + x]) < 300) dark++;
		Assert.True(dark > 0);
	}

	/// <summary>
	/// The ramp is expected below the chart for both legend positions.
	/// </summary>
	[Theory]
	[InlineData(LegendStyle.SOUTH)]
	[InlineData(LegendStyle.EAST)]
	public void ColourVariableRampRunsLeftToRightUnderTheChart(int position)
	{
		var rig = new Rig();
		var scatter = new Scatter();
		scatter.getColorLegendStyle().setPosition(position);
		scatter.setColumnVariable(Iv("X"));
		scatter.setHeightVariable(Dv("Y"));
		scatter.setColorVariable(Dv("C"));
		scatter.setMapColors(new[] {Color.blue, Color.red});
		scatter.setDepth(0);
		scatter.setRectangularData(Table(new[] {"", "X", "Y", "C"}, new[] {0, 4, 4, 4},
			new[] {"1", "1", "1", "10"}, new[] {"2", "2", "3", "20"}, new[] {"3", "3", "2", "40"}));
		rig.Build(scatter);
		int[] pix = rig.Paint(scatter, "scatter-colour" + position);
		// The ramp is the widest row of blue to red pixels, under the chart: blue at its left end, red at its right.
		int row = 0, most = 0;
		for (int y = 0; y < H; y++)
		{
			// Pixels with little green and strong red plus blue belong to the blue to red ramp;
			// the row with the most of them is taken as the ramp.
			int n = System.Array.FindAll(pix[(y * W)..(y * W + W)], p => G(p) < 40 && R(p) + B(p) > 150).Length;
			if (n > most) { most = n; row = y; }
		}
		// Wider than 100 pixels and in the lowest quarter of the image, below row 300.
		Assert.True(most > W / 6 && row > H * 3 / 4, "the ramp is " + most + " pixels wide, at " + row);
		int left = System.Array.FindIndex(pix, row * W, W, p => Bluish(p) || Reddish(p));
		// FindLastIndex searches backward over W elements from the row's last pixel, giving the
		// rightmost bar-coloured pixel in that row.
		int right = System.Array.FindLastIndex(pix, row * W + W - 1, W, p => Bluish(p) || Reddish(p));
		Assert.True(Bluish(pix[left]) && Reddish(pix[right]));
	}

	[Fact]
	public void PickUnderAPointGivesItsValuesAndTheProbeTip()
	{
		var rig = new Rig();
		var bar = VerticalBars(0);
		rig.Build(bar);
		int[] west = Runs(rig.Paint(bar, "pick"), true, 20)[1];
		int x = (west[0] + west[1]) / 2, bottom = 0;
		// The largest y with red is the bottom of West's red segment, so bottom - 5 lies inside
		// segment A.
		int[] pix = rig.Paint(bar, "pick");
		for (int y = 0; y < H; y++)
			if (Reddish(pix[y * W + x])) bottom = y;

		// The lower (red) segment of West: A, 25.
		bar.pickChart(rig.ch, x, bottom - 5);
		Assert.True(bar.isPickableLocation(rig.ch, x, bottom - 5));
		Assert.Equal("West", bar.getClickedColumn(false));
		Assert.Equal("A", bar.getClickedSegment(false));
		Assert.Equal("25", bar.getClickedHeight(false));
		Assert.Equal(25.0, ((java.lang.Double) bar.getClickedHeightValue()).doubleValue());

		// After pick mode 1, probing shows a tip whose 0xffffe1 pixels appear only when painted
		// through showChart.
		bar.setPickMode(1);
		bar.probeChart(rig.ch, x, bottom - 5);
		int tip = 0;
		foreach (int p in rig.Paint(bar, "probe", true))
			if ((p & 0xffffff) == 0xffffe1) tip++;
		Assert.True(tip > 200);

		// Nothing under the corner: no clicked values and the tip goes.
		bar.pickChart(rig.ch, 2, 2);
		Assert.False(bar.isPickableLocation(rig.ch, 2, 2));
		Assert.Null(bar.getClickedColumn(false));
		bar.probeChart(rig.ch, 2, 2);
		foreach (int p in rig.Paint(bar, "probe-gone", true))
			Assert.NotEqual(0xffffe1, p & 0xffffff);
	}

	[Fact]
	public void SelectInsideARectangleGivesThePickedValues()
	{
		var rig = new Rig();
		var bar = VerticalBars(0);
		rig.Build(bar);
		var bars = Runs(rig.Paint(bar, "select"), true, 20);
		// A rectangle over East and West (and their whole height), not North.
		int left = bars[0][0] - 2, right = bars[1][1] + 2;
		// The rectangle is passed as its middle point and then its size; 280 pixels tall around H
		// / 2, it covers rows 60 to 340.
		bar.buildPickList(rig.ch, (left + right) / 2, H / 2, right - left, H - 120);
		var columns = new HashSet<object>(bar.getPickedColumnValues(false));
		Assert.Equal(new HashSet<object> {"East", "West"}, columns);
		var heights = new HashSet<double>();
		foreach (object o in bar.getPickedHeightValues(false))
			heights.Add(((java.lang.Double) o).doubleValue());
		// East's 10 and West's 25 and 15; North's values stay out.
		Assert.Equal(new HashSet<double> {10, 25, 15}, heights);
		Assert.Equal(2, bar.getPickedSegmentValues(true).Length);
		// The picked elements are marked: three yellow crosses.
		int marks = 0;
		foreach (int p in rig.Paint(bar, "selected"))
			if ((p & 0xffffff) == 0xffff00) marks++;
		// Each of the three marks is expected to cover between 10 and 30 pure yellow pixels.
		Assert.InRange(marks, 3 * 10, 3 * 30);
	}

	[Fact]
	public void ARectangleAcrossAPolygonEdgeIntersectsIt()
	{
		// A 100 by 100 square on screen; each rectangle holds no corner of it and starts outside it.
		var square = new J3Polygon();
		square.screen = new java.awt.Polygon(new[] {0, 100, 100, 0}, new[] {0, 0, 100, 100}, 4);
		square.ul = 4;
		square.bbox = new java.awt.Rectangle(0, 0, 100, 100);
		// Each of these two rectangles crosses one edge without holding a corner of the square;
		// the third lies wholly to its right.
		Assert.True(square.intersects(new java.awt.Rectangle(40, -10, 20, 20)), "across the top edge");
		Assert.True(square.intersects(new java.awt.Rectangle(-10, 40, 20, 20)), "across the left edge");
		Assert.False(square.intersects(new java.awt.Rectangle(110, 40, 20, 20)));
	}

	[Fact]
	public void DroppingTheGroupVariableLeavesNothingToScroll()
	{
		var rig = new Rig();
		var scatter = new Scatter();
		scatter.setColumnVariable(Iv("X"));
		scatter.setHeightVariable(Dv("Y"));
		scatter.setGroupVariable(Iv("Name"));
		scatter.setDepth(0);
		var rows = new string[40][];
		for (int i = 0; i < 40; i++)
			rows[i] = new[] {"" + i, "" + (i + 1), "" + (i % 7), "Item" + (i + 1)};
		scatter.setRectangularData(Table(new[] {"", "X", "Y", "Name"}, new[] {0, 4, 4, 0}, rows));
		rig.Build(scatter);
		rig.Paint(scatter, "scatter-groups", true);
		int x = -1, y = -1;
		// Scans upward from the bottom, every second column, stopping at the first scrollable
		// point.
		for (int yy = H - 1; yy > 0 && y < 0; yy--)
			for (int xx = 0; xx < W && y < 0; xx += 2)
				if (scatter.isScrollableLocation(rig.ch, xx, yy)) { x = xx; y = yy; }
		Assert.True(y > 0, "the group legend scrolls");
		// As ScatterChart does when a colour variable replaces the group.
		scatter.setGroupVariable(null);
		rig.Build(scatter);
		rig.Paint(scatter, "scatter-nogroups", true);
		// The same point must no longer scroll once the chart is rebuilt without the group.
		Assert.False(scatter.isScrollableLocation(rig.ch, x, y));
	}

	[Fact]
	public void ANarrowSegmentLegendStillBuilds()
	{
		var rig = new Rig();
		var bar = VerticalBars(0);
		bar.getSegmentLegendStyle().setDefaultSize(false);
		bar.getSegmentLegendStyle().setWidth(0.02);
		// Building on a task with a 10 second wait turns a build that never finishes into a
		// failure rather than a hang.
		var build = System.Threading.Tasks.Task.Run(() => rig.Build(bar));
		Assert.True(build.Wait(10000), "the chart is built");
	}

	[Fact]
	public void SpreadsheetBarSkipsARowWithAMissingCategory()
	{
		var rig = new Rig();
		var bar = new VerticalSegmentedBar();
		bar.setColumnVariable(Iv("Region"));
		var h = Dv("A");
		h.setStatistic(DependentVariable.NONE_STATISTIC);
		bar.setHeightVariable(h);
		bar.setSpreadSheetData(true);
		bar.setMapColors(new[] {Color.red, Color.blue});
		bar.setDepth(0);
		// The row with a null Region is skipped, leaving East at 10 + 5 and West at 20 + 10.
		bar.setRectangularData(Table(new[] {"", "Region", "A", "B"}, new[] {0, 0, 4, 4},
			new[] {"1", "East", "10", "5"}, new[] {"2", null, "7", "7"}, new[] {"3", "West", "20", "10"}));
		rig.Build(bar);
		AssertRatios(Runs(rig.Paint(bar, "bar-sheet"), true, 20), 15, 30);
	}

	[Fact]
	public void AVariableNamingNoColumnShowsItsMessageInPlaceOfTheChart()
	{
		var rig = new Rig();
		var bar = VerticalBars(0);
		bar.setColumnVariable(Iv("Nope"));
		rig.Build(bar);
		int[] pix = rig.Paint(bar, "invalid", true);
		int dark = 0, bars = 0;
		for (int i = 0; i < pix.Length; i++)
		{
			if (Bar(pix[i])) bars++;
			// i / W is the pixel's row; dark pixels count only within 20 rows of the middle.
			if (R(pix[i]) + G(pix[i]) + B(pix[i]) < 200 && System.Math.Abs(i / W - H / 2) < 20) dark++;
		}
		Assert.Equal(0, bars);
		Assert.True(dark > 100, "the message is written across the middle");
		bar.pickChart(rig.ch, W / 2, H / 2);
		// The message is not a pickable element.
		Assert.False(bar.isPickableLocation(rig.ch, W / 2, H / 2));
	}

	[Fact]
	public void DiscreteColourLegendScrolls()
	{
		var rig = new Rig();
		var pie = new Pie();
		pie.setSectorVariable(Iv("Name"));
		pie.setWeightVariable(Dv("Size"));
		pie.setOtherMode(false);
		pie.setDepth(0);
		var colors = new Color[40];
		var rows = new string[40][];
		for (int i = 0; i < 40; i++)
		{
			colors[i] = new Color(10 + i * 6, 250 - i * 6, (i * 97) % 256);
			rows[i] = new[] {"" + i, "Item" + (i + 1), "" + (i + 1)};
		}
		pie.setMapColors(colors);
		pie.setRectangularData(Table(new[] {"", "Name", "Size"}, new[] {0, 0, 4}, rows));
		rig.Build(pie);
		int[] before = rig.Paint(pie, "legend-before", true);

		Assert.False(pie.isScrollableLocation(rig.ch, W / 2, H / 3));
		int top = -1, bottom = -1;
		// Scanning upward from the bottom, bottom becomes the first scrollable row found and top
		// the last, so together they bound the legend's scrollable band.
		for (int y = H - 1; y > H / 2; y--)
			if (pie.isScrollableLocation(rig.ch, W / 2, y))
			{
				if (bottom < 0) bottom = y;
				top = y;
			}
		Assert.True(top > 0, "the legend holds more entries than it shows");
		int Last(int[] pix)
		{
			// Counts pixels of the 40th entry's colour inside that band, which is zero until the
			// legend scrolls to its end.
			int n = 0, last = colors[39].getRGB() & 0xffffff;
			for (int y = top; y <= bottom; y++)
				for (int x = 0; x < W; x++)
					if ((pix[y * W + x] & 0xffffff) == last) n++;
			return n;
		}
		Assert.Equal(0, Last(before));
		// Dragging up scrolls to the last entries, as Chart.startScroll/doScroll/endScroll do.
		int ym = (top + bottom) / 2;
		pie.beginScrolling(rig.ch, W / 2, ym);
		// A drag 400 pixels upward is far enough to bring the last entries into view.
		pie.doScrolling(rig.ch, W / 2, ym - 400, W / 2, ym);
		pie.stopScrolling(rig.ch, W / 2, ym - 400);
		Assert.True(Last(rig.Paint(pie, "legend-after", true)) > 0);
	}
}
