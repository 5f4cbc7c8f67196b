/*
 * Lays out chart data on a grid set by a row variable and a column variable, with a dependent
 * height variable, and draws the shared frame for such charts through a Channel. processDataModel
 * builds data from the three variables. createMappers then picks one Mapper per axis (wp for rows,
 * wq for columns, wr for height) from whether each variable is continuous and from its sort code.
 * initializeMappers feeds those mappers every complete row. The backplane, legend and axis methods
 * read the mappers and the three AxisStyle objects, so the mappers must be created and filled
 * before anything is drawn; subclasses supply setProjection and the marks themselves.
 */
namespace com.garretra.graphics.util.visualize{
	using System;
	using System.Resources;

	using Channel = com.garretra.graphics.util.jxd.Channel;
	
	using Graphics = java.awt.Graphics;
	using FontMetrics = java.awt.FontMetrics;
	using Color = java.awt.Color;
	
	using Math = java.lang.Math;
	using String = System.String;

    [System.Serializable]
    public abstract class Cityscape:Visualization, java.io.Serializable.__Interface
    {
        protected internal abstract override void  setProjection(Channel c);
        /// <summary>
        /// Stores the fill color and derives the outline color by subtracting each RGB channel from
        /// 255, so a fill of (200, 100, 0) gives edges of (55, 155, 255).
        /// </summary>
        public virtual void setBackplaneColor(Color c)
        {
            backplaneColor = c;
            backplaneEdgeColor = new Color(255 - backplaneColor.getRed(), 255 - backplaneColor.getGreen(), 255 - backplaneColor.getBlue());
        }
        public virtual Color getBackplaneColor()
        {
            return backplaneColor;
        }
        public virtual IndependentVariable getRowVariable()
        {
            return rowVariable;
        }
        public virtual IndependentVariable getColumnVariable()
        {
            return columnVariable;
        }
        public virtual DependentVariable getHeightVariable()
        {
            return heightVariable;
        }
        public virtual AxisStyle getHeightLegendStyle()
        {
            return heightLegendStyle;
        }
        public virtual AxisStyle getColumnLegendStyle()
        {
            return columnLegendStyle;
        }
        public virtual AxisStyle getRowLegendStyle()
        {
            return rowLegendStyle;
        }
        public virtual void  setBackplaneVisible(bool b)
        {
            backplaneVisible = b;
        }
        public virtual bool isBackplaneVisible()
        {
            return backplaneVisible;
        }
        /// <summary>
        /// A null argument does not leave the field null. It is replaced by a fresh variable with
        /// index -1, the same placeholder the constructor builds, so the mapper and legend code can
        /// dereference rowVariable without checks.
        /// </summary>
        public virtual void  setRowVariable(IndependentVariable iv)
        {
            if (iv == null)
            {
                rowVariable = new IndependentVariable();
                rowVariable.setIndex(-1);
            }
            else
            {
                rowVariable = iv;
            }
            return ;
        }
        /// <summary>
        /// Same null handling as setRowVariable, applied to the column variable.
        /// </summary>
        public virtual void  setColumnVariable(IndependentVariable iv)
        {
            if (iv == null)
            {
                columnVariable = new IndependentVariable();
                columnVariable.setIndex(-1);
            }
            else
            {
                columnVariable = iv;
            }
            return ;
        }
        /// <summary>
        /// Same null handling as setRowVariable, but the placeholder is a DependentVariable.
        /// </summary>
        public virtual void  setHeightVariable(DependentVariable dv)
        {
            if (dv == null)
            {
                heightVariable = new DependentVariable();
                heightVariable.setIndex(-1);
            }
            else
            {
                heightVariable = dv;
            }
            return ;
        }
        /// <summary>
        /// True only for the VerticalSegmentedBar subclass with a row variable whose name is not
        /// blank after trimming, so a name of spaces counts as unset. In that case the row, column
        /// and height legends switch to a three-dimensional axis.
        /// </summary>
        public override bool isRiserChart()
        {
            if (this is VerticalSegmentedBar && rowVariable != null && rowVariable.name != null && ! rowVariable.name.Trim().Equals(""))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same test as isRiserChart, but for the Scatter subclass. Besides the 3D axis, this is
        /// the only case in which the row legend is marked continuous.
        /// </summary>
        public override bool is3DScatterPlot()
        {
            if (this is Scatter && rowVariable != null && rowVariable.name != null && ! rowVariable.name.Trim().Equals(""))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Starts with the row legend grid shown and all three variables as placeholders, although
        /// only the row one gets index -1 here. Both label variables start at 0, and the backplane
        /// is visible in the default color with its inverted edge color.
        /// </summary>
        public Cityscape(System.String str):base(str)
        {
            numRows = 0.0f;
            numColumns = 0.0f;
            distortX = 0.0f;
            distortY = 0.0f;
            rowVariable = new IndependentVariable();
            rowVariable.setIndex(-1);
            rowLegendStyle = new AxisStyle();
            rowLegendStyle.grid.setVisible(true);
            rowLegendStyle.setAxisType(0);
            columnVariable = new IndependentVariable();
            columnLegendStyle = new AxisStyle();
            heightVariable = new DependentVariable();
            heightLegendStyle = new AxisStyle();
            labelVariable = labelVariableUser = 0;
            this.backplaneVisible = true;
            backplaneColor = DEFAULT_BACKPLANE_COLOR;
            backplaneEdgeColor = new Color(255 - backplaneColor.getRed(), 255 - backplaneColor.getGreen(), 255 - backplaneColor.getBlue());
        }
        /// <summary>
        /// Draws three filled faces behind the plot: the back wall at z = -1, plus the side and
        /// floor walls joining it to z = 0. All are offset by the column and height legend origins,
        /// and the same faces are then retraced in the edge color. When the backplane is hidden
        /// nothing is drawn, and distortX and distortY keep their previous values.
        /// </summary>
        protected internal virtual void  addBackPlanes(Channel c)
        {
            if (!backplaneVisible)
            {
                return ;
            }
            double front = columnLegendStyle.getOrigin();
            double left = heightLegendStyle.getOrigin();
            c.glColor(backplaneColor);
            c.glBegin(2);
            c.glVertex(front, left, -1.0);
            c.glVertex(xSize + front, left, -1.0);
            c.glVertex(xSize + front, ySize + left, -1.0);
            c.glVertex(front, ySize + left, -1.0);
            c.glEnd();
            c.glBegin(2);
            c.glVertex(front, left, .0f);
            c.glVertex(front, left, -1.0);
            c.glVertex(front, ySize + left, -1.0);
            c.glVertex(front, ySize + left, .0f);
            c.glEnd();
            c.glBegin(2);
            c.glVertex(front, left, .0f);
            c.glVertex(xSize + front, left, .0f);
            c.glVertex(xSize + front, left, -1.0);
            c.glVertex(front, left, -1.0);
            c.glEnd();
            // The outline pass repeats each face's first vertex at the end, so every outline
            // closes on its starting corner.
            c.glColor(backplaneEdgeColor);
            c.glBegin(1);
            c.glVertex(front, left, -1.0);
            c.glVertex(xSize + front, left, -1.0);
            c.glVertex(xSize + front, ySize + left, -1.0);
            c.glVertex(front, ySize + left, -1.0);
            c.glVertex(front, left, -1.0);
            c.glEnd();
            c.glBegin(1);
            c.glVertex(front, left, .0f);
            c.glVertex(front, left, -1.0);
            c.glVertex(front, ySize + left, -1.0);
            c.glVertex(front, ySize + left, .0f);
            c.glVertex(front, left, .0f);
            c.glEnd();
            c.glBegin(1);
            c.glVertex(front, left, .0f);
            c.glVertex(xSize + front, left, .0f);
            c.glVertex(xSize + front, left, -1.0);
            c.glVertex(front, left, -1.0);
            c.glVertex(front, left, .0f);
            c.glEnd();
            /* if depth is 1 then this is a 2 axis scatter plot and distortion is hard to watch for the
            user, so compute the distortion here and use it later */
            if (depth == 1)
            {
                // p is the origin and q lies one unit back along z. Both are projected in place
                // into window coordinates, so q minus p is how far one unit of depth shifts a
                // point on screen.
                double[] p = new double[3];
                double[] q = new double[]{.0f, .0f, -1.0};
                
                //mapped values at the origin
                c.gluProject(p, p);
                
                //mapped values a distance of -1 on z away from origin
                c.gluProject(q, q);
                
                double[] res = new double[3];
                
                // get spatial coordinates at the origin
                c.gluUnProject(res, res);
                
                // Unprojecting that screen shift from the window origin, then subtracting the
                // unprojected origin, turns the shift back into an x distance in model units. If a
                // unit of depth moves a point 20 pixels sideways, distortX becomes the model x
                // span covered by those 20 pixels.
                double[] res2 = new double[]{(double) (q[0] - p[0]), .0f, .0f};
                
                //get spatial coordinates at the 1 pixel distance in x from origin
                c.gluUnProject(res2, res2);
                distortX = (double) (res2[0] - res[0]);
                // The y case takes the screen shift as p minus q and the final difference as res
                // minus res4, the reverse of the order used for x.
                double[] res4 = new double[]{0.0f, (double) (p[1] - q[1]), 0.0f};
                
                //get spatial coordinates at the 1 pixel distance in y from origin
                c.gluUnProject(res4, res4);
                distortY = (double) (res[1] - res4[1]);
            }
            else
            {
                // For any other depth no correction is applied, so the height legend receives
                // zero.
                distortX = 0;
                distortY = 0;
            }
        }
        /// <summary>
        /// Configures a row legend along the depth axis from wp's interval count and value labels,
        /// but adds it to the channel only for riser charts and 3D scatter plots. For other charts
        /// the WireLegend is built and then dropped. Values are formatted through dataUser, falling
        /// back to the raw labels when format returns null.
        /// </summary>
        protected internal virtual void  addRowLegends(Channel c)
        {
            float height = wr.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));
            
            WireLegend grl = new WireLegend(wp);
            grl.origin = new Vec3f(.0f, .0f, .0f);
            grl.incrementVector = new Vec3f(.0f, .0f, -1.0f);
            grl.endVector = new Vec3f(xSize, .0f, .0f);
            grl.geomColor = rowLegendStyle.axisColor;
            grl.intervals = wp.getIntervalCount();
            grl.label = data.getDisplayLabel(rowVariable);
            grl.labelStyle = rowLegendStyle.labelStyle;
            grl.valueStyle = rowLegendStyle.valueStyle;
            grl.labelPosition = AxisLegend.LABEL_BEGIN_ALIGN;
            if (is3DScatterPlot())
            {
                grl.continuous = data.isContinuous((Variable) rowVariable);
            }
            else
            {
                grl.continuous = false;
            }
            if (isRiserChart() || is3DScatterPlot())
            {
                grl.threeDAxis = true;
                grl.xSize = xSize;
                grl.ySize = ySize;
                grl.zSize = zSize;
            }
            // setJustify acts on the style objects taken from rowLegendStyle, so the stored row
            // styles keep this justification afterwards.
            grl.valueStyle.setJustify("LEFT", "CENTER");
            grl.labelStyle.setJustify("BEGIN", "CENTER");
            System.String[] values = wp.getValueLabels();
            System.String[] formats = dataUser.format((Variable) rowVariable, values);
            grl.values = values;
            if (formats == null)
            {
                grl.formattedValues = values;
            }
            else
            {
                grl.formattedValues = formats;
            }
            if (isRiserChart() || is3DScatterPlot())
            {
                grl.firstGridLineVisible = true;
                grl.addLegend(c, rowLegendStyle.grid.visible);
                // The offset is added rather than assigned, so xMaxLegendSize grows by this
                // legend's width on every call.
                xMaxLegendSize += grl.hLegendOffset;
            }
        }
        /// <summary>
        /// Ticks advance one model unit per value for a discrete column variable, or xSize divided
        /// by the interval count for a continuous one. For example, xSize 8 with 4 intervals gives
        /// a step of 2.
        /// </summary>
        protected internal virtual void  addColumnLegends(Channel c)
        {
            float height = wr.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));
            Vec3f incVect;
            if (!data.isContinuous((Variable) columnVariable))
                incVect = new Vec3f(1.0f, .0f, .0f);
            else
                incVect = new Vec3f((float) (xSize / wq.getIntervalCount()), .0f, .0f);
            Color axisColor = columnLegendStyle.grid.color;
            
            WireLegend gcl = new WireLegend(wq);
            gcl.origin = new Vec3f(.0f, .0f, .0f);
            gcl.incrementVector = incVect;
            gcl.endVector = new Vec3f(.0f, ySize, .0f);
            gcl.geomColor = axisColor;
            gcl.intervals = wq.getIntervalCount();
            gcl.labelStyle = columnLegendStyle.labelStyle;
            gcl.label = data.getDisplayLabel(columnVariable);
            gcl.labelPosition = AxisLegend.LABEL_MIDDLE_ALIGN;
            gcl.continuous = data.isContinuous((Variable) columnVariable);
            System.String[] values = wq.getValueLabels();
            System.String[] formats = dataUser.format((Variable) columnVariable, values);
            // With automatic rows the stored value style is used as is. Otherwise a style built
            // from it gets a maxChars limit from the pixel width left per interval. With
            // xSizePixels 600, 10 intervals, a "Z" 8 pixels wide and two spaces 8 pixels wide, one
            // row allows (600 - 80) / 80 = 6 characters per label, raised to minChars if smaller.
            // The two-row case doubles xSizePixels before subtracting the spaces.
            if (columnLegendStyle.numRows == AxisStyle.NUM_ROWS_AUTOMATIC)
            {
                gcl.valueStyle = columnLegendStyle.valueStyle;
            }
            else
            {
                Graphics gr = c.getGraphics();
                TextStyle style = new TextStyle(columnLegendStyle.valueStyle);
                FontMetrics fm = gr.getFontMetrics(style.createFont());
                int ch = fm.stringWidth("Z");
                int blSpWidth = fm.stringWidth("  ") * gcl.intervals;
                
                if (columnLegendStyle.numRows == AxisStyle.NUM_ROWS_ONE)
                {
                    style.maxChars = (ch * gcl.intervals == - 1)?- (xSizePixels - blSpWidth):(int) ((xSizePixels - blSpWidth) / (ch * gcl.intervals));
                    if (style.maxChars < style.minChars)
                    {
                        style.maxChars = style.minChars;
                    }
                    gcl.oneRow = true;
                }
                else
                {
                    style.maxChars = Math.max(style.minChars, (ch * gcl.intervals == - 1)?- (2 * xSizePixels - blSpWidth):(int) ((2 * xSizePixels - blSpWidth) / (ch * gcl.intervals)));
                }
                gcl.valueStyle = style;
                // The Graphics taken from the channel is disposed once the font measurements are
                // done.
                gr.dispose();
            }
            gcl.values = values;
            if (formats == null)
            {
                gcl.formattedValues = values;
            }
            else
            {
                gcl.formattedValues = formats;
            }
            gcl.valueStyle.setJustify("CENTER", "TOP");
            gcl.labelStyle.setJustify("CENTER", "TOP");
            if (isRiserChart() || is3DScatterPlot())
            {
                gcl.threeDAxis = true;
                gcl.xSize = xSize;
                gcl.ySize = ySize;
                gcl.zSize = zSize;
            }
            // Unlike the row legend, the column legend is added for every chart type, and its
            // height is added to yMinLegendSize.
            gcl.addLegend(c, columnLegendStyle.grid.visible);
            yMinLegendSize += gcl.vLegendOffset;
        }
        /// <summary>
        /// Ticks climb in y by ySize divided by wr's interval count, starting at the row legend
        /// origin in depth and spanning numColumns along x. distortX comes from the last
        /// addBackPlanes call, so the backplanes must be drawn before this legend.
        /// </summary>
        protected internal virtual void  addHeightLegends(Channel c)
        {
            float height = wr.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));
            Vec3f incVect = new Vec3f(.0f, (float) (ySize / wr.getIntervalCount()), .0f);
            Color axisColor = heightLegendStyle.grid.color;
            
            WireLegend ghl = new WireLegend(wr);
            ghl.origin = new Vec3f(.0f, .0f, (float) rowLegendStyle.getOrigin());
            ghl.incrementVector = incVect;
            ghl.endVector = new Vec3f(numColumns, .0f, .0f);
            ghl.geomColor = axisColor;
            ghl.intervals = wr.getIntervalCount();
            ghl.valueStyle = heightLegendStyle.valueStyle;
            ghl.label = data.getDisplayLabel(heightVariable);
            ghl.labelPosition = AxisLegend.LABEL_END_ALIGN;
            ghl.continuous = true;
            ghl.labelStyle = heightLegendStyle.labelStyle;
            ghl.distortX = distortX;
            if (isRiserChart() || is3DScatterPlot())
            {
                ghl.threeDAxis = true;
                ghl.xSize = xSize;
                ghl.ySize = ySize;
                ghl.zSize = zSize;
            }
            System.String[] values = wr.getValueLabels();
            
            System.String[] formats = dataUser.format((Variable) heightVariable, values);
            ghl.values = values;
            if (formats == null)
            {
                ghl.formattedValues = values;
            }
            else
            {
                ghl.formattedValues = formats;
            }
            ghl.valueStyle.setJustify("RIGHT", "CENTER");
            ghl.labelStyle.setJustify("CENTER", "BOTTOM");
            ghl.addLegend(c, heightLegendStyle.grid.visible);
            // This legend widens the left margin and the top margin at the same time.
            xMinLegendSize += ghl.hLegendOffset;
            yMaxLegendSize += ghl.vLegendOffset;
        }
        /// <summary>
        /// A placeholder row variable gets a constant mapper. A continuous one, unless suspended,
        /// gets a tidy mapper over rowLegendStyle's intervals spanning 0 to the interval count,
        /// reversed for sort code 2. Everything else gets the discrete mapper chosen by sort code 0
        /// to 3. A continuous variable with another sort code falls through to the discrete switch,
        /// which then returns without assigning, so wp keeps its previous mapper.
        /// </summary>
        protected internal virtual void  assignRowMapper(bool suspend)
        {
            if (isNoneVariable(rowVariable))
            {
                wp = new ConstantMapper(1, 0.5f);
                return ;
            }
            else if (!suspend && data.isContinuous((Variable) rowVariable))
            {
                switch (rowVariable.sort)
                {
                    
                    case 0: 
                    case 1: 
                    case 3: 
                        wp = new TidyContinuousMapper(rowLegendStyle.getIntervals(), 0f, (float) rowLegendStyle.getIntervals());
                        return ;
                    
                    case 2: 
                        wp = new TidyContinuousMapper(rowLegendStyle.getIntervals(), (float) rowLegendStyle.getIntervals(), 0f);
                        return ;

                    default: 
                        break;
                    
                }
            }
            switch (rowVariable.sort)
            {
                
                case 0: 
                    wp = new DiscreteMapper(0.5f);
                    return ;
                
                case 1: 
                    wp = new SortedDiscreteMapper(0.5f);
                    return ;
                
                case 2: 
                    wp = new ReverseSortedDiscreteMapper(0.5f);
                    return ;
                
                case 3: 
                    wp = new ReverseDataDiscreteMapper(0.5f);
                    return ;
                    
                default: 
                    return ;
                
            }
        }
        /// <summary>
        /// Same choice as assignRowMapper, driven by columnVariable and columnLegendStyle and
        /// written to wq.
        /// </summary>
        protected internal virtual void  assignColumnMapper(bool suspend)
        {
            if (isNoneVariable(columnVariable))
            {
                wq = new ConstantMapper(1, 0.5f);
                return ;
            }
            else if (!suspend && data.isContinuous((Variable) columnVariable))
            {
                switch (columnVariable.sort)
                {
                    
                    case 0: 
                    case 1: 
                    case 3: 
                        wq = new TidyContinuousMapper(columnLegendStyle.getIntervals(), 0f, (float) columnLegendStyle.getIntervals());
                        return ;
                    
                    case 2: 
                        wq = new TidyContinuousMapper(columnLegendStyle.getIntervals(), (float) columnLegendStyle.getIntervals(), 0f);
                        return ;

                    default: 
                        break;
                    
                }
            }
            switch (columnVariable.sort)
            {
                
                case 0: 
                    wq = new DiscreteMapper(0.5f);
                    return ;
                
                case 1: 
                    wq = new SortedDiscreteMapper(0.5f);
                    return ;
                
                case 2: 
                    wq = new ReverseSortedDiscreteMapper(0.5f);
                    return ;
                
                case 3: 
                    wq = new ReverseDataDiscreteMapper(0.5f);
                    return ;
                    
                default: 
                    return ;

            }
        }
        /// <summary>
        /// Scales the height range to the column extent. With 5 unique column observations and an
        /// aspect of 0.4, aspectYZ is 2.0, so heights map from 0 to 2.0 over heightLegendStyle's
        /// intervals. A continuous column with 4 intervals and the same aspect gives 1.6. A
        /// placeholder height variable gets a constant mapper at aspectYZ, and data must already be
        /// processed for the observation count.
        /// </summary>
        protected internal virtual void  assignHeightMapper()
        {
            float aspectYZ;
            if (!data.isContinuous((Variable) columnVariable))
                aspectYZ = (float) (data.getUniqueObservations(columnVariable, heightVariable) * aspect);
            else
                aspectYZ = (float) (columnLegendStyle.getIntervals() * aspect);
            if (isNoneVariable(heightVariable))
            {
                wr = new ConstantMapper(1, aspectYZ);
            }
            else
            {
                wr = new TidyContinuousMapper(heightLegendStyle.getIntervals(), 0f, aspectYZ);
            }
        }
        public virtual void  setRowLegendStyle(AxisStyle @as)
        {
            rowLegendStyle = @as;
        }
        /// <summary>
        /// Asks a DataModelProcessor over dataUser for a data set holding the row and column
        /// variables as independents and the height variable as the only dependent, passing on
        /// showStatistic. The response variable is then reset to the height variable.
        /// </summary>
        protected internal override void  processDataModel()
        {
            DataModelProcessor map = new DataModelProcessor(dataUser);
            IndependentVariable[] reqInDep = new IndependentVariable[]{rowVariable, columnVariable};
            DependentVariable[] reqDep = new DependentVariable[]{heightVariable};
            map.showStatistic = showStatistic;
            data = map.process(reqInDep, reqDep);
            resetResponseVariable(heightVariable);
            return ;
        }
        /// <summary>
        /// Returns false as soon as any of the three variables cannot be found in dataUser with the
        /// given flag, checking row, then column, then height.
        /// </summary>
        public override bool validVariables(bool iv)
        {
            if (!dataUser.findIndex(rowVariable, iv))
                return false;
            if (!dataUser.findIndex(columnVariable, iv))
                return false;
            if (!dataUser.findIndex(heightVariable, iv))
                return false;
            return true;
        }
        /// <summary>
        /// References are cleared first. The height variable is then chosen with true, and the
        /// column and row variables with false.
        /// </summary>
        protected internal override void  validateVariables()
        {
            bool iv = true;
            data.resetReferences();
            data.chooseVariable(heightVariable, iv);
            data.chooseVariable(columnVariable, !iv);
            data.chooseVariable(rowVariable, !iv);
            return ;
        }
        /// <summary>
        /// A row feeds all three mappers only when none of its three values is missing. A row
        /// lacking a height therefore never widens the row or column mappers. setRow moves data's
        /// current row, leaving it on the last row afterwards.
        /// </summary>
        protected internal override void  initializeMappers()
        {
            int rows = data.getRowCount();
            for (int i = 0; i < rows; i++)
            {
                data.setRow(i);
                if (!data.isValueMissing((Variable) rowVariable) && !data.isValueMissing((Variable) columnVariable) && !data.isValueMissing((Variable) heightVariable))
                {
                    wp.addValue(data.getString((Variable) rowVariable));
                    wq.addValue(data.getString((Variable) columnVariable));
                    wr.addValue(data.getString((Variable) heightVariable));
                }
            }
        }
        /// <summary>
        /// Returns the user-set value held in labelVariableUser, not labelVariable.
        /// </summary>
        public virtual int getLabelVariable()
        {
            return labelVariableUser;
        }
        public virtual void  setLabelVariable(int i)
        {
            labelVariableUser = i;
        }
        /// <summary>
        /// After the base scaling, each of the six legend text styles that is scalable gets curSize
        /// = size + sizeRange × scaleFactor. Size 10, range 4 and scaleFactor 0.5 give 12. Styles
        /// that are not scalable keep their current size.
        /// </summary>
        protected internal override void  scaleText(Channel c)
        {
            base.scaleText(c);
            
            TextStyle ts;
            
            ts = rowLegendStyle.getLabelStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
            
            ts = rowLegendStyle.getValueStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
            
            ts = columnLegendStyle.getLabelStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
            
            ts = columnLegendStyle.getValueStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
            
            ts = heightLegendStyle.getLabelStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
            
            ts = heightLegendStyle.getValueStyle();
            if (ts.isScalable())
                ts.curSize = ts.getSize() + ts.getSizeRange() * scaleFactor;
        }
        /// <summary>
        /// Delegates to the named constructor with a null name.
        /// </summary>
        public Cityscape()
            : this((System.String) null)
        {
            return ;
        }
        /// <summary>
        /// Sets up nothing in this class itself. The NonSerialized mappers and distortions stay at
        /// their defaults until they are recreated.
        /// </summary>
        protected Cityscape(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
        /// <summary>
        /// Copies references, not objects, for the variables, styles and colors. Changing a style
        /// on the copy therefore changes it on the source too. Mappers are not carried over, and
        /// the sizes and distortions restart at zero.
        /// </summary>
        public Cityscape(Cityscape c):base(c)
        {
            numRows = 0.0f;
            numColumns = 0.0f;
            distortX = 0.0f;
            distortY = 0.0f;
            rowVariable = c.rowVariable;
            rowLegendStyle = c.rowLegendStyle;
            columnVariable = c.columnVariable;
            columnLegendStyle = c.columnLegendStyle;
            heightVariable = c.heightVariable;
            heightLegendStyle = c.heightLegendStyle;
            labelVariableUser = c.labelVariableUser;
            labelVariable = c.labelVariable;
            backplaneVisible = c.backplaneVisible;
            backplaneColor = c.backplaneColor;
            backplaneEdgeColor = c.backplaneEdgeColor;
        }
        /// <summary>
        /// Existing variables are switched to automatic and null ones replaced with new ones. Only
        /// the row variable is forced back to index -1.
        /// </summary>
        public override void  resetVariables()
        {
            if (rowVariable == null)
                rowVariable = new IndependentVariable();
            else
                rowVariable.setAutomatic(true);
            rowVariable.setIndex(-1);
            
            if (columnVariable == null)
                columnVariable = new IndependentVariable();
            else
                columnVariable.setAutomatic(true);
            
            if (heightVariable == null)
                heightVariable = new DependentVariable();
            else
                heightVariable.setAutomatic(true);
        }
        /// <summary>
        /// Each axis is drawn only when its style's axisType is LINE_AXIS. The row axis runs back
        /// along -z for zSize, from the column origin at the mapped height origin. The height axis
        /// rises ySize from y = 0.
        /// </summary>
        protected internal override void  addAxes(Channel c)
        {
            float height = wr.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));
            if (rowLegendStyle.axisType == AxisStyle.LINE_AXIS)
            {
                Axis axisRow = new Axis();
                axisRow.origin = new Vec3f((float) columnLegendStyle.getOrigin(), height, .0f);
                axisRow.endVector = new Vec3f(.0f, .0f, -zSize);
                axisRow.color = rowLegendStyle.axisColor;
                axisRow.addGeometry(c);
            }
            if (columnLegendStyle.axisType == AxisStyle.LINE_AXIS)
            {
                Axis axisColumn = new Axis();
                // When wr is a ConstantMapper, as assignHeightMapper sets up for a placeholder
                // height variable, the column axis sits at y = 0 instead of the mapped height
                // origin.
                if (wr is ConstantMapper)
                {
                    axisColumn.origin = new Vec3f((float) columnLegendStyle.getOrigin(), .0f, (float) rowLegendStyle.getOrigin());
                }
                else
                {
                    axisColumn.origin = new Vec3f((float) columnLegendStyle.getOrigin(), height, (float) rowLegendStyle.getOrigin());
                }
                axisColumn.endVector = new Vec3f(xSize, .0f, .0f);
                axisColumn.color = columnLegendStyle.axisColor;
                axisColumn.addGeometry(c);
            }
            if (heightLegendStyle.axisType == AxisStyle.LINE_AXIS)
            {
                Axis axisHeight = new Axis();
                axisHeight.origin = new Vec3f((float) columnLegendStyle.getOrigin(), .0f, (float) rowLegendStyle.getOrigin());
                axisHeight.endVector = new Vec3f(.0f, ySize, .0f);
                axisHeight.color = heightLegendStyle.axisColor;
                axisHeight.addGeometry(c);
            }
        }
        /// <summary>
        /// The height value font is selected first so that blankSpaceSize is half its text height.
        /// Backplanes come before the legends because they compute the distortX that the height
        /// legend reads. The height legend is skipped for a placeholder height variable.
        /// </summary>
        protected internal override void  addLegends(Channel c)
        {
            c.glSelect2DFont(heightLegendStyle.valueStyle.createFont());
            blankSpaceSize = 0.5f * (float) c.glGetTextHeight();
            addBackPlanes(c);
            addRowLegends(c);
            addColumnLegends(c);
            if (!isNoneVariable(heightVariable))
            {
                addHeightLegends(c);
            }
        }
        protected internal override void  createMappers()
        {
            // Because suspend is always false on this path, continuous row and column variables
            // get tidy continuous mappers.
            bool suspend = false;
            assignRowMapper(suspend);
            assignColumnMapper(suspend);
            assignHeightMapper();
        }
        public virtual void  setColumnLegendStyle(AxisStyle @as)
        {
            columnLegendStyle = @as;
        }
        public virtual void  setHeightLegendStyle(AxisStyle @as)
        {
            heightLegendStyle = @as;
        }
        /// <summary>
        /// Estimates the margin pixels from font metrics. The left margin is the larger of half the
        /// width of the height label, cut to maxChars, and the width of the widest number with as
        /// many digits as the largest height plus three quarters of the value font height. max
        /// starts at 0, so negative heights never raise it.
        /// </summary>
        protected internal override void  estimateLegendPixelSize(Channel c)
        {
            int rows = data.getRowCount();
            float max = 0;
            Graphics gr = c.getGraphics();
            FontMetrics fm;
            if (title != null)
            {
                fm = gr.getFontMetrics(titleStyle.createFont());
                titleFontPixels = fm.getHeight();
                topLegendPixels = titleFontPixels + blankSpacePixels;
            }
            TextStyle style = heightLegendStyle.labelStyle;
            fm = gr.getFontMetrics(style.createFont());
            int fontheight = fm.getHeight();
            
            System.String label = data.getDisplayLabel(heightVariable);
            if (label == null)
                leftLegendPixels = 0;
            else
                leftLegendPixels = fm.stringWidth(label.Trim().Substring(0, Math.min(style.maxChars, label.Trim().Length))) / 2;
            
            style = heightLegendStyle.valueStyle;
            fm = gr.getFontMetrics(style.createFont());
            int fontheight2 = fm.getHeight();
            blankSpacePixels = fontheight2 / 2;
            for (int i = 0; i < rows; i++)
            {
                data.setRow(i);
                float heightValue = (float) FloatData.valueOf(data.getString((Variable) heightVariable));
                if (heightValue > max)
                    max = heightValue;
            }
            // A maximum of 350 gives a base-10 log of about 2.54, which rounds up to 3 digits, so
            // 999 is measured. A maximum of 0.05 gives ceil(-1.30) = -1, so 1 - 0.1 = 0.9 is
            // measured.
            double log = Math.log((double) max) / Math.log(10.0);
            int numdigits = (int) IKVM.Runtime.ByteCodeHelper.d2i(Math.ceil(log));
            float expmax;
            if (numdigits > 0)
                expmax = (float) Math.pow((double) 10, numdigits) - 1;
            else
                expmax = 1 - (float) Math.pow(10, numdigits);
            
            int width1 = fm.stringWidth(FloatData.toString(expmax)) + 3 * fontheight2 / 4;
            
            if (width1 > leftLegendPixels)
                leftLegendPixels = width1;
            
            gr.dispose();
            // One row of column values needs one value line, the label line and half a value line
            // below. Two rows add a second value line. The right margin is zero, and the top
            // margin grows by the label font height.
            if (columnLegendStyle.numRows == AxisStyle.NUM_ROWS_ONE)
            {
                bottomLegendPixels = fontheight2 + fontheight + fontheight2 / 2;
            }
            else
            {
                bottomLegendPixels = 2 * fontheight2 + fontheight + fontheight2 / 2;
            }
            rightLegendPixels = 0;
            topLegendPixels += fontheight;
        }
        protected internal override void  setInitialViewpoint(Channel c)
        {
            c.gluLookAt((float) 0, (float) 0, (float) 0, 0.1f, 0, 0, 0);
        }
        
        /// <summary>
        /// Set once in the static constructor and used by the name-taking constructor.
        /// </summary>
        private static readonly Color DEFAULT_BACKPLANE_COLOR;
        
        internal const long serialVersionUID = 2738453733015805485L;
        
        protected internal IndependentVariable rowVariable;
        protected internal AxisStyle rowLegendStyle;
        
        protected internal IndependentVariable columnVariable;
        protected internal AxisStyle columnLegendStyleUser;
        protected internal AxisStyle columnLegendStyle;
        
        protected internal DependentVariable heightVariable;
        protected internal AxisStyle heightLegendStyle;
        
        protected internal int labelVariableUser;
        protected internal int labelVariable;
        protected internal bool backplaneVisible;
        protected internal Color backplaneColor;
        protected internal Color backplaneEdgeColor;
        /// <summary>
        /// The three mappers are NonSerialized, so they are absent after deserialization until
        /// createMappers runs again.
        /// </summary>
        [NonSerialized]
        internal Mapper wp;
        [NonSerialized]
        internal Mapper wq;
        [NonSerialized]
        internal Mapper wr;
        /// <summary>
        /// Set to zero by the constructors. numColumns sets the x span of the height legend.
        /// </summary>
        [NonSerialized]
        protected internal float numRows;
        [NonSerialized]
        protected internal float numColumns;
        /// <summary>
        /// Set by addBackPlanes: the model-space shift matching one unit of depth for depth 1, and
        /// zero otherwise. distortX is handed to the height legend.
        /// </summary>
        [NonSerialized]
        protected internal double distortX;
        [NonSerialized]
        protected internal double distortY;
        /// <summary>
        /// rowMapper, columnMapper and heightMapper read and replace wp, wq and wr directly. A
        /// mapper assigned here holds no values until initializeMappers runs again.
        /// </summary>
        protected internal Mapper rowMapper
        {
            set
            {
                wp = (Mapper) value;
            }
            
            get
            {
                return wp;
            }
            
        }
        protected internal Mapper columnMapper
        {
            set
            {
                wq = (Mapper) value;
            }
            
            get
            {
                return wq;
            }
            
        }
        protected internal Mapper heightMapper
        {
            set
            {
                wr = (Mapper) value;
            }
            
            get
            {
                return wr;
            }
            
        }
        
        /// <summary>
        /// Color.lightGray is (192, 192, 192), so the default edge color works out to (63, 63, 63).
        /// </summary>
        static Cityscape()
        {
            {
                DEFAULT_BACKPLANE_COLOR = Color.lightGray;
            }
        }
    }
}
