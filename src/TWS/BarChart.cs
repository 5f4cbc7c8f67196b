/*
 * Wraps a horizontal or vertical segmented-bar object held in internalChart and exposes it through
 * the ISASBarChart interface by translating variable names, styles, shapes, statistics and axis
 * colors into calls on that object. Variables are stored on the bar object as a 1-based index,
 * where 0 or less means unset. They are read back through GetVariableName with the index minus
 * one, and written with GetFullNameIndex plus one. The orientation flag decides whether the
 * category variable lives in the row slot (horizontal) or the column slot (vertical). A vertical
 * chart can also use the row slot as a depth axis, and setting depth clears the group variable,
 * while setting a group clears depth. Setup reads variable roles from ChartData and fills these
 * slots in a fixed order, and SetStyle rebuilds the bar object when the orientation changes.
 */
using java.awt;
using com.garretra.graphics.util.ods;
using com.garretra.graphics.util.ods.collections;
using com.garretra.graphics.util.visualize;
using ikvm.@internal;
using ikvm.extensions;
using IKVM.Attributes;
using HorizontalSegmentedBar=com.garretra.graphics.util.visualize.HorizontalSegmentedBar;
using Integer=java.lang.Integer;
using ISASAxis=com.garretra.graphics.util.ods.ISASAxis;
using ISASBarChart=com.garretra.graphics.util.ods.ISASBarChart;
using ISASData=com.garretra.graphics.util.ods.ISASData;
using ISASFill=com.garretra.graphics.util.ods.ISASFill;
using ISASLine=com.garretra.graphics.util.ods.ISASLine;
using ISASText=com.garretra.graphics.util.ods.ISASText;
using ISASUnit=com.garretra.graphics.util.ods.ISASUnit;
using VerticalSegmentedBar=com.garretra.graphics.util.visualize.VerticalSegmentedBar;

namespace TWS {
    [Implements(new[] {"com.garretra.graphics.util.ods.ISASBarChart"})]
    public class BarChart : Chart, ISASBarChart {
        // True when internalChart is a HorizontalSegmentedBar and the category variable sits in
        // the row slot; false when it sits in the column slot and the row slot is free for a depth
        // variable.
        protected internal bool chartHorizontal;

        // Style names whose positions match styleIndex: 0 is Horizontal and 1 is Vertical, as the
        // constructor and SetStyle keep them.
        protected internal string[] barStyles;

        // Shape names searched by SetShape with binarylookup; the constructor also hands this
        // array to the base class as shapeTable.
        protected internal string[] barShapes;

        protected internal int BarShape;

        // Returned as the same instance on every GetErrorBarFill call, so a caller's changes to it
        // stay on this chart.
        protected internal Fill errorBarFill;

        protected internal Fill fill;

        public virtual bool SetBarShape(string str) {
            // Delegates to SetShape, so the same rules apply: the name must be in barShapes and
            // must map to one of the six geometry types.
            return SetShape(str);
        }

        public virtual ISASUnit GetBarWidth() {
            // A new Unit is built on each call and not stored, so changes made to the returned
            // object do not reach this chart.
            return new Unit();
        }

        public virtual ISASLine GetJoinLine() {
            // Like GetBarWidth, this returns a fresh Line that the chart never keeps.
            return new Line();
        }

        public virtual bool SetErrorBarConfidenceLimits(double d) {
            // Always returns false and ignores the value, which reports the setting as unsupported
            // without changing any state.
            return false;
        }

        public virtual ISASFill GetErrorBarFill() {
            return errorBarFill;
        }

        public virtual bool SetErrorBarShape(string str) {
            return false;
        }

        public virtual ISASFill GetFill() {
            return fill;
        }

        public virtual bool SetCalculatePctByGroup(bool b) {
            return false;
        }

        public virtual bool SetIncludeZeroHeightBars(bool b) {
            return false;
        }

        // Requires the bar object and a name found in barShapes. For example, "Block" is found,
        // stores its table position in shapeIndex and sets BOX_GEOMETRY_TYPE.
        public override bool SetShape(string str) {
            if (internalChart == null) {
                return false;
            }
            var i = Lookup.binarylookup(str, barShapes, -1, true);
            if (i < 0) {
                return false;
            }
            // shapeIndex is written before the geometry is mapped, so a name present in the table
            // but not among the six below still changes shapeIndex even though the method returns
            // false.
            shapeIndex = i;
            if (str.equalsIgnoreCase("Block")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.BOX_GEOMETRY_TYPE);
            } else if (str.equalsIgnoreCase("Cylinder")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.CYLINDER_GEOMETRY_TYPE);
            } else if (str.equalsIgnoreCase("Hexagon")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.HEXAGON_GEOMETRY_TYPE);
            } else if (str.equalsIgnoreCase("Pentagon")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.PENTAGON_GEOMETRY_TYPE);
            } else if (str.equalsIgnoreCase("Prism")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.PRISM_GEOMETRY_TYPE);
            } else if (str.equalsIgnoreCase("Star")) {
                ((SegmentedBar)internalChart).setGeometryType(Bar.STAR_GEOMETRY_TYPE);
            } else {
                return false;
            }
            return true;
        }

        // Depth exists only on vertical charts, because on a horizontal chart the row slot holds
        // the category variable. The row variable's 1-based index is converted back, so index 3
        // yields the name of variable 2.
        public override string GetDepthVariable(bool b) {
            if ((internalChart == null) || chartHorizontal) {
                return null;
            }
            var independentVariable = ((SegmentedBar)internalChart).getRowVariable();
            if (independentVariable == null) {
                return null;
            }
            var index = independentVariable.getIndex();
            if (index <= 0) {
                return null;
            }
            return GetVariableName(new Integer(index - 1), b);
        }

        public override string GetIndependentVariable(bool b) {
            if (internalChart == null) {
                return null;
            }
            // The category variable is the row variable on horizontal charts and the column
            // variable on vertical ones; SetIndependentVariable, SetReverseAxis and
            // SetAxisAttributes follow the same choice.
            IndependentVariable indepVar = null;
            if (chartHorizontal) {
                indepVar = ((SegmentedBar)internalChart).getRowVariable();
            } else {
                indepVar = ((SegmentedBar)internalChart).getColumnVariable();
            }
            if (indepVar == null) {
                return null;
            }
            var num = indepVar.getIndex();
            if (num <= 0) {
                return null;
            }
            return GetVariableName(new Integer(num - 1), b);
        }

        public override string GetGroupVariable(bool b) {
            if (internalChart == null) {
                return null;
            }
            IndependentVariable groupVariable = ((SegmentedBar)internalChart).getGroupVariable();
            if (groupVariable == null) {
                return null;
            }
            // An index of 0 or below means the slot exists but no variable is assigned, and it
            // reports as null just like a missing slot.
            var num = groupVariable.getIndex();
            if (num <= 0) {
                return null;
            }
            return GetVariableName(new Integer(num - 1), b);
        }

        public override string GetDependentVariable(bool b) {
            if (internalChart == null) {
                return null;
            }
            // The response variable is the bar height, the only slot that uses DependentVariable
            // rather than IndependentVariable.
            DependentVariable heightVariable = ((SegmentedBar)internalChart).getHeightVariable();
            if (heightVariable == null) {
                return null;
            }
            var num = heightVariable.getIndex();
            if (num <= 0) {
                return null;
            }
            return GetVariableName(new Integer(num - 1), b);
        }

        public override bool SetDepthVariable(string str, bool b) {
            // Horizontal charts reject depth and return false, which also keeps SetGroupVariable's
            // call to clear depth from wiping the row slot that holds their category variable.
            if ((internalChart == null) || chartHorizontal) {
                return false;
            }
            var fullNameIndex = GetFullNameIndex(str, b);
            // A name that GetFullNameIndex cannot resolve clears the depth slot, and the method
            // still returns true.
            if (fullNameIndex < 0) {
                ((SegmentedBar)internalChart).setRowVariable(null);
            } else {
                var independentVariable = ((SegmentedBar)internalChart).getRowVariable();
                if (independentVariable == null) {
                    independentVariable = new IndependentVariable();
                    if (independentVariable != null) {
                        ((SegmentedBar)internalChart).setRowVariable(independentVariable);
                    }
                }
                if (independentVariable != null) {
                    // Group and depth are kept exclusive: the group slot is cleared before depth
                    // is assigned, which mirrors SetGroupVariable clearing depth.
                    SetGroupVariable(null, false);
                    // Stored as index plus one because 0 is the unset value on the bar object; for
                    // example, variable 0 is stored as 1.
                    independentVariable.setIndex(fullNameIndex + 1);
                    independentVariable.setUserLabel(
                        GetVariableDescription(Integer.valueOf(fullNameIndex)));
                    // Once a depth axis exists, the chart is taken out of the 2D view.
                    Set2DView(false);
                }
            }
            return true;
        }

        public override bool ShowLegend(bool b) {
            // The base legend state is updated first, even when there is no bar object and the
            // method goes on to return false.
            base.ShowLegend(b);
            if (internalChart == null) {
                return false;
            }
            // Legend visibility is controlled through the segment legend, the same style that
            // IsLegendVisible reads.
            var discreteColorLegendStyle = ((SegmentedBar)internalChart).getSegmentLegendStyle();
            if (discreteColorLegendStyle == null) {
                return false;
            }
            discreteColorLegendStyle.setVisible(b);
            return true;
        }

        public BarChart(Component c, int i, bool b) : base(c, i) {
            // These defaults run before the parameter b overrides chartHorizontal, so every field
            // is set before the bar object is chosen.
            chartHorizontal = false;
            barStyles = new[] {"Horizontal", "Vertical"};
            barShapes = ISASBarChart.__Fields.ShapeTable;
            BarShape = 1;
            errorBarFill = new Fill();
            fill = new Fill();
            chartHorizontal = b;
            if (chartHorizontal) {
                // styleIndex is kept equal to the position of the matching name in barStyles.
                internalChart = new HorizontalSegmentedBar();
                styleIndex = 0;
            } else {
                internalChart = new VerticalSegmentedBar();
                styleIndex = 1;
            }
            chartType = SegmentedBarType;
            chartTypeString = "Bar";
            // The shape and style tables are handed to the base class so that its lookups use the
            // bar-specific names.
            shapeTable = barShapes;
            styleTable = barStyles;
            // Syncs the segment legend with the visibility the base legend already has.
            if (legend != null) {
                ShowLegend(legend.IsVisible());
            }
        }

        public override string GetSubgroupVariable(bool b) {
            if (internalChart == null) {
                return null;
            }
            // The subgroup is held in the segment slot, which splits each bar into colored
            // segments.
            IndependentVariable segmentVariable = ((SegmentedBar)internalChart).getSegmentVariable();
            if (segmentVariable == null) {
                return null;
            }
            var num = segmentVariable.getIndex();
            if (num <= 0) {
                return null;
            }
            return GetVariableName(new Integer(num - 1), b);
        }

        public override bool SetSubgroupVariable(string str, bool b) {
            if (internalChart == null) {
                return false;
            }
            var fullNameIndex = GetFullNameIndex(str, b);
            // Unlike group and depth, the subgroup is set without clearing any other slot; an
            // unresolved name clears the segment slot.
            if (fullNameIndex < 0) {
                ((SegmentedBar)internalChart).setSegmentVariable(null);
            } else {
                var independentVariable = ((SegmentedBar)internalChart).getSegmentVariable();
                if (independentVariable == null) {
                    independentVariable = new IndependentVariable();
                    if (independentVariable != null) {
                        ((SegmentedBar)internalChart).setSegmentVariable(independentVariable);
                    }
                }
                if (independentVariable != null) {
                    independentVariable.setIndex(fullNameIndex + 1);
                    independentVariable.setUserLabel(
                        GetVariableDescription(Integer.valueOf(fullNameIndex)));
                }
            }
            return true;
        }

        // Reversal is applied as a sort mode on the category variable; when no category slot
        // exists, nothing happens.
        public override void SetReverseAxis(bool b) {
            if (internalChart == null) {
                return;
            }
            IndependentVariable independentVariable = null;
            if (chartHorizontal) {
                independentVariable = ((SegmentedBar)internalChart).getRowVariable();
            } else {
                independentVariable = ((SegmentedBar)internalChart).getColumnVariable();
            }
            if (independentVariable != null) {
                if (!b) {
                    independentVariable.setSort(IndependentVariable.NONE_SORT);
                } else {
                    independentVariable.setSort(IndependentVariable.REVERSE_SORT);
                }
            }
        }

        public override bool SetIndependentVariable(string str, bool b) {
            if (internalChart == null) {
                return false;
            }
            var fullNameIndex = GetFullNameIndex(str, b);
            if (fullNameIndex < 0) {
                // An unresolved name clears whichever slot holds the category for the current
                // orientation.
                if (chartHorizontal) {
                    ((SegmentedBar)internalChart).setRowVariable(null);
                } else {
                    ((SegmentedBar)internalChart).setColumnVariable(null);
                }
            } else {
                var independentVariable = chartHorizontal
                                                  ? ((SegmentedBar)internalChart).getRowVariable()
                                                  : ((SegmentedBar)internalChart).getColumnVariable();
                if (independentVariable == null) {
                    // A newly created slot is attached to the bar object before its index is set,
                    // so the chart sees the change.
                    independentVariable = new IndependentVariable();
                    if (chartHorizontal) ((SegmentedBar)internalChart).setRowVariable(independentVariable);
                    else ((SegmentedBar)internalChart).setColumnVariable(independentVariable);
                }
                if (independentVariable != null) {
                    independentVariable.setIndex(fullNameIndex + 1);
                    independentVariable.setUserLabel(
                        GetVariableDescription(Integer.valueOf(fullNameIndex)));
                    // After the category is assigned, its sort is reset from the data object's
                    // reverse-order setting, so a newly created slot follows the current data
                    // order.
                    var chartData = (ChartData)data;
                    if (chartData != null) {
                        var dataObject = (Data)chartData.GetDataObject();
                        if (dataObject != null) {
                            SetReverseAxis(dataObject.GetReverseDataOrder());
                        }
                    }
                }
            }
            return true;
        }

        public override bool SetDependentVariable(string str, bool b) {
            if (internalChart == null) {
                return false;
            }
            var fullNameIndex = GetFullNameIndex(str, b);
            // An unresolved name clears the height slot, which leaves SetStatistic returning false
            // until a response variable is set again.
            if (fullNameIndex < 0) {
                ((SegmentedBar)internalChart).setHeightVariable(null);
            } else {
                var dependentVariable = ((SegmentedBar)internalChart).getHeightVariable();
                if (dependentVariable == null) {
                    // The height slot must exist before SetStatistic is called below, because
                    // SetStatistic returns false without one.
                    dependentVariable = new DependentVariable();
                    ((SegmentedBar)internalChart).setHeightVariable(dependentVariable);
                }
                if (dependentVariable != null) {
                    dependentVariable.setIndex(fullNameIndex + 1);
                    dependentVariable.setUserLabel(
                        GetVariableDescription(Integer.valueOf(fullNameIndex)));
                    // The statistic recorded on the data variable is copied to the height slot, so
                    // the bars are aggregated by that variable's statistic.
                    var dataVariable = (DataVariable)GetVariableObject(Integer.valueOf(fullNameIndex));
                    if (dataVariable != null) {
                        SetStatistic(dataVariable.GetStatistic());
                    }
                }
            }
            return true;
        }

        public override bool SetGroupVariable(string str, bool b) {
            if (internalChart == null) {
                return false;
            }
            var fullNameIndex = GetFullNameIndex(str, b);
            if (fullNameIndex < 0) {
                ((SegmentedBar)internalChart).setGroupVariable(null);
            } else if (GetNumberMissingValues(str) >= GetNumberValues(str)) {
                ((SegmentedBar)internalChart).setGroupVariable(null);
            } else {
                var independentVariable = ((SegmentedBar)internalChart).getGroupVariable();
                if (independentVariable == null) {
                    independentVariable = new IndependentVariable();
                    if (independentVariable != null) {
                        ((SegmentedBar)internalChart).setGroupVariable(independentVariable);
                    }
                }
                if (independentVariable != null) {
                    // Clears depth so that group and depth never coexist; on horizontal charts
                    // this call returns false and leaves the row slot alone.
                    SetDepthVariable(null, false);
                    independentVariable.setIndex(fullNameIndex + 1);
                    independentVariable.setUserLabel(
                        GetVariableDescription(Integer.valueOf(fullNameIndex)));
                }
            }
            return true;
        }

        // Maps statistic names onto the height variable and returns false only when there is no
        // bar object or no height slot.
        public override bool SetStatistic(string str) {
            if (internalChart == null) {
                return false;
            }
            var segmentedBar = (SegmentedBar)internalChart;
            var dependentVariable = segmentedBar.getHeightVariable();
            if (dependentVariable == null) {
                return false;
            }
            if ((str == null) || str.equalsIgnoreCase("NoStatistic")) {
                dependentVariable.setStatistic(DependentVariable.NONE_STATISTIC);
            } else if (str.equalsIgnoreCase("Sum") || str.equalsIgnoreCase("Frequency") ||
                       str.equalsIgnoreCase("Percentage")) {
                dependentVariable.setStatistic(DependentVariable.SUM_STATISTIC);
            } else if (str.equalsIgnoreCase("Mean")) {
                dependentVariable.setStatistic(DependentVariable.MEAN_STATISTIC);
            } else if (str.equalsIgnoreCase("CumulativePercentage") ||
                       str.equalsIgnoreCase("CumulativeFrequency")) {
                dependentVariable.setStatistic(DependentVariable.CUMULATIVE_SUM_STATISTIC);
            }
            return true;
        }

        public override bool ShowGrid(bool b) {
            if (internalChart == null) {
                return false;
            }
            AxisStyle axisStyle = null;
            // Grid and backplane calls use the bar object through its Cityscape type rather than
            // SegmentedBar.
            var cityscape = (Cityscape)internalChart;
            GridStyle gridStyle = null;
            // The height, column and row axes are toggled in turn; missing axis styles or grids
            // are skipped, and the method still returns true.
            axisStyle = cityscape.getHeightLegendStyle();
            if (axisStyle != null) {
                gridStyle = axisStyle.getGrid();
                if (gridStyle != null) {
                    gridStyle.setVisible(b);
                }
            }
            axisStyle = cityscape.getColumnLegendStyle();
            if (axisStyle != null) {
                gridStyle = axisStyle.getGrid();
                if (gridStyle != null) {
                    gridStyle.setVisible(b);
                }
            }
            axisStyle = cityscape.getRowLegendStyle();
            if (axisStyle != null) {
                gridStyle = axisStyle.getGrid();
                if (gridStyle != null) {
                    gridStyle.setVisible(b);
                }
            }
            return true;
        }

        public override bool ShowBackdrop(bool b) {
            if (internalChart == null) {
                return false;
            }
            ((Cityscape)internalChart).setBackplaneVisible(b);
            return true;
        }

        public override object GetDepthVariableValue(bool b) {
            // On horizontal charts the row holds the category, so there is no depth value to
            // report and null is returned.
            if ((internalChart == null) || chartHorizontal) {
                return null;
            }
            object obj;
            // The flag chooses between getClickedRow(true) and getClickedRowValue() on the bar
            // object.
            if (b) {
                obj = ((SegmentedBar)internalChart).getClickedRow(true);
            } else {
                obj = ((SegmentedBar)internalChart).getClickedRowValue();
            }
            return obj;
        }

        public override object GetDependentVariableValue(bool b) {
            if (internalChart == null) {
                return null;
            }
            object obj;
            if (b) {
                obj = ((SegmentedBar)internalChart).getClickedHeight(true);
            } else {
                obj = ((SegmentedBar)internalChart).getClickedHeightValue();
            }
            return obj;
        }

        public override object GetSubgroupVariableValue(bool b) {
            object obj;
            if (b) {
                // Reads the clicked segment, the slot that SetSubgroupVariable fills.
                obj = ((SegmentedBar)internalChart).getClickedSegment(true);
            } else {
                obj = ((SegmentedBar)internalChart).getClickedSegmentValue();
            }
            return obj;
        }

        public override bool SetTextColor(Color c) {
            AxisStyle ax = null;
            // The color is stored on the chart before any axis is changed.
            textColor = c;
            AxisStyle axisStyle = null;
            // The category axis is colored for both values and label. In SetAxisAttributes the
            // false flag is paired with the axis values text and true with the label text.
            if (chartHorizontal) {
                axisStyle = ((SegmentedBar)internalChart).getRowLegendStyle();
            } else {
                axisStyle = ((SegmentedBar)internalChart).getColumnLegendStyle();
                // On a vertical chart the row axis is colored only while a depth variable is
                // assigned to it.
                if (GetDepthVariable(false) != null) {
                    ax = ((SegmentedBar)internalChart).getRowLegendStyle();
                }
            }
            if (axisStyle != null) {
                SetAxisTextColor(axisStyle, c, false);
                SetAxisTextColor(axisStyle, c, true);
            }
            if (ax != null) {
                SetAxisTextColor(ax, c, false);
                SetAxisTextColor(ax, c, true);
            }
            axisStyle = ((SegmentedBar)internalChart).getGroupLegendStyle();
            if (axisStyle != null) {
                // The group axis receives only the true call, the one SetAxisAttributes pairs with
                // label text.
                SetAxisTextColor(axisStyle, c, true);
            }
            axisStyle = ((SegmentedBar)internalChart).getHeightLegendStyle();
            if (axisStyle != null) {
                SetAxisTextColor(axisStyle, c, false);
                SetAxisTextColor(axisStyle, c, true);
            }
            return true;
        }

        public override object[] GetGroupBoundedValues() {
            if (internalChart != null) {
                return ((SegmentedBar)internalChart).getPickedGroupValues(false);
            }
            return null;
        }

        public override bool IsBackdropOn() {
            if (internalChart == null) {
                return false;
            }
            return ((Cityscape)internalChart).isBackplaneVisible();
        }

        public override bool IsGridOn() {
            if (internalChart == null) {
                return false;
            }
            var heightLegendStyle = ((Cityscape)internalChart).getHeightLegendStyle();
            if (heightLegendStyle != null) {
                var grid = heightLegendStyle.getGrid();
                if (grid != null) {
                    return grid.getVisible();
                }
            }
            return false;
        }

        public override void SetAxisAttributes(ISASAxis isasa, ISASText isast) {
            Color color1 = null;
            Color color2 = null;
            string str1;
            // A null axis gives an empty role, which matches neither "Category" nor "Response", so
            // nothing is changed.
            if (isasa == null) {
                str1 = "";
            } else {
                str1 = ((com.garretra.graphics.util.ods.Axis)isasa).GetRole();
            }
            if (isast != null) {
                // color1 is the fallback color for any part of the axis whose own text gives no
                // foreground color.
                color1 = ((Text)isast).GetJavaForeColor();
            }
            AxisStyle style = null;
            Text ztext;
            // The Category role covers the orientation's category axis, and it is applied only
            // while a category variable is assigned.
            if ((GetIndependentVariable(false) != null) && str1.equalsIgnoreCase("Category")) {
                if (chartHorizontal) {
                    style = ((SegmentedBar)internalChart).getRowLegendStyle();
                } else {
                    style = ((SegmentedBar)internalChart).getColumnLegendStyle();
                }
                if (style != null) {
                    if ((ztext = (Text)isasa.GetValues()) != null) {
                        color2 = ztext.GetJavaForeColor();
                    }
                    if (color2 == null) {
                        color2 = color1;
                    }
                    SetAxisTextColor(style, color2, false);
                    // color2 is reset after each part so that one part's color never carries into
                    // the next part's fallback test.
                    color2 = null;
                    if ((ztext = (Text)isasa.GetLabel()) != null) {
                        color2 = ztext.GetJavaForeColor();
                    }
                    if (color2 == null) {
                        color2 = color1;
                    }
                    SetAxisTextColor(style, color2, true);
                    color2 = null;
                }
            }
            // The Category role also colors the group axis labels, but only while a group variable
            // is set.
            if ((GetGroupVariable(false) != null) && str1.equalsIgnoreCase("Category")) {
                style = ((SegmentedBar)internalChart).getGroupLegendStyle();
                if (style != null) {
                    if ((ztext = (Text)isasa.GetGroupValues()) != null) {
                        color2 = ztext.GetJavaForeColor();
                    }
                    if (color2 == null) {
                        color2 = color1;
                    }
                    SetAxisTextColor(style, color2, true);
                    color2 = null;
                }
            }
            // The Response role colors the height axis, using the axis value text for values and
            // the label text for the label.
            if ((GetDependentVariable(false) != null) && str1.equalsIgnoreCase("Response")) {
                style = ((SegmentedBar)internalChart).getHeightLegendStyle();
                if (style != null) {
                    if ((ztext = (Text)isasa.GetValues()) != null) {
                        color2 = ztext.GetJavaForeColor();
                    }
                    if (color2 == null) {
                        color2 = color1;
                    }
                    SetAxisTextColor(style, color2, false);
                    color2 = null;
                    if ((ztext = (Text)isasa.GetLabel()) != null) {
                        color2 = ztext.GetJavaForeColor();
                    }
                    if (color2 == null) {
                        color2 = color1;
                    }
                    SetAxisTextColor(style, color2, true);
                }
            }
        }

        public override object[] GetIndependentBoundedValues() {
            if (internalChart != null) {
                // Picked values come from whichever slot holds the category for the current
                // orientation.
                if (chartHorizontal) {
                    return ((SegmentedBar)internalChart).getPickedRowValues(false);
                }
                return ((SegmentedBar)internalChart).getPickedColumnValues(false);
            }
            return null;
        }

        public override object GetIndependentVariableValue(bool b) {
            if (internalChart == null) {
                return null;
            }
            object obj;
            if (chartHorizontal) {
                if (b) {
                    obj = ((SegmentedBar)internalChart).getClickedRow(true);
                } else {
                    obj = ((SegmentedBar)internalChart).getClickedRowValue();
                }
            } else if (b) {
                obj = ((SegmentedBar)internalChart).getClickedColumn(true);
            } else {
                obj = ((SegmentedBar)internalChart).getClickedColumnValue();
            }
            return obj;
        }

        public override bool IsLegendVisible() {
            if (internalChart == null) {
                return false;
            }
            var discreteColorLegendStyle = ((SegmentedBar)internalChart).getSegmentLegendStyle();
            if (discreteColorLegendStyle == null) {
                return false;
            }
            return discreteColorLegendStyle.getVisible();
        }

        // The base class must accept the style first; then, depending on StyleBy, a color scheme
        // or a subgroup is derived from the variables already assigned.
        public override bool SetStyleBy(string str) {
            if (!base.SetStyleBy(str)) {
                return false;
            }
            var independentVariable = GetIndependentVariable(true);
            var groupVariable = GetGroupVariable(true);
            var subgroupVariable = GetSubgroupVariable(true);
            switch (StyleBy) {
                case ISASChart.__Fields.StyleByChart:
                    if (groupVariable != null) {
                        // With a group present, styling by chart applies a single "blue" color
                        // definition.
                        DefineColors("blue");
                    }
                    break;
                case ISASChart.__Fields.StyleByCategory:
                    // Styling by category reuses the category variable as the subgroup, so each
                    // category gets its own segment color. An existing subgroup is kept.
                    if (subgroupVariable == null) {
                        SetSubgroupVariable(independentVariable, true);
                    }
                    break;
                case ISASChart.__Fields.StyleByGroup:
                    // Styling by group reuses the group variable as the subgroup, again only when
                    // no subgroup is already set.
                    if (subgroupVariable == null) {
                        SetSubgroupVariable(groupVariable, true);
                    }
                    break;
            }
            return true;
        }

        public override object[] GetDepthBoundedValues() {
            if (internalChart != null) {
                // Depth values are read from the row slot without checking orientation, so on a
                // horizontal chart this returns the category picks.
                return ((SegmentedBar)internalChart).getPickedRowValues(false);
            }
            return null;
        }

        public override object[] GetSubgroupBoundedValues() {
            if (internalChart != null) {
                return ((SegmentedBar)internalChart).getPickedSegmentValues(false);
            }
            return null;
        }

        // Runs the base setup first, then needs ChartData with a data object and a bar object.
        // Roles are applied in this order: IndependentX, IndependentY, Dependent, Subgroup and
        // Group, with Block as the default shape.
        protected internal override bool Setup() {
            Integer integer = null;
            base.Setup();
            if ((data == null) || !(data is ChartData) || (internalChart == null)) {
                return false;
            }
            var chartData = (ChartData)data;
            ISASData dataObject = chartData.GetDataObject();
            if (dataObject == null) {
                return false;
            }
            SetShape("Block");
            IndependentVariable independentVariable;

            // Role lookups return 0-based Integer indexes; the category goes through
            // SetIndependentVariable, which also reapplies the data order.
            Integer varRaw = (Integer)chartData.GetVariableByRole("IndependentX", 1, true);
            if ((varRaw != null)) {
                SetIndependentVariable(GetVariableName(varRaw, true), true);
            }


            // IndependentY is written straight into the existing row slot rather than through
            // SetDepthVariable, so no group is cleared and the 2D view is not changed here. The
            // index is kept in integer for the subgroup fallback.
            Integer varRaw2 = (Integer)chartData.GetVariableByRole("IndependentY", 1, true);
            if ((varRaw2 != null)) {
                integer = varRaw2;
                independentVariable = ((SegmentedBar)internalChart).getRowVariable();
                independentVariable.setIndex(varRaw2.intValue() + 1);
                independentVariable.setUserLabel(GetVariableDescription(varRaw2));
            }


            // Going through SetDependentVariable also copies the variable's statistic onto the
            // height slot.
            Integer varRaw3 = (Integer)chartData.GetVariableByRole("Dependent", 1, true);
            if ((varRaw3 != null)) {
                SetDependentVariable(GetVariableName(varRaw3, true), true);
            }

            Integer varRaw4 = (Integer)chartData.GetVariableByRole("Subgroup", 1, true);
            if ((varRaw4 != null)) {
                independentVariable = ((SegmentedBar)internalChart).getSegmentVariable();
                independentVariable.setIndex(varRaw4.intValue() + 1);
                independentVariable.setUserLabel(GetVariableDescription(varRaw4));
            } else if ((StyleBy == ISASChart.__Fields.StyleByCategory) && (integer != null)) {
                independentVariable = ((SegmentedBar)internalChart).getSegmentVariable();
                independentVariable.setIndex(integer.intValue() + 1);
                independentVariable.setUserLabel(GetVariableDescription(integer));
            } else {
                ((SegmentedBar)internalChart).setSegmentVariable(null);
            }

            // Group is applied last, and SetGroupVariable clears depth, so on a vertical chart a
            // Group role removes the row variable set from IndependentY above.
            Integer varRaw5 = (Integer)chartData.GetVariableByRole("Group", 1, true);
            if ((varRaw5 != null)) {
                SetGroupVariable(GetVariableName(varRaw5, true), true);
            }
            return true;
        }

        public override bool SetStyle(string str) {
            if (internalChart == null) {
                return false;
            }
            IndependentVariable independentVariable;
            // Switching orientation builds a new bar object from the current one and moves the
            // category variable across. For example, going from horizontal to "Vertical" moves the
            // row variable to the column slot and leaves the row slot empty, so there is no depth.
            if (str.equalsIgnoreCase("Vertical") && chartHorizontal) {
                independentVariable = ((SegmentedBar)internalChart).getRowVariable();
                internalChart = new VerticalSegmentedBar((SegmentedBar)internalChart);
                ((SegmentedBar)internalChart).setRowVariable(null);
                ((SegmentedBar)internalChart).setColumnVariable(independentVariable);
                chartHorizontal = false;
                styleIndex = 1;
            } else if (str.equalsIgnoreCase("Horizontal") && !chartHorizontal) {
                independentVariable = ((SegmentedBar)internalChart).getColumnVariable();
                internalChart = new HorizontalSegmentedBar((SegmentedBar)internalChart);
                ((SegmentedBar)internalChart).setColumnVariable(null);
                ((SegmentedBar)internalChart).setRowVariable(independentVariable);
                chartHorizontal = true;
                styleIndex = 0;
            } else {
                // Asking for the current orientation, or for an unknown name, returns false and
                // changes nothing.
                return false;
            }
            return true;
        }

        public override object GetGroupVariableValue(bool b) {
            object obj;
            if (b) {
                // Reads the clicked group; the flag chooses between getClickedGroup(true) and
                // getClickedGroupValue().
                obj = ((SegmentedBar)internalChart).getClickedGroup(true);
            } else {
                obj = ((SegmentedBar)internalChart).getClickedGroupValue();
            }
            return obj;
        }

        // Defaults to a vertical chart; the integer is passed on to the base constructor
        // unchanged.
        public BarChart(Component c, int i) : this(c, i, false) {
        }

        // Vertical chart with 0 passed to the base constructor.
        public BarChart(Component c) : this(c, 0, false) {
        }
    }
}
