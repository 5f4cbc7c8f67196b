/*
 * Shows interactive charts in an AWT applet, or in a frame when started through main. It reads
 * applet parameters, builds one current chart over shared data, and turns mouse, key and
 * popup-menu input into chart changes. Each menu item carries an action command made of a
 * three-character prefix plus a value. DoMenuAction dispatches on those prefixes, and
 * UpdateMenuFromChart re-checks the items from the chart just before the popup is shown. Drilldown
 * and rubber-band subsetting push numbered subset levels onto the data, and BuildStateCookie saves
 * a state string for each level so that a shift-click can restore the previous one through
 * SetStateUsingCookie. ChangeChart replaces the current chart by copying its settings, removing it
 * and creating a new one, because NewChart refuses to add a second chart.
 */
using com.garretra.graphics.util.ods.collections;
using com.garretra.graphics.util.ods;
using tordevo;
using TWS;
using org.jfree.chart;
using Rubberband = com.garretra.graphics.util.visualize.Rubberband;
using RubberbandRectangle = com.garretra.graphics.util.visualize.RubberbandRectangle;

public class GraphApplet : com.garretra.graphics.util.ods.ODSApplet, com.garretra.graphics.util.ods.ISASScriptableApplet, java.awt.@event.MouseListener, java.awt.@event.MouseMotionListener, java.awt.@event.ItemListener, java.awt.@event.ActionListener, java.awt.@event.KeyListener
{
    /// <summary>
    /// Static, so one script bridge is shared by every instance in the same runtime. init replaces
    /// it when script access is on, and every script callback is skipped while it is null.
    /// </summary>
    public static com.garretra.graphics.util.ods.JavaScriptObject javaObj = null;
    /// <summary>
    /// Cleared by the NOJSOBJECT parameter in init, which then leaves javaObj unset so no script
    /// functions are called.
    /// </summary>
    protected internal bool useJSObject = true;
    /// <summary>
    /// When true, SetStateUsingCookie rebuilds the chart, rebuilds the menu and repaints after
    /// restoring. It is set by the STATEREDRAW parameter. The clear-all command and the shift-click
    /// handler raise it for one call and then put the earlier value back.
    /// </summary>
    protected internal bool stateRedraw = false;
    /// <summary>
    /// Default legend, grid and backdrop visibility for new charts, applied by CreateChart. The
    /// SHOW* parameters turn them off and the on/off menu commands update them. ChangeChart carries
    /// grid and backdrop over from these fields but takes the legend setting from the old chart.
    /// </summary>
    protected internal bool legendOnParam = true;
    protected internal bool gridOnParam = true;
    protected internal bool backdropOnParam = true;
    /// <summary>
    /// When true the applet runs inside a frame instead of a page. Parameter reading, status
    /// messages, hot spot parameters and the Width/Height lookup are then skipped.
    /// </summary>
    protected internal bool asApplication = false;
    /// <summary>
    /// Chooses how ShowURL reports a URL it cannot build: a modal error dialog when true, the
    /// status line otherwise.
    /// </summary>
    protected internal bool popupErrors = false;
    /// <summary>
    /// Gesture flags set by mousePressed. mouseReleased clears areScrolling and areDragging when it
    /// handles them, but areDrillingdown stays set until a shift-click clears it. mouseReleased
    /// checks scrolling first, then dragging, then drilling.
    /// </summary>
    protected internal bool areScrolling = false;
    protected internal bool areDragging = false;
    protected internal bool areDrillingdown = false;
    /// <summary>
    /// Set once MENUCOLORS supplies a list. After that, choosing a color scheme no longer replaces
    /// colorChoices with the scheme's own colors.
    /// </summary>
    protected internal bool userDefinedMenuColors = false;
    /// <summary>
    /// Id of the last hint sent to the status line: 1 for drill, 2 for scroll, 3 for menu.
    /// mouseMoved calls showStatus only when the id changes, so moving within one kind of area does
    /// not resend the same text.
    /// </summary>
    protected internal int oldMsgId = -1;
    protected internal int lastHotSpotIdx = -1;
    /// <summary>
    /// Applet size used for hot spot checks, image placement, the icon position and SaveAsImage. It
    /// stays zero until SetHoldDisplay reads the Width and Height parameters or resize is called.
    /// </summary>
    protected internal int width = 0;
    protected internal int height = 0;
    /// <summary>
    /// Charts painted in order by paint. NewChart allows only one at a time, and currentChartObject
    /// indexes the chart that the menus and the mouse act on.
    /// </summary>
    protected internal java.util.Vector chartObjects = new java.util.Vector();
    protected internal java.awt.PopupMenu popupMenu = null;
    protected internal object aboutFrame = null;
    /// <summary>
    /// COLORS sets colorsParam, which takes precedence over colorScheme in CreateChart. colorScheme
    /// also follows scheme menu choices, and when the Scheme submenu is built it overrides the
    /// chart's own scheme name.
    /// </summary>
    protected internal string colorsParam = null;
    protected internal string colorScheme = null;
    protected internal string timerOut = null;
    /// <summary>
    /// Top-level popup menus. BuildMenu shows only New and About when there is no chart, and every
    /// label except New when there is one.
    /// </summary>
    protected internal string[] menuLabels = new string[] { "Graph", "New", "Options", "Tools", "Variables", "About" };
    protected internal string[] optionMenuLabels = new string[] { "Drilldown", "Tips" };
    protected internal string[] graphMenuLabels = new string[] { "2D", "Backdrop", "Colors", "Image", "Legend", "Grid", "Shape", "Style", "Type" };
    /// <summary>
    /// Paired by index with colorMenuPrefixes: Backdrop uses bd_, Background bg_, Outline ol_,
    /// Scheme sc_ and Text tc_. The prefix begins each item's action command, and DoMenuAction and
    /// IsColorCommand recognise the items by it.
    /// </summary>
    protected internal string[] colorMenuLabels = new string[] { "Backdrop", "Background", "Outline", "Scheme", "Text" };
    protected internal string[] colorMenuPrefixes = new string[] { "bd_", "bg_", "ol_", "sc_", "tc_" };
    /// <summary>
    /// Color names listed in every color submenu. SetMenuColors replaces them. While no custom list
    /// is set, choosing a scheme replaces them with the scheme's colors.
    /// </summary>
    protected internal string[] colorChoices = com.garretra.graphics.util.ods.ColorSpec.GetSelectNamedColors();
    protected internal string[] imageStrings = new string[] { "Center", "Position", "Scale" };
    protected internal string[] schemeChoices = com.garretra.graphics.util.ods.ColorSpec.GetSchemeNames();
    protected internal string[] variableMenuLabels = new string[] { "Color", "Dependent", "Depth", "Group", "Independent", "Subgroup" };
    protected internal string[] variableMenuPrefixes = new string[] { "cv_", "dp_", "gp_", "id_", "sg_" };
    /// <summary>
    /// Chart types offered under Graph &gt; Type and under New. The New menu leaves out None, and
    /// DoMenuAction maps any name it does not recognise to None, which removes the chart.
    /// </summary>
    protected internal string[] chartChoices = new string[] { "None", "Bar", "Pie", "Scatter" };
    protected internal string hotspotHoverString = "Move mouse over hot spot to display link";
    protected internal string drilldownString = "Click to drilldown";
    /// <summary>
    /// Drill level specifications, each made of a chart part, a '|' and a subset part. They come
    /// from DDLEVELn parameters or from GenerateDefaultDrilldownLevels. The next drill uses entry
    /// curDrilldownIndex + 1.
    /// </summary>
    protected internal java.util.Vector ddlevelStrings = null;
    protected internal java.applet.AppletContext appContext = null;
    /// <summary>
    /// Clickable link rectangles, searched in insertion order by GetHotSpotIndex. init adds the
    /// icon's spot first, then the HOTSPOT_n parameters.
    /// </summary>
    protected internal java.util.Vector hotSpots = new java.util.Vector();
    /// <summary>
    /// Rubber-band rectangle drawn during a drag. Its anchor and end become the bounds that
    /// mouseReleased passes to SubsetGraph.
    /// </summary>
    protected internal Rubberband rb = null;
    /// <summary>
    /// Index of the active chart in chartObjects. CreateChart points it at the chart it appends.
    /// RemoveChart sets it to -1 when that chart is removed and shifts it down when an earlier one
    /// goes.
    /// </summary>
    protected internal int currentChartObject = 0;
    protected internal GARRETRAIcon garretraIcon = null;
    /// <summary>
    /// Pixel size of the icon drawn when there is no chart. init centres the icon's hot spot with
    /// these values, and paint offsets the drawing by half of each (46 and 16).
    /// </summary>
    protected internal readonly int imgWidth = 92;
    protected internal readonly int imgHeight = 32;
    /// <summary>
    /// Hot spot over the icon. CreateChart deactivates its link and RemoveChart reactivates it when
    /// the last chart is removed, so it is clickable only while paint draws the icon.
    /// </summary>
    protected internal URLParam sasimgurl = null;
    /// <summary>
    /// Current subset level: -1 is the unsubsetted top, and each drag or drill raises it by one.
    /// curDrilldownIndex counts only drill steps and names the ddlevelStrings entry last applied.
    /// </summary>
    protected internal int curSubsetIndex = -1;
    protected internal int curDrilldownIndex = -1;
    /// <summary>
    /// One DrillLevel per subset level, indexed by level. Each holds that level's specification and
    /// the state string saved just before leaving it. topLevelCookie plays the same role for level
    /// -1.
    /// </summary>
    protected internal java.util.Vector subsetInfo = null;
    /// <summary>
    /// Names of script functions called through javaObj. The save function runs before a drilldown
    /// opens its link, and the restore function runs at the end of init. Either name is dropped
    /// after a call that returns null.
    /// </summary>
    protected internal string saveCallback = null;
    protected internal string restoreCallback = null;
    protected internal string topLevelCookie = null;
    /// <summary>
    /// Set when any DDLEVELn parameter exists. It keeps GenerateDefaultDrilldownLevels from
    /// replacing the supplied levels.
    /// </summary>
    protected internal bool userSpecifiedDDLevels = false;
    /// <summary>
    /// Pie side color from SIDECOLOR, or null for SAME. specularIntensity comes from SPECULAR.
    /// CreateChart applies both only to pie charts.
    /// </summary>
    protected internal java.awt.Color sideColor = null;
    protected internal java.lang.Double specularIntensity = null;
    /// <summary>
    /// Cursors swapped by the mouse handlers: move over scrollable areas and hand over drillable
    /// ones. The wait cursor is shown around Build calls, and afterwards the cursor that was active
    /// before is put back.
    /// </summary>
    protected internal java.awt.Cursor normalCursor = java.awt.Cursor.getDefaultCursor();
    protected internal java.awt.Cursor scrollCursor = java.awt.Cursor.getPredefinedCursor(java.awt.Cursor.MOVE_CURSOR);
    protected internal java.awt.Cursor hotspotCursor = java.awt.Cursor.getPredefinedCursor(java.awt.Cursor.CROSSHAIR_CURSOR);
    protected internal java.awt.Cursor drillableCursor = java.awt.Cursor.getPredefinedCursor(java.awt.Cursor.HAND_CURSOR);
    protected internal java.awt.Cursor waitCursor = java.awt.Cursor.getPredefinedCursor(java.awt.Cursor.WAIT_CURSOR);

    /// <summary>
    /// Builds the state string read back by SetStateUsingCookie: the applet name, "GARRETRAJavaApplet=",
    /// then {TOKEN}{value} pairs. For example, a 2D bar chart from an applet named g1 begins
    /// "g1GARRETRAJavaApplet={CHART}{BAR}{IS2D}{TRUE}". Returns null when there is no chart. Values are
    /// delimited by braces, so a value containing '}' would be cut short on restore.
    /// </summary>
    protected internal virtual string BuildStateCookie()
    {
        string str = "GARRETRAJavaApplet=";
        Chart c = GetCurrentChartObject();
        // With no chart the result is null. StoreCurrentSubsetState then saves null, and a later
        // shift-click finds no state and leaves the chart as it is.
        if (c == null)
        {
            return null;
        }
        // start this cookie string with the name of the applet
        if (appletName != null && java.lang.String.instancehelper_length(appletName) > 0)
        {
            // The applet-name prefix must match on restore. SetStateUsingCookie builds the same
            // prefix and rejects a string from an applet with another name.
            str = new java.lang.StringBuffer().append(appletName).append(str).toString();
        }
        string chartType;
        // add chart type
        switch (c.GetChartType())
        {

            case Chart.PieType:
                chartType = "{CHART}{PIE}";
                break;

            case Chart.ScatterType:
                chartType = "{CHART}{SCATTER}";
                break;

            case Chart.SegmentedBarType:
                chartType = "{CHART}{BAR}";
                break;

            default:
                chartType = "{CHART}{NONE}";
                break;

        }
        str = new java.lang.StringBuffer().append(str).append(chartType).toString();
        // Nothing after the chart token matters for NONE. On restore, ChangeChart removes the
        // current chart and returns null for it, and SetStateUsingCookie stops there.
        if (java.lang.String.instancehelper_equals(chartType, "{CHART}{NONE}"))
        {
            return str;
        }
        // IS2D is always written for a real chart type. On restore, a missing IS2D token reapplies
        // the current view instead.
        if (Get2DView())
        {
            str = new java.lang.StringBuffer().append(str).append("{IS2D}{TRUE}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{IS2D}{FALSE}").toString();
        }
        string sty;
        // add style
        if ((sty = c.GetStyle()) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{STYLE}{").append(sty).append("}").toString();
        }
        // add shape
        if ((sty = c.GetShape()) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{SHAPE}{").append(sty).append("}").toString();
        }
        // Grid, backdrop and legend are always written as TRUE or FALSE. On restore, each is
        // switched off when its token is missing or not TRUE.
        if (c.IsGridOn())
        {
            str = new java.lang.StringBuffer().append(str).append("{GRIDON}{TRUE}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{GRIDON}{FALSE}").toString();
        }
        if (c.IsBackdropOn())
        {
            str = new java.lang.StringBuffer().append(str).append("{BCKDRPON}{TRUE}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{BCKDRPON}{FALSE}").toString();
        }
        if (c.IsLegendVisible())
        {
            str = new java.lang.StringBuffer().append(str).append("{LEGENDON}{TRUE}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{LEGENDON}{FALSE}").toString();
        }
        // Back, backdrop and outline colors go through ColorSpec; the text color is taken as a
        // string from the text attributes. SetStateUsingCookie reads them back through the
        // Set*Color overrides.
        if (backColor != null)
        {
            if ((sty = com.garretra.graphics.util.ods.ColorSpec.GetColorStrg(backColor, false)) != null)
            {
                str = new java.lang.StringBuffer().append(str).append("{CBACK}{").append(sty).append("}").toString();
            }
        }
        if (text != null)
        {
            if ((sty = text.GetForeColor()) != null)
            {
                str = new java.lang.StringBuffer().append(str).append("{CTEXT}{").append(sty).append("}").toString();
            }
        }
        if (backdropColor != null)
        {
            if ((sty = com.garretra.graphics.util.ods.ColorSpec.GetColorStrg(backdropColor, false)) != null)
            {
                str = new java.lang.StringBuffer().append(str).append("{CBACKDROP}{").append(sty).append("}").toString();
            }
        }
        if (outlineColor != null)
        {
            if ((sty = com.garretra.graphics.util.ods.ColorSpec.GetColorStrg(outlineColor, false)) != null)
            {
                str = new java.lang.StringBuffer().append(str).append("{COUTLINE}{").append(sty).append("}").toString();
            }
        }
        // Independent and dependent variables are left out when unset. Depth, group, subgroup and
        // color are written as '$' when unset, so a restore clears them instead of keeping the
        // value ChangeChart copied from the previous chart.
        if ((sty = c.GetIndependentVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_INDEP}{").append(sty).append("}").toString();
        }
        if ((sty = c.GetDependentVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_DEP}{").append(sty).append("}").toString();
        }
        if ((sty = c.GetDepthVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_DEPTH}{").append(sty).append("}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{G_DEPTH}{$}").toString();
        }
        if ((sty = c.GetGroupVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_GROUP}{").append(sty).append("}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{G_GROUP}{$}").toString();
        }
        if ((sty = c.GetSubgroupVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_SUBGR}{").append(sty).append("}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{G_SUBGR}{$}").toString();
        }
        if ((sty = c.GetColorVariable(true)) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{G_COLOR}{").append(sty).append("}").toString();
        }
        else
        {
            str = new java.lang.StringBuffer().append(str).append("{G_COLOR}{$}").toString();
        }
        if ((sty = c.GetTipStyle()) != null)
        {
            str = new java.lang.StringBuffer().append(str).append("{TIPS}{").append(sty).append("}").toString();
        }
        return java.lang.String.newhelper(str);
    }

    /// <summary>
    /// Returns the active chart, or null when the list is empty or the slot holds null. Almost
    /// every handler starts here and treats null as having no chart.
    /// </summary>
    protected internal virtual Chart GetCurrentChartObject()
    {
        if (chartObjects == null || chartObjects.size() <= 0)
        {
            return null;
        }
        Chart c;
        if ((c = (Chart)chartObjects.elementAt(currentChartObject)) == null)
        {
            return null;
        }
        return c;
    }

    /// <summary>
    /// Fills subset level i2 from what the chart shows inside the rectangle (i3,i4)-(i5,i6),
    /// starting from level i1's subset, or from a cleared level 0 when i1 is negative. For example,
    /// a drag on the top view calls it with i1 = -1 and i2 = 0. The chart's bounds are set before
    /// any bounded values are read. Returns false when setting the bounds, copying the level or
    /// defining the subset fails.
    /// </summary>
    protected internal virtual bool SubsetGraph(int i1, int i2, Chart c, int i3, int i4, int i5, int i6)
    {
        if (c == null || ourData == null)
        {
            return false;
        }
        if (!c.SetBounds(i3, i4, i5, i6))
        {
            return false;
        }
        // With a parent level, its subset is copied into the target first, and the definitions
        // below are then added to that copy.
        if (i1 >= 0)
        {
            if (!ourData.CopySubsetLevel(i2, i1))
            {
                return false;
            }
        }
        else
        {
            ourData.ClearSubset(0);
        }
        string str1;
        object[] o;
        // A group variable takes priority over the independent one. A null array of group values
        // leaves the copied subset as it is and still counts as success.
        if ((str1 = c.GetGroupVariable(false)) != null)
        {
            o = c.GetGroupBoundedValues();
            if (o != null && ourData.DefineSubset(i2, str1, o, false, true, false) < 0)
            {
                return false;
            }
        }
        else if ((str1 = c.GetIndependentVariable(false)) != null)
        {
            o = c.GetIndependentBoundedValues();
            if (o == null)
            {
                return false;
            }
            // DefineSubset returns a negative number on failure; only the sign is checked here.
            int b = ourData.DefineSubset(i2, str1, o, false, true, true);
            if ((str1 = c.GetDepthVariable(false)) != null)
            {
                o = c.GetDepthBoundedValues();
                if (o == null)
                {
                    return false;
                }
                // With a depth variable, the step fails only when both the independent and the
                // depth definitions fail. Either one succeeding is enough.
                int b2 = ourData.DefineSubset(i2, str1, o, false, true, true);
                if (b < 0 && b2 < 0)
                {
                    return false;
                }
            }
            else if (b < 0)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Saves the current view as a state string before the code leaves level s. Level -1 is saved
    /// in topLevelCookie, other levels in their DrillLevel entry, and the shift-click handler later
    /// restores from the same slot. Fails for s at or beyond subsetInfo's size, so the entry for s
    /// must already exist.
    /// </summary>
    protected internal virtual bool StoreCurrentSubsetState(int s)
    {
        if (subsetInfo == null || s >= subsetInfo.size())
        {
            return false;
        }
        if (s < 0)
        {
            topLevelCookie = BuildStateCookie();
            return true;
        }
        DrillLevel ds;
        if ((ds = (DrillLevel)subsetInfo.elementAt(s)) == null)
        {
            return false;
        }
        ds.cookie = BuildStateCookie();
        return true;
    }

    /// <summary>
    /// Records the specification for level s. When s equals the size it appends, when it is smaller
    /// it replaces, and when it is larger it fails. A negative s succeeds without storing anything,
    /// because the top level has no entry. For example, with two entries s = 2 appends a third and
    /// s = 0 replaces the first. A replaced entry is a new DrillLevel, so any state saved in the
    /// old one is lost.
    /// </summary>
    protected internal virtual bool SetSubsetInfoSpecification(int s, string str)
    {
        if (subsetInfo == null || s > subsetInfo.size())
        {
            return false;
        }
        if (s < 0)
        {
            return true;
        }
        if (subsetInfo.size() == s)
        {
            subsetInfo.addElement(new DrillLevel(str));
        }
        else
        {
            subsetInfo.setElementAt(new DrillLevel(str), s);
        }
        return true;
    }

    /// <summary>
    /// Builds drill levels from the data's variable roles when none were supplied, and returns how
    /// many it made. Each pass of the outer loop finds one more variable, trying the Independent
    /// role first, then Group, then Subgroup, and turns it into one level. The loop ends when no
    /// role has a variable left. Returns 0 without a level list, chart, chart data, dependent or
    /// independent variable.
    /// </summary>
    protected internal virtual int GenerateDefaultDrilldownLevels()
    {
        // Each role keeps its own resume index. Every pass continues where the previous one
        // stopped in that role, so no position in a role list is used twice.
        int ip = 1, ig = 1, ic = 1;
        int count = 0;
        Chart c = GetCurrentChartObject();
        if (ddlevelStrings == null || c == null || ourChartData == null)
        {
            return 0;
        }
        string dep;
        if ((dep = c.GetDependentVariable(false)) == null)
        {
            return 0;
        }
        string ind;
        if ((ind = c.GetIndependentVariable(false)) == null)
        {
            return 0;
        }
        string dv;
        dv = c.GetDepthVariable(false);
        string chartStrg;
        if ((chartStrg = c.GetChartTypeString()) == null)
        {
            // With no chart type name, the levels default to Bar charts.
            chartStrg = "Bar";
        }
        // Old levels are dropped first, so calling this again rebuilds the list instead of adding
        // to it.
        ddlevelStrings.removeAllElements();
        for (; ; )
        {
            bool found = false;
            int j = ip;
            string v;
            for (; ; )
            {
                // find the next variable defined as an independent variable that is not the current independent variable
                if ((v = (string)ourChartData.GetVariableByRole("Independent", j, false)) == null)
                {
                    break;
                }
                if (!java.lang.String.instancehelper_equals(v, ind))
                {
                    // An independent candidate is skipped when it is the current independent
                    // variable or the depth variable. Group and subgroup candidates are checked
                    // only against the independent variable.
                    if (dv == null || !java.lang.String.instancehelper_equals(v, dv))
                    {
                        found = true;
                        ip = j + 1;
                        break;
                    }
                }
                ++j;
            }
            if (!found)
            {
                // find the next variable defined as a group variable
                j = ig;
                while (true)
                {
                    if ((v = (string)ourChartData.GetVariableByRole("Group", j, false)) == null)
                    {
                        break;
                    }
                    if (v != null && !java.lang.String.instancehelper_equals(v, ind))
                    {
                        found = true;
                        ig = j + 1;
                        break;
                    }
                    ++j;
                }
            }
            if (!found)
            {
                // find the next variable defined as a subgroup variable
                j = ic;
                while (true)
                {
                    if ((v = (string)ourChartData.GetVariableByRole("Subgroup", j, false)) == null)
                    {
                        break;
                    }
                    if (v != null && !java.lang.String.instancehelper_equals(v, ind))
                    {
                        found = true;
                        ic = j + 1;
                        break;
                    }
                    ++j;
                }
            }
            if (!found)
            {
                break;
            }
            string ds;
            // Each level keeps the chart type and the dependent variable and makes the found
            // variable the new independent one. The part after '|' tells SubsetDrilldown to fix
            // the clicked independent value. With chart Bar, dependent Sales and found variable
            // Product, the string is {CHART}{Bar}{G_INDEP}{Product}{G_DEP}{Sales}|{G_INDEPV}.
            ds = new java.lang.StringBuffer().append("{CHART}{").append(chartStrg).append("}").append("{G_INDEP}{").append(v).append("}").append("{G_DEP}{").append(dep).append("}").append("|").append("{G_INDEPV}").toString();
            ddlevelStrings.addElement(ds);
            ++count;
        }
        return count;
    }

    /// <summary>
    /// Builds subset level i2 for one drill step. It starts from level i1, or clears level 0 at the
    /// top. Then, for each value token found after the '|' in str, it limits the subset to the
    /// current chart's value for that variable. The tokens G_INDEPV, G_DEPTHV, G_GROUPV and
    /// G_SUBGRV are checked independently, so one level can fix several variables. mouseReleased
    /// calls it before BuildDrilldownChart, because the values are read from the chart that
    /// BuildDrilldownChart replaces.
    /// </summary>
    protected internal virtual bool SubsetDrilldown(int i1, int i2, string str)
    {
        string ddstrg;
        // Only the part after '|' is used here. A string without a usable '|' gives null, and the
        // call fails.
        ddstrg = ParseDrilldownString(str, true);
        Chart c;
        c = GetCurrentChartObject();
        // One-element array reused for every definition below. Each DefineSubset call receives it
        // right after it is filled.
        object[] vals = new object[1];
        if (ourData == null || str == null || c == null || ddstrg == null)
        {
            return false;
        }
        // clear out old subset level
        ourData.ClearSubset(i2);
        if (i1 >= 0)
        {
            if (!ourData.CopySubsetLevel(i2, i1))
            {
                return false;
            }
        }
        else
        {
            ourData.ClearSubset(0);
        }
        string vname;
        object vval;
        if (java.lang.String.instancehelper_indexOf(ddstrg, "{G_INDEPV}") >= 0)
        {
            if ((vname = c.GetIndependentVariable(false)) != null)
            {
                if ((vval = c.GetIndependentVariableValue(false)) != null)
                {
                    vals[0] = vval;
                    ourData.DefineSubset(i2, vname, vals, false, false, false);
                }
            }
        }
        if (java.lang.String.instancehelper_indexOf(ddstrg, "{G_DEPTHV}") >= 0)
        {
            if ((vname = c.GetDepthVariable(false)) != null)
            {
                if ((vval = c.GetDepthVariableValue(false)) != null)
                {
                    vals[0] = vval;
                    ourData.DefineSubset(i2, vname, vals, false, false, false);
                }
            }
        }
        if (java.lang.String.instancehelper_indexOf(ddstrg, "{G_GROUPV}") >= 0)
        {
            if ((vname = c.GetGroupVariable(false)) != null)
            {
                if ((vval = c.GetGroupVariableValue(false)) != null)
                {
                    vals[0] = vval;
                    ourData.DefineSubset(i2, vname, vals, false, false, false);
                }
            }
        }
        if (java.lang.String.instancehelper_indexOf(ddstrg, "{G_SUBGRV}") >= 0)
        {
            if ((vname = c.GetSubgroupVariable(false)) != null)
            {
                if ((vval = c.GetSubgroupVariableValue(false)) != null)
                {
                    vals[0] = vval;
                    ourData.DefineSubset(i2, vname, vals, false, false, false);
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Replaces the current chart with the one described before the '|' in str. A missing or '$'
    /// independent or dependent variable falls back to the current chart's, and each must exist in
    /// the data or the drill is aborted with a message on the error stream. The chart type falls
    /// back to the current one, or Bar when there is no chart. The chart is swapped through
    /// ChangeChart without redraw or menu update, given its variables, built under the wait cursor,
    /// and the menu is rebuilt. On false, mouseReleased steps the subset indices back.
    /// </summary>
    protected internal virtual bool BuildDrilldownChart(string str)
    {
        string cstrg, ind, dep, ctype;
        cstrg = ParseDrilldownString(str, false);
        Chart c;
        c = GetCurrentChartObject();
        if ((ind = GetCookieToken(cstrg, "{G_INDEP}")) == null || java.lang.String.instancehelper_equals(ind, "$"))
        {
            if (c != null)
            {
                ind = c.GetIndependentVariable(false);
            }
            else
            {
                return false;
            }
        }
        if (ourData.GetVariable(ind) == null)
        {
            java.lang.System.err.println(new java.lang.StringBuffer().append("Error: Variable '").append(ind).append("' does not exist, drilldown aborted.").toString());
            return false;
        }
        if ((dep = GetCookieToken(cstrg, "{G_DEP}")) == null || java.lang.String.instancehelper_equals(dep, "$"))
        {
            if (c != null)
            {
                dep = c.GetDependentVariable(false);
            }
            else
            {
                return false;
            }
        }
        if (ourData.GetVariable(dep) == null)
        {
            java.lang.System.err.println(new java.lang.StringBuffer().append("Error: Variable '").append(dep).append("' does not exist, drilldown aborted.").toString());
            return false;
        }
        if ((ctype = GetCookieToken(cstrg, "{CHART}")) == null)
        {
            if (c != null)
            {
                ctype = c.GetChartTypeString();
            }
            else
            {
                ctype = "Bar";
            }
        }
        if ((c = (Chart)ChangeChart(ctype, false, false)) == null)
        {
            return false;
        }
        c.SetIndependentVariable(ind, false);
        c.SetDependentVariable(dep, false);
        // Depth, group and subgroup are set even when their tokens are missing. A token that is
        // absent or '$' therefore clears the variable that ChangeChart copied over.
        if ((ind = GetCookieToken(cstrg, "{G_DEPTH}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ind, "$"))
            {
                ind = null;
            }
        }
        c.SetDepthVariable(ind, false);
        if ((ind = GetCookieToken(cstrg, "{G_GROUP}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ind, "$"))
            {
                ind = null;
            }
        }
        c.SetGroupVariable(ind, false);
        if ((ind = GetCookieToken(cstrg, "{G_SUBGR}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ind, "$"))
            {
                ind = null;
            }
        }
        c.SetSubgroupVariable(ind, false);
        java.awt.Cursor sc = null;
        sc = this.getCursor();
        this.setCursor(waitCursor);
        c.Build();
        this.setCursor(sc);
        BuildMenu();
        return true;
    }

    /// <summary>
    /// Opens str1, resolved against the page's document base so relative links work, in window
    /// str2, or in "_blank" by default. A malformed URL is reported by dialog or on the status
    /// line, and the method returns false. Without an applet context nothing opens, but true is
    /// still returned.
    /// </summary>
    protected internal virtual bool ShowURL(string str1, string str2)
    {
        string target = "_blank";
        if (str2 != null)
        {
            target = str2;
        }
        try
        {
            java.net.URL url;
            url = new java.net.URL(getDocumentBase(), str1);
            if (appContext != null)
            {
                appContext.showDocument(url, target);
            }
        }
        catch (java.net.MalformedURLException)
        {
            string str;
            str = java.lang.String.newhelper(new java.lang.StringBuffer().append("ERROR: Could not find URL = '").append(str1).append("'").toString());
            if (popupErrors)
            {
                ErrorDialog ed = new ErrorDialog(str, GetTopLevelParent(this));
                ed.show();
            }
            else
            {
                showStatus(str);
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// Makes the checkbox items in one menu act like radio buttons. The chosen item is checked and
    /// every sibling checkbox is unchecked. An item whose parent is not a Menu is left alone.
    /// </summary>
    protected internal virtual void UpdateMenuAppearance(java.awt.CheckboxMenuItem cmi)
    {
        if (cmi == null)
        {
            return;
        }
        if (!(cmi.getParent() is java.awt.Menu))
        {
            return;
        }
        java.awt.Menu m;
        m = (java.awt.Menu)cmi.getParent();
        int c, i;
        c = m.getItemCount();
        for (i = 0; i < c; ++i)
        {
            java.awt.MenuItem t;
            t = m.getItem(i);
            if (t != null)
            {
                if (t is java.awt.CheckboxMenuItem)
                {
                    if (t != cmi)
                    {
                        ((java.awt.CheckboxMenuItem)t).setState(false);
                    }
                    else
                    {
                        ((java.awt.CheckboxMenuItem)t).setState(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Carries out a menu command made of a three-character prefix and a value, such as gr_On or
    /// bg_red. Commands that only change applet settings or open windows return early. The others
    /// change the chart, show a status message when one was produced, and end by rebuilding the
    /// chart under the wait cursor and repainting. Fixed commands are compared ignoring case;
    /// prefix tests are case-sensitive.
    /// </summary>
    protected internal virtual void DoMenuAction(string str)
    {
        string msg = null;
        Chart c = null;
        // The chart is read from the current slot when charts exist; a null slot abandons the
        // command.
        if (str == null || chartObjects != null && chartObjects.size() > 0 && currentChartObject >= 0)
        {
            if ((c = (Chart)chartObjects.elementAt(currentChartObject)) == null)
            {
                return;
            }
        }
        bool redoui;
        if (java.lang.String.instancehelper_equalsIgnoreCase(str, "2d_On"))
        {
            Set2DView(true);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "2d_Off"))
        {
            Set2DView(false);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "tl_Print"))
        {
            ToPrinter();
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "dd_Off"))
        {
            drilldownEnabled = false;
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "dd_On"))
        {
            drilldownEnabled = true;
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "dd_Clear_All"))
        {
            // Clearing all levels resets both indices to the top and empties subsetInfo. It then
            // restores topLevelCookie with stateRedraw forced on, so the top view is rebuilt and
            // repainted at once, and afterwards puts the caller's redraw setting back.
            if (ourData == null)
            {
                return;
            }
            redoui = stateRedraw;
            ourData.SetCurrentSubsetLevel(-1);
            curSubsetIndex = -1;
            curDrilldownIndex = -1;
            subsetInfo.removeAllElements();
            stateRedraw = true;
            SetStateUsingCookie(topLevelCookie);
            stateRedraw = redoui;
            return;
        }
        else if (java.lang.String.instancehelper_startsWith(str, "dm_"))
        {
            // The text after dm_ is the mode name passed to SetDrilldownMode. The Mode submenu
            // builds these commands from the drilldown mode strings.
            SetDrilldownMode(MySubString.substring(str, 3, -1));
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "gr_Off"))
        {
            gridOnParam = false;
            c.ShowGrid(false);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "gr_On"))
        {
            gridOnParam = true;
            c.ShowGrid(true);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "bo_Off"))
        {
            backdropOnParam = false;
            c.ShowBackdrop(false);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "bo_On"))
        {
            backdropOnParam = true;
            c.ShowBackdrop(true);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "im_Center"))
        {
            // imageDraw codes follow the Image menu: 2 centres, 3 uses the given position and 1
            // scales. UpdateMenuFromChart checks the matching item using the same codes.
            imageDraw = 2;
            UpdateImage(backImage, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "im_Position"))
        {
            imageDraw = 3;
            UpdateImage(backImage, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "im_Scale"))
        {
            imageDraw = 1;
            UpdateImage(backImage, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "lg_Off"))
        {
            legendOnParam = false;
            c.ShowLegend(false);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "lg_On"))
        {
            legendOnParam = true;
            c.ShowLegend(true);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "tl_Save"))
        {
            java.awt.Frame f;
            f = new java.awt.Frame();
            java.awt.FileDialog fd;
            fd = new java.awt.FileDialog(f, "Save Image to File", java.awt.FileDialog.SAVE);
            // The dialog is modal, so the chosen file is read after the user closes it. A null
            // file name means the dialog was cancelled, and nothing is saved.
            fd.show();
            string fs;
            fs = new java.lang.StringBuffer().append(fd.getDirectory()).append(fd.getFile()).toString();
            if (fd.getFile() == null)
            {
                return;
            }
            if (SaveAsImage(fs, 0, 0, 0, 0))
            {
                msg = new java.lang.StringBuffer().append("Saved image to '").append(fs).append("'").toString();
            }
            else
            {
                msg = new java.lang.StringBuffer().append("Error, could not save image to '").append(fs).append("'").toString();
            }
            showStatus(msg);
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "ab_Applet"))
        {
            // The about window is created on first use and reused after that.
            if (aboutFrame == null)
            {
                aboutFrame = new AboutFrame();
            }
            ((java.awt.Window)aboutFrame).show();
            return;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "ab_GARRETRA"))
        {
            ShowURL("http://www.garretra.com", "GARRETRA");
            return;
        }
        else if (java.lang.String.instancehelper_startsWith(str, "bd_"))
        {
            msg = MySubString.substring(str, 3, -1);
            SetBackdropColor(msg);
            msg = new java.lang.StringBuffer().append("Set color to ").append(msg).toString();
        }
        else if (java.lang.String.instancehelper_startsWith(str, "bg_"))
        {
            msg = MySubString.substring(str, 3, -1);
            SetBackColor(msg);
            msg = new java.lang.StringBuffer().append("Set color to ").append(msg).toString();
        }
        else if (java.lang.String.instancehelper_startsWith(str, "cv_"))
        {
            string ColVar;
            ColVar = MySubString.substring(str, 3, -1);
            // 'none', in any case, clears the role. Any other value is the index-and-name text
            // built by AddVariablesToMenu, passed on unchanged.
            if (ColVar != null && java.lang.String.instancehelper_equalsIgnoreCase(ColVar, "none"))
            {
                ColVar = null;
            }
            c.SetColorVariable(ColVar, true);
            if (ColVar == null)
            {
                msg = java.lang.String.newhelper("Independent variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Independent variable set to ")).append(c.GetColorVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "dh_"))
        {
            string dv;
            dv = MySubString.substring(str, 3, -1);
            if (dv != null && java.lang.String.instancehelper_equalsIgnoreCase(dv, "none"))
            {
                dv = null;
            }
            // Choosing a depth variable also switches to 3D view; clearing depth leaves the view
            // as it is. UpdateMenuFromChart disables the 2D menu while depth is set.
            c.SetDepthVariable(dv, true);
            if (dv != null)
            {
                Set2DView(false);
            }
            if (dv == null)
            {
                msg = java.lang.String.newhelper("Depth variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Depth variable set to ")).append(c.GetDepthVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "dp_"))
        {
            string dv;
            dv = MySubString.substring(str, 3, -1);
            if (dv != null && java.lang.String.instancehelper_equalsIgnoreCase(dv, "none"))
            {
                dv = null;
            }
            c.SetDependentVariable(dv, true);
            if (dv == null)
            {
                msg = java.lang.String.newhelper("Dependent variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Dependent variable set to ")).append(c.GetDependentVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "tc_"))
        {
            msg = MySubString.substring(str, 3, -1);
            SetTextColor(msg);
            msg = new java.lang.StringBuffer().append("Set color to ").append(msg).toString();
        }
        else if (java.lang.String.instancehelper_startsWith(str, "gp_"))
        {
            string v;
            v = MySubString.substring(str, 3, -1);
            if (v != null && java.lang.String.instancehelper_equalsIgnoreCase(v, "none"))
            {
                v = null;
            }
            c.SetGroupVariable(v, true);
            if (v == null)
            {
                msg = java.lang.String.newhelper("Group variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Group variable set to ")).append(c.GetGroupVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "id_"))
        {
            string iv;
            iv = MySubString.substring(str, 3, -1);
            if (iv != null && java.lang.String.instancehelper_equalsIgnoreCase(iv, "none"))
            {
                iv = null;
            }
            c.SetIndependentVariable(iv, true);
            if (iv == null)
            {
                msg = java.lang.String.newhelper("Independent variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Independent variable set to ")).append(c.GetIndependentVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "ct_") || java.lang.String.instancehelper_startsWith(str, "nw_"))
        {
            // get the string of new graph type
            string ap;
            // ct_ and nw_ both choose the chart type by prefix, so 'Bar' or any text starting with
            // it picks Bar, and text that matches no type removes the chart. ChangeChart builds,
            // rebuilds the menu and repaints by itself, so this branch returns before the shared
            // rebuild.
            ap = MySubString.substring(str, 3, -1);
            if (java.lang.String.instancehelper_startsWith(ap, "Bar"))
            {
                ChangeChart("Bar", true, true);
            }
            else if (java.lang.String.instancehelper_startsWith(ap, "Pie"))
            {
                ChangeChart("Pie", true, true);
            }
            else if (java.lang.String.instancehelper_startsWith(ap, "Scatter"))
            {
                ChangeChart("Scatter", true, true);
            }
            else
            {
                ChangeChart("None", true, true);
            }
            return;
        }
        else if (java.lang.String.instancehelper_startsWith(str, "ol_"))
        {
            msg = MySubString.substring(str, 3, -1);
            SetOutlineColor(msg);
            msg = new java.lang.StringBuffer().append("Set color to ").append(msg).toString();
        }
        java.awt.Color cc;
        // Second dispatch chain, for the scheme, shape, subgroup, style and tip commands. It runs
        // after the first chain, and none of its prefixes is handled there.
        if (java.lang.String.instancehelper_startsWith(str, "sc_"))
        {
            // A scheme also sets the applet background when the scheme defines one. It swaps the
            // color menus to the scheme's colors unless MENUCOLORS supplied a list.
            msg = MySubString.substring(str, 3, -1);
            c.UseColorScheme(msg);
            if ((cc = com.garretra.graphics.util.ods.ColorSpec.GetSchemeBackgroundColor(msg)) != null)
            {
                backColor = cc;
            }
            if (!userDefinedMenuColors)
            {
                ChangeColorsOnMenu(msg);
            }
            colorScheme = msg;
        }
        else if (java.lang.String.instancehelper_startsWith(str, "sh_"))
        {
            string s;
            s = MySubString.substring(str, 3, -1);
            c.SetShape(s);
        }
        else if (java.lang.String.instancehelper_startsWith(str, "sg_"))
        {
            string v;
            v = MySubString.substring(str, 3, -1);
            if (v != null && java.lang.String.instancehelper_equalsIgnoreCase(v, "none"))
            {
                v = null;
            }
            c.SetSubgroupVariable(v, true);
            if (v == null)
            {
                msg = java.lang.String.newhelper("Subgroup variable set to none");
            }
            else
            {
                msg = new java.lang.StringBuffer().append(java.lang.String.newhelper("Subgroup variable set to ")).append(c.GetSubgroupVariable(false)).toString();
            }
        }
        else if (java.lang.String.instancehelper_startsWith(str, "st_"))
        {
            string s;
            s = MySubString.substring(str, 3, -1);
            c.SetStyle(s);
        }
        else if (java.lang.String.instancehelper_startsWith(str, "tp_"))
        {
            string s;
            s = MySubString.substring(str, 3, -1);
            c.SetTipStyle(s);
        }
        if (msg != null)
        {
            showStatus(msg);
        }
        // Every command that reaches this point rebuilds the chart. The cursor saved just before
        // is put back afterwards.
        java.awt.Cursor ec = this.getCursor();
        this.setCursor(waitCursor);
        c.Build();
        this.setCursor(ec);
        this.repaint();
    }

    /// <summary>
    /// Walks the menu tree recursively, making each checkbox reflect the chart and applet settings
    /// and enabling or disabling submenus that do not apply. mousePressed and keyPressed call it
    /// just before showing the popup, so checks set when the menu was built are corrected for
    /// changes made since. Radio-style groups are matched by comparing each item's command with the
    /// prefix plus the current value, ignoring case.
    /// </summary>
    protected internal virtual void UpdateMenuFromChart(object obj, java.awt.Menu m)
    {
        string vname = null;
        if (obj == null || m == null)
        {
            return;
        }
        Chart c = (Chart)obj;
        int ic, i;
        ic = m.getItemCount();
        for (i = 0; i < ic; ++i)
        {
            java.awt.MenuItem mi;
            mi = m.getItem(i);
            if (mi != null)
            {
                if (mi is java.awt.Menu)
                {
                    string mt = mi.getLabel();
                    // check to see if we need to enable/disable the 2D menu
                    if (java.lang.String.instancehelper_equalsIgnoreCase(mt, "2D"))
                    {
                        // The 2D submenu is disabled while a depth variable is set, because
                        // choosing depth forced 3D view in DoMenuAction.
                        if (c.GetDepthVariable(false) != null)
                        {
                            mi.setEnabled(false);
                        }
                        else
                        {
                            mi.setEnabled(true);
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(mt, "Image"))
                    {
                        if (backImage == null)
                        {
                            mi.setEnabled(false);
                        }
                        else
                        {
                            mi.setEnabled(true);
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(mt, "Depth"))
                    {
                        // For segmented bars, the Depth submenu is disabled with the Horizontal
                        // style and enabled with any other style.
                        if (c.GetChartType() == Chart.SegmentedBarType)
                        {
                            if (java.lang.String.instancehelper_equalsIgnoreCase(c.GetStyle(), "Horizontal"))
                            {
                                mi.setEnabled(false);
                            }
                            else
                            {
                                mi.setEnabled(true);
                            }
                        }
                    }
                    // Every submenu is descended into after its own enabled state has been set.
                    UpdateMenuFromChart(obj, (java.awt.Menu)mi);
                }
                if (mi is java.awt.CheckboxMenuItem)
                {
                    java.awt.CheckboxMenuItem cmi = (java.awt.CheckboxMenuItem)mi;
                    string ac;
                    if ((ac = cmi.getActionCommand()) != null)
                    {
                        if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "2d_Off"))
                        {
                            cmi.setState(!c.Get2DView());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "2d_On"))
                        {
                            cmi.setState(c.Get2DView());
                        }
                        else if (java.lang.String.instancehelper_startsWith(ac, "dm_"))
                        {
                            if (java.lang.String.instancehelper_equalsIgnoreCase(ac, new java.lang.StringBuffer().append("dm_").append(GetDrilldownMode()).toString()))
                            {
                                cmi.setState(true);
                            }
                            else
                            {
                                cmi.setState(false);
                            }
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "gr_Off"))
                        {
                            cmi.setState(!c.IsGridOn());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "gr_On"))
                        {
                            cmi.setState(c.IsGridOn());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "bo_Off"))
                        {
                            cmi.setState(!c.IsBackdropOn());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "bo_On"))
                        {
                            cmi.setState(c.IsBackdropOn());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "im_Center"))
                        {
                            cmi.setState(imageDraw == 2);
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "im_Position"))
                        {
                            cmi.setState(imageDraw == 3);
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "im_Scale"))
                        {
                            cmi.setState(imageDraw == 1);
                        }
                        else if (java.lang.String.instancehelper_startsWith(ac, "sh_"))
                        {
                            if (java.lang.String.instancehelper_equalsIgnoreCase(ac, new java.lang.StringBuffer().append("sh_").append(c.GetShape()).toString()))
                            {
                                cmi.setState(true);
                            }
                            else
                            {
                                cmi.setState(false);
                            }
                        }
                        else if (java.lang.String.instancehelper_startsWith(ac, "st_"))
                        {
                            if (java.lang.String.instancehelper_equalsIgnoreCase(ac, new java.lang.StringBuffer().append("st_").append(c.GetStyle()).toString()))
                            {
                                cmi.setState(true);
                            }
                            else
                            {
                                cmi.setState(false);
                            }
                        }
                        else if (java.lang.String.instancehelper_startsWith(ac, "tp_"))
                        {
                            if (java.lang.String.instancehelper_equalsIgnoreCase(ac, new java.lang.StringBuffer().append("tp_").append(c.GetTipStyle()).toString()))
                            {
                                cmi.setState(true);
                            }
                            else
                            {
                                cmi.setState(false);
                            }
                            // Stationary tips, whose commands start with tp_St, are disabled while
                            // a depth variable is set.
                            if (c.GetDepthVariable(false) != null && java.lang.String.instancehelper_startsWith(ac, "tp_St"))
                            {
                                mi.setEnabled(false);
                            }
                            else
                            {
                                mi.setEnabled(true);
                            }
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "lg_Off"))
                        {
                            cmi.setState(!c.IsLegendVisible());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(ac, "lg_On"))
                        {
                            cmi.setState(c.IsLegendVisible());
                        }
                        else
                        {
                            // the following commands have alternative commands, that can be selected
                            // one is appended to the prefix and the command chosen is checked.  All
                            // others are set to unchecked.
                            string cmd;
                            if (java.lang.String.instancehelper_startsWith(ac, "cv_") || java.lang.String.instancehelper_startsWith(ac, "dh_") || java.lang.String.instancehelper_startsWith(ac, "dp_") || java.lang.String.instancehelper_startsWith(ac, "gp_") || java.lang.String.instancehelper_startsWith(ac, "id_") || java.lang.String.instancehelper_startsWith(ac, "sg_"))
                            {
                                // cmd is the three-character prefix, such as 'gp_' from
                                // 'gp_2:Region'. An unset variable is compared as 'None', which
                                // matches the 'none' item because case is ignored.
                                cmd = MySubString.substring(ac, 0, 2);
                                if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "cv_"))
                                {
                                    vname = c.GetColorVariable(true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "dh_"))
                                {
                                    vname = c.GetDepthVariable(true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "dp_"))
                                {
                                    vname = c.GetDependentVariable(true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "gp_"))
                                {
                                    vname = c.GetGroupVariable(true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "id_"))
                                {
                                    vname = c.GetIndependentVariable(true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "sg_"))
                                {
                                    vname = c.GetSubgroupVariable(true);
                                }
                                if (vname == null)
                                {
                                    vname = "None";
                                }
                                if (java.lang.String.instancehelper_equalsIgnoreCase(ac, new java.lang.StringBuffer().append(cmd).append(vname).toString()))
                                {
                                    cmi.setState(true);
                                }
                                else
                                {
                                    cmi.setState(false);
                                }
                            }
                            else if ((cmd = IsColorCommand(ac)) != null)
                            {
                                vname = MySubString.substring(ac, 3, -1);
                                if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "bd_"))
                                {
                                    cmi.setState(com.garretra.graphics.util.ods.ColorSpec.ColorMatchesString(backdropColor, vname));
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "bg_"))
                                {
                                    cmi.setState(com.garretra.graphics.util.ods.ColorSpec.ColorMatchesString(backColor, vname));
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "tc_"))
                                {
                                    cmi.setState(com.garretra.graphics.util.ods.ColorSpec.ColorMatchesString(GetJavaTextColor(), vname));
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "ol_"))
                                {
                                    cmi.setState(com.garretra.graphics.util.ods.ColorSpec.ColorMatchesString(outlineColor, vname));
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(cmd, "sc_"))
                                {
                                    cmi.setState(java.lang.String.instancehelper_equalsIgnoreCase(vname, colorScheme));
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the color names offered in the color submenus with a list split on '|', space or
    /// comma; for example 'red,blue green' gives red, blue and green. Empty or null input restores
    /// the standard named colors and leaves the custom-list flag as it was. A token before a
    /// delimiter is kept only when ColorSpec can parse it, and an empty one, from two delimiters in
    /// a row, becomes black. After a list is set, scheme changes no longer replace it.
    /// </summary>
    public virtual void SetMenuColors(string str)
    {
        if (str == null || java.lang.String.instancehelper_length(str) <= 0)
        {
            colorChoices = com.garretra.graphics.util.ods.ColorSpec.GetSelectNamedColors();
            return;
        }
        java.util.Vector v;
        v = new java.util.Vector();
        if (v == null)
        {
            return;
        }
        int start = 0, i = 0;
        for (; i < java.lang.String.instancehelper_length(str); ++i)
        {
            if (java.lang.String.instancehelper_charAt(str, i) == '|' || java.lang.String.instancehelper_charAt(str, i) == ' ' || java.lang.String.instancehelper_charAt(str, i) == ',')
            {
                // The token runs from start to the character just before the delimiter. start then
                // moves past the delimiter.
                string s = MySubString.substring(str, start, i - 1);
                start = i + 1;
                if (s == null || java.lang.String.instancehelper_length(s) <= 0)
                {
                    s = "black";
                }
                if (com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(s) != null)
                {
                    v.addElement(s);
                }
            }
        }
        // The text after the last delimiter becomes the final entry when it is not empty.
        string s2 = MySubString.substring(str, start, -1);
        if (s2 != null && java.lang.String.instancehelper_length(s2) > 0)
        {
            v.addElement(s2);
        }
        string[] sarg;
        sarg = new string[v.size()];
        if (sarg == null)
        {
            return;
        }
        i = 0;
        while (i < v.size())
        {
            sarg[i] = (string)v.elementAt(i);
            ++i;
        }
        colorChoices = sarg;
        userDefinedMenuColors = true;
    }

    /// <summary>
    /// Stores the script function called before a drilldown opens its link. A null or empty name is
    /// refused, and any earlier name stays in place.
    /// </summary>
    public virtual bool SetSaveCallback(string str)
    {
        if (str == null || java.lang.String.instancehelper_length(str) == 0)
        {
            return false;
        }
        saveCallback = java.lang.String.newhelper(str);
        return true;
    }

    /// <summary>
    /// Stores the script function that init calls last, with this applet as its argument. A null or
    /// empty name is refused.
    /// </summary>
    public virtual bool SetRestoreCallback(string str)
    {
        if (str == null || java.lang.String.instancehelper_length(str) == 0)
        {
            return false;
        }
        restoreCallback = java.lang.String.newhelper(str);
        return true;
    }

    /// <summary>
    /// Appends a drill level specification. Fails before init has created the list. The string is
    /// stored as given and parsed only when it is drilled into.
    /// </summary>
    public virtual bool AddDrilldownLevel(string str)
    {
        if (ddlevelStrings == null || str == null)
        {
            return false;
        }
        ddlevelStrings.addElement(str);
        return true;
    }

    /// <summary>
    /// Creates the only chart. It throws when a chart already exists, which is why ChangeChart
    /// removes the current chart first. It also throws when CreateChart does not know the type
    /// name.
    /// </summary>
    public sealed override com.garretra.graphics.util.ods.ISASChart NewChart(string str)
    {
        Chart c;
        c = GetCurrentChartObject();
        if (c != null)
        {
            string msg;
            msg = "This version of the applet does not support overlays";
            throw new java.lang.RuntimeException(msg);
        }
        c = CreateChart(str);
        if (c == null)
        {
            string msg;
            msg = new java.lang.StringBuffer().append("This version of the applet does not support ").append(str).append(" chart").toString();
            throw new java.lang.RuntimeException(msg);
        }
        return c;
    }

    /// <summary>
    /// Passes the hold flag to the base class and, once display is released, finishes setup. It
    /// sizes the applet from the Width and Height parameters the first time, copies the category
    /// axis's reverse flag into the data and the chart, and applies text, axis and wall attributes.
    /// It then builds the chart, generates default drill levels unless some were supplied, rebuilds
    /// the menu and repaints. LoadFromParams calls it with false after the chart and its data are
    /// in place.
    /// </summary>
    public override bool SetHoldDisplay(bool b)
    {
        // With the timer enabled, the seconds since the last mark are printed; for example, 2500
        // ms prints 2.5.
        if (timerOn)
        {
            long ms = GetTimeSinceLastMark();
            string ss = java.lang.Double.toString(ms / 1000.0);
            java.lang.System.@out.println(new java.lang.StringBuffer().append("SetHoldDisplay: ").append(ss).append(" seconds since last mark").toString());
        }
        base.SetHoldDisplay(b);
        if (!holdDisplay)
        {
            // Width and height are both zero only before the first release or resize, so later
            // releases keep the current size.
            if (!asApplication && width == 0 && height == 0)
            {
                width = java.lang.Integer.valueOf(getParameter("Width")).intValue();
                height = java.lang.Integer.valueOf(getParameter("Height")).intValue();
                this.setSize(width, height);
            }
            if (ourData != null && categoryAxis != null)
            {
                ourData.SetReverseDataOrder(categoryAxis.GetReverseAxis());
            }
            // This reads the current slot directly, so a chart must have been added before display
            // is released.
            Chart c = (Chart)chartObjects.elementAt(currentChartObject);
            if (c != null)
            {
                c.SetReverseAxis(ourData.GetReverseDataOrder());
                c.PreDisplaySetup(GetDefaultText());
                c.SetAxisAttributes(responseAxis, GetDefaultText());
                c.SetAxisAttributes(categoryAxis, GetDefaultText());
                c.SetWallAttributes(wallBackground);
                java.awt.Cursor sc = null;
                sc = this.getCursor();
                this.setCursor(waitCursor);
                c.Build();
                this.setCursor(sc);
                if (!userSpecifiedDDLevels)
                {
                    GenerateDefaultDrilldownLevels();
                }
            }
            BuildMenu();
            this.repaint();
        }
        return true;
    }

    /// <summary>
    /// Returns the three-character prefix of str when it is one of colorMenuPrefixes, and null
    /// otherwise; for example, 'ol_black' gives 'ol_'. Both strings have three characters, so the
    /// startsWith test amounts to equality.
    /// </summary>
    protected internal virtual string IsColorCommand(string str)
    {
        if (str == null)
        {
            return null;
        }
        string strp;
        strp = MySubString.substring(str, 0, 2);
        for (int i = 0; i < colorMenuPrefixes.Length; ++i)
        {
            if (java.lang.String.instancehelper_startsWith(colorMenuPrefixes[i], strp))
            {
                return strp;
            }
        }
        return null;
    }

    /// <summary>
    /// Removes the given chart, found by reference, and keeps currentChartObject on the same
    /// remaining chart. Removing the current chart sets the index to -1, and removing an earlier
    /// one shifts it down; for example, removing index 0 while 2 is current makes it 1. When no
    /// chart remains, the icon's link is reactivated.
    /// </summary>
    public override bool RemoveChart(com.garretra.graphics.util.ods.ISASChart isasc)
    {
        if (chartObjects == null || isasc == null)
        {
            return false;
        }
        int n, i;
        n = chartObjects.size();
        for (i = 0; i < n; ++i)
        {
            if (chartObjects.elementAt(i) == isasc)
            {
                break;
            }
        }
        if (i >= n)
        {
            return false;
        }
        chartObjects.removeElementAt(i);
        if (currentChartObject == i)
        {
            currentChartObject = -1;
        }
        else if (currentChartObject > i)
        {
            currentChartObject += -1;
        }
        if (chartObjects.size() <= 0 && sasimgurl != null)
        {
            sasimgurl.SetURLActive(true);
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the whole popup menu from the label arrays, stores it in popupMenu and attaches it
    /// to the applet. Checkbox items get this applet as item listener and plain items get it as
    /// action listener, so both kinds end in DoMenuAction. It is called after chart changes, scheme
    /// changes and state restores.
    /// </summary>
    protected internal virtual void BuildMenu()
    {
        bool createMenu = false;
        Chart c = null;
        GraphApplet thisRef = this;
        java.awt.PopupMenu pm;
        pm = popupMenu = new java.awt.PopupMenu();
        if (pm == null)
        {
            return;
        }
        // make sure there is something to graph
        if (chartObjects == null || chartObjects.size() <= 0)
        {
            // With no chart, only New and About are built, and c stays null.
            createMenu = true;
        }
        if (!createMenu && currentChartObject >= 0)
        {
            c = (Chart)chartObjects.elementAt(currentChartObject);
        }
        int i, childrenSize;
        for (i = 0, childrenSize = this.menuLabels.Length; i < childrenSize; ++i)
        {
            // A label is skipped when it needs a chart and there is none, or when it is New and a
            // chart exists.
            if ((!java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Graph") || !createMenu) && (!java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "New") || createMenu) && (!java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Options") || !createMenu) && (!java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Tools") || !createMenu) && (!java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Variables") || !createMenu))
            {
                java.awt.Menu menu = new java.awt.Menu(menuLabels[i]);
                if (menu != null)
                {
                    popupMenu.add(menu);
                    if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Graph"))
                    {
                        int i2;
                        for (i2 = 0; i2 < graphMenuLabels.Length; ++i2)
                        {
                            // Submenus that do not fit the chart are left out: Shape and Style
                            // when the chart offers no choices, and Grid and Backdrop for pies.
                            if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Shape") && c.GetShapes() == null)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Style") && c.GetStyles() == null)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Grid") && c.GetChartType() == Chart.PieType)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Backdrop") && c.GetChartType() == Chart.PieType)
                            {
                                continue;
                            }
                            java.awt.Menu gm = new java.awt.Menu(graphMenuLabels[i2]);
                            if (gm != null)
                            {
                                if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "2D"))
                                {
                                    // is2DView is the applet's flag. UpdateMenuFromChart corrects
                                    // these checks from the chart's own view before the menu is
                                    // shown.
                                    AddOnOffToMenu(gm, "2d_", is2DView);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Colors"))
                                {
                                    int i3;
                                    for (i3 = 0; i3 < colorMenuLabels.Length; ++i3)
                                    {
                                        if (java.lang.String.instancehelper_equalsIgnoreCase(colorMenuLabels[i3], "Backdrop") && c.GetChartType() == Chart.PieType)
                                        {
                                            continue;
                                        }
                                        java.awt.Menu cm = new java.awt.Menu(colorMenuLabels[i3]);
                                        if (cm != null)
                                        {
                                            if (java.lang.String.instancehelper_equalsIgnoreCase(colorMenuLabels[i3], "Scheme"))
                                            {
                                                AddSchemesToMenu(cm, colorMenuPrefixes[i3]);
                                            }
                                            else
                                            {
                                                AddColorsToMenu(cm, colorMenuPrefixes[i3]);
                                            }
                                            gm.add(cm);
                                        }
                                    }
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Image"))
                                {
                                    AddStringsToMenu(gm, "im_", imageStrings, GetDrawImage());
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Legend"))
                                {
                                    if (c != null)
                                    {
                                        // The legend flag is refreshed from the chart, so the
                                        // Legend submenu's check matches it.
                                        legendOnParam = c.IsLegendVisible();
                                    }
                                    AddOnOffToMenu(gm, "lg_", legendOnParam);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Grid"))
                                {
                                    AddOnOffToMenu(gm, "gr_", gridOnParam);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Backdrop"))
                                {
                                    AddOnOffToMenu(gm, "bo_", backdropOnParam);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Style"))
                                {
                                    AddStylesToMenu(gm, "st_");
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Shape"))
                                {
                                    AddShapesToMenu(gm, "sh_");
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(graphMenuLabels[i2], "Type"))
                                {
                                    AddGraphTypesToMenu(gm, "ct_", c);
                                }
                                menu.add(gm);
                            }
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Options"))
                    {
                        for (int i2 = 0; i2 < optionMenuLabels.Length; ++i2)
                        {
                            java.awt.Menu gm = new java.awt.Menu(optionMenuLabels[i2]);
                            if (gm != null)
                            {
                                if (java.lang.String.instancehelper_equalsIgnoreCase(optionMenuLabels[i2], "Drilldown"))
                                {
                                    java.awt.Menu sm;
                                    if ((sm = new java.awt.Menu("Enable")) != null)
                                    {
                                        AddOnOffToMenu(sm, "dd_", drilldownEnabled);
                                        gm.add(sm);
                                    }
                                    if ((sm = new java.awt.Menu("Mode")) != null)
                                    {
                                        AddStringsToMenu(sm, "dm_", dilldownModeStrings, GetDrilldownMode());
                                        gm.add(sm);
                                    }
                                    java.awt.MenuItem mi;
                                    if ((mi = new java.awt.MenuItem("Clear All")) != null)
                                    {
                                        // Clear All is a plain item, so it reaches DoMenuAction
                                        // through actionPerformed rather than itemStateChanged.
                                        mi.setActionCommand("dd_Clear_All");
                                        mi.addActionListener(thisRef);
                                        gm.add(mi);
                                    }
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(optionMenuLabels[i2], "Tips"))
                                {
                                    AddTipsToMenu(gm, "tp_");
                                }
                                menu.add(gm);
                            }
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Tools"))
                    {
                        java.awt.MenuItem mi;
                        if ((mi = new java.awt.MenuItem("Print...")) != null)
                        {
                            mi.setActionCommand("tl_Print");
                            mi.addActionListener(thisRef);
                            menu.add(mi);
                        }
                        if ((mi = new java.awt.MenuItem("Save...")) != null)
                        {
                            mi.setActionCommand("tl_Save");
                            mi.addActionListener(thisRef);
                            menu.add(mi);
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "About"))
                    {
                        java.awt.MenuItem mi;
                        if ((mi = new java.awt.MenuItem("Applet")) != null)
                        {
                            mi.setActionCommand("ab_Applet");
                            mi.addActionListener(thisRef);
                            menu.add(mi);
                        }
                        if ((mi = new java.awt.MenuItem("GARRETRA Institute")) != null)
                        {
                            mi.setActionCommand("ab_GARRETRA");
                            mi.addActionListener(thisRef);
                            menu.add(mi);
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "Variables"))
                    {
                        int i2;
                        for (i2 = 0; i2 < variableMenuLabels.Length; ++i2)
                        {
                            // Variable roles depend on the chart type: Color only for scatter,
                            // Group only for segmented bars, and Subgroup and Depth for both.
                            if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Color") && c.GetChartType() != Chart.ScatterType)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Subgroup") && c.GetChartType() != Chart.SegmentedBarType && c.GetChartType() != Chart.ScatterType)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Group") && c.GetChartType() != Chart.SegmentedBarType)
                            {
                                continue;
                            }
                            if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Depth") && c.GetChartType() != Chart.SegmentedBarType && c.GetChartType() != Chart.ScatterType)
                            {
                                continue;
                            }
                            java.awt.Menu vm = new java.awt.Menu(variableMenuLabels[i2]);
                            if (vm != null)
                            {
                                if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Color"))
                                {
                                    // The two flags add a 'none' item and limit the list to
                                    // numeric variables. Color gets both, Dependent only the
                                    // numeric limit, Depth, Group and Subgroup only 'none', and
                                    // Independent neither.
                                    AddVariablesToMenu(vm, "cv_", true, true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Dependent"))
                                {
                                    AddVariablesToMenu(vm, "dp_", false, true);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Depth"))
                                {
                                    AddVariablesToMenu(vm, "dh_", true, false);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Group"))
                                {
                                    AddVariablesToMenu(vm, "gp_", true, false);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Independent"))
                                {
                                    AddVariablesToMenu(vm, "id_", false, false);
                                }
                                else if (java.lang.String.instancehelper_equalsIgnoreCase(variableMenuLabels[i2], "Subgroup"))
                                {
                                    AddVariablesToMenu(vm, "sg_", true, false);
                                }
                                menu.add(vm);
                            }
                        }
                    }
                    else if (java.lang.String.instancehelper_equalsIgnoreCase(menuLabels[i], "New"))
                    {
                        AddGraphTypesToMenu(menu, "nw_", c);
                    }
                }
            }
        }
        this.add(popupMenu);
    }

    /// <summary>
    /// Climbs the parent chain to the outermost component and returns it when it is a Frame, or
    /// null otherwise. ShowURL passes the result to ErrorDialog as its owner.
    /// </summary>
    protected internal static java.awt.Frame GetTopLevelParent(java.awt.Component c)
    {
        java.awt.Component p;
        p = c;
        if (p == null)
        {
            return null;
        }
        while (p.getParent() != null)
        {
            p = p.getParent();
        }
        if (p is java.awt.Frame)
        {
            return (java.awt.Frame)p;
        }
        return null;
    }

    /// <summary>
    /// Status messages are dropped in application mode.
    /// </summary>
    public override void showStatus(string str)
    {
        if (asApplication)
        {
            return;
        }
        base.showStatus(str);
    }

    /// <summary>
    /// Adds Off and On checkboxes with commands prefix + 'Off' and prefix + 'On', such as 'gr_Off'
    /// and 'gr_On', and checks the one that matches b.
    /// </summary>
    protected internal virtual void AddOnOffToMenu(java.awt.Menu m, string str, bool b)
    {
        java.awt.CheckboxMenuItem cm;
        if ((cm = new java.awt.CheckboxMenuItem("Off")) != null)
        {
            cm.setActionCommand(new java.lang.StringBuffer().append(str).append("Off").toString());
            cm.addItemListener(this);
            cm.setState(!b);
            m.add(cm);
        }
        if ((cm = new java.awt.CheckboxMenuItem("On")) != null)
        {
            cm.setActionCommand(new java.lang.StringBuffer().append(str).append("On").toString());
            cm.addItemListener(this);
            cm.setState(b);
            m.add(cm);
        }
    }

    /// <summary>
    /// Lists every scheme name with command 'sc_' plus the name, and checks the active scheme. The
    /// applet's colorScheme overrides the chart's own scheme name, and names are compared ignoring
    /// case.
    /// </summary>
    protected internal virtual void AddSchemesToMenu(java.awt.Menu m, string str)
    {
        string scheme = null;
        Chart c;
        c = GetCurrentChartObject();
        if (c != null)
        {
            scheme = c.GetColorSchemeName();
        }
        if (colorScheme != null)
        {
            scheme = colorScheme;
        }
        for (int i = 0; i < schemeChoices.Length; ++i)
        {
            java.awt.CheckboxMenuItem cm;
            if ((cm = new java.awt.CheckboxMenuItem(schemeChoices[i])) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str).append(schemeChoices[i]).toString());
                cm.addItemListener(this);
                m.add(cm);
                if (scheme != null && java.lang.String.instancehelper_equalsIgnoreCase(schemeChoices[i], scheme))
                {
                    cm.setState(true);
                }
            }
        }
    }

    /// <summary>
    /// Fills one color submenu and checks the current color for that submenu's role. The color is
    /// read from the chart, or from the applet field when there is no chart; Text has no applet
    /// fallback. The loop runs one step past colorChoices. If no listed name matched, the current
    /// color's own name is added as a last, checked item. For example, a teal background with
    /// choices red and blue gives red, blue and teal, with teal checked.
    /// </summary>
    protected internal virtual void AddColorsToMenu(java.awt.Menu m, string str)
    {
        bool checkIsSet = false;
        string ml = m.getLabel();
        string mcStrg = null;
        java.awt.Color mc = null;
        Chart c = GetCurrentChartObject();
        if (java.lang.String.instancehelper_equalsIgnoreCase(ml, "Backdrop"))
        {
            if (c != null)
            {
                mc = c.GetBackdropColor();
            }
            else if (backdropColor != null)
            {
                mc = backdropColor;
            }
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(ml, "Background"))
        {
            if (c != null)
            {
                mc = c.GetBackgroundColor();
            }
            else if (backColor != null)
            {
                mc = backColor;
            }
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(ml, "Text"))
        {
            if (c != null)
            {
                mc = c.GetForegroundColor();
            }
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(ml, "Outline"))
        {
            if (c != null)
            {
                mc = c.GetOutlineColor();
            }
            else if (outlineColor != null)
            {
                mc = outlineColor;
            }
        }
        if (mc != null)
        {
            mcStrg = com.garretra.graphics.util.ods.ColorSpec.GetColorStrg(mc, true);
        }
        for (int i = 0; i < colorChoices.Length + 1; ++i)
        {
            string c2;
            if (i >= colorChoices.Length)
            {
                if (!checkIsSet)
                {
                    c2 = mcStrg;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                c2 = colorChoices[i];
            }
            if (c2 != null)
            {
                java.awt.CheckboxMenuItem cm;
                if ((cm = new java.awt.CheckboxMenuItem(c2)) != null)
                {
                    cm.setActionCommand(new java.lang.StringBuffer().append(str).append(c2).toString());
                    cm.addItemListener(this);
                    if (mcStrg != null && java.lang.String.instancehelper_equalsIgnoreCase(c2, mcStrg))
                    {
                        cm.setState(true);
                        checkIsSet = true;
                    }
                    m.add(cm);
                }
            }
        }
    }

    /// <summary>
    /// Adds one checkbox per string with command prefix plus string, and checks the one exactly
    /// equal to str2, such as 'im_Scale' in the Image menu. Does nothing when the menu, prefix or
    /// array is null.
    /// </summary>
    protected internal virtual void AddStringsToMenu(java.awt.Menu m, string str1, string[] strarr, string str2)
    {
        if (m == null || str1 == null || strarr == null)
        {
            return;
        }
        for (int i = 0; i < strarr.Length; ++i)
        {
            java.awt.CheckboxMenuItem cm;
            if ((cm = new java.awt.CheckboxMenuItem(strarr[i])) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str1).append(strarr[i]).toString());
                cm.addItemListener(this);
                if (str2 != null && java.lang.String.instancehelper_equals(str2, strarr[i]))
                {
                    cm.setState(true);
                }
                m.add(cm);
            }
        }
    }

    /// <summary>
    /// Lists the current chart's styles with command 'st_' plus the style, checking the chart's
    /// current style. Nothing is added when the chart offers no styles.
    /// </summary>
    protected internal virtual void AddStylesToMenu(java.awt.Menu m, string str)
    {
        string cs = null;
        if (chartObjects == null || chartObjects.size() <= 0)
        {
            return;
        }
        Chart c = (Chart)chartObjects.elementAt(currentChartObject);
        if (m == null || str == null)
        {
            return;
        }
        if (c != null)
        {
            cs = c.GetStyle();
        }
        string[] strarr;
        strarr = c.GetStyles();
        if (strarr == null)
        {
            return;
        }
        for (int i = 0; i < strarr.Length; ++i)
        {
            java.awt.CheckboxMenuItem cm;
            if ((cm = new java.awt.CheckboxMenuItem(strarr[i])) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str).append(strarr[i]).toString());
                cm.addItemListener(this);
                if (cs != null && java.lang.String.instancehelper_equals(cs, strarr[i]))
                {
                    cm.setState(true);
                }
                m.add(cm);
            }
        }
    }

    /// <summary>
    /// Lists the chart's shapes with 'None' first when the lookup finds it in the list. The main
    /// loop skips 'None' in any case, so it appears once.
    /// </summary>
    protected internal virtual void AddShapesToMenu(java.awt.Menu m, string str)
    {
        string cs = null;
        if (chartObjects == null || chartObjects.size() <= 0)
        {
            return;
        }
        Chart c = (Chart)chartObjects.elementAt(currentChartObject);
        if (m == null || str == null)
        {
            return;
        }
        if (c != null)
        {
            cs = c.GetShape();
        }
        string[] strarr;
        strarr = c.GetShapes();
        java.awt.CheckboxMenuItem cm;
        if (Lookup.binarylookup("None", strarr, -1, true) >= 0)
        {
            if ((cm = new java.awt.CheckboxMenuItem("None")) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str).append("None").toString());
                cm.addItemListener(this);
                if (cs != null && java.lang.String.instancehelper_equals(cs, "None"))
                {
                    cm.setState(true);
                }
                m.add(cm);
            }
        }
        for (int i = 0; i < strarr.Length; ++i)
        {
            if (!java.lang.String.instancehelper_equalsIgnoreCase(strarr[i], "None"))
            {
                if ((cm = new java.awt.CheckboxMenuItem(strarr[i])) != null)
                {
                    cm.setActionCommand(new java.lang.StringBuffer().append(str).append(strarr[i]).toString());
                    cm.addItemListener(this);
                    if (cs != null && java.lang.String.instancehelper_equals(cs, strarr[i]))
                    {
                        cm.setState(true);
                    }
                    m.add(cm);
                }
            }
        }
    }

    /// <summary>
    /// Adds one item per chart choice with the given prefix, leaving out None for the New menu. It
    /// checks None when there is no chart, or otherwise the type whose name equals the chart's type
    /// string.
    /// </summary>
    protected internal virtual void AddGraphTypesToMenu(java.awt.Menu m, string str, Chart c)
    {
        for (int i = 0; i < chartChoices.Length; ++i)
        {
            if (!(java.lang.String.instancehelper_equalsIgnoreCase(str, "nw_") && java.lang.String.instancehelper_equalsIgnoreCase(chartChoices[i], "None")))
            {
                java.awt.CheckboxMenuItem cm;
                if ((cm = new java.awt.CheckboxMenuItem(chartChoices[i])) != null)
                {
                    cm.setActionCommand(new java.lang.StringBuffer().append(str).append(chartChoices[i]).toString());
                    cm.addItemListener(this);
                    if (c == null && java.lang.String.instancehelper_equalsIgnoreCase(chartChoices[i], "None"))
                    {
                        cm.setState(true);
                    }
                    else if (c != null && java.lang.String.instancehelper_equals(chartChoices[i], c.GetChartTypeString()))
                    {
                        cm.setState(true);
                    }
                    m.add(cm);
                }
            }
        }
    }

    /// <summary>
    /// Builds the tip styles None, Stationary and Tracking with Tracking checked.
    /// UpdateMenuFromChart resets the check from the chart's tip style before the menu is shown.
    /// </summary>
    protected internal virtual void AddTipsToMenu(java.awt.Menu m, string str)
    {
        string[] strarr;
        strarr = new string[] { "None", "Stationary", "Tracking" };
        for (int i = 0; i < strarr.Length; ++i)
        {
            java.awt.CheckboxMenuItem cm;
            if ((cm = new java.awt.CheckboxMenuItem(strarr[i])) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str).append(strarr[i]).toString());
                cm.addItemListener(this);
                if (java.lang.String.instancehelper_equals(strarr[i], "Tracking"))
                {
                    cm.setState(true);
                }
                m.add(cm);
            }
        }
    }

    /// <summary>
    /// Registers a link rectangle from (i1,i2) to (i3,i4). The first corner must lie within the
    /// applet size, and the second must be strictly right of and below it. Otherwise, or with a
    /// null link, null is returned and nothing is added. For example, (10,10)-(10,40) is rejected
    /// because its width is zero.
    /// </summary>
    public virtual URLParam NewHotSpot(int i1, int i2, int i3, int i4, string str)
    {
        if (i1 < 0 || i2 < 0 || i1 > width || i2 > height || i3 <= i1 || i4 <= i2 || str == null)
        {
            return null;
        }
        URLParam u;
        if ((u = new URLParam(i1, i2, i3, i4, str)) == null)
        {
            return null;
        }
        hotSpots.addElement(u);
        return u;
    }

    /// <summary>
    /// Lists the data's variables for one role prefix, after an optional 'none' item (b1) and
    /// limited to numeric variables when b2 is set. Each item's command is the prefix, the
    /// variable's index, ':' and its name, such as 'dp_2:Sales', so duplicate names stay distinct;
    /// the label shows the extended name when a name occurs more than once. The item checked is the
    /// one whose plain name equals the chart's current variable for that role.
    /// </summary>
    protected internal virtual void AddVariablesToMenu(java.awt.Menu m, string str, bool b1, bool b2)
    {
        string cs = null;
        Chart c;
        c = GetCurrentChartObject();
        if (m == null || str == null)
        {
            return;
        }
        if (ourData == null)
        {
            return;
        }
        int n;
        n = ourData.GetNumberOfVariables();
        if (c == null)
        {
            cs = null;
        }
        else if (java.lang.String.instancehelper_equals(str, "cv_"))
        {
            cs = c.GetColorVariable(true);
        }
        else if (java.lang.String.instancehelper_equals(str, "dh_"))
        {
            cs = c.GetDepthVariable(true);
        }
        else if (java.lang.String.instancehelper_equals(str, "dp_"))
        {
            cs = c.GetDependentVariable(true);
        }
        else if (java.lang.String.instancehelper_equals(str, "gp_"))
        {
            cs = c.GetGroupVariable(true);
        }
        else if (java.lang.String.instancehelper_equals(str, "id_"))
        {
            cs = c.GetIndependentVariable(true);
        }
        else if (java.lang.String.instancehelper_equals(str, "sg_"))
        {
            cs = c.GetSubgroupVariable(true);
        }
        java.awt.CheckboxMenuItem cm;
        if (b1)
        {
            if ((cm = new java.awt.CheckboxMenuItem("none")) != null)
            {
                cm.setActionCommand(new java.lang.StringBuffer().append(str).append("none").toString());
                cm.addItemListener(this);
                if (cs == null)
                {
                    cm.setState(true);
                }
                m.add(cm);
            }
        }
        for (int j = 0; j < n; ++j)
        {
            com.garretra.graphics.util.ods.ISASDataVariable dv;
            if ((dv = ourData.GetVariableByIndex(j)) != null)
            {
                string vvt;
                if ((vvt = dv.GetType()) != null)
                {
                    if (!b2 || java.lang.String.instancehelper_equalsIgnoreCase(vvt, "Numeric"))
                    {
                        string vn = dv.GetName();
                        string vi;
                        if ((vi = java.lang.Integer.toString(j)) != null)
                        {
                            string vnd;
                            if (ourData.IsDuplicateName(vn))
                            {
                                vnd = ((com.garretra.graphics.util.ods.DataVariable)dv).GetExtendedName();
                            }
                            else
                            {
                                vnd = vn;
                            }
                            if ((cm = new java.awt.CheckboxMenuItem(vnd)) != null)
                            {
                                cm.setActionCommand(new java.lang.StringBuffer().append(str).append(vi).append(":").append(vn).toString());
                                cm.addItemListener(this);
                                if (cs != null && java.lang.String.instancehelper_equals(cs, vn))
                                {
                                    cm.setState(true);
                                }
                                m.add(cm);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Restores a chart from a BuildStateCookie string. It checks and strips the applet-name
    /// prefix, switches to the named chart type through ChangeChart, and then applies the display
    /// flags, colors, style, shape, variables, 2D view and tips. It rebuilds, rebuilds the menu and
    /// repaints only when stateRedraw is set, so callers that need an immediate redraw raise that
    /// flag around the call. Returns false for a missing prefix, an empty body, a missing chart
    /// token or a failed chart change.
    /// </summary>
    protected internal virtual bool SetStateUsingCookie(string str)
    {
        bool redraw;
        redraw = false;
        string cck;
        string cookie = str;
        cck = "GARRETRAJavaApplet=";
        // start this cookie string with the name of the applet
        if (appletName != null && java.lang.String.instancehelper_length(appletName) > 0)
        {
            cck = new java.lang.StringBuffer().append(appletName).append(cck).toString();
        }
        if (cookie == null || !java.lang.String.instancehelper_startsWith(cookie, cck))
        {
            return false;
        }
        // What remains is the token list, such as '{CHART}{BAR}{IS2D}{TRUE}...'.
        cookie = MySubString.substring(cookie, java.lang.String.instancehelper_length(cck), -1);
        if (cookie == null || java.lang.String.instancehelper_length(cookie) <= 0)
        {
            return false;
        }
        string ct;
        ct = GetCookieToken(cookie, "{CHART}");
        if (ct == null)
        {
            return false;
        }
        if (java.lang.String.instancehelper_equalsIgnoreCase(ct, "None"))
        {
            // Only a NONE type is redrawn by ChangeChart itself; other types are built at the end
            // when stateRedraw allows it.
            redraw = true;
        }
        com.garretra.graphics.util.ods.ISASChart rc;
        // ChangeChart copies the old chart's variables, shape and style into the new one without
        // rebuilding the menu. The tokens below then overwrite whatever the state string
        // specifies.
        rc = ChangeChart(ct, redraw, false);
        if (rc == null)
        {
            return false;
        }
        string compStrg;
        compStrg = GetCookieToken(cookie, "{LEGENDON}");
        // A missing or non-TRUE flag turns the feature off.
        if (compStrg != null && java.lang.String.instancehelper_equalsIgnoreCase(compStrg, "TRUE"))
        {
            ((Chart)rc).ShowLegend(true);
        }
        else
        {
            ((Chart)rc).ShowLegend(false);
        }
        compStrg = GetCookieToken(cookie, "{GRIDON}");
        if (compStrg != null && java.lang.String.instancehelper_equalsIgnoreCase(compStrg, "TRUE"))
        {
            ((Chart)rc).ShowGrid(true);
        }
        else
        {
            ((Chart)rc).ShowGrid(false);
        }
        compStrg = GetCookieToken(cookie, "{BCKDRPON}");
        if (compStrg != null && java.lang.String.instancehelper_equalsIgnoreCase(compStrg, "TRUE"))
        {
            ((Chart)rc).ShowBackdrop(true);
        }
        else
        {
            ((Chart)rc).ShowBackdrop(false);
        }
        if ((compStrg = GetCookieToken(cookie, "{CBACK}")) != null)
        {
            SetBackColor(compStrg);
        }
        if ((compStrg = GetCookieToken(cookie, "{CTEXT}")) != null)
        {
            SetTextColor(compStrg);
        }
        if ((compStrg = GetCookieToken(cookie, "{CBACKDROP}")) != null)
        {
            SetBackdropColor(compStrg);
        }
        if ((compStrg = GetCookieToken(cookie, "{COUTLINE}")) != null)
        {
            SetOutlineColor(compStrg);
        }
        if (java.lang.String.instancehelper_equalsIgnoreCase(ct, "None"))
        {
            BuildMenu();
            return true;
        }
        if (rc == null)
        {
            return false;
        }
        if ((ct = GetCookieToken(cookie, "{STYLE}")) != null)
        {
            ((Chart)rc).SetStyle(ct);
        }
        if ((ct = GetCookieToken(cookie, "{SHAPE}")) != null)
        {
            ((Chart)rc).SetShape(ct);
        }
        if ((ct = GetCookieToken(cookie, "{G_INDEP}")) != null)
        {
            ((Chart)rc).SetIndependentVariable(ct, true);
        }
        if ((ct = GetCookieToken(cookie, "{G_DEP}")) != null)
        {
            ((Chart)rc).SetDependentVariable(ct, true);
        }
        if ((ct = GetCookieToken(cookie, "{G_DEPTH}")) != null)
        {
            // '$' marks an unset variable and clears it; otherwise the value ChangeChart copied
            // from the previous chart would stay.
            if (java.lang.String.instancehelper_equals(ct, "$"))
            {
                ((Chart)rc).SetDepthVariable(null, false);
            }
            else
            {
                ((Chart)rc).SetDepthVariable(ct, true);
            }
        }
        if ((ct = GetCookieToken(cookie, "{G_GROUP}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ct, "$"))
            {
                ((Chart)rc).SetGroupVariable(null, false);
            }
            else
            {
                ((Chart)rc).SetGroupVariable(ct, true);
            }
        }
        if ((ct = GetCookieToken(cookie, "{G_SUBGR}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ct, "$"))
            {
                ((Chart)rc).SetSubgroupVariable(null, false);
            }
            else
            {
                ((Chart)rc).SetSubgroupVariable(ct, true);
            }
        }
        if ((ct = GetCookieToken(cookie, "{G_COLOR}")) != null)
        {
            if (java.lang.String.instancehelper_equals(ct, "$"))
            {
                ((Chart)rc).SetColorVariable(null, false);
            }
            else
            {
                ((Chart)rc).SetColorVariable(ct, true);
            }
        }
        if ((compStrg = GetCookieToken(cookie, "{IS2D}")) != null)
        {
            if (java.lang.String.instancehelper_equalsIgnoreCase(compStrg, "TRUE"))
            {
                Set2DView(true);
            }
            else
            {
                Set2DView(false);
            }
        }
        else
        {
            // Without an IS2D token, the current view is passed back through Set2DView so the
            // applet flag and the new chart agree.
            Set2DView(Get2DView());
        }
        if ((ct = GetCookieToken(cookie, "{TIPS}")) != null)
        {
            ((Chart)rc).SetTipStyle(ct);
        }
        if (stateRedraw)
        {
            java.awt.Cursor ec = null;
            ec = this.getCursor();
            this.setCursor(waitCursor);
            ((Chart)rc).Build();
            this.setCursor(ec);
            BuildMenu();
            this.repaint();
        }
        return true;
    }

    /// <summary>
    /// Replaces the color menu choices with the named scheme's colors, each turned into its string
    /// form, and rebuilds the menu. An unknown scheme changes nothing.
    /// </summary>
    protected internal virtual void ChangeColorsOnMenu(string str)
    {
        if (str == null)
        {
            return;
        }
        java.awt.Color[] colarg;
        colarg = com.garretra.graphics.util.ods.ColorSpec.GetColorScheme(str);
        if (colarg == null)
        {
            return;
        }
        string[] sarg;
        sarg = new string[colarg.Length];
        if (sarg == null)
        {
            return;
        }
        for (int i = 0; i < colarg.Length; ++i)
        {
            sarg[i] = com.garretra.graphics.util.ods.ColorSpec.GetColorStrg(colarg[i], false);
        }
        colorChoices = sarg;
        BuildMenu();
    }

    /// <summary>
    /// Places the background image on the current chart, using the position and scale that
    /// GetImageSettings works out for mode i2 and offsets i3 and i4. Does nothing without a chart.
    /// </summary>
    protected internal virtual void UpdateImage(java.awt.Image i1, int i2, int i3, int i4, int i5, int i6)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return;
        }
        ImageInfo o = GetImageSettings(i1, i2, i3, i4);
        c.SetImage(i1, o.scale, o.location.x, o.location.y);
    }

    /// <summary>
    /// Makes a chart for a type name, applies the applet's defaults, appends it and makes it
    /// current. Names are matched ignoring case: Bar; Pie2D; Pie or Pie3D; Scatter, Scatter2d or
    /// Plot; and Line. Any other name returns null. The icon link is deactivated, because paint
    /// stops drawing the icon once a chart exists.
    /// </summary>
    protected internal Chart CreateChart(string str)
    {
        Chart c = null;
        if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Bar"))
        {
            // HBAR sets orientation 0, which passes true here; VBAR sets 1.
            if (orientation == 0)
            {
                c = new BarChart(this, 0, true);
            }
            else
            {
                c = new BarChart(this, 0, false);
            }
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Pie2D"))
        {
            c = new PieChart(this, 9);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Pie") || java.lang.String.instancehelper_equalsIgnoreCase(str, "Pie3D"))
        {
            c = new PieChart(this, 10);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Scatter") || java.lang.String.instancehelper_equalsIgnoreCase(str, "Scatter2d") || java.lang.String.instancehelper_equalsIgnoreCase(str, "Plot"))
        {
            c = new ScatterChart(this, 12);
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Line"))
        {
            c = new ScatterChart(this, 5);
        }
        if (c is PieChart)
        {
            ((PieChart)c).SetSideColor(sideColor);
        }
        if (c != null)
        {
            c.SetPoolAttributes(appearancePool);
            if (chartTips)
            {
                c.SetTipStyle("Tracking");
            }
            else
            {
                c.SetTipStyle("None");
            }
            c.Set2DView(is2DView);
            if (chartObjects != null)
            {
                chartObjects.addElement(c);
                // The chart is appended and made current before colors and the image are applied,
                // so UpdateImage, which works on the current chart, reaches this new chart.
                currentChartObject = chartObjects.size() - 1;
            }
            // Colors from COLORS take precedence. Otherwise the scheme also sets the background
            // and, without a custom list, the menu colors.
            if (colorsParam != null)
            {
                c.DefineColors(colorsParam);
            }
            else if (colorScheme != null)
            {
                c.UseColorScheme(colorScheme);
                java.awt.Color cc;
                if ((cc = com.garretra.graphics.util.ods.ColorSpec.GetSchemeBackgroundColor(colorScheme)) != null)
                {
                    backColor = cc;
                }
                if (!userDefinedMenuColors)
                {
                    ChangeColorsOnMenu(colorScheme);
                }
            }
            // backColor is applied after the scheme may have changed it.
            c.SetBackgroundColor(backColor);
            if (backImage != null && imageWidth >= 0 && imageHeight >= 0)
            {
                UpdateImage(backImage, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
            }
            if (backdropColor != null)
            {
                c.SetBackdropColor(backdropColor);
            }
            if (outlineColor != null)
            {
                c.SetOutlineColor(outlineColor);
            }
            c.ShowGrid(gridOnParam);
            c.ShowBackdrop(backdropOnParam);
            c.ShowLegend(legendOnParam);
            if (sasimgurl != null)
            {
                sasimgurl.SetURLActive(false);
            }
            if (c is PieChart)
            {
                ((PieChart)c).SetSideColor(sideColor);
                if (specularIntensity != null)
                {
                    ((PieChart)c).SetSpecular(specularIntensity.doubleValue());
                }
            }
        }
        return c;
    }

    /// <summary>
    /// Paints every chart in list order. With no chart, draws the icon centred by offsetting half
    /// its 92x32 size.
    /// </summary>
    public override void paint(java.awt.Graphics g)
    {
        int n = 0, i;
        if (chartObjects != null)
        {
            n = chartObjects.size();
        }
        for (i = 0; i < n; ++i)
        {
            Chart c;
            if ((c = (Chart)chartObjects.elementAt(i)) != null)
            {
                c.paint(g);
            }
        }
        if (n == 0 && garretraIcon != null)
        {
            garretraIcon.DrawIcon(this, g, width / 2 - 46, height / 2 - 16);
        }
    }

    /// <summary>
    /// Reads the applet parameters during init. Callbacks, menu colors, display defaults, colors
    /// and drill levels are read first, so CreateChart can apply them. Then loading is handed to a
    /// LOADFUNC script function, or a chart of type GRAPHTYPE is built over data from
    /// LoadDataFromParams and the display is released. Returns false in application mode, without
    /// GRAPHTYPE, or when loading or chart creation fails.
    /// </summary>
    protected internal virtual bool LoadFromParams()
    {
        int i;
        if (asApplication)
        {
            return false;
        }
        string s;
        if ((s = getParameter("EXTERNALNAME")) != null)
        {
            SetExternalName(s);
        }
        if ((s = getParameter("MENUCOLORS")) != null)
        {
            SetMenuColors(s);
        }
        if ((s = getParameter("DRILLFUNC")) != null)
        {
            SetDrilldownCallback(s);
        }
        if ((s = getParameter("SAVEFUNC")) != null)
        {
            SetSaveCallback(s);
        }
        if ((s = getParameter("RESTOREFUNC")) != null)
        {
            SetRestoreCallback(s);
        }
        if (getParameter("STATEREDRAW") != null)
        {
            stateRedraw = true;
        }
        if ((s = getParameter("SIDECOLOR")) != null)
        {
            if (java.lang.String.instancehelper_equalsIgnoreCase(s, "SAME"))
            {
                sideColor = null;
            }
            else
            {
                sideColor = com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(s);
            }
        }
        if ((s = getParameter("SPECULAR")) != null)
        {
            specularIntensity = java.lang.Double.valueOf(s);
        }
        if ((s = getParameter("SHOWGRID")) != null)
        {
            // Only N, NO, F or FALSE, in any case, turn these off; any other value leaves them on.
            if (java.lang.String.instancehelper_equalsIgnoreCase(s, "N") || java.lang.String.instancehelper_equalsIgnoreCase(s, "NO") || java.lang.String.instancehelper_equalsIgnoreCase(s, "F") || java.lang.String.instancehelper_equalsIgnoreCase(s, "FALSE"))
            {
                gridOnParam = false;
            }
        }
        if ((s = getParameter("SHOWBACKDROP")) != null)
        {
            if (java.lang.String.instancehelper_equalsIgnoreCase(s, "N") || java.lang.String.instancehelper_equalsIgnoreCase(s, "NO") || java.lang.String.instancehelper_equalsIgnoreCase(s, "F") || java.lang.String.instancehelper_equalsIgnoreCase(s, "FALSE"))
            {
                backdropOnParam = false;
            }
        }
        if ((s = getParameter("SHOWLEGEND")) != null)
        {
            if (java.lang.String.instancehelper_equalsIgnoreCase(s, "N") || java.lang.String.instancehelper_equalsIgnoreCase(s, "NO") || java.lang.String.instancehelper_equalsIgnoreCase(s, "F") || java.lang.String.instancehelper_equalsIgnoreCase(s, "FALSE"))
            {
                legendOnParam = false;
            }
        }
        if ((s = getParameter("COLORS")) != null)
        {
            colorsParam = s;
        }
        if ((s = getParameter("COLORSCHEME")) != null)
        {
            colorScheme = s;
        }
        // Drill levels are read as DDLEVEL1, DDLEVEL2 and so on until the first missing number, so
        // a gap in the numbering ends the list.
        for (i = 1; (s = getParameter(new java.lang.StringBuffer().append("DDLEVEL").append(i).toString())) != null; ++i)
        {
            userSpecifiedDDLevels = true;
            AddDrilldownLevel(s);
        }
        // With LOADFUNC and a script bridge, the script function does the loading and its result
        // decides success. Without the bridge, the GRAPHTYPE path is used.
        if ((s = getParameter("LOADFUNC")) != null)
        {
            if (javaObj != null)
            {
                if (javaObj.CallJavaScriptFunction(s, null) == null)
                {
                    return false;
                }
                return true;
            }
        }
        string g;
        if ((g = getParameter("GRAPHTYPE")) == null)
        {
            return false;
        }
        // HBAR and VBAR both mean Bar, with orientation 0 and 1 respectively; CreateChart reads
        // the orientation.
        if (java.lang.String.instancehelper_equalsIgnoreCase(g, "HBAR"))
        {
            g = "Bar";
            orientation = 0;
        }
        else if (java.lang.String.instancehelper_equalsIgnoreCase(g, "VBAR"))
        {
            g = "Bar";
            orientation = 1;
        }
        string bt;
        // SHAPE is read now and applied once the chart exists.
        bt = getParameter("SHAPE");
        if (!LoadDataFromParams())
        {
            return false;
        }
        com.garretra.graphics.util.ods.ISASChart rc;
        if ((rc = NewChart(g)) == null)
        {
            return false;
        }
        rc.SetChartData(ourChartData);
        if ((s = getParameter("TIPS")) != null)
        {
            ((Chart)rc).SetTipStyle(s);
        }
        if (bt != null)
        {
            ((Chart)rc).SetShape(bt);
        }
        // Releasing the display triggers the first build and menu in SetHoldDisplay.
        SetHoldDisplay(false);
        return true;
    }

    /// <summary>
    /// Turns the parameters HOTSPOT_n (the link) and AREA_n ('x1,y1,x2,y2') into a hot spot;
    /// without AREA_n the spot covers the whole applet. Returns null for n of 0 or less, in
    /// application mode, without HOTSPOT_n, or when NewHotSpot rejects the rectangle. init stops
    /// its numbering loop at the first null.
    /// </summary>
    protected internal virtual URLParam GetURLParam(int hsi)
    {
        int bn = 0, en = 0;
        int i1, i2, i3, i4;
        if (hsi <= 0 || asApplication)
        {
            return null;
        }
        string hsn;
        hsn = java.lang.String.newhelper(new java.lang.StringBuffer().append("HOTSPOT_").append(hsi).toString());
        string ust;
        if ((ust = getParameter(hsn)) == null)
        {
            return null;
        }
        hsn = java.lang.String.newhelper(new java.lang.StringBuffer().append("AREA_").append(hsi).toString());
        string area;
        if ((area = getParameter(hsn)) == null)
        {
            i1 = 0;
            i2 = 0;
            i3 = width;
            i4 = height;
        }
        else
        {
            // Each of the first three fields runs up to the next comma and is trimmed before
            // parsing; the last runs to the end of the string. For '10, 20, 110, 60' this gives
            // 10, 20, 110 and 60.
            while (java.lang.String.instancehelper_charAt(area, en) != ',')
            {
                ++en;
            }
            string istrg = MySubString.substring(area, bn, en - 1);
            istrg = java.lang.String.instancehelper_trim(istrg);
            java.lang.Integer itemp = new java.lang.Integer(istrg);
            i1 = itemp.intValue();
            bn = en + 1;
            en = bn;
            while (java.lang.String.instancehelper_charAt(area, en) != ',')
            {
                ++en;
            }
            istrg = MySubString.substring(area, bn, en - 1);
            istrg = java.lang.String.instancehelper_trim(istrg);
            itemp = new java.lang.Integer(istrg);
            i2 = itemp.intValue();
            bn = en + 1;
            en = bn;
            while (java.lang.String.instancehelper_charAt(area, en) != ',')
            {
                ++en;
            }
            istrg = MySubString.substring(area, bn, en - 1);
            istrg = java.lang.String.instancehelper_trim(istrg);
            itemp = new java.lang.Integer(istrg);
            i3 = itemp.intValue();
            bn = en + 1;
            istrg = MySubString.substring(area, bn, java.lang.String.instancehelper_length(area) - 1);
            istrg = java.lang.String.instancehelper_trim(istrg);
            itemp = new java.lang.Integer(istrg);
            i4 = itemp.intValue();
        }
        return NewHotSpot(i1, i2, i3, i4, ust);
    }

    /// <summary>
    /// Sets the applet's 2D flag and then the chart's. When the chart accepts, the base flag is set
    /// again and true is returned; when it refuses, false is returned. Without a chart, only the
    /// base flag changes.
    /// </summary>
    public override bool Set2DView(bool b)
    {
        Chart c = GetCurrentChartObject();
        base.Set2DView(b);
        if (c != null)
        {
            if (c.Set2DView(b))
            {
                base.Set2DView(b);
                return true;
            }
            return false;
        }
        return base.Set2DView(b);
    }

    /// <summary>
    /// Paints the charts into an off-screen image the size of the applet and writes it to file str
    /// through WriteImage. Returns false if the image, its graphics or the write fails.
    /// </summary>
    public override bool SaveAsImage(string str, int i1, int i2, int i3, int i4)
    {
        java.awt.Image img;
        if ((img = this.createImage(width, height)) == null)
        {
            return false;
        }
        java.awt.Graphics g;
        if ((g = img.getGraphics()) == null)
        {
            return false;
        }
        g.setPaintMode();
        paint(g);
        g.setPaintMode();
        WriteImage w;
        w = new WriteImage();
        if (w == null)
        {
            return false;
        }
        if (!w.SaveImage(str, img))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// The base class parses the color name and updates backdropColor. Only when it succeeds is
    /// that color passed to the current chart.
    /// </summary>
    public override bool SetBackdropColor(string str)
    {
        bool rc = base.SetBackdropColor(str);
        Chart c = GetCurrentChartObject();
        if (rc && c != null)
        {
            c.SetBackdropColor(backdropColor);
        }
        return rc;
    }

    /// <summary>
    /// Same pattern as SetBackdropColor, for the background color.
    /// </summary>
    public override bool SetBackColor(string str)
    {
        bool rc = base.SetBackColor(str);
        Chart c = GetCurrentChartObject();
        if (rc && c != null)
        {
            c.SetBackgroundColor(backColor);
        }
        return rc;
    }

    /// <summary>
    /// The name is parsed again with ColorSpec to get the Color passed to the chart; a name it
    /// cannot parse does not reach the chart.
    /// </summary>
    public override bool SetTextColor(string str)
    {
        bool rc = base.SetTextColor(str);
        Chart c = GetCurrentChartObject();
        if (rc && c != null)
        {
            java.awt.Color t;
            if ((t = com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str)) != null)
            {
                c.SetTextColor(t);
            }
        }
        return rc;
    }

    /// <summary>
    /// Replaces the current chart with one of type str, or with no chart for 'None'. Variables,
    /// color scheme, shape, style, legend visibility, tip style and text color are read from the
    /// old chart before it is removed and applied to the new one. Grid and backdrop come from the
    /// applet defaults. b1 builds and repaints, and b2 rebuilds the menu. Returns the new chart, or
    /// null for None.
    /// </summary>
    public virtual com.garretra.graphics.util.ods.ISASChart ChangeChart(string str, bool b1, bool b2)
    {
        bool redraw = b1;
        bool updateMenu = b2;
        bool hasGrid = gridOnParam;
        bool hasLegend = legendOnParam;
        bool hasBackdrop = backdropOnParam;
        com.garretra.graphics.util.ods.ISASChart rc = null;
        string indv, dv, depv, gpv, sgpv, csn, shp, sty, tips;
        java.awt.Color td;
        indv = dv = depv = gpv = sgpv = csn = shp = sty = tips = null;
        td = null;
        Chart c;
        c = GetCurrentChartObject();
        if (c != null)
        {
            indv = c.GetIndependentVariable(true);
            dv = c.GetDepthVariable(true);
            depv = c.GetDependentVariable(true);
            gpv = c.GetGroupVariable(true);
            sgpv = c.GetSubgroupVariable(true);
            csn = c.GetColorSchemeName();
            shp = c.GetShape();
            sty = c.GetStyle();
            hasLegend = c.IsLegendVisible();
            tips = c.GetTipStyle();
            td = c.GetTextColor();
            // The old chart is removed first because NewChart refuses to add a second one.
            RemoveChart(c);
        }
        if (!java.lang.String.instancehelper_equalsIgnoreCase(str, "None"))
        {
            if ((rc = NewChart(str)) == null)
            {
                return null;
            }
        }
        if (rc != null)
        {
            c = (Chart)rc;
            rc.SetChartData(ourChartData);
            // Independent and dependent are set only when the old chart had them. Group, subgroup
            // and depth are always set, so a null value clears them.
            if (indv != null)
            {
                c.SetIndependentVariable(indv, true);
            }
            if (depv != null)
            {
                c.SetDependentVariable(depv, true);
            }
            c.SetGroupVariable(gpv, true);
            c.SetSubgroupVariable(sgpv, true);
            c.SetDepthVariable(dv, true);
            if (csn != null)
            {
                java.awt.Color cc;
                // A scheme with its own background color also replaces the applet background.
                if ((cc = com.garretra.graphics.util.ods.ColorSpec.GetSchemeBackgroundColor(csn)) != null)
                {
                    backColor = cc;
                }
                c.UseColorScheme(csn);
            }
            com.garretra.graphics.util.ods.ISASLegend lgd;
            if ((lgd = c.GetLegend()) != null)
            {
                lgd.SetVisible(hasLegend);
            }
            if (shp != null)
            {
                c.SetShape(shp);
            }
            if (sty != null)
            {
                c.SetStyle(sty);
            }
            c.ShowGrid(hasGrid);
            c.ShowBackdrop(hasBackdrop);
            if (tips != null)
            {
                c.SetTipStyle(tips);
            }
            if (td != null)
            {
                c.SetTextColor(td);
            }
            if (redraw)
            {
                java.awt.Cursor ec = null;
                ec = this.getCursor();
                this.setCursor(waitCursor);
                c.Build();
                this.setCursor(ec);
            }
        }
        if (updateMenu)
        {
            BuildMenu();
        }
        if (redraw)
        {
            this.repaint();
        }
        return rc;
    }

    /// <summary>
    /// Same pattern as SetBackdropColor, for the outline color.
    /// </summary>
    public override bool SetOutlineColor(string str)
    {
        bool rc = base.SetOutlineColor(str);
        Chart c = GetCurrentChartObject();
        if (rc && c != null)
        {
            c.SetOutlineColor(outlineColor);
        }
        return rc;
    }

    /// <summary>
    /// Returns the text inside the braces that directly follow tag str2. Returns null when the tag
    /// is missing, is not followed by '{', or has no closing '}'. In '{CHART}{BAR}{IS2D}{TRUE}',
    /// tag '{IS2D}' starts at 12, the value starts at 19 and the '}' is at 23, so 'TRUE' is
    /// returned. Tags include their closing brace, so '{G_DEP}' does not match inside '{G_DEPTH}'.
    /// Only the first occurrence of a tag is used.
    /// </summary>
    protected internal virtual string GetCookieToken(string str1, string str2)
    {
        if (str1 == null || str2 == null)
        {
            return null;
        }
        int cp;
        if ((cp = java.lang.String.instancehelper_indexOf(str1, str2)) < 0)
        {
            return null;
        }
        int bp, ep;
        bp = cp + java.lang.String.instancehelper_length(str2);
        if (bp >= java.lang.String.instancehelper_length(str1) || java.lang.String.instancehelper_charAt(str1, bp) != '{')
        {
            return null;
        }
        ep = bp;
        while (ep < java.lang.String.instancehelper_length(str1) && java.lang.String.instancehelper_charAt(str1, ep) != '}')
        {
            ++ep;
        }
        if (ep >= java.lang.String.instancehelper_length(str1))
        {
            return null;
        }
        return MySubString.substring(str1, bp + 1, ep - 1);
    }

    /// <summary>
    /// Reports the current chart's view when there is a chart, otherwise the applet flag used for
    /// new charts.
    /// </summary>
    public override bool Get2DView()
    {
        bool rc = is2DView;
        Chart c = GetCurrentChartObject();
        if (c != null)
        {
            rc = c.Get2DView();
        }
        return rc;
    }

    /// <summary>
    /// Works out where the background image goes for a mode and a given position. Mode 2 centres
    /// it: a 100x50 image in a 400x300 applet goes to (150,125). Centring fails when the image size
    /// is not yet known (negative) or the image is not smaller than the applet. Mode 3 uses x and
    /// y, measuring negative values from the right or bottom edge, so x = -50 in a 400-wide applet
    /// gives 350. Other modes, including 1 from the Scale item, return the given position with the
    /// failure flag set. Returns null without an image.
    /// </summary>
    internal virtual ImageInfo GetImageSettings(java.awt.Image image, int mode, int x, int y)
    {
        bool failed = true;
        int ix = x, iy = y;
        int t;
        if (image == null)
        {
            return null;
        }
        switch (mode)
        {

            case 2:
                failed = false;
                // center the image in the given bounds
                if ((t = image.getWidth(this)) < 0)
                {
                    failed = true;
                }
                int ih;
                if ((ih = image.getHeight(this)) < 0)
                {
                    failed = true;
                }
                if (!failed && t < this.width && ih < this.height)
                {
                    ix = (width - t) / 2;
                    iy = (height - ih) / 2;
                }
                else
                {
                    failed = true;
                }
                break;

            case 3:
                failed = false;
                // just set the position
                if (x < 0)
                {
                    ix = width + x;
                }
                else
                {
                    ix = x;
                }
                if (y < 0)
                {
                    iy = height + y;
                }
                else
                {
                    iy = y;
                }
                break;
        }
        return new ImageInfo(failed, ix, iy);
    }

    /// <summary>
    /// Splits a drill level string at its first '|'. b true returns the subset part after it, and b
    /// false the chart part before it; for '{CHART}{Bar}|{G_INDEPV}' these are '{G_INDEPV}' and
    /// '{CHART}{Bar}'. Without a '|', or with it first or last, the subset part is null and the
    /// whole string is the chart part.
    /// </summary>
    protected internal virtual string ParseDrilldownString(string str, bool b)
    {
        if (str == null)
        {
            return null;
        }
        int p;
        p = java.lang.String.instancehelper_indexOf(str, "|");
        if (p <= 0 || p == java.lang.String.instancehelper_length(str) - 1)
        {
            if (b)
            {
                return null;
            }
            return str;
        }
        if (b)
        {
            return MySubString.substring(str, p + 1, -1);
        }
        return MySubString.substring(str, 0, p - 1);
    }

    /// <summary>
    /// Returns the index of the first hot spot that contains the point, or -1. Spots are searched
    /// in insertion order, so an earlier spot wins where spots overlap.
    /// </summary>
    protected internal virtual int GetHotSpotIndex(int i1, int i2)
    {
        if (hotSpots == null)
        {
            return -1;
        }
        int n;
        n = hotSpots.size();
        int i;
        for (i = 0; i < n; ++i)
        {
            URLParam u;
            if ((u = (URLParam)hotSpots.elementAt(i)) != null && u.PointIsinRegion(i1, i2))
            {
                break;
            }
        }
        if (i >= n)
        {
            return -1;
        }
        return i;
    }

    /// <summary>
    /// Finishes the gesture started in mousePressed. A scroll ends the chart's scroll. A
    /// rubber-band drag subsets the data to the dragged rectangle and pushes a new subset level. A
    /// drill press either steps to the next drill level or follows the drilldown link, depending on
    /// drilldownMode.
    /// </summary>
    public virtual void mouseReleased(java.awt.@event.MouseEvent me)
    {
        bool checkMax = true;
        string sdd = null;
        // A release whose modifiers are exactly the right button is ignored; that button opened
        // the popup in mousePressed.
        if (me.getModifiers() == java.awt.@event.MouseEvent.BUTTON3_MASK)
        {
            return;
        }
        // Don't want the menu
        Chart c;
        if ((c = GetCurrentChartObject()) == null)
        {
            return;
        }
        if (areScrolling)
        {
            c.endScroll(me.getX(), me.getY());
            areScrolling = false;
            return;
        }
        else if (areDragging)
        {
            if (rb != null)
            {
                rb.End(me.getPoint());
            }
            areDragging = false;
            if (ourData == null)
            {
                return;
            }
            java.awt.Cursor sc = null;
            sc = this.getCursor();
            this.setCursor(waitCursor);
            java.awt.Point anchor = rb.GetAnchor(), end = rb.GetEnd();
            // The new level is curSubsetIndex + 1, filled from the current level. If that fails,
            // no level is pushed.
            if (!SubsetGraph(curSubsetIndex, curSubsetIndex + 1, c, anchor.x, anchor.y, end.x, end.y))
            {
                this.setCursor(sc);
                return;
            }
            // The order matters. The current view is saved into its own slot before the index
            // moves, then an entry with no specification is made for the new level. A later
            // shift-click thus finds the saved state and an entry that does not change
            // curDrilldownIndex. At the top, for example, the state goes into topLevelCookie and
            // entry 0 is created.
            StoreCurrentSubsetState(curSubsetIndex);
            ++curSubsetIndex;
            SetSubsetInfoSpecification(curSubsetIndex, null);
            ourData.SetCurrentSubsetLevel(curSubsetIndex);
            c.Build();
            this.repaint();
            this.setCursor(sc);
            return;
        }
        else if (areDrillingdown)
        {
            // Modes 0 and 3 first try the next drill level. Mode 3 stops when there is none, while
            // mode 0 falls through to the link handling below. Modes 1 and 2 go straight to the
            // link handling, and any other mode does nothing.
            if (drilldownMode == 0 || drilldownMode == 3)
            {
                // At the top, with no supplied levels, default levels are generated now; finding
                // none means there is no level to drill to.
                if (curDrilldownIndex < 0 && !userSpecifiedDDLevels && GenerateDefaultDrilldownLevels() == 0)
                {
                    if (drilldownMode == 3)
                    {
                        return;
                    }
                    checkMax = false;
                }
                // All levels are used up when the next index would equal the list size.
                if (checkMax && curDrilldownIndex + 1 == ddlevelStrings.size())
                {
                    if (drilldownMode == 3)
                    {
                        return;
                    }
                    checkMax = false;
                }
                if (checkMax)
                {
                    if ((sdd = (string)ddlevelStrings.elementAt(curDrilldownIndex + 1)) == null)
                    {
                        if (drilldownMode == 3)
                        {
                            return;
                        }
                        checkMax = false;
                    }
                }
                if (checkMax)
                {
                    // A drill step saves the current view and records the specification for the
                    // new level. It builds the new subset from the current level while the clicked
                    // chart still exists, raises both indices, switches the data to the new level
                    // and replaces the chart. If the new chart cannot be built, both indices and
                    // the data level are put back.
                    StoreCurrentSubsetState(curSubsetIndex);
                    SetSubsetInfoSpecification(curSubsetIndex + 1, sdd);
                    SubsetDrilldown(curSubsetIndex, curSubsetIndex + 1, sdd);
                    ++curSubsetIndex;
                    curDrilldownIndex += 1;
                    ourData.SetCurrentSubsetLevel(curSubsetIndex);
                    if (!BuildDrilldownChart(sdd))
                    {
                        curSubsetIndex += -1;
                        curDrilldownIndex += -1;
                        ourData.SetCurrentSubsetLevel(curSubsetIndex);
                    }
                    else
                    {
                        c = GetCurrentChartObject();
                        // The cursor is worked out again for the new chart under the mouse,
                        // showing the hand only while another level remains.
                        if (c != null && c.IsDrillableLocation(me.getX(), me.getY()) && drilldownEnabled && curDrilldownIndex + 1 < ddlevelStrings.size())
                        {
                            this.setCursor(drillableCursor);
                        }
                        else
                        {
                            this.setCursor(normalCursor);
                        }
                        this.repaint();
                        return;
                    }
                }
                if (drilldownMode == 3)
                {
                    return;
                }
            }
            else if (drilldownMode != 1 && drilldownMode != 2)
            {
                return;
            }
            // The link is made from the URL template with the current values substituted.
            string urlattr = GetSubstitutedPattern(urlTemplate);
            // Outside mode 1, the drilldown callback replaces the link when the script bridge and
            // the selection values are available, and handling ends there.
            if (drilldownCallback != null && drilldownMode != 1)
            {
                object[] carg;
                if ((carg = GetDrilldownSelectArray()) != null && javaObj != null)
                {
                    javaObj.CallJavaScriptFunction(drilldownCallback, carg);
                    return;
                }
            }
            // Mode 2 never opens the link. In the other modes, the save callback, if set, receives
            // this applet first and is dropped when it returns null.
            if (drilldownMode != 2)
            {
                if (saveCallback != null && javaObj != null)
                {
                    object[] carg;
                    carg = new object[1];
                    carg[0] = this;
                    if (javaObj.CallJavaScriptFunction(saveCallback, carg) == null)
                    {
                        saveCallback = null;
                    }
                }
                ShowURL(urlattr, drilldownTarget);
            }
        }
    }

    /// <summary>
    /// Every checkbox item has this applet as its listener. The item's siblings are unchecked
    /// first, then its command is run.
    /// </summary>
    public virtual void itemStateChanged(java.awt.@event.ItemEvent ie)
    {
        java.awt.CheckboxMenuItem cmi;
        if ((cmi = (java.awt.CheckboxMenuItem)ie.getSource()) != null)
        {
            UpdateMenuAppearance(cmi);
            DoMenuAction(cmi.getActionCommand());
        }
    }

    /// <summary>
    /// The Home key opens the popup at the top-left corner after syncing its checks with the chart.
    /// </summary>
    public virtual void keyPressed(java.awt.@event.KeyEvent ke)
    {
        switch (ke.getKeyCode())
        {

            case java.awt.@event.KeyEvent.VK_HOME:
                if (popupMenu != null)
                {
                    UpdateMenuFromChart(GetCurrentChartObject(), popupMenu);
                    popupMenu.show(this, 0, 0);
                }
                break;
        }
    }

    /// <summary>
    /// Gives the base class the current chart's independent variable, or null without a chart. The
    /// other GetG_ overrides below follow the same pattern for their roles.
    /// </summary>
    protected internal override string GetG_INDEP()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetIndependentVariable(false);
    }

    protected internal override string GetG_DEP()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetDependentVariable(false);
    }

    /// <summary>
    /// Returns the chart at index i, or null when i is out of range.
    /// </summary>
    public override com.garretra.graphics.util.ods.ISASChart GetChartByID(int i)
    {
        if (i < 0 || i >= chartObjects.size())
        {
            return null;
        }
        return (Chart)chartObjects.elementAt(i);
    }

    /// <summary>
    /// Runs the charts as a desktop application in a frame. The arguments w=N and h=N, in either
    /// case, set the frame size, which defaults to 640 by 480. A value that does not parse keeps
    /// the default, so 'w=800' gives 800 and 'w=abc' gives 640. The frame is then shown, its applet
    /// started, and data loaded through LoadFromFile with a null argument.
    /// </summary>
    public static void main(string[] strarr)
    {
        int i;
        int w = 640;
        int h = 480;
        GraphAppletFrame gaf = new GraphAppletFrame("Java Charting Application");
        for (i = 0; i < strarr.Length; ++i)
        {
            string vi;
            if (java.lang.String.instancehelper_startsWith(strarr[i], "h=") || java.lang.String.instancehelper_startsWith(strarr[i], "H="))
            {
                vi = MySubString.substring(strarr[i], 2, -1);
                try
                {
                    h = java.lang.Integer.parseInt(vi);
                }
                catch (java.lang.NumberFormatException)
                {
                    h = 480;
                }
                continue;
            }
            if (java.lang.String.instancehelper_startsWith(strarr[i], "w=") || java.lang.String.instancehelper_startsWith(strarr[i], "W="))
            {
                vi = MySubString.substring(strarr[i], 2, -1);
                try
                {
                    w = java.lang.Integer.parseInt(vi);
                }
                catch (java.lang.NumberFormatException)
                {
                    w = 640;
                }
                continue;
            }
        }
        gaf.setSize(w, h);
        gaf.show();
        gaf.applet.start();
        gaf.LoadFromFile(null);
    }

    public virtual void mouseExited(java.awt.@event.MouseEvent me)
    {
    }

    /// <summary>
    /// Returns a copy of the save callback name, or null when none is set or it was dropped after
    /// returning null.
    /// </summary>
    public virtual string GetSaveCallback()
    {
        if (saveCallback == null)
        {
            return null;
        }
        return java.lang.String.newhelper(saveCallback);
    }

    /// <summary>
    /// The value getters pass b through to the current chart's value getter for their role, and
    /// return null without a chart.
    /// </summary>
    protected internal override object GetG_INDEPV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetIndependentVariableValue(b);
    }

    protected internal override object GetG_DEPTHV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetDepthVariableValue(b);
    }

    protected internal override object GetG_DEPV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetDependentVariableValue(b);
    }

    protected internal override object GetG_GROUPV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetGroupVariableValue(b);
    }

    protected internal override object GetG_SUBGRV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetSubgroupVariableValue(b);
    }

    /// <summary>
    /// Script-facing restore. It follows stateRedraw like every other restore.
    /// </summary>
    public override bool SetState(string str)
    {
        return SetStateUsingCookie(str);
    }

    /// <summary>
    /// Sets the cursor and status hint for the spot under the mouse and moves the chart's tip. A
    /// drillable spot gets the hand cursor while drilldown is enabled. The exception is mode 3 with
    /// no level left, which falls back to the scroll or normal hint.
    /// </summary>
    public virtual void mouseMoved(java.awt.@event.MouseEvent me)
    {
        Chart c;
        string msg;
        int msgId;
        c = GetCurrentChartObject();
        if (c != null && c.IsDrillableLocation(me.getX(), me.getY()) && drilldownEnabled)
        {
            if (drilldownMode != 3 || curDrilldownIndex + 1 < ddlevelStrings.size())
            {
                this.setCursor(drillableCursor);
                msg = "Left click to drill down on graph";
                msgId = 1;
            }
            else
            {
                if (c != null && c.IsScrollableLocation(me.getX(), me.getY()))
                {
                    this.setCursor(scrollCursor);
                    msg = "Left click and drag to scroll";
                    msgId = 2;
                }
                else
                {
                    this.setCursor(normalCursor);
                    msg = "Right click to access popup menu";
                    msgId = 3;
                }
            }
        }
        else
        {
            if (c != null && c.IsScrollableLocation(me.getX(), me.getY()))
            {
                this.setCursor(scrollCursor);
                msg = "Left click and drag to scroll";
                msgId = 2;
            }
            else
            {
                this.setCursor(normalCursor);
                msg = "Right click to access popup menu";
                msgId = 3;
            }
        }
        if (c != null)
        {
            c.SetTipLocation(me.getX(), me.getY());
        }
        if (oldMsgId != msgId)
        {
            showStatus(msg);
            oldMsgId = msgId;
        }
    }

    public virtual void keyTyped(java.awt.@event.KeyEvent ke)
    {
    }

    protected internal override string GetG_GROUP()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetGroupVariable(false);
    }

    public virtual void keyReleased(java.awt.@event.KeyEvent ke)
    {
    }

    /// <summary>
    /// Sets up the applet. The drill vectors are created before LoadFromParams, because
    /// AddDrilldownLevel and the drill code need them. Listeners are registered, and outside
    /// application mode the TIMER and NOJSOBJECT parameters, the applet context, the script bridge
    /// and the icon are set up. Then the rubber band and the icon's hot spot are created and
    /// parameters loaded. Hot spots HOTSPOT_1, HOTSPOT_2 and so on are read until the first missing
    /// or rejected one. The restore callback is called last, once the chart exists.
    /// </summary>
    public override void init()
    {
        int i;
        base.init();
        ddlevelStrings = new java.util.Vector();
        subsetInfo = new java.util.Vector();
        this.addKeyListener(this);
        this.addMouseListener(this);
        this.addMouseMotionListener(this);
        if (!asApplication)
        {
            string tstrg;
            if ((tstrg = getParameter("TIMER")) != null)
            {
                // TIMER accepts TRUE, T, YES, Y or ON, ignoring case; any other value turns the
                // timer off.
                if (java.lang.String.instancehelper_equalsIgnoreCase(tstrg, "TRUE") || java.lang.String.instancehelper_equalsIgnoreCase(tstrg, "T") || java.lang.String.instancehelper_equalsIgnoreCase(tstrg, "YES") || java.lang.String.instancehelper_equalsIgnoreCase(tstrg, "Y") || java.lang.String.instancehelper_equalsIgnoreCase(tstrg, "ON"))
                {
                    Enable("TIMER", true);
                }
                else
                {
                    Enable("TIMER", false);
                }
            }
            if (getParameter("NOJSOBJECT") != null)
            {
                useJSObject = false;
            }
            appContext = getAppletContext();
            if (useJSObject)
            {
                javaObj = new com.garretra.graphics.util.ods.JavaScriptObject(this);
            }
            garretraIcon = new GARRETRAIcon(this);
        }
        rb = new RubberbandRectangle(this);
        // The icon's hot spot is the 92x32 box centred on the current size; in a 400x300 applet
        // that is (154,134)-(246,166).
        sasimgurl = NewHotSpot(width / 2 - imgWidth / 2, height / 2 - imgHeight / 2, width / 2 - imgWidth / 2 + imgWidth, height / 2 - imgHeight / 2 + imgHeight, "http://www.garretra.com");
        LoadFromParams();
        // The loop body is empty because GetURLParam registers each hot spot itself.
        for (i = 1; GetURLParam(i) != null; ++i)
        {
        }
        if (restoreCallback != null && javaObj != null)
        {
            object[] carg;
            carg = new object[1];
            carg[0] = this;
            if (javaObj.CallJavaScriptFunction(restoreCallback, carg) == null)
            {
                restoreCallback = null;
            }
        }
    }

    public virtual com.garretra.graphics.util.ods.JavaScriptObject GetScriptObject()
    {
        return javaObj;
    }

    protected internal override string GetG_SUBGR()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetSubgroupVariable(false);
    }

    /// <summary>
    /// With charts present, paint is called directly, skipping the background clear done by the
    /// standard AWT update. Without charts, the standard update runs.
    /// </summary>
    public override void update(java.awt.Graphics g)
    {
        if (chartObjects == null || chartObjects.size() == 0)
        {
            base.update(g);
            return;
        }
        paint(g);
    }

    public virtual void mouseEntered(java.awt.@event.MouseEvent me)
    {
    }

    /// <summary>
    /// Plain menu items (Clear All, Print, Save and the About items) arrive here. The method is
    /// synchronized on the applet, so two action events never run DoMenuAction at the same time.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public virtual void actionPerformed(java.awt.@event.ActionEvent ae)
    {
        DoMenuAction(ae.getActionCommand());
    }

    /// <summary>
    /// Returns the current state string in BuildStateCookie's format, or null without a chart.
    /// </summary>
    public override string GetState()
    {
        return BuildStateCookie();
    }

    public virtual void SetPopupErrors(bool b)
    {
        popupErrors = b;
    }

    protected internal override string GetG_COLOR()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetColorVariable(false);
    }

    /// <summary>
    /// Updates the base flag used by CreateChart, then the current chart: true gives Tracking tips
    /// and false gives None. Returns false when there is no chart, but the base flag has still been
    /// set.
    /// </summary>
    public override bool SetChartTips(bool b)
    {
        Chart c = GetCurrentChartObject();
        base.SetChartTips(b);
        if (c == null)
        {
            return false;
        }
        if (b)
        {
            c.SetTipStyle("Tracking");
        }
        else
        {
            c.SetTipStyle("None");
        }
        return true;
    }

    public virtual void mouseClicked(java.awt.@event.MouseEvent me)
    {
    }

    /// <summary>
    /// Starts a gesture. The right button opens the popup after syncing it with the chart. With no
    /// chart, a click on an active hot spot opens its link. A shift-click goes back one subset
    /// level. Otherwise, a drillable spot with drilldown enabled starts a drill, a scrollable spot
    /// starts a scroll, and anywhere else anchors the rubber band; mouseReleased completes each of
    /// these.
    /// </summary>
    public virtual void mousePressed(java.awt.@event.MouseEvent me)
    {
        bool redoui = stateRedraw;
        if (popupMenu != null && (me.getModifiers() & java.awt.@event.MouseEvent.BUTTON3_MASK) != 0)
        {
            UpdateMenuFromChart(GetCurrentChartObject(), popupMenu);
            popupMenu.show(this, me.getX(), me.getY());
            return;
        }
        Chart c;
        if (chartObjects == null || chartObjects.size() <= 0 || (c = GetCurrentChartObject()) == null)
        {
            int hsi;
            if ((hsi = GetHotSpotIndex(me.getX(), me.getY())) >= 0)
            {
                URLParam u;
                if ((u = (URLParam)hotSpots.elementAt(hsi)) != null && u.GetURLActive())
                {
                    ShowURL(u.GetURLText(), drilldownTarget);
                }
            }
            return;
        }
        if ((me.getModifiers() & java.awt.@event.InputEvent.SHIFT_MASK) != 0)
        {
            areDrillingdown = false;
            // At the top level there is nothing to go back to.
            if (curSubsetIndex < 0)
            {
                return;
            }
            // The data returns to the parent level. Only entries that carry a specification came
            // from drill steps, so only leaving one of those lowers curDrilldownIndex.
            ourData.SetCurrentSubsetLevel(curSubsetIndex - 1);
            DrillLevel ds;
            if ((ds = (DrillLevel)subsetInfo.elementAt(curSubsetIndex)) == null)
            {
                return;
            }
            if (ds.subsetStrg != null)
            {
                curDrilldownIndex += -1;
            }
            curSubsetIndex += -1;
            // The restore runs with stateRedraw forced on, so the previous view is rebuilt and
            // repainted, and the old setting is put back afterwards. The state comes from the
            // parent's slot, or from topLevelCookie when the parent is the top. If that slot holds
            // no state, the chart is left as it is.
            stateRedraw = true;
            string cs = null;
            if (curSubsetIndex < 0)
            {
                cs = topLevelCookie;
            }
            else if ((ds = (DrillLevel)subsetInfo.elementAt(curSubsetIndex)) != null)
            {
                cs = ds.cookie;
            }
            else
            {
                cs = null;
            }
            if (cs != null)
            {
                SetStateUsingCookie(cs);
            }
            stateRedraw = redoui;
            c = GetCurrentChartObject();
            if (c != null && c.IsDrillableLocation(me.getX(), me.getY()) && drilldownEnabled && curDrilldownIndex + 1 < ddlevelStrings.size())
            {
                this.setCursor(drillableCursor);
            }
            else
            {
                this.setCursor(normalCursor);
            }
        }
        else if (!drilldownEnabled || !c.IsDrillableLocation(me.getX(), me.getY()))
        {
            if (c.IsScrollableLocation(me.getX(), me.getY()))
            {
                c.startScroll(me.getX(), me.getY());
                areScrolling = true;
            }
            else
            {
                if (rb != null)
                {
                    rb.Anchor(me.getPoint());
                    areDragging = true;
                }
                return;
            }
        }
        else
        {
            areDrillingdown = true;
        }
    }

    /// <summary>
    /// Sends drag positions to the active scroll or to the rubber band. Drags that follow a drill
    /// press do nothing.
    /// </summary>
    public virtual void mouseDragged(java.awt.@event.MouseEvent me)
    {
        Chart c;
        if ((c = GetCurrentChartObject()) == null)
        {
            return;
        }
        if (areScrolling)
        {
            c.doScroll(me.getX(), me.getY());
            return;
        }
        else if (areDragging && rb != null)
        {
            rb.Stretch(me.getPoint());
        }
    }

    public virtual bool GetPopupErrors()
    {
        return popupErrors;
    }

    public GraphApplet()
    {
    }

    /// <summary>
    /// Stores value at subset level index by the append-or-replace rule of
    /// SetSubsetInfoSpecification: an index equal to the size appends, a smaller one replaces, and
    /// a larger one fails.
    /// </summary>
    private bool SetSubsetInfo(int index, java.lang.Integer value)
    {
        if (subsetInfo == null)
        {
            return false;
        }
        if (subsetInfo.size() < index)
        {
            return false;
        }
        if (subsetInfo.size() == index)
        {
            subsetInfo.addElement(value);
        }
        else
        {
            subsetInfo.setElementAt(value, index);
        }
        return true;
    }

    protected internal override string GetG_DEPTH()
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetDepthVariable(false);
    }

    /// <summary>
    /// Records the new size, which hot spots, centring and saving use, and resizes the current
    /// chart. The background image is placed again for the centred and positioned modes, whose
    /// placement depends on the size, but not for scaled mode 1.
    /// </summary>
    public override void resize(int i1, int i2)
    {
        Chart c;
        c = GetCurrentChartObject();
        base.resize(i1, i2);
        this.width = i1;
        this.height = i2;
        if (c != null)
        {
            if (backImage != null && imageDraw != 1 && imageWidth >= 0 && imageHeight >= 0)
            {
                UpdateImage(backImage, imageDraw, imagePositionX, imagePositionY, imageWidth, imageHeight);
            }
            c.ResizeChart(i1, i2);
        }
    }

    protected internal override object GetG_COLORV(bool b)
    {
        Chart c = GetCurrentChartObject();
        if (c == null)
        {
            return null;
        }
        return c.GetColorVariableValue(b);
    }

    public virtual string GetRestoreCallback()
    {
        if (restoreCallback == null)
        {
            return null;
        }
        return java.lang.String.newhelper(restoreCallback);
    }

    /// <summary>
    /// Once the image is loaded its size is known, which centring in GetImageSettings needs, so it
    /// is placed again here.
    /// </summary>
    protected internal override void ImageReady(java.awt.Image i1, int i2, int i3, int i4, int i5, int i6)
    {
        UpdateImage(i1, i2, i3, i4, i5, i6);
    }

    /// <summary>
    /// Formats str2 with format str1, using a FormatObject built for string values.
    /// </summary>
    public virtual string FormatCharacterValue(string str1, string str2)
    {
        com.garretra.graphics.util.ods.FormatObject fo;
        fo = new com.garretra.graphics.util.ods.FormatObject(this, str1, ikvm.runtime.Util.getClassFromTypeHandle(typeof(string).TypeHandle));
        if (fo == null)
        {
            return str2;
        }
        return fo.GetFormattedValue(str2);
    }

    /// <summary>
    /// Formats d with format str, using a FormatObject built for Double values, and falls back to
    /// Double.toString.
    /// </summary>
    public virtual string FormatNumericValue(string str, double d)
    {
        java.lang.Double dv = new java.lang.Double(d);
        com.garretra.graphics.util.ods.FormatObject fo;
        fo = new com.garretra.graphics.util.ods.FormatObject(this, str, ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.Double).TypeHandle));
        if (dv == null || fo == null)
        {
            return java.lang.Double.toString(d);
        }
        return fo.GetFormattedValue(dv);
    }
}
