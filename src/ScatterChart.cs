/*
 * Connects a generic chart interface to a Scatter renderer held in internalChart. Setters and
 * getters translate variable names, style names and shape names into the renderer's variables,
 * marker type, join type and legend objects. The renderer stores each variable with a one-based
 * index: setters add one to the zero-based name index, and getters treat zero or less as unset and
 * subtract one. Setup reads role assignments from ChartData and routes them to the column, row,
 * group, height and colour variables, where a subgroup and a colour variable exclude each other.
 * Every interpolation overload ends up in SetStyle, which turns a style name into a join type.
 */
using com.garretra.graphics.util.ods;
using com.garretra.graphics.util.ods.collections;
using com.garretra.graphics.util.visualize;
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;

[Implements(new string[] { "com.garretra.graphics.util.ods.ISASScatterChart" })]
public class ScatterChart : Chart, ISASScatterChart, ISASChart
{
    // Line, needle, marker and area objects are created once per chart and returned by GetLine,
    // GetNeedle, GetMarker and GetArea. PreDisplaySetup reads the marker's symbol back to choose
    // the renderer's marker shape.
    protected internal Line line = new Line();
    protected internal Line needle = new Line();
    protected internal Marker marker = new Marker();

    // Style names that styleIndex points into. SetStyle maps position 0 to no joining and
    // positions 1 to 6 to a line join, so the order of this table decides how each name renders.
    protected internal string[] scatterStyles = ISASScatterChart.__Fields.JoinTable;

    // The names are in alphabetical order, which the binary lookup in SetShape depends on.
    // shapeIndex is a position in this array.
    protected internal string[] scatterShapes = new string[] { "Box", "Circle", "Cross", "None", "Sphere" };

    protected internal Fill area = new Fill();

    // The base constructor runs first. Then the Scatter renderer is installed, the inherited shape
    // and style tables are pointed at the scatter tables, and both indices are reset to the first
    // entry.
    public ScatterChart(java.awt.Component component, int i)
        : base(component, i)
    {
        internalChart = new Scatter();
        chartType = ScatterType;
        shapeTable = scatterShapes;
        styleTable = scatterStyles;
        shapeIndex = 0;
        styleIndex = 0;
        chartTypeString = "Scatter";
    }

    // Interpolation exists here only as a style name, so the result is whatever SetStyle returns.
    // That is false for a name not found in scatterStyles, or when no renderer exists.
    public virtual bool SetInterpolation(string style)
    {
        return SetStyle(style);
    }

    // Each SetInterpolationX overload in this class passes the fixed name X to SetInterpolation. A
    // new interpolation kind therefore only takes effect if its name is in scatterStyles at a
    // position SetStyle's switch handles.
    public virtual bool SetInterpolationArea(bool flag)
    {
        return SetInterpolation("Area");
    }

    public virtual bool SetInterpolationLagrange(int degree, bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Lagrange");
    }

    // Returns the name behind the row variable. Example: a stored index of 4 gives
    // GetVariableName(3), while a missing variable or a stored 0 gives null. SetTextColor uses a
    // null result to skip the row legend.
    public override string GetDepthVariable(bool fullName)
    {
        if (internalChart == null)
        {
            return null;
        }
        IndependentVariable rowVariable = ((Scatter)internalChart).getRowVariable();
        if (rowVariable == null)
        {
            return null;
        }
        int index = rowVariable.getIndex();
        if (index <= 0)
        {
            return null;
        }
        return GetVariableName(new java.lang.Integer(index - 1), fullName);
    }

    public virtual bool SetInterpolationAreaValue(string value, bool flag)
    {
        return SetInterpolation("Area");
    }

    public virtual bool SetInterpolationJoin(bool flag)
    {
        return SetInterpolation("Join");
    }

    public virtual bool SetInterpolationLagrangeValue(string value, int degree, bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Lagrange");
    }

    public virtual bool SetInterpolationSpline(bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Spline");
    }

    public virtual bool SetInterpolationSplineValue(string value, bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Spline");
    }

    public virtual ISASMarker GetMarker()
    {
        return marker;
    }

    // Checks the name in two stages. First, the binary lookup rejects unknown names and sets
    // shapeIndex. Then the case-insensitive comparisons choose the renderer's marker constant.
    // Example: "circle" is found at index 1, which sets shapeIndex to 1 and applies
    // CIRCLE_MARKER_TYPE. With no renderer, the method returns false and changes nothing.
    public override bool SetShape(string shape)
    {
        if (internalChart == null)
        {
            return false;
        }
        int index = Lookup.binarylookup(shape, scatterShapes, -1, true);
        if (index < 0)
        {
            return false;
        }
        shapeIndex = index;
        int markerType;
        if (string.Equals(shape, "Box", StringComparison.OrdinalIgnoreCase))
        {
            markerType = Scatter.BOX_MARKER_TYPE;
        }
        else if (string.Equals(shape, "Circle", StringComparison.OrdinalIgnoreCase))
        {
            markerType = Scatter.CIRCLE_MARKER_TYPE;
        }
        else if (string.Equals(shape, "Cross", StringComparison.OrdinalIgnoreCase))
        {
            markerType = Scatter.CROSS_MARKER_TYPE;
        }
        else if (string.Equals(shape, "None", StringComparison.OrdinalIgnoreCase))
        {
            markerType = Scatter.NONE_MARKER_TYPE;
        }
        else
        {
            if (!string.Equals(shape, "Sphere", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            markerType = Scatter.SPHERE_MARKER_TYPE;
        }
        ((Scatter)internalChart).setMarkerType(markerType);
        return true;
    }

    // Finds the style with a linear case-insensitive scan, so scatterStyles does not need to be
    // sorted, unlike scatterShapes. styleIndex is updated before the renderer check, so
    // GetInterpolation reports the new name even when this method returns false because there is
    // no renderer.
    public override bool SetStyle(string style)
    {
        Scatter scatter = (Scatter)internalChart;
        int index;
        for (index = 0; index < scatterStyles.Length; index++)
        {
            if (string.Equals(style, scatterStyles[index], StringComparison.OrdinalIgnoreCase))
            {
                break;
            }
        }
        if (index >= scatterStyles.Length)
        {
            return false;
        }
        styleIndex = index;
        if (internalChart == null)
        {
            return false;
        }
        // Index 0 turns joining off, and indices 1 through 6 all draw lines between points. A
        // later position in the table passes the scan but lands here, and the method returns false
        // without changing the join type.
        switch (styleIndex)
        {
            case 0:
            {
                scatter.setJoinType(Scatter.NONE_JOIN_TYPE);
                break;
            }
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
            {
                scatter.setJoinType(Scatter.LINE_JOIN_TYPE);
                break;
            }
            default:
            {
                return false;
            }
        }
        return true;
    }

    // A negative index from GetFullNameIndex removes the group variable and still returns true, so
    // clearing counts as success. When a new group variable has to be created, the colour variable
    // is removed before it is attached; an existing group variable is only re-pointed. Example: a
    // name at index 2 stores index 3, labelled with the description of variable 2.
    public override bool SetSubgroupVariable(string name, bool fullName)
    {
        if (internalChart == null)
        {
            return false;
        }
        int fullNameIndex = GetFullNameIndex(name, fullName);
        if (fullNameIndex < 0)
        {
            ((Scatter)internalChart).setGroupVariable(null);
            return true;
        }
        IndependentVariable groupVariable = ((Scatter)internalChart).getGroupVariable();
        if (groupVariable == null)
        {
            groupVariable = new IndependentVariable();
            if (groupVariable != null)
            {
                ((Scatter)internalChart).setColorVariable(null);
                ((Scatter)internalChart).setGroupVariable(groupVariable);
            }
        }
        if (groupVariable != null)
        {
            groupVariable.setIndex(fullNameIndex + 1);
            groupVariable.setUserLabel(GetVariableDescription(new java.lang.Integer(fullNameIndex)));
        }
        return true;
    }

    public virtual bool SetInterpolationStep(string value, bool flag1, bool flag2)
    {
        return SetInterpolation("Step");
    }

    public virtual bool SetInterpolationStepValue(string value1, string value2, bool flag1, bool flag2)
    {
        return SetInterpolation("Step");
    }

    public virtual bool SetInterpolationJoinValue(string value, bool flag)
    {
        return SetInterpolation("Join");
    }

    public virtual bool SetInterpolationNoneValue(string value, bool flag)
    {
        return SetInterpolation("None");
    }

    // Follows the same pattern as GetDepthVariable but reads the column variable.
    // SetAxisAttributes styles the Category axis only when this returns a name.
    public override string GetIndependentVariable(bool fullName)
    {
        if (internalChart == null)
        {
            return null;
        }
        IndependentVariable columnVariable = ((Scatter)internalChart).getColumnVariable();
        if (columnVariable == null)
        {
            return null;
        }
        int index = columnVariable.getIndex();
        if (index <= 0)
        {
            return null;
        }
        return GetVariableName(new java.lang.Integer(index - 1), fullName);
    }

    // Reads the height variable. A non-null result lets SetAxisAttributes style the Response axis.
    public override string GetDependentVariable(bool fullName)
    {
        if (internalChart == null)
        {
            return null;
        }
        DependentVariable heightVariable = ((Scatter)internalChart).getHeightVariable();
        if (heightVariable == null)
        {
            return null;
        }
        int index = heightVariable.getIndex();
        if (index <= 0)
        {
            return null;
        }
        return GetVariableName(new java.lang.Integer(index - 1), fullName);
    }

    // Reads the colour variable. IsLegendVisible checks this before the subgroup.
    public override string GetColorVariable(bool fullName)
    {
        if (internalChart == null)
        {
            return null;
        }
        DependentVariable colorVariable = ((Scatter)internalChart).getColorVariable();
        if (colorVariable == null)
        {
            return null;
        }
        int index = colorVariable.getIndex();
        if (index <= 0)
        {
            return null;
        }
        return GetVariableName(new java.lang.Integer(index - 1), fullName);
    }

    // Reads the group variable. IsLegendVisible falls back to it when no colour variable is set.
    public override string GetSubgroupVariable(bool fullName)
    {
        if (internalChart == null)
        {
            return null;
        }
        IndependentVariable groupVariable = ((Scatter)internalChart).getGroupVariable();
        if (groupVariable == null)
        {
            return null;
        }
        int index = groupVariable.getIndex();
        if (index <= 0)
        {
            return null;
        }
        return GetVariableName(new java.lang.Integer(index - 1), fullName);
    }

    public virtual bool SetInterpolationNone(bool flag)
    {
        return SetInterpolation("None");
    }

    public virtual bool SetInterpolationSmooth(short smoothness, bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Smooth");
    }

    public virtual bool SetInterpolationSmoothValue(string value, short smoothness, bool flag1, bool flag2, bool flag3)
    {
        return SetInterpolation("Smooth");
    }

    public virtual ISASFill GetArea()
    {
        return area;
    }

    public virtual bool SetInterpolationRegression(string value1, bool flag, short degree, string value2)
    {
        return SetInterpolation("Regression");
    }

    // The shorter overloads fill the missing trailing flags with false and forward to the fuller
    // overload, which then reaches SetInterpolation.
    public virtual bool SetInterpolationArea()
    {
        return SetInterpolationArea(false);
    }

    public virtual bool SetInterpolationLagrange(int degree, bool flag1, bool flag2)
    {
        return SetInterpolationLagrange(degree, flag1, flag2, false);
    }

    public virtual bool SetInterpolationSpline(bool flag1, bool flag2)
    {
        return SetInterpolationSpline(flag1, flag2, false);
    }

    // Legend styles are read through a Cityscape cast of internalChart. The column and height
    // legends get the colour on both their values text (false) and their label text (true), which
    // matches how SetAxisAttributes uses that flag. The row legend is coloured only when a depth
    // variable is set. The method returns true in every case.
    public override bool SetTextColor(java.awt.Color color)
    {
        textColor = color;
        AxisStyle columnLegendStyle = ((Cityscape)internalChart).getColumnLegendStyle();
        if (columnLegendStyle != null)
        {
            SetAxisTextColor(columnLegendStyle, color, false);
            SetAxisTextColor(columnLegendStyle, color, true);
        }
        if (GetDepthVariable(false) != null)
        {
            columnLegendStyle = ((Cityscape)internalChart).getRowLegendStyle();
            if (columnLegendStyle != null)
            {
                SetAxisTextColor(columnLegendStyle, color, false);
                SetAxisTextColor(columnLegendStyle, color, true);
            }
        }
        columnLegendStyle = ((Cityscape)internalChart).getHeightLegendStyle();
        if (columnLegendStyle != null)
        {
            SetAxisTextColor(columnLegendStyle, color, false);
            SetAxisTextColor(columnLegendStyle, color, true);
        }
        return true;
    }

    // Works like SetSubgroupVariable, except that assigning a colour always removes the group
    // variable, whether or not the colour variable already existed. The statistic is set to
    // NONE_STATISTIC, as Setup does for the height variable. The method returns false only when
    // there is no renderer.
    public override bool SetColorVariable(string name, bool fullName)
    {
        if (internalChart == null)
        {
            return false;
        }
        int fullNameIndex = GetFullNameIndex(name, fullName);
        if (fullNameIndex < 0)
        {
            ((Scatter)internalChart).setColorVariable(null);
            return true;
        }
        DependentVariable colorVariable = ((Scatter)internalChart).getColorVariable();
        if (colorVariable == null)
        {
            colorVariable = new DependentVariable();
            if (colorVariable != null)
            {
                ((Scatter)internalChart).setColorVariable(colorVariable);
            }
            else
            {
                return false;
            }
        }
        colorVariable.setStatistic(DependentVariable.NONE_STATISTIC);
        ((Scatter)internalChart).setGroupVariable(null);
        colorVariable.setIndex(fullNameIndex + 1);
        colorVariable.setUserLabel(GetVariableDescription(new java.lang.Integer(fullNameIndex)));
        return true;
    }

    // Reports only the height legend's grid, although ShowGrid sets both the height and the column
    // grids. A missing style or grid reads as off.
    public override bool IsGridOn()
    {
        if (internalChart == null)
        {
            return false;
        }
        AxisStyle heightLegendStyle = ((Cityscape)internalChart).getHeightLegendStyle();
        if (heightLegendStyle != null)
        {
            GridStyle grid = heightLegendStyle.getGrid();
            if (grid != null)
            {
                return grid.getVisible();
            }
        }
        return false;
    }

    public virtual bool SetInterpolationRegressionValue(string value1, string value2, bool flag, short degree, string value3)
    {
        return SetInterpolation("Regression");
    }

    // When formatted is true, the method asks for getClickedColumn(true); otherwise it returns the
    // raw value of the clicked column. The other Get*VariableValue methods use the same split for
    // the row, height, group and colour variables.
    public override object GetIndependentVariableValue(bool formatted)
    {
        object result;
        if (!formatted)
        {
            result = ((Scatter)internalChart).getClickedColumnValue();
        }
        else
        {
            result = ((Scatter)internalChart).getClickedColumn(true);
        }
        return result;
    }

    public virtual bool SetInterpolationAreaValue(string value)
    {
        return SetInterpolationAreaValue(value, false);
    }

    public virtual bool SetInterpolationJoin()
    {
        return SetInterpolationJoin(false);
    }

    public virtual bool SetInterpolationLagrangeValue(string value, int degree, bool flag1, bool flag2)
    {
        return SetInterpolationLagrangeValue(value, degree, flag1, flag2, false);
    }

    public virtual bool SetInterpolationSpline(string value, bool flag1, bool flag2)
    {
        return SetInterpolationSplineValue(value, flag1, flag2, false);
    }

    // Returns the picked row values, requested with false. With no renderer it returns null.
    // GetGroupBoundedValues and GetIndependentBoundedValues follow the same pattern.
    public override object[] GetDepthBoundedValues()
    {
        if (internalChart != null)
        {
            return ((Scatter)internalChart).getPickedRowValues(false);
        }
        return null;
    }

    // Base setup runs before the marker symbol is read. The symbol, when present, goes through
    // SetShape, so an unknown symbol leaves the current shape in place.
    public override void PreDisplaySetup(ISASText text)
    {
        string symbol = null;
        ISASMarker marker = GetMarker();
        base.PreDisplaySetup(text);
        if (marker != null)
        {
            symbol = marker.GetSymbol();
        }
        if (symbol != null)
        {
            SetShape(symbol);
        }
    }

    // base.Setup runs before the guard, so base setup still happens when data is not ChartData. In
    // that case the method returns false.
    protected internal override bool Setup()
    {
        bool hasSubgroup = false;
        Scatter scatter = (Scatter)internalChart;
        base.Setup();
        if (data == null || !(data is ChartData) || internalChart == null)
        {
            return false;
        }
        ChartData chartData = (ChartData)data;
        ISASData dataObject = chartData.GetDataObject();
        // When odsChartType is 5, the "Join" style is forced. Otherwise the style at the current
        // styleIndex is applied again, so a style chosen earlier reaches the renderer's join type.
        if (odsChartType == 5)
        {
            SetStyle("Join");
        }
        else
        {
            SetStyle(scatterStyles[styleIndex]);
        }
        java.lang.Integer integer;
        string variableName;
        IndependentVariable independentVariable;
        // Role lookups return zero-based positions, and each is stored one-based on the renderer's
        // existing variable object. Example: IndependentX at position 0 becomes column index 1,
        // labelled with the description of that variable's name.
        if ((integer = (java.lang.Integer)chartData.GetVariableByRole("IndependentX", 1, true)) != null)
        {
            variableName = dataObject.GetVariableName(integer.intValue());
            independentVariable = scatter.getColumnVariable();
            independentVariable.setIndex(integer.intValue() + 1);
            independentVariable.setUserLabel(GetVariableDescription(variableName));
        }
        if ((integer = (java.lang.Integer)chartData.GetVariableByRole("IndependentY", 1, true)) != null)
        {
            variableName = dataObject.GetVariableName(integer.intValue());
            independentVariable = scatter.getRowVariable();
            independentVariable.setIndex(integer.intValue() + 1);
            independentVariable.setUserLabel(GetVariableDescription(variableName));
        }
        // hasSubgroup records that a subgroup was assigned. In that case the colour variable is cleared
        // below, because subgroup and colour exclude each other.
        if ((integer = (java.lang.Integer)chartData.GetVariableByRole("Subgroup", 1, true)) != null)
        {
            // The subgroup goes through SetSubgroupVariable by full name, so the exclusion between
            // subgroup and colour there applies here too.
            variableName = GetVariableName(new java.lang.Integer(integer.intValue()), true);
            SetSubgroupVariable(variableName, true);
            hasSubgroup = true;
        }
        // The Color role is read as a name rather than an index, before the Dependent role. It is
        // used only when no subgroup was assigned.
        string colorName = (string)chartData.GetVariableByRole("Color", 1, false);
        if ((integer = (java.lang.Integer)chartData.GetVariableByRole("Dependent", 1, true)) != null)
        {
            variableName = dataObject.GetVariableName(integer.intValue());
            DependentVariable heightVariable = scatter.getHeightVariable();
            heightVariable.setStatistic(DependentVariable.NONE_STATISTIC);
            heightVariable.setIndex(integer.intValue() + 1);
            heightVariable.setUserLabel(GetVariableDescription(variableName));
            // With a subgroup, the colour variable is cleared. Otherwise an existing colour
            // variable follows the dependent variable, unless a Color role name was given.
            // Example: dependent "Y" with no Color role makes the colour index Y; a Color role "Z"
            // makes it index Z. A missing colour variable is not created here.
            if (hasSubgroup)
            {
                scatter.setColorVariable(null);
            }
            else
            {
                heightVariable = scatter.getColorVariable();
                if (heightVariable != null)
                {
                    heightVariable.setStatistic(DependentVariable.NONE_STATISTIC);
                    if (colorName != null)
                    {
                        variableName = colorName;
                    }
                    heightVariable.setIndex(GetVariableIndex(variableName) + 1);
                    heightVariable.setUserLabel(GetVariableDescription(variableName));
                }
            }
        }
        return true;
    }

    public virtual ISASLine GetNeedle()
    {
        return needle;
    }

    // Base legend visibility is applied first. Then both the continuous colour legend and the
    // discrete group legend are set, whichever variable is active. With no renderer, the method
    // returns false after the base call.
    public override bool ShowLegend(bool visible)
    {
        base.ShowLegend(visible);
        if (internalChart == null)
        {
            return false;
        }
        ContinuousColorLegendStyle colorLegendStyle = ((Scatter)internalChart).getColorLegendStyle();
        if (colorLegendStyle != null)
        {
            colorLegendStyle.setVisible(visible);
        }
        DiscreteColorLegendStyle groupLegendStyle = ((Scatter)internalChart).getGroupLegendStyle();
        if (groupLegendStyle != null)
        {
            groupLegendStyle.setVisible(visible);
        }
        return true;
    }

    // A negative index removes the height variable and returns true. A newly created height
    // variable gets NONE_STATISTIC before it is attached, while an existing one keeps its
    // statistic. Example: index 0 is stored as 1.
    public override bool SetDependentVariable(string name, bool fullName)
    {
        if (internalChart == null)
        {
            return false;
        }
        int fullNameIndex = GetFullNameIndex(name, fullName);
        if (fullNameIndex < 0)
        {
            ((Scatter)internalChart).setHeightVariable(null);
            return true;
        }
        DependentVariable heightVariable = ((Scatter)internalChart).getHeightVariable();
        if (heightVariable == null)
        {
            heightVariable = new DependentVariable();
            if (heightVariable != null)
            {
                heightVariable.setStatistic(DependentVariable.NONE_STATISTIC);
                ((Scatter)internalChart).setHeightVariable(heightVariable);
            }
        }
        if (heightVariable != null)
        {
            heightVariable.setIndex(fullNameIndex + 1);
            heightVariable.setUserLabel(GetVariableDescription(new java.lang.Integer(fullNameIndex)));
        }
        return true;
    }

    // Assigning a depth variable turns the 2D view off with Set2DView(false). Clearing the depth
    // variable does not turn the 2D view back on.
    public override bool SetDepthVariable(string name, bool fullName)
    {
        if (internalChart == null)
        {
            return false;
        }
        int fullNameIndex = GetFullNameIndex(name, fullName);
        if (fullNameIndex < 0)
        {
            ((Scatter)internalChart).setRowVariable(null);
            return true;
        }
        IndependentVariable rowVariable = ((Scatter)internalChart).getRowVariable();
        if (rowVariable == null)
        {
            rowVariable = new IndependentVariable();
            if (rowVariable != null)
            {
                ((Scatter)internalChart).setRowVariable(rowVariable);
            }
        }
        if (rowVariable != null)
        {
            rowVariable.setIndex(fullNameIndex + 1);
            rowVariable.setUserLabel(GetVariableDescription(new java.lang.Integer(fullNameIndex)));
            Set2DView(false);
        }
        return true;
    }

    public virtual bool SetInterpolationStep(string value, bool flag)
    {
        return SetInterpolationStep(value, flag, false);
    }

    public virtual bool SetInterpolationStep(string value1, string value2, bool flag)
    {
        return SetInterpolationStepValue(value1, value2, flag, false);
    }

    // Sets both the height grid and the column grid, skipping any that are missing. It returns
    // true whenever a renderer exists, and the row axis grid is left as it is.
    public override bool ShowGrid(bool visible)
    {
        if (internalChart == null)
        {
            return false;
        }
        AxisStyle heightLegendStyle = ((Cityscape)internalChart).getHeightLegendStyle();
        if (heightLegendStyle != null)
        {
            GridStyle grid = heightLegendStyle.getGrid();
            if (grid != null)
            {
                grid.setVisible(visible);
            }
        }
        AxisStyle columnLegendStyle = ((Cityscape)internalChart).getColumnLegendStyle();
        if (columnLegendStyle != null)
        {
            GridStyle grid = columnLegendStyle.getGrid();
            if (grid != null)
            {
                grid.setVisible(visible);
            }
        }
        return true;
    }

    // Toggles the backplane through the Cityscape cast. IsBackdropOn reads the same flag back.
    public override bool ShowBackdrop(bool visible)
    {
        if (internalChart == null)
        {
            return false;
        }
        ((Cityscape)internalChart).setBackplaneVisible(visible);
        return true;
    }

    public virtual ISASLine GetLine()
    {
        return line;
    }

    public override object GetDepthVariableValue(bool formatted)
    {
        object result;
        if (!formatted)
        {
            result = ((Scatter)internalChart).getClickedRowValue();
        }
        else
        {
            result = ((Scatter)internalChart).getClickedRow(true);
        }
        return result;
    }

    public override object GetDependentVariableValue(bool formatted)
    {
        object result;
        if (!formatted)
        {
            result = ((Scatter)internalChart).getClickedHeightValue();
        }
        else
        {
            result = ((Scatter)internalChart).getClickedHeight(true);
        }
        return result;
    }

    public override object GetSubgroupVariableValue(bool formatted)
    {
        object result;
        if (!formatted)
        {
            result = ((Scatter)internalChart).getClickedGroupValue();
        }
        else
        {
            result = ((Scatter)internalChart).getClickedGroup(true);
        }
        return result;
    }

    public override object GetColorVariableValue(bool formatted)
    {
        object result;
        if (!formatted)
        {
            result = ((Scatter)internalChart).getClickedColorValue();
        }
        else
        {
            result = ((Scatter)internalChart).getClickedColor(true);
        }
        return result;
    }

    public virtual bool SetInterpolationJoinValue(string value)
    {
        return SetInterpolationJoinValue(value, false);
    }

    public virtual bool SetInterpolationNoneValue(string value)
    {
        return SetInterpolationNoneValue(value, false);
    }

    public override object[] GetGroupBoundedValues()
    {
        if (internalChart != null)
        {
            return ((Scatter)internalChart).getPickedGroupValues(false);
        }
        return null;
    }

    public override bool IsBackdropOn()
    {
        if (internalChart == null)
        {
            return false;
        }
        return ((Cityscape)internalChart).isBackplaneVisible();
    }

    // The role is empty when axis is null, so neither branch matches and axis is never
    // dereferenced. The foreground of axisText is the fallback colour. The Category role styles
    // the column legend when an independent variable is set, and the Response role styles the
    // height legend when a dependent variable is set.
    public override void SetAxisAttributes(ISASAxis axis, ISASText axisText)
    {
        java.awt.Color color = null;
        java.awt.Color color2 = null;
        string role;
        if (axis == null)
        {
            role = "";
        }
        else
        {
            role = ((com.garretra.graphics.util.ods.Axis)axis).GetRole();
        }
        if (axisText != null)
        {
            color = ((Text)axisText).GetJavaForeColor();
        }
        if (GetIndependentVariable(false) != null && string.Equals(role, "Category", StringComparison.OrdinalIgnoreCase))
        {
            AxisStyle columnLegendStyle = ((Cityscape)internalChart).getColumnLegendStyle();
            if (columnLegendStyle != null)
            {
                // The values text (false) is coloured before the label text (true). Each uses its
                // own foreground colour if it has one, otherwise the fallback. color2 is reset in
                // between so the values colour never carries over to the label. Example: red
                // values, a label with no colour and blue axisText give red values and a blue
                // label.
                Text text;
                if ((text = (Text)axis.GetValues()) != null)
                {
                    color2 = text.GetJavaForeColor();
                }
                if (color2 == null)
                {
                    color2 = color;
                }
                SetAxisTextColor(columnLegendStyle, color2, false);
                color2 = null;
                if ((text = (Text)axis.GetLabel()) != null)
                {
                    color2 = text.GetJavaForeColor();
                }
                if (color2 == null)
                {
                    color2 = color;
                }
                SetAxisTextColor(columnLegendStyle, color2, true);
                color2 = null;
            }
        }
        if (GetDependentVariable(false) != null && string.Equals(role, "Response", StringComparison.OrdinalIgnoreCase))
        {
            AxisStyle heightLegendStyle = ((Cityscape)internalChart).getHeightLegendStyle();
            if (heightLegendStyle != null)
            {
                Text text;
                if ((text = (Text)axis.GetValues()) != null)
                {
                    color2 = text.GetJavaForeColor();
                }
                if (color2 == null)
                {
                    color2 = color;
                }
                SetAxisTextColor(heightLegendStyle, color2, false);
                color2 = null;
                if ((text = (Text)axis.GetLabel()) != null)
                {
                    color2 = text.GetJavaForeColor();
                }
                if (color2 == null)
                {
                    color2 = color;
                }
                SetAxisTextColor(heightLegendStyle, color2, true);
            }
        }
    }

    public override object[] GetIndependentBoundedValues()
    {
        if (internalChart != null)
        {
            return ((Scatter)internalChart).getPickedColumnValues(false);
        }
        return null;
    }

    // Returns the name at styleIndex, which SetStyle updates and Setup applies again.
    public virtual string GetInterpolation()
    {
        return scatterStyles[styleIndex];
    }

    // Forwards to the two-argument constructor, passing 12 on to the base.
    public ScatterChart(java.awt.Component component)
        : this(component, 12)
    {
    }

    // Returns false in every case and changes nothing.
    public virtual bool SetBreaksVisible(bool visible)
    {
        return false;
    }

    // The colour variable takes precedence: when it is set, the continuous colour legend's
    // visibility is the answer. Otherwise the group legend answers if a subgroup is set. With
    // neither variable, or with a missing legend style, the result is false.
    public override bool IsLegendVisible()
    {
        if (internalChart == null)
        {
            return false;
        }
        if (GetColorVariable(false) != null)
        {
            ContinuousColorLegendStyle colorLegendStyle = ((Scatter)internalChart).getColorLegendStyle();
            if (colorLegendStyle != null)
            {
                return colorLegendStyle.getVisible();
            }
            return false;
        }
        else
        {
            if (GetSubgroupVariable(false) == null)
            {
                return false;
            }
            DiscreteColorLegendStyle groupLegendStyle = ((Scatter)internalChart).getGroupLegendStyle();
            if (groupLegendStyle != null)
            {
                return groupLegendStyle.getVisible();
            }
            return false;
        }
    }

    // Clearing (negative index) and assigning both return true. A new column variable is attached
    // to the renderer before its index and label are set.
    public override bool SetIndependentVariable(string name, bool fullName)
    {
        if (internalChart == null)
        {
            return false;
        }
        int fullNameIndex = GetFullNameIndex(name, fullName);
        if (fullNameIndex < 0)
        {
            ((Scatter)internalChart).setColumnVariable(null);
        }
        else
        {
            IndependentVariable columnVariable = ((Scatter)internalChart).getColumnVariable();
            if (columnVariable == null)
            {
                columnVariable = new IndependentVariable();
                ((Scatter)internalChart).setColumnVariable(columnVariable);
            }
            if (columnVariable != null)
            {
                columnVariable.setIndex(fullNameIndex + 1);
                columnVariable.setUserLabel(GetVariableDescription(new java.lang.Integer(fullNameIndex)));
            }
        }
        return true;
    }

    public virtual bool SetInterpolationNone()
    {
        return SetInterpolationNone(false);
    }

    public virtual bool SetInterpolationSmooth(short smoothness, bool flag1, bool flag2)
    {
        return SetInterpolationSmooth(smoothness, flag1, flag2, false);
    }

    // Fills the last flag with false and forwards to SetInterpolationSmoothValue, which uses the
    // "Smooth" style.
    public virtual bool SetInterpolationSmooth(string value, short smoothness, bool flag1, bool flag2)
    {
        return SetInterpolationSmoothValue(value, smoothness, flag1, flag2, false);
    }
}
