/*
 * Adapts a Visualization renderer and the jxd Channel it draws through to the ISASChart and
 * ILegend interfaces, so callers configure data, colors, tips, scrolling and view depth without
 * touching the renderer. The constructor creates the channel, legend and outline, but
 * internalChart stays null until a subclass assigns it, and almost every method returns false or
 * null or does nothing while it is null. Data goes in through SetChartData, which runs Setup to
 * widen the observation limit before handing the rectangular data to the renderer. Rendering runs
 * Build (model, then chart), ResizeChart (viewport, then Build) and paint. Pointer scrolling must
 * run startScroll, then any number of doScroll calls, then endScroll, all sharing oldPosition.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
    [Implements(new string[] { "com.garretra.graphics.util.ods.ISASChart", "com.garretra.graphics.util.ods.ILegend" })]
    public abstract class Chart : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASChart, global::com.garretra.graphics.util.ods.ILegend
    {
        // Chart kind passed to the constructor and changed through SetODSChartType; kept apart
        // from chartType, which this class only initializes to 0 and returns.
        protected internal int odsChartType;
        protected internal int chartType;
        // Positions in shapeTable and styleTable; -1 means none is selected, so GetShape and
        // GetStyle return null until a subclass sets both the table and the index.
        protected internal int shapeIndex;
        protected internal int styleIndex;
        protected internal string chartTypeString;
        // Name of the last scheme UseColorScheme applied successfully; GetColorSchemeName returns
        // a copy of it.
        protected internal string curScheme;
        protected internal string[] shapeTable;
        protected internal string[] styleTable;
        // Set only by SetChartData; several helpers cast it to ChartData and its data object to
        // Data, so other implementations cannot be used with them.
        protected internal global::com.garretra.graphics.util.ods.ISASChartData data;
        protected internal global::com.garretra.graphics.util.visualize.Visualization internalChart;
        protected internal global::com.garretra.graphics.util.jxd.Channel channel;
        // Last pointer position seen by the scroll methods; doScroll hands it to the renderer as
        // the previous point, then overwrites it.
        protected internal global::java.awt.Point oldPosition;
        protected internal global::java.awt.Color textColor;
        public const int PieType = 1;
        public const int ScatterType = 2;
        public const int SegmentedBarType = 3;
        protected internal bool LabelsVisible = false;
        // Index into ISASChart.__Fields.StyleByTable chosen by SetStyleBy; -1 until a lookup
        // succeeds.
        protected internal int StyleBy = -1;
        protected internal global::com.garretra.graphics.util.ods.Legend legend = null;
        protected internal global::com.garretra.graphics.util.ods.Line outline = null;

        // Resolves a variable either by position (a boxed java Integer) or by name (a string); any
        // other key type, missing data or a null key gives null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual global::com.garretra.graphics.util.ods.ISASDataVariable GetVariableObject(object obj) {
            global::com.garretra.graphics.util.ods.ISASData data;
            if (this.data == null || obj == null) {
                return null;
            }
            if ((data = this.data.GetDataObject()) == null) {
                return null;
            }
            if (obj is global::java.lang.Integer) {
                return data.GetVariableByIndex(((global::java.lang.Integer)obj).intValue());
            }
            if (obj is string) {
                return data.GetVariable((string)obj);
            }
            return null;
        }

        // Only a Cityscape renderer has a backplane, so for any other renderer the color is
        // ignored and false is returned.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetBackdropColor(global::java.awt.Color c) {
            if (internalChart == null || c == null || !(internalChart is global::com.garretra.graphics.util.visualize.Cityscape)) {
                return false;
            }
            ((global::com.garretra.graphics.util.visualize.Cityscape)internalChart).setBackplaneColor(c);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetBackgroundColor(global::java.awt.Color c) {
            if (internalChart == null || c == null) {
                return false;
            }
            internalChart.setBackgroundColor(c);
            return true;
        }

        // Returns the position of the first element equal to c, skipping entries that are not
        // Colors; gives -1 for a null or empty vector or when nothing matches.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int FindColorInList(global::java.util.Vector v, global::java.awt.Color c) {
            int i = 0;
            if (v == null || v.size() <= 0) {
                return -1;
            }
            for (i = 0; i < v.size(); i += 1) {
                if (v.elementAt(i) is global::java.awt.Color) {
                    global::java.awt.Color color = (global::java.awt.Color)v.elementAt(i);
                    if (color != null && color.equals(c)) {
                        return i;
                    }
                }
            }
            return -1;
        }

        // Linear scan that compares each variable's name, case-sensitively, against str and
        // returns the first matching position, or -1.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int GetVariableIndex(string str) {
            int i = 0;
            global::com.garretra.graphics.util.ods.ISASData data;
            global::com.garretra.graphics.util.ods.ISASDataVariable variableObject;
            if (this.data == null || str == null) {
                return -1;
            }
            if ((data = this.data.GetDataObject()) == null) {
                return -1;
            }
            for (i = 0; i < data.GetNumberOfVariables(); i += 1) {
                // Each position is boxed so GetVariableObject takes its by-index branch.
                if ((variableObject = GetVariableObject(new global::java.lang.Integer(i))) != null && str.Equals(variableObject.GetName())) {
                    return i;
                }
            }
            return -1;
        }

        public virtual global::com.garretra.graphics.util.ods.ISASLine GetOutline() {
            return this.outline;
        }

        // Default does nothing and reports failure; PreDisplaySetup still calls it, so text colors
        // take effect only in subclasses that override it.
        public virtual bool SetTextColor(global::java.awt.Color c) {
            return false;
        }

        public virtual string GetDepthVariable(bool b) {
            return null;
        }

        // Requires a renderer. It only ever raises the renderer's observation limit: with a limit
        // of 500 and 800 total observations the limit becomes 800, and with 1000 it stays at 1000.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool Setup() {
            if (internalChart == null) {
                return false;
            }
            if (this.data is global::com.garretra.graphics.util.ods.ChartData) {
                global::com.garretra.graphics.util.ods.Data chartData;
                int maxObservations;
                if ((chartData = (global::com.garretra.graphics.util.ods.Data)((global::com.garretra.graphics.util.ods.ChartData)this.data).GetDataObject()) != null) {
                    if ((maxObservations = internalChart.getMaxObservations()) < chartData.GetTotalNumberObservations()) {
                        internalChart.setMaxObservations(chartData.GetTotalNumberObservations());
                    }
                }
            }
            return true;
        }

        // Turns each color name into a Color through ColorSpec and replaces the renderer's whole
        // map palette; an empty array, or no renderer, leaves it unchanged.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool DefineColors(string[] strarr) {
            int i = 0;
            global::java.awt.Color[] colorarr = null;
            if (this.internalChart == null || strarr == null || strarr.Length <= 0) {
                return false;
            }
            colorarr = new global::java.awt.Color[strarr.Length];
            for (i = 0; i < strarr.Length; i += 1) {
                colorarr[i] = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(strarr[i]);
            }
            this.internalChart.setMapColors(colorarr);
            return true;
        }

        // The model has to be built from the channel before the chart geometry is made from it, so
        // the two calls keep this order.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Build() {
            if (this.internalChart != null) {
                this.internalChart.makeModel(this.channel);
                this.internalChart.makeChart(this.channel);
            }
        }

        public virtual int GetODSChartType() {
            return this.odsChartType;
        }

        // Ends a drag started by startScroll and records the final point as the new oldPosition.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void endScroll(int i1, int i2) {
            if (this.internalChart == null || this.channel == null) {
                return;
            }
            this.internalChart.stopScrolling(this.channel, i1, i2);
            this.oldPosition.move(i1, i2);
        }

        // Only a DataAppearancePool supplies colors; any other pool, or a null color array, leaves
        // the palette as it is.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetPoolAttributes(global::com.garretra.graphics.util.ods.ISASDataAppearancePool isasdap) {
            global::java.awt.Color[] colorarr = null;
            if (isasdap == null || !(isasdap is global::com.garretra.graphics.util.ods.DataAppearancePool)) {
                return;
            }
            if ((colorarr = ((global::com.garretra.graphics.util.ods.DataAppearancePool)isasdap).GetColors()) != null) {
                this.internalChart.setMapColors(colorarr);
            }
        }

        // The image goes to the channel, not the renderer; the renderer check only decides whether
        // false is returned.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetImage(global::java.awt.Image i1, bool b, int i2, int i3) {
            if (this.internalChart == null) {
                return false;
            }
            this.channel.setBackgroundImage(i1, b, i2, i3);
            return true;
        }

        // Takes two opposite corners in any order. For (10, 20, 110, 70) the center is (60, 45),
        // width is 100 and height is 50.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetBounds(int i1, int i2, int i3, int i4) {
            int width = 0;
            int centerX = 0;
            int centerY = 0;
            int height = 0;
            if (this.internalChart == null || this.channel == null) {
                return false;
            }
            centerX = (i1 + i3) / 2;
            centerY = (i2 + i4) / 2;
            if (i1 < i3) {
                width = i3 - i1;
            } else {
                width = i1 - i3;
            }
            if (i2 < i4) {
                height = i4 - i2;
            } else {
                height = i2 - i4;
            }
            // Regions 5 pixels or smaller in either direction build no pick list and report false.
            if (width <= 5 || height <= 5) {
                return false;
            }
            this.internalChart.buildPickList(this.channel, centerX, centerY, width, height);
            return true;
        }

        public virtual bool SetStatistic(string str) {
            return false;
        }

        // With b false this returns the bare name. With b true an Integer key of 3 and name "AGE"
        // give "3:AGE", while a string key gives ":AGE" because the prefix stays empty.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual string GetVariableName(object obj, bool b) {
            string prefix = "";
            global::com.garretra.graphics.util.ods.ISASDataVariable variableObject;
            string name = null;
            if ((variableObject = GetVariableObject(obj)) == null) {
                return null;
            }
            if ((name = variableObject.GetName()) == null) {
                return null;
            }
            if (!b) {
                return name;
            }
            if (obj is global::java.lang.Integer) {
                prefix = ((global::java.lang.Integer)obj).toString();
            }
            return prefix + ":" + name;
        }

        // Does nothing unless ColorSpec knows the scheme and a renderer exists. The scheme's
        // palette always replaces the map colors; its backdrop and background colors are applied
        // only if the scheme defines them.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool UseColorScheme(string str) {
            global::java.awt.Color[] colorarr = null;
            global::java.awt.Color color;
            global::java.awt.Color color1;
            if ((colorarr = global::com.garretra.graphics.util.ods.ColorSpec.GetColorScheme(str)) == null || this.internalChart == null) {
                return false;
            }
            this.internalChart.setMapColors(colorarr);
            if ((color = global::com.garretra.graphics.util.ods.ColorSpec.GetSchemeBackdropColor(str)) != null) {
                SetBackdropColor(color);
            }
            if ((color1 = global::com.garretra.graphics.util.ods.ColorSpec.GetSchemeBackgroundColor(str)) != null) {
                SetBackgroundColor(color1);
            }
            // Recorded only after the colors are applied, so a failed call leaves the previous
            // scheme name in place.
            this.curScheme = string.Copy(str);
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetColorSchemeName() {
            if (this.curScheme == null) {
                return null;
            }
            return string.Copy(this.curScheme);
        }

        public virtual bool SetLabelPosition(string str) {
            return false;
        }

        // Unlike the other color setters, a null color is passed straight to the renderer.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetOutlineColor(global::java.awt.Color c) {
            if (this.internalChart == null) {
                return false;
            }
            this.internalChart.setEdgeColor(c);
            return true;
        }

        // Moves c to the head of the palette. If c is already in it, the old head takes its place:
        // [red, green, blue] with blue gives [blue, green, red]. If c is absent, the old head is
        // simply overwritten.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetForegroundColor(global::java.awt.Color c) {
            global::java.awt.Color color = null;
            global::java.util.Vector vector = null;
            int i = 0;
            if (this.internalChart == null || c == null) {
                return false;
            }
            if ((vector = this.internalChart.getMapColors()) == null || vector.size() <= 0) {
                return false;
            }
            // Read before any change, so a swap puts the old head where c was.
            color = (global::java.awt.Color)vector.elementAt(0);
            if ((i = FindColorInList(vector, c)) >= 0) {
                vector.setElementAt(color, i);
            }
            vector.setElementAt(c, 0);
            this.internalChart.setMapColors(vector);
            return true;
        }

        public virtual bool SetMatchColor(bool b) {
            return false;
        }

        public virtual string GetIndependentVariable(bool b) {
            return null;
        }

        public virtual bool SetColorVariable(string str, bool b) {
            return false;
        }

        public virtual string[] GetStyles() {
            return this.styleTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::java.awt.Color GetOutlineColor() {
            if (this.internalChart == null) {
                return null;
            }
            return this.internalChart.getEdgeColor();
        }

        // The foreground color is taken to be the first palette entry, the slot SetForegroundColor
        // writes.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::java.awt.Color GetForegroundColor() {
            global::java.util.Vector vector = null;
            if (this.internalChart == null) {
                return null;
            }
            if ((vector = this.internalChart.getMapColors()) == null || vector.size() <= 0) {
                return null;
            }
            return (global::java.awt.Color)vector.elementAt(0);
        }

        public virtual bool IsGridOn() {
            return false;
        }

        public virtual string[] GetShapes() {
            return this.shapeTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetChartTypeString() {
            return string.Copy(this.chartTypeString);
        }

        // With b true the index is parsed as an integer from the part of str before its first
        // colon; Integer.parseInt throws NumberFormatException if that part is not numeric. With b
        // false the whole string is looked up as a variable name.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual int GetFullNameIndex(string str, bool b) {
            int colon = 0;
            string prefix = null;
            int index = 0;
            if (str == null) {
                return -1;
            }
            if (b) {
                if ((colon = str.IndexOf(':')) < 0) {
                    return -1;
                }
                if ((prefix = global::com.garretra.graphics.util.ods.collections.MySubString.substring(str, 0, colon - 1)) == null) {
                    return -1;
                }
                index = global::java.lang.Integer.parseInt(prefix);
            } else {
                index = GetVariableIndex(str);
            }
            return index;
        }

        // Returns a copy of the selected shape name, or null when no table is set or the index is
        // out of its range.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetShape() {
            if (this.shapeTable == null || shapeIndex < 0 || shapeIndex >= this.shapeTable.Length) {
                return null;
            }
            return string.Copy(this.shapeTable[shapeIndex]);
        }

        public virtual object GetIndependentVariableValue(bool b) {
            return null;
        }

        public virtual object[] GetSubgroupBoundedValues() {
            return null;
        }

        public virtual object[] GetDepthBoundedValues() {
            return null;
        }

        // isast must be a Text or null, because it is cast directly. A visible outline sets the
        // renderer's edge color from the line's color; a hidden outline clears it. The text's
        // foreground color goes to SetTextColor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void PreDisplaySetup(global::com.garretra.graphics.util.ods.ISASText isast) {
            global::com.garretra.graphics.util.ods.Text text;
            global::com.garretra.graphics.util.ods.ISASLine line;
            global::java.awt.Color color = null;
            text = (global::com.garretra.graphics.util.ods.Text)isast;
            if ((line = GetOutline()) != null) {
                if (line.IsVisible()) {
                    global::java.awt.Color color1 = null;
                    if ((color1 = ((global::com.garretra.graphics.util.ods.Line)line).GetJavaColor()) != null) {
                        this.internalChart.setEdgeColor(color1);
                    }
                } else {
                    // A null edge color is how the renderer is told not to draw outlines.
                    this.internalChart.setEdgeColor(null);
                }
            }
            if (text != null) {
                if ((color = text.GetJavaForeColor()) != null) {
                    SetTextColor(color);
                }
            }
        }

        // Depth 0 means a flat 2D view and 1 a 3D one. A chart with a depth variable cannot be
        // flattened: asking for 2D forces depth 1 and returns false. The base GetDepthVariable
        // returns null, so this applies only to subclasses that override it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Set2DView(bool b) {
            if (this.internalChart == null) {
                return false;
            }
            if (GetDepthVariable(false) != null && b) {
                this.internalChart.setDepth(1);
                return false;
            }
            if (b) {
                this.internalChart.setDepth(0);
            } else {
                this.internalChart.setDepth(1);
            }
            return true;
        }

        public virtual bool SetStyle(string str) {
            return false;
        }

        // Matching ignores case. A null style counts as None, "Stationary" selects stationary
        // tips, and any other text selects tracking tips.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetTipStyle(string str) {
            string style = null;
            int mode = 0;
            if (internalChart == null) {
                return false;
            }
            if (str == null) {
                style = "NONE";
            } else {
                style = str;
            }
            if (style.Equals("None", StringComparison.OrdinalIgnoreCase)) {
                mode = global::com.garretra.graphics.util.visualize.Visualization.PICK_NONE;
            } else {
                if (style.Equals("Stationary", StringComparison.OrdinalIgnoreCase)) {
                    mode = global::com.garretra.graphics.util.visualize.Visualization.PICK_STATIONARY;
                } else {
                    mode = global::com.garretra.graphics.util.visualize.Visualization.PICK_TRACKING;
                }
            }
            this.internalChart.setPickMode(mode);
            return true;
        }

        // Only a Fill's foreground color is used, and it becomes the backdrop color, which
        // SetBackdropColor applies only to a Cityscape renderer.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetWallAttributes(global::com.garretra.graphics.util.ods.ISASFill isasf) {
            global::java.awt.Color color = null;
            if (isasf == null || !(isasf is global::com.garretra.graphics.util.ods.Fill)) {
                return;
            }
            if ((color = ((global::com.garretra.graphics.util.ods.Fill)isasf).GetJavaForeColor()) != null) {
                SetBackdropColor(color);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual string GetVariableDescription(object obj) {
            global::com.garretra.graphics.util.ods.ISASDataVariable variableObject;
            if ((variableObject = GetVariableObject(obj)) == null) {
                return null;
            }
            return variableObject.GetDescription();
        }

        // The chart is picked at the point before the renderer is asked, so the scroll query sees
        // the pick result for the same coordinates.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool IsScrollableLocation(int i1, int i2) {
            if (this.internalChart == null) {
                return false;
            }
            this.internalChart.pickChart(this.channel, i1, i2);
            return this.internalChart.isScrollableLocation(this.channel, i1, i2);
        }

        public virtual bool ShowLegend(bool b) {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Get2DView() {
            if (internalChart == null) {
                return false;
            }
            if (internalChart.getDepth() == 0) {
                return true;
            }
            return false;
        }

        // b true recolors the label text style and b false the value text style, of either an axis
        // or a legend style; any other object, or a null color, changes nothing.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void SetAxisTextColor(object obj, global::java.awt.Color c, bool b) {
            global::com.garretra.graphics.util.visualize.TextStyle textStyle = null;
            if (obj == null || c == null) {
                return;
            }
            if (b) {
                if (obj is global::com.garretra.graphics.util.visualize.AxisStyle) {
                    textStyle = ((global::com.garretra.graphics.util.visualize.AxisStyle)obj).getLabelStyle();
                } else {
                    if (obj is global::com.garretra.graphics.util.visualize.LegendStyle) {
                        textStyle = ((global::com.garretra.graphics.util.visualize.LegendStyle)obj).getLabelStyle();
                    }
                }
            } else {
                if (obj is global::com.garretra.graphics.util.visualize.AxisStyle) {
                    textStyle = ((global::com.garretra.graphics.util.visualize.AxisStyle)obj).getValueStyle();
                } else {
                    if (obj is global::com.garretra.graphics.util.visualize.LegendStyle) {
                        textStyle = ((global::com.garretra.graphics.util.visualize.LegendStyle)obj).getValueStyle();
                    }
                }
            }
            if (textStyle != null) {
                textStyle.setColor(c);
            }
        }

        public virtual global::java.awt.Color GetTextColor() {
            return textColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::java.awt.Color GetBackgroundColor() {
            if (internalChart == null) {
                return null;
            }
            return internalChart.getBackgroundColor();
        }

        public virtual bool SetDepthVariable(string str, bool b) {
            return false;
        }

        public virtual bool SetDependentVariable(string str, bool b) {
            return false;
        }

        public virtual bool SetSubgroupVariable(string str, bool b) {
            return false;
        }

        public virtual string GetColorVariable(bool b) {
            return null;
        }

        // Only stores the flag, which subclasses read; this base class never sends it to the
        // renderer.
        public virtual bool SetLabelsVisible(bool b) {
            LabelsVisible = b;
            return true;
        }

        public virtual void SetReverseAxis(bool b) {
        }

        // Same pick-then-query order as IsScrollableLocation, but asks whether the point can be
        // picked.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual bool IsDrillableLocation(int i1, int i2) {
            if (this.internalChart == null) {
                return false;
            }
            this.internalChart.pickChart(this.channel, i1, i2);
            return this.internalChart.isPickableLocation(this.channel, i1, i2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual global::java.awt.Color GetBackdropColor() {
            if (internalChart == null || !(internalChart is global::com.garretra.graphics.util.visualize.Cityscape)) {
                return null;
            }
            return ((global::com.garretra.graphics.util.visualize.Cityscape)internalChart).getBackplaneColor();
        }

        public virtual global::com.garretra.graphics.util.ods.ISASLegend GetLegend() {
            return legend;
        }

        public virtual bool ShowGrid(bool b) {
            return false;
        }

        public virtual bool ShowBackdrop(bool b) {
            return false;
        }

        // The data is stored even when it is null or no renderer exists yet. Otherwise Setup
        // widens the observation limit first, the title is cleared, and the Data object is handed
        // to the renderer.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetChartData(global::com.garretra.graphics.util.ods.ISASChartData isascd) {
            this.data = isascd;
            if (this.data == null) {
                return;
            }
            if (this.internalChart == null) {
                return;
            }
            Setup();
            this.internalChart.setTitle(null);
            this.internalChart.setRectangularData((global::com.garretra.graphics.util.ods.Data)((global::com.garretra.graphics.util.ods.ChartData)this.data).GetDataObject());
        }

        public virtual bool ShowBaseline(bool b) {
            return false;
        }

        public virtual bool SetMatchOutline(bool b) {
            return false;
        }

        public virtual object GetDepthVariableValue(bool b) {
            return null;
        }

        public virtual object GetDependentVariableValue(bool b) {
            return null;
        }

        public virtual object GetSubgroupVariableValue(bool b) {
            return null;
        }

        public virtual object GetColorVariableValue(bool b) {
            return null;
        }

        public virtual global::com.garretra.graphics.util.visualize.Visualization GetInternalChart() {
            return internalChart;
        }

        public virtual object[] GetGroupBoundedValues() {
            return null;
        }

        public virtual void SetODSChartType(int i) {
            this.odsChartType = i;
        }

        public virtual bool IsBackdropOn() {
            return false;
        }

        public virtual bool SetLabelStatistic(string str) {
            return false;
        }

        public virtual void SetAxisAttributes(global::com.garretra.graphics.util.ods.ISASAxis isasa, global::com.garretra.graphics.util.ods.ISASText isast) {
        }

        public virtual object[] GetIndependentBoundedValues() {
            return null;
        }

        // Returns -1 when there is no data, no name, or no variable with that name; otherwise
        // returns that variable's count of missing values.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual long GetNumberMissingValues(string str) {
            global::com.garretra.graphics.util.ods.Data data;
            global::com.garretra.graphics.util.ods.DataVariable variable;
            long l;
            l = -1L;
            if (this.data == null || str == null) {
                return -1L;
            }
            if ((data = (global::com.garretra.graphics.util.ods.Data)((global::com.garretra.graphics.util.ods.ChartData)this.data).GetDataObject()) == null) {
                return -1L;
            }
            if ((variable = (global::com.garretra.graphics.util.ods.DataVariable)data.GetVariable(str)) != null) {
                l = variable.GetNumberMissingValues();
            }
            return l;
        }

        // The name only has to be non-null: the count returned is the data set's observation
        // total, the same for every variable.
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual long GetNumberValues(string str) {
            global::com.garretra.graphics.util.ods.Data data;
            if (this.data == null || str == null) {
                return -1L;
            }
            if ((data = (global::com.garretra.graphics.util.ods.Data)((global::com.garretra.graphics.util.ods.ChartData)this.data).GetDataObject()) == null) {
                return -1L;
            }
            return data.GetNumberObservations();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetStyle() {
            if (this.styleTable == null || styleIndex < 0 || styleIndex >= this.styleTable.Length) {
                return null;
            }
            return string.Copy(this.styleTable[styleIndex]);
        }

        public virtual string GetDependentVariable(bool b) {
            return null;
        }

        public virtual bool SetGroupVariable(string str, bool b) {
            return false;
        }

        public virtual string GetSubgroupVariable(bool b) {
            return null;
        }

        // Inverse of SetTipStyle, giving "None", "Stationary" or "Tracking"; any other pick mode
        // returns null.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string GetTipStyle() {
            string str;
            str = null;
            if (internalChart == null) {
                return null;
            }
            switch (internalChart.getPickMode()) {
                case global::com.garretra.graphics.util.visualize.Visualization.PICK_NONE: {
                    str = "None";
                    break;
                }
                case global::com.garretra.graphics.util.visualize.Visualization.PICK_STATIONARY: {
                    str = "Stationary";
                    break;
                }
                case global::com.garretra.graphics.util.visualize.Visualization.PICK_TRACKING: {
                    str = "Tracking";
                    break;
                }
            }
            return str;
        }

        // Probes the chart at the pointer location; tips appear only in the pick mode set by
        // SetTipStyle.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void SetTipLocation(int i1, int i2) {
            if (this.internalChart == null || this.channel == null) {
                return;
            }
            this.internalChart.probeChart(this.channel, i1, i2);
        }

        // c is the component the channel draws into; addNotify is called right after the channel
        // is created. The legend is given this chart, while internalChart stays null until a
        // subclass assigns it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Chart(global::java.awt.Component c, int i) {
            this.odsChartType = 0;
            this.chartType = 0;
            this.shapeIndex = -1;
            this.styleIndex = -1;
            this.chartTypeString = null;
            this.curScheme = null;
            this.shapeTable = null;
            this.styleTable = null;
            this.data = null;
            this.internalChart = null;
            this.channel = null;
            this.oldPosition = new global::java.awt.Point();
            this.textColor = null;
            this.LabelsVisible = false;
            this.StyleBy = -1;
            this.legend = null;
            this.outline = null;
            this.channel = new global::com.garretra.graphics.util.jxd.Channel(c);
            this.channel.addNotify();
            this.odsChartType = i;
            this.legend = new global::com.garretra.graphics.util.ods.Legend(this);
            this.outline = new global::com.garretra.graphics.util.ods.Line();
        }

        // Runs under this object's lock and expects a subclass to have set internalChart already.
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
        public virtual void paint(global::java.awt.Graphics g) {
            this.internalChart.showChart(this.channel, g);
        }

        // Splits str at every '|', space or comma. Each separator adds one slot, so "red,green
        // blue" gives three names and "a,,b" also gives three slots. The parts then go to the
        // array overload.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool DefineColors(string str) {
            int count = 1;
            int pos = 0;
            int piece = 0;
            string[] names = null;
            int start = 0;
            if (str == null || str.Length <= 0) {
                return false;
            }
            // The first pass counts slots so the array is sized before the second pass fills it.
            for (pos = 0; pos < str.Length; pos += 1) {
                if (str[pos] == '|' || str[pos] == ' ' || str[pos] == ',') {
                    count += 1;
                }
            }
            names = new string[count];
            start = 0;
            piece = 0;
            for (pos = 0; pos < str.Length; pos += 1) {
                if (str[pos] == '|' || str[pos] == ' ' || str[pos] == ',') {
                    names[piece] = global::com.garretra.graphics.util.ods.collections.MySubString.substring(str, start, pos - 1);
                    piece += 1;
                    start = pos + 1;
                }
            }
            // The text after the last separator becomes the final slot; -1 is passed to
            // MySubString.substring as the end argument.
            names[piece] = global::com.garretra.graphics.util.ods.collections.MySubString.substring(str, start, -1);
            return DefineColors(names);
        }

        public virtual bool IsLegendVisible() {
            return false;
        }

        // Looks str up in the shared StyleByTable; a negative result means it was not found, and
        // StyleBy keeps its previous value.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetStyleBy(string str) {
            int i = global::com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str, global::com.garretra.graphics.util.ods.ISASChart.__Fields.StyleByTable, -1, true);
            if (i < 0) {
                return false;
            }
            StyleBy = i;
            return true;
        }

        public virtual bool SetIndependentVariable(string str, bool b) {
            return false;
        }

        public virtual string GetGroupVariable(bool b) {
            return null;
        }

        // The position is recorded even without a renderer, so a later doScroll measures from this
        // point.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void startScroll(int i1, int i2) {
            this.oldPosition.move(i1, i2);
            if (this.internalChart == null || this.channel == null) {
                return;
            }
            this.internalChart.beginScrolling(this.channel, i1, i2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void doScroll(int i1, int i2) {
            if (this.internalChart == null || this.channel == null) {
                return;
            }
            // The renderer gets both the new and the previous pointer position, and the new one
            // becomes the previous position for the next call.
            this.internalChart.doScrolling(this.channel, i1, i2, this.oldPosition.x, this.oldPosition.y);
            this.oldPosition.move(i1, i2);
        }

        public virtual bool SetShape(string str) {
            return false;
        }

        public virtual global::com.garretra.graphics.util.ods.ChartData GetChartData() {
            return (global::com.garretra.graphics.util.ods.ChartData)data;
        }

        public virtual object GetGroupVariableValue(bool b) {
            return null;
        }

        // Sets the channel viewport to the new size at origin (0, 0), then rebuilds the model and
        // chart for it.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ResizeChart(int i1, int i2) {
            if (this.channel == null) {
                return;
            }
            this.channel.glViewport(0, 0, i1, i2);
            Build();
        }

        public virtual int GetChartType() {
            return this.chartType;
        }

    }
}
