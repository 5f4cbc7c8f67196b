/*
 * Colors a cityscape either by a continuous color variable or by a discrete group variable, each
 * with its own mapper and legend. validateVariables keeps at most one of the two active by
 * resetting the other's index to -1. createMappers then builds the matching mapper, and
 * initializeMappers fills it row by row alongside wp, wq and wr. addColorLegends draws the
 * matching legend and records how much room it takes in xColorLegendSize or yColorLegendSize.
 * Probe and pick results use four slots: row 0, column 1, color or group 2, height 3; the clicked*
 * fields keep the last probe until resetClickedItems clears them.
 */
using System;
using com.garretra.graphics.util.jxd;
using IKVM.Attributes;
using java.awt;
using java.io;
using java.lang;
using java.util;

namespace com.garretra.graphics.util.visualize;

/// <summary>
/// Only the variables and legend styles are serialized; mappers, the built legend, the clicked
/// values and the labels are transient and get rebuilt by the processing and drawing methods.
/// </summary>
[Serializable]
[Implements(new string[] { "java.io.Serializable" })]
public abstract class ColorCityscape : Cityscape, Serializable.__Interface
{
    internal const long serialVersionUID = 3959411011767420703L;

    protected internal DependentVariable colorVariable;

    protected internal ContinuousColorLegendStyle colorLegendStyle;

    protected internal IndependentVariable groupVariable;

    protected internal DiscreteColorLegendStyle groupLegendStyle;

    // Built by assignColorMapper only while no group variable is active; null when colorMapping is
    // not 1.
    [NonSerialized]
    internal ContinuousColorMapper continuousMapper;

    // Built by assignGroupMapper only while a group variable is active.
    [NonSerialized]
    internal DiscreteColorMapper discreteMapper;

    // Set to null whenever the continuous legend path runs, so addColorLegendLabels and the
    // scrolling code see it only for grouped plots.
    [NonSerialized]
    internal DiscreteColorLegend discreteLegend;

    // True only when the discrete legend reported itself scrollable the last time it was added;
    // isRegionPicked requires it.
    [NonSerialized]
    protected internal bool groupLegendScroll;

    // Screen box of the discrete legend, filled by setLegendBoundingBoxes; scrollRegion scales
    // mouse movement by its size.
    [NonSerialized]
    protected internal Rectangle groupLegendBox;

    [NonSerialized]
    protected internal string clickedRow;

    [NonSerialized]
    protected internal string clickedColumn;

    [NonSerialized]
    protected internal string clickedHeight;

    [NonSerialized]
    protected internal string clickedColor;

    [NonSerialized]
    protected internal string clickedGroup;

    // Probe labels set by processDataModel; a null label makes parseProbeInfo skip that slot.
    [NonSerialized]
    private string colorLabel;

    [NonSerialized]
    private string heightLabel;

    [NonSerialized]
    private string rowLabel;

    [NonSerialized]
    private string columnLabel;

    [NonSerialized]
    private string groupLabel;

    // Exposes the transient mapper field under a protected name, so reads and writes here change
    // continuousMapper itself.
    [Modifiers(Modifiers.Protected | Modifiers.Transient)]
    internal ContinuousColorMapper colorMapper
    {
        [HideFromJava]
        get
        {
            return continuousMapper;
        }
        [HideFromJava]
        set
        {
            continuousMapper = (ContinuousColorMapper)value;
        }
    }

    [Modifiers(Modifiers.Protected | Modifiers.Transient)]
    internal DiscreteColorMapper groupMapper
    {
        [HideFromJava]
        get
        {
            return discreteMapper;
        }
        [HideFromJava]
        set
        {
            discreteMapper = (DiscreteColorMapper)value;
        }
    }

    // The setter casts to DiscreteColorLegend, so assigning any other Legend subtype throws.
    [Modifiers(Modifiers.Protected | Modifiers.Transient)]
    protected internal Legend groupLegend
    {
        [HideFromJava]
        get
        {
            return discreteLegend;
        }
        [HideFromJava]
        set
        {
            discreteLegend = (DiscreteColorLegend)(object)value;
        }
    }

    // Called after setViewport in both legend builders so the legend is drawn under a projection
    // that matches the reserved legend space.
    protected internal abstract override void setProjection(Channel c);

    public virtual DependentVariable getColorVariable()
    {
        return colorVariable;
    }

    // A null argument is replaced by a new variable with index -1 rather than stored as null, so
    // later code can call methods on colorVariable without null checks.
    public virtual void setColorVariable(DependentVariable variable)
    {
        if (variable == null)
        {
            colorVariable = new DependentVariable();
            colorVariable.setIndex(-1);
        }
        else
        {
            colorVariable = variable;
        }
    }

    public virtual IndependentVariable getGroupVariable()
    {
        return groupVariable;
    }

    // Same null handling as setColorVariable: null becomes a fresh variable with index -1.
    public virtual void setGroupVariable(IndependentVariable variable)
    {
        if (variable == null)
        {
            groupVariable = new IndependentVariable();
            groupVariable.setIndex(-1);
        }
        else
        {
            groupVariable = variable;
        }
    }

    public virtual DiscreteColorLegendStyle getGroupLegendStyle()
    {
        return groupLegendStyle;
    }

    // With defaultColors on, mapColors is rebuilt from the new style's color scheme, discarding
    // any colors set earlier.
    public virtual void setGroupLegendStyle(DiscreteColorLegendStyle legendStyle)
    {
        groupLegendStyle = legendStyle;
        if (defaultColors)
        {
            mapColors = DiscreteColorMapper.getMappedColors(legendStyle.getColorScheme());
        }
    }

    public virtual ContinuousColorLegendStyle getColorLegendStyle()
    {
        return colorLegendStyle;
    }

    public virtual void setColorLegendStyle(ContinuousColorLegendStyle legendStyle)
    {
        colorLegendStyle = legendStyle;
    }

    // Exactly one legend path runs: with no group variable, the discrete legend is dropped and
    // scrolling is turned off before the continuous legend is built.
    protected internal override void addColorLegends(Channel c)
    {
        if (isNoneVariable(groupVariable))
        {
            discreteLegend = null;
            groupLegendScroll = false;
            addContinuousColorLegend(c);
        }
        else
        {
            addDiscreteColorLegend(c);
        }
    }

    protected internal override void addColorLegendLabels(Channel c)
    {
        if (discreteLegend != null)
        {
            discreteLegend.addLabelsBox(c);
        }
    }

    // Returns without drawing when a group variable is active, the legend is hidden, or there is
    // no color variable.
    private void addContinuousColorLegend(Channel c)
    {
        if (!isNoneVariable(groupVariable) || !colorLegendStyle.visible || isNoneVariable(colorVariable))
        {
            return;
        }
        ContinuousColorLegend legend = new ContinuousColorLegend(continuousMapper);
        legend.setLabel(data.getDisplayLabel(colorVariable));
        legend.setIntervals(continuousMapper.getIntervalCount());
        legend.setNumPolygons(wq.getIntervalCount());
        double xCenter;
        // For a one-deep 3D scatter plot the center is shifted to sit midway across the widened
        // span that includes the side legend sizes and the oblique offset, rather than the plain
        // plot width.
        if (is3DScatterPlot() && depth == 1)
        {
            xCenter =
                ((float)(-xMinLegendSize + (float)xSize) + xMaxLegendSize +
                 getObliqueXOffset()) / 2f;
        }
        else
        {
            xCenter = (float)xSize / 2f;
        }

        legend.setPosition(colorLegendStyle.position, new Vec3f(xSize, ySize, zSize),
            new Vec3f((float)xCenter, -yMinLegendSize - blankSpaceSize, 0f));
        // Raw value labels are kept alongside formatted ones; when formatting returns null the raw
        // labels are shown.
        string[] values = continuousMapper.getValueLabels();
        string[] formattedValues = dataUser.format(colorVariable, values);
        legend.values = values;
        if (formattedValues == null)
        {
            legend.formattedValues = values;
        }
        else
        {
            legend.formattedValues = formattedValues;
        }

        legend.valueStyle = colorLegendStyle.valueStyle;
        legend.labelStyle = colorLegendStyle.labelStyle;
        c.glSelect2DFont(colorLegendStyle.labelStyle.createFont());
        double height = c.glGetTextHeight();
        c.glSelect2DFont(colorLegendStyle.valueStyle.createFont());
        double height2 = c.glGetTextHeight();
        // Rough height estimate (two label lines, one value line, one blank gap), in place before
        // setViewport and setProjection run; it is replaced below by the offset the legend
        // actually used.
        yColorLegendSize = (float)(2.0 * height + height2 + blankSpaceSize);
        setViewport(c);
        setProjection(c);
        legend.addLegend(c, colorLegendStyle.visible);
        yColorLegendSize = legend.vLegendOffset + blankSpaceSize;
    }

    // Builds the group legend in model units from its style size, which is stored as a fraction of
    // the window's pixel width and height.
    protected internal virtual void addDiscreteColorLegend(Channel c)
    {
        if (isNoneVariable(groupVariable) || !groupLegendStyle.visible)
        {
            return;
        }

        discreteLegend = new DiscreteColorLegend(discreteMapper);
        string[] values = discreteMapper.getValueLabels();
        Vec3f size = new Vec3f();
        size.x = (float)groupLegendStyle.width;
        size.y = (float)groupLegendStyle.height;
        c.glSelect2DFont(groupLegendStyle.labelStyle.createFont());
        double label_height = c.glGetTextHeight();
        Vec3f tmp_bbox = new Vec3f();
        // An east legend is placed at depth -1 (see position.z below), so its unprojection starts
        // from that model depth instead of 0.
        double[] origin = new double[3];
        if (groupLegendStyle.position == LegendStyle.EAST)
        {
            origin[2] = -1.0;
        }

        double[] screen_origin = new double[3];
        // Projects the model origin to get its screen depth, then moves it to screen (0,0) and
        // unprojects, giving the model point under the screen corner at that same depth.
        c.gluProject(origin, screen_origin);
        screen_origin[0] = 0f;
        screen_origin[1] = 0f;
        c.gluUnProject(screen_origin, origin);
        double[] unit2 = new double[3];
        // Pixel width of the legend: for example a width fraction of 0.25 in a 400-pixel window
        // unprojects the point 100 pixels right of the corner, and the x difference from origin is
        // the legend width in model units.
        double[] scr = new double[3]
        {
            size.x * (float)width,
            0.0,
            screen_origin[2]
        };
        c.gluUnProject(scr, unit2);
        tmp_bbox.x = (float)(unit2[0] - origin[0]);
        double[] unit3 = new double[3];
        scr = new double[3]
        {
            0.0,
            size.y * (float)height,
            screen_origin[2]
        };
        c.gluUnProject(scr, unit3);
        // Height is taken as origin minus the unprojected point, the opposite subtraction from the
        // width above.
        tmp_bbox.y = (float)(origin[1] - unit3[1]);
        Vec3f position;
        if (groupLegendStyle.position == LegendStyle.SOUTH)
        {
            position = new Vec3f();
            // A south legend is centered horizontally under the plot and sits one blank gap below
            // the bottom legend space.
            position.x = (float)(((float)xSize - tmp_bbox.x) / 2f);
            if (is3DScatterPlot() && depth == 1)
            {
                position.x =
                    (float)((float)(-xMinLegendSize + (float)xSize - tmp_bbox.x) + xMaxLegendSize + getObliqueXOffset()) /
                    2f;
            }

            position.y = -yMinLegendSize - blankSpaceSize;
            position.z = 0f;
        }
        else
        {
            position = new Vec3f();
            // An east legend starts two blank gaps right of the plot, half a label height above
            // its top, at depth -1.
            position.x = (float)((float)xSize + 2f * blankSpaceSize);
            position.y = (float)((float)ySize + 0.5 * label_height);
            position.z = -1f;
        }

        discreteLegend.setLabel(data.getDisplayLabel(groupVariable));
        discreteLegend.setValues(values);
        string[] formattedValues = dataUser.format(groupVariable, values);
        if (formattedValues == null)
        {
            discreteLegend.formattedValues = values;
        }
        else
        {
            discreteLegend.formattedValues = formattedValues;
        }

        discreteLegend.setIntervals(discreteMapper.getIntervalCount());
        discreteLegend.legendBodySize = tmp_bbox;
        // Provisional size from the computed body box, in place before setViewport and
        // setProjection; overwritten after drawing with the legend's own offsets.
        if (groupLegendStyle.position == LegendStyle.SOUTH)
        {
            yColorLegendSize = tmp_bbox.y + blankSpaceSize;
        }
        else if (groupLegendStyle.position == LegendStyle.EAST)
        {
            xColorLegendSize = tmp_bbox.x + 2f * blankSpaceSize;
        }

        setViewport(c);
        setProjection(c);
        // valueStyle is the same object held by groupLegendStyle, so the justification set here
        // also changes the stored style.
        discreteLegend.valueStyle = groupLegendStyle.valueStyle;
        discreteLegend.valueStyle.majorJustify = "LEFT";
        discreteLegend.valueStyle.minorJustify = "CENTER";
        discreteLegend.labelStyle = groupLegendStyle.labelStyle;
        discreteLegend.setPosition(groupLegendStyle.position, new Vec3f(xSize, ySize, zSize), position);
        discreteLegend.addLegend(c, groupLegendStyle.visible);
        groupLegendScroll = discreteLegend.isScrollable();
        if (groupLegendStyle.position == LegendStyle.SOUTH)
        {
            yColorLegendSize = discreteLegend.vLegendOffset + blankSpaceSize;
        }
        else if (groupLegendStyle.position == LegendStyle.EAST)
        {
            xColorLegendSize = discreteLegend.hLegendOffset + 2f * blankSpaceSize;
        }
    }

    // Copies the first two mapColors entries into the continuous legend's start and end colors;
    // with fewer entries the missing ones are left unchanged.
    private void resetLegendColors()
    {
        int numColors = mapColors.size();
        if (numColors > 0)
        {
            colorLegendStyle.setStartColor((Color)mapColors.elementAt(0));
        }

        if (numColors > 1)
        {
            colorLegendStyle.setEndColor((Color)mapColors.elementAt(1));
        }
    }

    // The reverse of resetLegendColors: writes the legend style's start and end colors into slots
    // 0 and 1 of mapColors, creating the vector or appending as needed. With one existing entry,
    // slot 0 is overwritten and the end color is appended, leaving two entries.
    private void resetMapColors()
    {
        int colorCount = 0;
        if (mapColors != null)
        {
            colorCount = mapColors.size();
        }
        else
        {
            mapColors = new java.util.Vector();
        }

        if (colorCount > 0)
        {
            mapColors.setElementAt(colorLegendStyle.getStartColor(), 0);
        }
        else
        {
            mapColors.addElement(colorLegendStyle.getStartColor());
        }

        if (colorCount > 1)
        {
            mapColors.setElementAt(colorLegendStyle.getEndColor(), 1);
        }
        else
        {
            mapColors.addElement(colorLegendStyle.getEndColor());
        }
    }

    // Defaults to no group variable (index -1) and a visible south group legend, with mapColors
    // taken from that legend's color scheme.
    public ColorCityscape(string database)
        : base(database)
    {
        colorVariable = new DependentVariable();
        colorLegendStyle = new ContinuousColorLegendStyle();
        groupVariable = new IndependentVariable();
        groupVariable.setIndex(-1);
        groupLegendStyle = new DiscreteColorLegendStyle();
        groupLegendStyle.position = LegendStyle.SOUTH;
        groupLegendStyle.visible = true;
        mapColors =
            DiscreteColorMapper.getMappedColors(groupLegendStyle.getColorScheme());
    }

    // Only acts when no group variable is active, and builds a mapper only when colorMapping is 1;
    // otherwise continuousMapper is set to null.
    protected internal virtual void assignColorMapper()
    {
        if (!isNoneVariable(groupVariable))
        {
            return;
        }

        if (colorMapping == 1)
        {
            Color startColor = this.colorLegendStyle.getStartColor();
            // This local holds the end color and hides the field of the same name for the rest of
            // this block.
            Color colorLegendStyle = this.colorLegendStyle.getEndColor();
            if (isNoneVariable(colorVariable))
            {
                // With no color variable every value maps to the start color over a zero range.
                continuousMapper = new ContinuousColorMapper(1, 0f, 0f, startColor, startColor);
                return;
            }

            if (mapValues == null)
            {
                continuousMapper = new ContinuousColorMapper(1, startColor, colorLegendStyle);
                return;
            }

            // With fewer than two map values there is no fixed range: one value is added to the
            // mapper as data, zero values add nothing. With two or more, only the first two set
            // the range.
            if (mapValues.Length < 2)
            {
                continuousMapper = new ContinuousColorMapper(1, startColor, colorLegendStyle);
                if (mapValues.Length == 1)
                {
                    continuousMapper.addValue(FloatData.toString(mapValues[0]));
                }
            }
            else
            {
                continuousMapper = new ContinuousColorMapper(1, mapValues[0], mapValues[1], startColor, colorLegendStyle);
            }
        }
        else
        {
            continuousMapper = null;
        }
    }

    // With defaultColors on, the mapper's own colors replace mapColors before the group legend's
    // scheme is applied; otherwise the mapper uses the current mapColors.
    protected internal virtual void assignGroupMapper()
    {
        if (isNoneVariable(groupVariable))
        {
            return;
        }

        if (defaultColors)
        {
            discreteMapper = new DiscreteColorMapper();
            mapColors = discreteMapper.getMappedColors();
            discreteMapper.setColorScheme(groupLegendStyle.getColorScheme());
        }
        else
        {
            discreteMapper = new DiscreteColorMapper(mapColors);
        }
    }

    public virtual object[] getPickedColumnValues(bool isFormatted)
    {
        return Visualization.getPickedValues(isFormatted, pickList, 1, dataUser, columnVariable);
    }

    // Returns null when no color variable is set; otherwise reads pick slot 2.
    public virtual object[] getPickedColorValues(bool isFormatted)
    {
        if (isNoneVariable(colorVariable))
        {
            return null;
        }

        return Visualization.getPickedValues(isFormatted, pickList, 2, dataUser, colorVariable);
    }

    public virtual object[] getPickedHeightValues(bool isFormatted)
    {
        return Visualization.getPickedValues(isFormatted, pickList, 3, dataUser, heightVariable);
    }

    public virtual object[] getPickedRowValues(bool isFormatted)
    {
        return Visualization.getPickedValues(isFormatted, pickList, 0, dataUser, rowVariable);
    }

    // Reads the same slot 2 as color picks, since a plot has either a color or a group variable,
    // not both.
    public virtual object[] getPickedGroupValues(bool isFormatted)
    {
        if (isNoneVariable(groupVariable))
        {
            return null;
        }

        return Visualization.getPickedValues(isFormatted, pickList, 2, dataUser, groupVariable);
    }

    // Must run after createMappers, because it feeds values straight into continuousMapper or
    // discreteMapper. A row is used only when row, column, height and the active color or group
    // value are all present.
    protected internal override void initializeMappers()
    {
        int rows = data.getRowCount();
        int r;
        if (isNoneVariable(groupVariable))
        {
            for (r = 0; r < rows; r++)
            {
                data.setRow(r);
                if (!data.isValueMissing(rowVariable) && !data.isValueMissing(columnVariable) &&
                    !data.isValueMissing(colorVariable) && !data.isValueMissing(heightVariable))
                {
                    wp.addValue(data.getString(rowVariable));
                    wq.addValue(data.getString(columnVariable));
                    wr.addValue(data.getString(heightVariable));
                    continuousMapper.addValue(data.getString(colorVariable));
                }
            }
        }
        else
        {
            for (r = 0; r < rows; r++)
            {
                data.setRow(r);
                if (!data.isValueMissing(rowVariable) && !data.isValueMissing(columnVariable) &&
                    !data.isValueMissing(groupVariable) && !data.isValueMissing(heightVariable))
                {
                    wp.addValue(data.getString(rowVariable));
                    wq.addValue(data.getString(columnVariable));
                    wr.addValue(data.getString(heightVariable));
                    discreteMapper.addValue(data.getString(groupVariable));
                }
            }
        }

        // Succeeds when both row and column mappers received values; otherwise throws, using a
        // localized message when available.
        if (wp.getIntervalCount() != 0 && wq.getIntervalCount() != 0)
        {
            return;
        }

        string msg;
        try
        {
            msg = RB.getStringResource("Visualization.missingColumn.ex.txt");
        }
        catch (MissingResourceException)
        {
            msg = "The values of an entire column are missing.";
        }

        throw new VisualizationException(msg);
    }

    // Selects the two variables that define cells and whether the processor may skip summarizing,
    // then replaces data with the processed result.
    protected internal override void processDataModel()
    {
        DataModelProcessor processor = new DataModelProcessor(dataUser);
        IndependentVariable[] independentVariables = new IndependentVariable[2];
        // In a 2D cityscape, cells are column by group. Summarizing is skipped for a continuous
        // column, or when height and color are each absent or use the automatic statistic.
        if (!is3DScatterPlot())
        {
            independentVariables[0] = columnVariable;
            independentVariables[1] = groupVariable;
            if (dataUser.isContinuous(columnVariable))
            {
                processor.noSummarization = true;
            }
            else if ((isNoneVariable(heightVariable) || heightVariable.statistic == DependentVariable.AUTOMATIC_STATISTIC) &&
                     (isNoneVariable(colorVariable) || colorVariable.statistic == DependentVariable.AUTOMATIC_STATISTIC))
            {
                processor.noSummarization = true;
            }
        }
        else
        {
            independentVariables[0] = rowVariable;
            independentVariables[1] = columnVariable;
            // Reference comparison: validateVariables may make groupVariable the same object as
            // rowVariable, and in that case noSummarization is left unchanged.
            if (groupVariable != rowVariable)
            {
                if (dataUser.isContinuous(columnVariable) || dataUser.isContinuous(rowVariable))
                {
                    processor.noSummarization = true;
                }
                else if (isNoneVariable(heightVariable) || heightVariable.statistic == DependentVariable.AUTOMATIC_STATISTIC)
                {
                    if (isNoneVariable(colorVariable) || colorVariable.statistic == DependentVariable.AUTOMATIC_STATISTIC)
                    {
                        processor.noSummarization = true;
                    }
                }
            }
        }

        DependentVariable[] responseVariables = new DependentVariable[2] { heightVariable, colorVariable };
        processor.showStatistic = showStatistic;
        processor.missingRetained = missingRetained;
        processor.missingSymbol = missingSymbol;
        data = processor.process(independentVariables, responseVariables);
        resetResponseVariable(heightVariable);
        // Each label falls back to a fixed default when the data gives none.
        rowLabel = data.getLabel(rowVariable);
        if (rowLabel == null || rowLabel == "")
        {
            rowLabel = "Row";
        }

        columnLabel = data.getLabel(columnVariable);
        if (columnLabel == null || columnLabel == "")
        {
            columnLabel = "Column";
        }

        heightLabel = data.getLabel(heightVariable);
        if (heightLabel == null || heightLabel == "")
        {
            heightLabel = "Height";
        }

        if (isNoneVariable(groupVariable))
        {
            groupLabel = null;
            colorLabel = data.getLabel(colorVariable);
            if (colorLabel == null || colorLabel == "")
            {
                colorLabel = "Color";
            }

            // The color label is dropped when it repeats the height label, so the probe does not
            // show the same label twice.
            if (colorLabel.Equals(heightLabel))
            {
                colorLabel = null;
            }

            return;
        }

        colorLabel = null;
        groupLabel = data.getLabel(groupVariable);
        if (groupLabel == null || groupLabel == "")
        {
            groupLabel = "Group";
        }

        // The group label is dropped when it repeats the row or column label for the same reason.
        if (groupLabel.Equals(columnLabel) || groupLabel.Equals(rowLabel))
        {
            groupLabel = null;
        }
    }

    // Fills the probe arrays by slot; slot 2 shows color if that label exists, else group.
    // clickedGroup is set whenever colorLabel is null, even if groupLabel is also null.
    protected internal override void parseProbeInfo(string[] userValues, string[] localLabels, string[] formattedValues)
    {
        if (rowLabel != null)
        {
            localLabels[0] = rowLabel;
            formattedValues[0] = dataUser.format((Variable)rowVariable, userValues[0]);
        }

        if (columnLabel != null)
        {
            localLabels[1] = columnLabel;
            formattedValues[1] = dataUser.format((Variable)columnVariable, userValues[1]);
        }

        if (colorLabel != null)
        {
            localLabels[2] = colorLabel;
            formattedValues[2] = dataUser.format((Variable)colorVariable, userValues[2]);
        }
        else if (groupLabel != null)
        {
            localLabels[2] = groupLabel;
            formattedValues[2] = dataUser.format((Variable)groupVariable, userValues[2]);
        }

        if (heightLabel != null)
        {
            localLabels[3] = heightLabel;
            formattedValues[3] = dataUser.format((Variable)heightVariable, userValues[3]);
        }

        clickedRow = userValues[0];
        clickedColumn = userValues[1];
        clickedHeight = userValues[3];
        if (colorLabel != null)
        {
            clickedColor = userValues[2];
        }
        else
        {
            clickedGroup = userValues[2];
        }
    }

    // The group variable is only looked up in 2D plots; 3D plots take grouping from the row
    // variable in validateVariables.
    public override bool validVariables(bool ignoreCase)
    {
        if (!base.validVariables(ignoreCase))
        {
            return false;
        }

        if (!dataUser.findIndex(colorVariable, ignoreCase))
        {
            return false;
        }

        if (!is3DScatterPlot() && !dataUser.findIndex(groupVariable, ignoreCase))
        {
            return false;
        }

        return true;
    }

    // 2D plots drop the row variable. 3D plots keep a group only when its name equals the row
    // variable's name, and then use the row variable object itself as the group.
    protected internal override void validateVariables()
    {
        if (!is3DScatterPlot())
        {
            rowVariable.index = -1;
        }
        else if (groupVariable != null && groupVariable.getName() != null &&
                 groupVariable.getName().Equals(rowVariable.getName()))
        {
            groupVariable = rowVariable;
        }
        else
        {
            groupVariable.setIndex(-1);
        }

        // The group check runs before the color check, so when both are set the color variable is
        // cleared first.
        if (!isNoneVariable(groupVariable))
        {
            colorVariable.setIndex(-1);
            // A style lost or never set is recreated with the same defaults as the constructor.
            if (groupLegendStyle == null)
            {
                groupLegendStyle = new DiscreteColorLegendStyle();
                groupLegendStyle.position = LegendStyle.SOUTH;
                groupLegendStyle.visible = true;
                mapColors = DiscreteColorMapper.getMappedColors(groupLegendStyle.getColorScheme());
            }
        }

        if (!isNoneVariable(colorVariable))
        {
            groupVariable.setIndex(-1);
        }

        base.validateVariables();
        // The color variable is chosen with true and the group variable with false; neither call
        // is made for a 3D plot with a group.
        bool wantValid = true;
        if (isNoneVariable(groupVariable))
        {
            data.chooseVariable(colorVariable, wantValid);
        }
        else if (!is3DScatterPlot())
        {
            data.chooseVariable(groupVariable, !wantValid);
        }

        // A column variable is required; without one this throws, using a localized message when
        // available.
        if (isNoneVariable(columnVariable))
        {
            string msg;
            try
            {
                msg = RB.getStringResource("Visualization.categoryVariable.ex.txt");
            }
            catch (MissingResourceException)
            {
                msg = "Missing category variable.";
            }

            throw new VisualizationException(msg);
        }

        defaultResponseVariable(columnVariable, heightVariable);
    }

    // Adds pixel space for the active legend to the bottom or right margins from font metrics,
    // before any drawing.
    protected internal override void estimateLegendPixelSize(Channel c)
    {
        base.estimateLegendPixelSize(c);
        Graphics graphics = c.getGraphics();
        if (isNoneVariable(groupVariable) && !isNoneVariable(colorVariable) && colorLegendStyle.visible)
        {
            FontMetrics fm = graphics.getFontMetrics(colorLegendStyle.labelStyle.createFont());
            int labelHeight = fm.getHeight();
            fm = graphics.getFontMetrics(colorLegendStyle.valueStyle.createFont());
            int valueHeight = fm.getHeight();
            if (data.getDisplayLabel(colorVariable) != null)
            {
                // For example with label height 12 and value height 10, a labeled legend adds 24 +
                // 7 (integer 3*10/4) + blankSpacePixels; an unlabeled one drops one label height.
                bottomLegendPixels += 2 * labelHeight + 3 * valueHeight / 4 + blankSpacePixels;
            }
            else
            {
                bottomLegendPixels += labelHeight + 3 * valueHeight / 4 + blankSpacePixels;
            }
        }
        else if (!isNoneVariable(groupVariable) && groupLegendStyle.visible)
        {
            int l;
            int w;
            int legendHeight;
            if (groupLegendStyle.defaultSize)
            {
                int numValues = data.getRowCount();
                w = 0;
                string name = data.getDisplayLabel(groupVariable);
                if (name == null || name == "")
                {
                    name = "Group";
                }

                int nameLength = name.Length;
                string partial = name;
                TextStyle labelStyle = groupLegendStyle.labelStyle;
                // Shortens the name through Legend.ClippingIndex until it has at most minChars
                // characters; if clipping reaches zero length, the first minChars characters are
                // used instead.
                while (nameLength > labelStyle.minChars)
                {
                    nameLength = Legend.ClippingIndex(partial, nameLength - 1);
                    partial = partial.Substring(0, nameLength);
                }

                if (nameLength > 0)
                {
                    if (nameLength < name.Length)
                    {
                        name = partial;
                    }
                }
                else
                {
                    name = name.Substring(0, labelStyle.minChars);
                }

                FontMetrics labelFM = graphics.getFontMetrics(labelStyle.createFont());
                int labelHeight = labelFM.getHeight();
                int nameWidth = labelFM.stringWidth(name + "  ");
                FontMetrics valueFM = graphics.getFontMetrics(groupLegendStyle.valueStyle.createFont());
                int valueHeight = valueFM.getHeight();
                nameWidth += valueHeight;
                int numChars = groupLegendStyle.valueStyle.maxChars;
                // Widest group value, each trimmed and cut to maxChars, across every processed
                // row; then room for two value heights and a space is added.
                for (int i = 0; i < numValues; i++)
                {
                    data.setRow(i);
                    string value = data.getString(groupVariable).Trim();
                    string partial2 = value.Substring(0, java.lang.Math.min(numChars, value.Length));
                    int valueWidth = valueFM.stringWidth(partial2);
                    if (valueWidth > w)
                    {
                        w = valueWidth;
                    }
                }

                w += 2 * valueHeight + valueFM.stringWidth(" ");
                // An east legend gets the full vertical space between margins plus half a label
                // height, but at least two value rows and 1.2 label heights.
                if (groupLegendStyle.position == LegendStyle.EAST)
                {
                    w = java.lang.Math.max(nameWidth, w);
                    l = w;
                    legendHeight = height - bottomLegendPixels - topLegendPixels - topMargin - bottomMargin + labelHeight / 2;
                    if (legendHeight - labelHeight < 2.0 * valueHeight)
                    {
                        legendHeight = (int)(2.0 * valueHeight + 1.2 * labelHeight);
                    }
                }
                else
                {
                    // A south legend spans the available width, widened if the name or the widest
                    // value needs more.
                    l = width - rightLegendPixels - leftLegendPixels - leftMargin - rightMargin;
                    l = java.lang.Math.max(nameWidth, l);
                    if (l < w)
                    {
                        l = w;
                    }

                    legendHeight = (int)(2.0 * valueHeight + 1.2 * labelHeight);
                }

                // Stored as fractions of the window so a later resize rescales it: for example 300
                // pixels in a 600-pixel window becomes 0.5.
                groupLegendStyle.width = (double)l / (double)width;
                groupLegendStyle.height = (double)legendHeight / (double)height;
            }
            else
            {
                // Converts stored fractions back to pixels, rounding to nearest.
                l = (int)(groupLegendStyle.width * (double)width + 0.5);
                legendHeight = (int)(groupLegendStyle.height * (double)height + 0.5);
            }

            if (groupLegendStyle.position == LegendStyle.EAST)
            {
                rightLegendPixels += l + 2 * blankSpacePixels;
            }
            else if (groupLegendStyle.position == LegendStyle.SOUTH)
            {
                bottomLegendPixels += legendHeight + blankSpacePixels;
            }
        }

        // The Graphics object comes from the channel and is disposed here after every branch.
        graphics.dispose();
    }

    // Mouse movement is turned into a fraction of the legend box size before moving the thumb: for
    // example 20 pixels across a 200-pixel box gives 0.1.
    protected internal override void scrollRegion(Channel c, int xCurr, int yCurr, int xPrev, int yPrev)
    {
        float deltaX = (float)(xCurr - xPrev) / (float)groupLegendBox.width;
        float deltaY = (float)(yCurr - yPrev) / (float)groupLegendBox.height;
        c.glDisable(3);
        c.glNewList(6L, true);
        discreteLegend.moveThumb(c, deltaX, deltaY);
        c.glEndList();
        c.glEnable(3);
        // Redraws only the legend box: it is cleared, or copied from buffer 2 when transparent,
        // the recorded list is drawn into buffer 1, then that box is copied to the display.
        c.setBackbuffer(1);
        if (!transparent)
        {
            c.clearBuffer(groupLegendBox);
        }
        else
        {
            c.copyBuffer(groupLegendBox, 2);
        }

        c.glCallList(6L);
        c.setBackbuffer(0);
        c.copyBuffer(groupLegendBox, 1);
        c.glRefresh();
    }

    // Scales only the active legend's label and value fonts: current size = base size + size range
    // * scaleFactor, and only for styles marked scalable.
    protected internal override void scaleText(Channel c)
    {
        base.scaleText(c);
        TextStyle style;
        if (isNoneVariable(groupVariable))
        {
            style = colorLegendStyle.getLabelStyle();
            if (style.isScalable())
            {
                style.curSize = style.getSize() + style.getSizeRange() * scaleFactor;
            }

            style = colorLegendStyle.getValueStyle();
            if (style.isScalable())
            {
                style.curSize = style.getSize() + style.getSizeRange() * scaleFactor;
            }
        }
        else
        {
            style = groupLegendStyle.getLabelStyle();
            if (style.isScalable())
            {
                style.curSize = style.getSize() + style.getSizeRange() * scaleFactor;
            }

            style = groupLegendStyle.getValueStyle();
            if (style.isScalable())
            {
                style.curSize = style.getSize() + style.getSizeRange() * scaleFactor;
            }
        }
    }

    // Formatting is applied only to a non-null clicked value; otherwise the stored raw string,
    // possibly null, is returned.
    public virtual string getClickedRow(bool isFormatted)
    {
        if (isFormatted && clickedRow != null)
        {
            return dataUser.format((Variable)rowVariable, clickedRow);
        }

        return clickedRow;
    }

    public virtual string getClickedColumn(bool isFormatted)
    {
        if (isFormatted && clickedColumn != null)
        {
            return dataUser.format((Variable)columnVariable, clickedColumn);
        }

        return clickedColumn;
    }

    public virtual string getClickedHeight(bool isFormatted)
    {
        if (isFormatted && clickedHeight != null)
        {
            return dataUser.format((Variable)heightVariable, clickedHeight);
        }

        return clickedHeight;
    }

    public virtual string getClickedColor(bool isFormatted)
    {
        if (isFormatted && clickedColor != null)
        {
            return dataUser.format((Variable)colorVariable, clickedColor);
        }

        return clickedColor;
    }

    public virtual string getClickedGroup(bool isFormatted)
    {
        if (isFormatted && clickedGroup != null)
        {
            return dataUser.format((Variable)groupVariable, clickedGroup);
        }

        return clickedGroup;
    }

    // Converts the stored clicked string to an object of the variable's data type.
    public virtual object getClickedRowValue()
    {
        return Visualization.getRawObject(data.getType(rowVariable), clickedRow);
    }

    public virtual object getClickedColumnValue()
    {
        return Visualization.getRawObject(data.getType(columnVariable), clickedColumn);
    }

    public virtual object getClickedHeightValue()
    {
        return Visualization.getRawObject(data.getType(heightVariable), clickedHeight);
    }

    public virtual object getClickedColorValue()
    {
        return Visualization.getRawObject(data.getType(colorVariable), clickedColor);
    }

    public virtual object getClickedGroupValue()
    {
        return Visualization.getRawObject(data.getType(groupVariable), clickedGroup);
    }

    // After the base call, the first two map colors are copied into the continuous legend style so
    // the legend matches the new mapping.
    public override void setColorMapping(int mapping, Color[] mapColors, float[] mapValues)
    {
        base.setColorMapping(mapping, mapColors, mapValues);
        resetLegendColors();
    }

    public override void setMapColors(Color[] mapColors)
    {
        base.setMapColors(mapColors);
        resetLegendColors();
    }

    public override void setMapColors(java.util.Vector mapColors)
    {
        base.setMapColors(mapColors);
        resetLegendColors();
    }

    // Rewrites slots 0 and 1 from the legend style before returning, so the legend style's start
    // and end colors win over whatever mapColors held.
    public override java.util.Vector getMapColors()
    {
        resetMapColors();
        return mapColors;
    }

    // A press counts as a legend pick only when the group legend is visible, scrollable and
    // contains the point.
    protected internal override bool isRegionPicked(int mx, int my)
    {
        if (groupLegendStyle.getVisible())
        {
            if (!groupLegendScroll || !groupLegendBox.contains(mx, my))
            {
                return false;
            }

            return true;
        }

        return false;
    }

    protected internal override void setLegendBoundingBoxes(Channel c)
    {
        if (groupLegendStyle.getVisible() && discreteLegend != null)
        {
            groupLegendBox = discreteLegend.getBoundingBox(c, true);
        }
    }

    protected internal override float getScrollableThumb()
    {
        return discreteLegend.thumb;
    }

    protected internal override void resetClickedItems()
    {
        clickedRow = null;
        clickedColumn = null;
        clickedHeight = null;
        clickedColor = null;
        clickedGroup = null;
    }

    // Order matters: the base mappers are created first, then the color mapper, then the group
    // mapper; at most one of the last two builds anything.
    protected internal override void createMappers()
    {
        base.createMappers();
        assignColorMapper();
        assignGroupMapper();
    }

    // Existing variable objects are kept and marked automatic rather than replaced, and the group
    // index is always reset to -1.
    public override void resetVariables()
    {
        base.resetVariables();
        if (colorVariable == null)
        {
            colorVariable = new DependentVariable();
        }
        else
        {
            colorVariable.setAutomatic(true);
        }

        if (groupVariable == null)
        {
            groupVariable = new IndependentVariable();
        }
        else
        {
            groupVariable.setAutomatic(true);
        }

        groupVariable.setIndex(-1);
    }

    public ColorCityscape()
        : this(null)
    {
    }
}
