/*
 * Defines an abstract bar chart that adds a second grouping variable and selectable 3D bar
 * geometry on top of Cityscape's row, column and height handling. processDataModel builds the data
 * from the column, group and height variables. createMappers builds the group and height mappers,
 * and initializeMappers feeds them the rows where no variable is missing. addColumnLegends then
 * repeats the column axis once per group and adds a group axis below it. showChart and drawChart
 * replay display lists and switch to an oblique projection for non-box geometry.
 */
namespace com.garretra.graphics.util.visualize
{
	[global::System.Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public abstract class Bar : Cityscape, java.io.Serializable.__Interface
	{
		// Fixed serialization identifier for this class; changing it breaks reading previously
		// serialized instances.
		internal const long serialVersionUID = 2922798919307613349L;
		protected internal IndependentVariable groupVariable;
		protected internal AxisStyle groupLegendStyleUser;
		protected internal AxisStyle groupLegendStyle;
		// Not serialized, so after deserialization groupMapper is null until assignGroupMapper
		// runs again.
		[global::System.NonSerialized]
		protected internal Mapper groupMapper;
		public const int BOX_GEOMETRY_TYPE = 0;
		public const int CYLINDER_GEOMETRY_TYPE = 1;
		public const int CONE_GEOMETRY_TYPE = 2;
		public const int PRISM_GEOMETRY_TYPE = 3;
		public const int PENTAGON_GEOMETRY_TYPE = 4;
		public const int HEXAGON_GEOMETRY_TYPE = 5;
		public const int OCTAGON_GEOMETRY_TYPE = 6;
		public const int STAR_GEOMETRY_TYPE = 7;
		// Holds one of the eight *_GEOMETRY_TYPE constants; setGeometryType ignores anything else.
		protected internal int geometryType;
		public const float COLUMN_GROUP_TEXT_OFFSET = 0.5f;
		private const float DEFAULT_GEOMETRY_SIZE = 0.7f;
		// Scales the oblique depth offset in both projections and getObliqueXOffset, and the
		// distortX and distortY factors in addColumnLegends.
		protected internal double geometrySize;
		
		public virtual AxisStyle getGroupLegendStyle()
		{
			// Returns the user-assigned style, which stays the same object as groupLegendStyle
			// unless something else assigns the latter.
			return groupLegendStyleUser;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void setGroupVariable(IndependentVariable iv)
		{
			// A null argument becomes a fresh variable with index -1 instead of a null field, so
			// later isNoneVariable, findIndex and isValueMissing calls always get an object.
			if (iv == null)
			{
				groupVariable = new IndependentVariable();
				groupVariable.setIndex(- 1);
			}
			else
			{
				groupVariable = iv;
			}
		}
		
		public virtual IndependentVariable getGroupVariable()
		{
			return groupVariable;
		}
		
		public virtual void setGeometryType(int i)
		{
			// Values outside 0..7 fall to the default branch and keep the previous geometry type,
			// e.g. setGeometryType(9) after STAR leaves STAR.
			switch (i)
			{
				case BOX_GEOMETRY_TYPE:
				case CYLINDER_GEOMETRY_TYPE:
				case CONE_GEOMETRY_TYPE:
				case PRISM_GEOMETRY_TYPE:
				case PENTAGON_GEOMETRY_TYPE:
				case HEXAGON_GEOMETRY_TYPE:
				case OCTAGON_GEOMETRY_TYPE:
				case STAR_GEOMETRY_TYPE:
				{
					geometryType = i;
					break;
				}
				
				default:
				{
					break;
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bar(string str)
			: base(str)
		{
			groupVariable = new IndependentVariable();
			groupLegendStyleUser = new AxisStyle();
			// Both fields start as the same instance, and setGroupLegendStyle replaces both.
			groupLegendStyle = groupLegendStyleUser;
			// The group axis draws no grid lines by default, and its value text uses the label
			// text style.
			groupLegendStyle.grid.setVisible(false);
			groupLegendStyle.setValueStyle(groupLegendStyle.getLabelStyle());
			geometrySize = (double)DEFAULT_GEOMETRY_SIZE;
			geometryType = BOX_GEOMETRY_TYPE;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void setGeometryProjection(com.garretra.graphics.util.jxd.Channel c)
		{
			// Box geometry and flat charts need no separate geometry projection; the caller's
			// current projection is left in place.
			if (depth == 0 || geometryType == BOX_GEOMETRY_TYPE)
			{
				return;
			}
			// The viewing box spans the plot plus every legend area, widened by 5% horizontally
			// and 3% vertically; e.g. a width of 10 adds 0.5 on each side.
			float left = - xMinLegendSize;
			float right = (float)((float)(xSize + xMaxLegendSize + xColorLegendSize) + 0.100000f);
			float bottom = (float)((- yMinLegendSize) - yColorLegendSize);
			float top = (float)((float)(ySize + yMaxLegendSize) + yTitleSize);
			float xMargin = (float)(0.050000f * (float)(right - left));
			float yMargin = (float)(0.030000f * (float)(top - bottom));
			// Depth offset equals geometrySize times sin(π/4), about 0.495 for the default 0.7; it
			// is added to the right and top limits so the receding faces stay in view.
			double obliqueOffset = (double)(geometrySize * java.lang.Math.sin(0.7853981633974483));
			c.glOblique((float)(left - xMargin), (float)(right + xMargin) + obliqueOffset, (float)(bottom - yMargin), (float)(top + yMargin) + obliqueOffset, -100.000000, 100.000000, obliqueOffset * 0.65, (double)90.000000f);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void setProjection(com.garretra.graphics.util.jxd.Channel c)
		{
			float left = - xMinLegendSize;
			float right = (float)((float)(xSize + xMaxLegendSize + xColorLegendSize) + 0.100000f);
			float bottom = (float)((- yMinLegendSize) - yColorLegendSize);
			float top = (float)((float)(ySize + yMaxLegendSize) + yTitleSize);
			float xMargin = (float)(0.050000f * (float)(right - left));
			float yMargin = (float)(0.030000f * (float)(top - bottom));
			switch (depth)
			{
				case 0:
				{
					// A flat chart uses an orthographic box whose near/far range reuses the padded
					// x limits.
					c.glOrtho((float)(left - xMargin), (float)(right + xMargin), (float)(bottom - yMargin), (float)(top + yMargin), (float)(left - xMargin), (float)(right + xMargin));
					break;
				}
				
				default:
				{
					double obliqueOffset = (double)(geometrySize * java.lang.Math.sin(0.7853981633974483));
					// Unlike setGeometryProjection, this offset is multiplied by zSize, and only
					// three quarters of it goes onto the top edge, at a 45 degree angle.
					c.glOblique((float)(left - xMargin), (float)(right + xMargin) + obliqueOffset * (double)zSize, (float)(bottom - yMargin), (float)(top + yMargin) + obliqueOffset * (double)zSize * (double)0.750000f, -100.000000, 100.000000, obliqueOffset, (double)45.000000f);
					break;
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal virtual void assignGroupMapper()
		{
			// Without a group variable every value maps to one constant slot, so layout code still
			// sees a single group.
			if (isNoneVariable(groupVariable))
			{
				groupMapper = new ConstantMapper(1, 0f);
				return;
			}
			// The sort code picks insertion order, sorted, reverse sorted or reverse data order; a
			// code outside 0..3 leaves groupMapper unchanged.
			switch (groupVariable.sort)
			{
				case 0:
				{
					groupMapper = new DiscreteMapper(0f);
					break;
				}
				
				case 1:
				{
					groupMapper = new SortedDiscreteMapper(0f);
					break;
				}
				
				case 2:
				{
					groupMapper = new ReverseSortedDiscreteMapper(0f);
					break;
				}
				
				case 3:
				{
					groupMapper = new ReverseDataDiscreteMapper(0f);
					break;
				}
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void assignHeightMapper()
		{
			int columnObservations = data.getUniqueObservations(columnVariable, heightVariable);
			float maxHeight;
			if (isNoneVariable(groupVariable))
			{
				// Each column gets one unit of height range, scaled by aspect.
				maxHeight = (float)((float)columnObservations * aspect);
			}
			else
			{
				int groupObservations = data.getUniqueObservations(groupVariable, heightVariable);
				// Groups are laid out with one blank slot between them; e.g. 3 columns and 2
				// groups give (3+1)*2-1 = 7 slots: 3 bars, a gap, 3 bars.
				maxHeight = (float)((float)(((columnObservations + 1) * groupObservations) - 1) * aspect);
			}
			if (isNoneVariable(heightVariable))
			{
				heightMapper = new ConstantMapper(1, maxHeight);
				return;
			}
			heightMapper = new TidyContinuousMapper(heightLegendStyle.getIntervals(), 0f, maxHeight);
			// Adding the legend origin makes the mapped range always include the axis origin, even
			// if no data value reaches it.
			heightMapper.addValue(DoubleData.toString(heightLegendStyle.getOrigin()));
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void scaleText(com.garretra.graphics.util.jxd.Channel c)
		{
			base.scaleText(c);
			TextStyle textStyle = groupLegendStyle.getLabelStyle();
			if (textStyle.isScalable())
			{
				// Scalable text grows linearly with scaleFactor; e.g. size 10, range 4, factor 0.5
				// gives curSize 12.
				textStyle.curSize = textStyle.getSize() + textStyle.getSizeRange() * scaleFactor;
			}
			textStyle = groupLegendStyle.getValueStyle();
			if (textStyle.isScalable())
			{
				textStyle.curSize = textStyle.getSize() + textStyle.getSizeRange() * scaleFactor;
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bar()
			: this((string)null)
		{
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Bar(Bar b)
			: base((Cityscape)b)
		{
			groupVariable = b.groupVariable;
			groupLegendStyleUser = b.groupLegendStyleUser;
			groupLegendStyle = b.groupLegendStyleUser;
			geometrySize = b.geometrySize;
			geometryType = b.geometryType;
		}
		
		public virtual void setGroupLegendStyle(AxisStyle @as)
		{
			groupLegendStyleUser = groupLegendStyle = @as;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void showChart(com.garretra.graphics.util.jxd.Channel c, java.awt.Graphics g)
		{
			if (c == null)
			{
				return;
			}
			if (!transparent)
			{
				c.clearBGC();
			}
			else
			{
				// Transparent charts restore buffer 2 instead of clearing to the background
				// colour.
				c.copyBuffer(2);
			}
			if (validVisualization)
			{
				c.glCallList(0L);
				// List 3 is drawn under the geometry projection and with capability 5 enabled; the
				// later lists need the normal projection back.
				setGeometryProjection(c);
				c.glEnable(5);
				c.glCallList(3L);
				c.glDisable(5);
				// The projection is reset only for depth 1, while setGeometryProjection changes it
				// only when depth is non-zero and the geometry is not a box.
				if (depth == 1 && geometryType != BOX_GEOMETRY_TYPE)
				{
					setProjection(c);
				}
				c.glCallList(1L);
			}
			c.glCallList(8L);
			c.glCallList(2L);
			c.glCallList(7L);
			c.glRefresh(g);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining | global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public override void drawChart(com.garretra.graphics.util.jxd.Channel c, java.awt.Graphics g)
		{
			if (c == null)
			{
				return;
			}
			// The Graphics path fills the background itself and skips the list 7 call that
			// showChart makes.
			g.setColor(backgroundColor);
			g.fillRect(0, 0, width, height);
			if (validVisualization)
			{
				c.glCallList(g, 0L);
				setGeometryProjection(c);
				c.glCallList(g, 3L);
				if (depth == 1 && geometryType != BOX_GEOMETRY_TYPE)
				{
					setProjection(c);
				}
				c.glCallList(g, 1L);
			}
			c.glCallList(g, 8L);
			c.glCallList(g, 2L);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void resetVariables()
		{
			base.resetVariables();
			// A null group variable is simply recreated; otherwise it is only switched back to
			// automatic.
			if (groupVariable == null)
			{
				groupVariable = new IndependentVariable();
				return;
			}
			groupVariable.setAutomatic(true);
		}
		
		public virtual int getGeometryType()
		{
			return geometryType;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void processDataModel()
		{
			DataModelProcessor processor = new DataModelProcessor(dataUser);
			// The group variable becomes the second independent variable, so data is keyed on
			// column and group together.
			IndependentVariable[] independentVariables = new IndependentVariable[] { columnVariable, groupVariable };
			DependentVariable[] dependentVariables = new DependentVariable[] { heightVariable };
			processor.showStatistic = showStatistic;
			data = processor.process(independentVariables, dependentVariables);
			// Must run after data is reassigned, since it refers to the freshly processed height
			// variable.
			resetResponseVariable(heightVariable);
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void createMappers()
		{
			// initializeMappers and addColumnLegends use these mappers, so this must run before
			// them.
			assignRowMapper(true);
			assignColumnMapper(true);
			assignGroupMapper();
			assignHeightMapper();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool validVariables(bool b)
		{
			if (!base.validVariables(b))
			{
				return false;
			}
			// The group variable must also resolve in the user data, or the whole set is rejected.
			if (!dataUser.findIndex(groupVariable, b))
			{
				return false;
			}
			return true;
		}
		
		public virtual double getGeometrySize()
		{
			return geometrySize;
		}
		
		public virtual void setGeometrySize(double d)
		{
			geometrySize = d;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void estimateLegendPixelSize(com.garretra.graphics.util.jxd.Channel c)
		{
			base.estimateLegendPixelSize(c);
			// Without groups no extra text row is needed, so the base estimate stands.
			if (isNoneVariable(groupVariable))
			{
				return;
			}
			java.awt.Graphics graphics = c.getGraphics();
			TextStyle valueStyle = groupLegendStyle.valueStyle;
			java.awt.FontMetrics metrics = graphics.getFontMetrics(valueStyle.createFont());
			int textHeight = metrics.getHeight();
			// The bottom legend height becomes exactly one line of group value text, replacing
			// whatever the base call set.
			bottomLegendPixels = textHeight;
			graphics.dispose();
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void validateVariables()
		{
			base.validateVariables();
			if (!isNoneVariable(groupVariable))
			{
				// An automatic group variable gets both indices reset to -1 and is not matched
				// against the data.
				if (groupVariable.isAutomatic())
				{
					groupVariable.indexIn = -1;
					groupVariable.index = -1;
					return;
				}
				data.chooseVariable(groupVariable, false);
			}
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void addColumnLegends(com.garretra.graphics.util.jxd.Channel c)
		{
			heightMapper.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));
			Vec3f increment = new Vec3f(1f, 0f, 0f);
			java.awt.Color gridColor = columnLegendStyle.grid.color;
			WireLegend columnLegend = new WireLegend(columnMapper);
			columnLegend.incrementVector = increment;
			columnLegend.endVector = new Vec3f(0f, ySize, 0f);
			columnLegend.geomColor = gridColor;
			columnLegend.valueStyle.majorJustify = "CENTER";
			columnLegend.valueStyle.minorJustify = "TOP";
			columnLegend.intervals = columnMapper.getIntervalCount();
			string[] values = columnMapper.getValueLabels();
			string[] formattedValues = dataUser.format(columnVariable, values);
			// Automatic row count reuses the shared style; otherwise a copy is made so maxChars
			// changes stay local.
			if (columnLegendStyle.numRows == AxisStyle.NUM_ROWS_AUTOMATIC)
			{
				columnLegend.valueStyle = columnLegendStyle.valueStyle;
			}
			else
			{
				java.awt.Graphics graphics = c.getGraphics();
				TextStyle valueStyle = new TextStyle(columnLegendStyle.valueStyle);
				java.awt.FontMetrics metrics = graphics.getFontMetrics(valueStyle.createFont());
				int charWidth = metrics.stringWidth("Z");
				int spacingWidth = metrics.stringWidth("  ") * columnLegend.intervals;
				if (columnLegendStyle.numRows == AxisStyle.NUM_ROWS_ONE)
				{
					// Characters per label are the plot width, minus two spaces per interval,
					// split across intervals; e.g. 400 px, 5 intervals, 8 px per char and 8 px
					// spacing give (400-40)/(8*5) = 9.
					valueStyle.maxChars = (xSizePixels - spacingWidth) / (charWidth * columnLegend.intervals);
					if (valueStyle.maxChars < valueStyle.minChars)
					{
						valueStyle.maxChars = valueStyle.minChars;
					}
					columnLegend.oneRow = true;
				}
				else
				{
					// The two-row variant budgets twice the width, e.g. (800-40)/40 = 19, again
					// clamped to minChars.
					valueStyle.maxChars = java.lang.Math.max(valueStyle.minChars, (2 * xSizePixels - spacingWidth) / (charWidth * columnLegend.intervals));
				}
				columnLegend.valueStyle = valueStyle;
				graphics.dispose();
			}
			columnLegend.values = values;
			if (formattedValues == null)
			{
				columnLegend.formattedValues = values;
			}
			else
			{
				columnLegend.formattedValues = formattedValues;
			}
			// With groups the column axis gets no title, because the group axis below it labels
			// each block.
			if (isNoneVariable(groupVariable))
			{
				columnLegend.label = data.getDisplayLabel(columnVariable);
			}
			else
			{
				columnLegend.label = null;
			}
			columnLegend.valueStyle.setJustify("CENTER", "TOP");
			columnLegend.labelStyle.setJustify("CENTER", "TOP");
			columnLegend.labelStyle = columnLegendStyle.labelStyle;
			columnLegend.labelStyle.majorJustify = "CENTER";
			columnLegend.labelStyle.minorJustify = "TOP";
			columnLegend.labelPosition = AxisLegend.LABEL_MIDDLE_ALIGN;
			if (isRiserChart())
			{
				columnLegend.threeDAxis = true;
				columnLegend.xSize = xSize;
				columnLegend.ySize = ySize;
				columnLegend.zSize = zSize;
			}
			// One copy of the column axis is drawn per group, shifted by columnCount+1 so each
			// block lines up with the gap in assignHeightMapper; only the outermost copies draw
			// their end grid lines.
			for (int groupIndex = 0; groupIndex < groupMapper.getIntervalCount(); groupIndex++)
			{
				columnLegend.firstGridLineVisible = groupIndex == 0;
				columnLegend.lastGridLineVisible = groupIndex == groupMapper.getIntervalCount() - 1;
				columnLegend.origin = new Vec3f((float)(groupIndex * (columnMapper.getIntervalCount() + 1f)), 0f, 0f);
				columnLegend.addLegend(c, columnLegendStyle.grid.visible);
			}
			// Later legends are placed below this offset, so it must grow before the group axis is
			// positioned.
			yMinLegendSize = (float)(yMinLegendSize + (float)(columnLegend.vLegendOffset + blankSpaceSize));
			if (isNoneVariable(groupVariable))
			{
				return;
			}
			increment = new Vec3f((float)(columnMapper.getIntervalCount() + 1f), 0f, 0f);
			gridColor = groupLegendStyle.grid.color;
			WireLegend groupLegend = new WireLegend(groupMapper);
			// Group labels start at the centre of the first block, just below the column axis, and
			// step one block at a time.
			groupLegend.origin = new Vec3f((float)(columnMapper.getIntervalCount() / 2f), -yMinLegendSize, 0f);
			groupLegend.incrementVector = increment;
			groupLegend.endVector = new Vec3f(0f, 0f, 0f);
			groupLegend.geomColor = gridColor;
			groupLegend.oneRow = true;
			groupLegend.valueStyle = groupLegendStyle.valueStyle;
			groupLegend.valueStyle.majorJustify = "CENTER";
			groupLegend.valueStyle.minorJustify = "TOP";
			// One interval fewer than groups, so the labels sit on block centres rather than
			// spanning edges.
			groupLegend.intervals = groupMapper.getIntervalCount() - 1;
			values = groupMapper.getValueLabels();
			formattedValues = dataUser.format(groupVariable, values);
			groupLegend.values = values;
			if (formattedValues == null)
			{
				groupLegend.formattedValues = values;
			}
			else
			{
				groupLegend.formattedValues = formattedValues;
			}
			groupLegend.label = null;
			groupLegend.hideTickMark = true;
			groupLegend.addLegend(c, false);
			yMinLegendSize = (float)(yMinLegendSize + groupLegend.vLegendOffset);
			// Distortion factors are scaled only when a group axis was drawn.
			distortX = distortX * geometrySize;
			distortY = distortY * geometrySize;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override double getObliqueXOffset()
		{
			// Same offset as the projections, e.g. 0.7 × sin(π/4) × 2 ≈ 0.99 for zSize 2.
			return geometrySize * java.lang.Math.sin(0.7853981633974483) * zSize;
		}
		
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void initializeMappers()
		{
			int rowCount = data.getRowCount();
			for (int row = 0; row < rowCount; row++)
			{
				data.setRow(row);
				// A row missing any of the four values is skipped for every mapper, so all mappers
				// see the same set of rows.
				if (!data.isValueMissing(rowVariable) && !data.isValueMissing(columnVariable) && !data.isValueMissing(groupVariable) && !data.isValueMissing(heightVariable))
				{
					rowMapper.addValue(data.getString(rowVariable));
					columnMapper.addValue(data.getString(columnVariable));
					heightMapper.addValue(data.getString(heightVariable));
					groupMapper.addValue(data.getString(groupVariable));
				}
			}
		}
		
		public static implicit operator java.io.Serializable(Bar a) {
            return global::java.io.Serializable.Cast(a);
        }
		
		// Deserialization constructor; it sets no fields here, so groupMapper stays null until
		// mappers are rebuilt.
		protected Bar(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
    }

}
