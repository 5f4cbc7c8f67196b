/*
 * Draws a stacked bar chart whose bars run along x. The height variable maps onto x, row
 * categories and group blocks onto y, and columns onto z. processDataModel builds the data table
 * and labels, and assignHeightMapper sizes the x range. addObservations lays rows out in group
 * blocks of row slots separated by one empty slot, and stacks each segment from the mapped origin
 * with separate running ends for positive and negative lengths. The legend and axis methods reuse
 * this geometry and add to the shared legend sizes, which setGeometryProjection then reads to
 * frame the oblique view.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using com.garretra.graphics.util.jxd;
using com.garretra.util;
using ikvm.@internal;
using ikvm.lang;

namespace com.garretra.graphics.util.visualize
{
	[Implements(new string[] { "java.io.Serializable" }), Serializable]
	public class HorizontalSegmentedBar : SegmentedBar, java.io.Serializable.__Interface
	{
		// Chains to the string constructor with null, so the horizontal legend defaults are
		// applied to a default instance too.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public HorizontalSegmentedBar()
			: this((string)null)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HorizontalSegmentedBar(SegmentedBar sb)
			: base(sb)
		{
			// A vertical source's column legend style becomes this chart's row legend style, and
			// the column grid and axis are switched off.
			if (sb is VerticalSegmentedBar)
			{
				this.rowLegendStyle = new AxisStyle(sb.columnLegendStyle);
				base.columnLegendStyle.grid.setVisible(false);
				base.columnLegendStyle.axisType = AxisStyle.NO_AXIS;
				base.segmentLegendStyle.position = LegendStyle.SOUTH;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HorizontalSegmentedBar(string str)
			: base(str)
		{
			this.changeLegendDefaults();
		}

		// Runs only from the string constructor, so the copy constructor keeps the copied styles
		// apart from the vertical-source overrides.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void changeLegendDefaults()
		{
			this.rowLegendStyle.grid.setVisible(true);
			this.rowLegendStyle.axisType = AxisStyle.LINE_AXIS;
			base.groupLegendStyle.grid.setVisible(false);
			base.columnLegendStyle.grid.setVisible(false);
			base.columnLegendStyle.axisType = AxisStyle.NO_AXIS;
			base.heightLegendStyle.grid.setVisible(true);
			base.heightLegendStyle.setIntervals(10);
			base.segmentLegendStyle.position = LegendStyle.SOUTH;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void assignHeightMapper()
		{
			// Number of row values, which sets how many row slots each group block has.
			int num = this.data.getUniqueObservations(this.rowVariable, this.heightVariable);
			float num2;
			if (this.isNoneVariable(this.groupVariable))
			{
				num2 = (float)((double)num / this.aspect);
			}
			else
			{

				int uniqueObservations = this.data.getUniqueObservations(this.groupVariable, this.heightVariable);
				// Each group takes n row slots plus one gap slot, minus the trailing gap; e.g.
				// n=4, 3 groups and aspect 2 give (5*3-1)/2 = 7.
				num2 = (float)((double)((num + 1) * uniqueObservations - 1) / this.aspect);
			}
			if (this.isNoneVariable(this.heightVariable))
			{
				// With no height variable a ConstantMapper is used; addObservations divides its
				// value among the segments.
				this.wr = new ConstantMapper(1, num2);
			}
			else
			{

				this.wr = new TidyContinuousMapper(this.heightLegendStyle.getIntervals(), 0f, num2);
				// Registers the height origin with the mapper, so the baseline that bars and
				// legends map from is among its values.
				this.wr.addValue(DoubleData.toString(this.heightLegendStyle.getOrigin()));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addObservations(Channel c)
		{
			// Number of segment values; k indexes both the cells and segValues up to this count.
			int uniqueObservations = this.segmentColorMapper.getIntervalCount();
			// Same slot layout as assignHeightMapper: 3 groups of 4 row intervals give 3*5-1 = 14
			// rows, and xSize keeps the aspect ratio with y.
			this.ySize = this.numRows = (float)(this.groupMapper.getIntervalCount() * (this.wp.getIntervalCount() + 1) - 1);
			this.zSize = this.numColumns = this.wq.getIntervalCount();
			this.xSize = (float)((double)this.ySize / this.aspect);
			// The loop below reads cells indexed as [row][column][group][segment] after this call.
			this.makeObservations();
			float num = 0f;
			// Mapped x of the height origin; segment lengths are measured from this baseline,
			// which stays 0 for a constant mapper.
			if (!(this.wr is ConstantMapper))
			{
				num = this.wr.getMappedValue(DoubleData.toString(this.heightLegendStyle.origin));
			}
			Vec3f vec = new Vec3f();
			float num2 = 0f;
			// Non-box 3D shapes are shifted up by a quarter of geometrySize times sin 45 degrees.
			if (this.depth == 1 && this.geometryType != BOX_GEOMETRY_TYPE)
			{
				num2 = (float)((float)this.geometrySize / 4f) * (float)java.lang.Math.sin(0.78539816339744828);
			}
			// Sums in pick records are formatted in the default locale without grouping
			// separators.
			java.text.NumberFormat numberInstance = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
			numberInstance.setGroupingUsed(false);
			// Side count for round shapes; it stays 4 unless the geometry type below sets it.
			int num3 = 4;
			int polygonMode = c.getPolygonMode();
			int num4 = polygonMode;
			switch (this.geometryType)
			{
				case CYLINDER_GEOMETRY_TYPE:
				case CONE_GEOMETRY_TYPE:
					// Curved shapes switch to polygon mode 3 when depth is non-zero; the entry
					// mode is restored at the end of the method.
					num4 = ((this.depth != 0) ? 3 : polygonMode);
					// Rough count of bars sharing the vertical pixels: rows times columns times
					// groups.
					int num5 = ByteCodeHelper.f2i((float)(this.numRows * this.numColumns) * this.groupMapper.getIntervalCount());
					switch (this.resolution)
					{
						case 0:
							// E.g. 400 pixels and 10 bars at resolution 0 give 400/(20*1) = 20
							// sides, and never fewer than 8.
							num3 = ByteCodeHelper.d2i(java.lang.Math.max(8.0, this.ySizePixels / ((double)(num5 * 2) * java.lang.Math.pow(2.0, (double)this.resolution))));
							break;
						case 1:
						default:
							{
								int rowCount = this.data.getRowCount();
								// Blends the cell count 3:1 with the data row count, e.g. 40 cells
								// and 8 rows give (120+8)/4 = 32, then divides by 2^resolution;
								// every resolution other than 0 and 2 takes this path.
								num5 = (3 * num5 + rowCount) / 4;
								num3 = ByteCodeHelper.d2i(java.lang.Math.max(16.0, this.ySizePixels / ((double)(num5 * 2) * java.lang.Math.pow(2.0, (double)this.resolution))));
								break;
							}
						case 2:
							// Uses the larger of the cell count and the data row count, with at
							// least 12 sides.
							num5 = Math.Max(num5, this.data.getRowCount());
							num3 = ByteCodeHelper.d2i(java.lang.Math.max(12.0, this.ySizePixels / ((double)(num5 * 2) * java.lang.Math.pow(2.0, (double)this.resolution))));
							break;
					}
					break;
				case PRISM_GEOMETRY_TYPE:
					num3 = 3;
					break;
				case PENTAGON_GEOMETRY_TYPE:
					num3 = 5;
					break;
				case HEXAGON_GEOMETRY_TYPE:
					num3 = 6;
					break;
				case OCTAGON_GEOMETRY_TYPE:
					num3 = 8;
					break;
			}
			// Every round shape drawn below uses this side count.
			Shapes.setPrecision(num3);
			for (int i = 0; i < this.numRows; i++)
			{
				for (int j = 0; j < this.numColumns; j++)
				{
					// num6 is the group index; num7 and num8 are the positive and negative stack
					// ends within the current row, column and group.
					int num6 = 0;
					float num7 = 0f;
					float num8 = 0f;
					while ((float)num6 < this.groupMapper.getIntervalCount())
					{
						for (int k = 0; k < uniqueObservations; k++)
						{
							if (this.cells[i][j][num6][k] != null)
							{
								// The cell string starts with a data row index, optionally
								// followed by a comma and more text; e.g. "12,15" selects row 12,
								// and a non-integer prefix makes Integer.valueOf throw.
								int num9 = this.cells[i][j][num6][k].str.IndexOf(',', 0);
								int num10;
								if (num9 > 0)
								{
									string text = this.cells[i][j][num6][k].str.Substring(0, num9);
									num10 = java.lang.Integer.valueOf(text.Trim()).intValue();
								}
								else
								{

									num10 = java.lang.Integer.valueOf(this.cells[i][j][num6][k].str.Trim()).intValue();
								}
								this.data.setRow(num10);
								// A data row missing any of the five variable values is neither
								// drawn nor pickable.
								if (!this.data.isValueMissing(this.rowVariable) && !this.data.isValueMissing(this.columnVariable) && !this.data.isValueMissing(this.groupVariable) && !this.data.isValueMissing(this.segmentVariable) && !this.data.isValueMissing(this.heightVariable))
								{
									// Pick record: row, column, formatted sum, group, segment,
									// center tag, then x, y and z of the bar.
									string[] obj = new string[]
									{
							this.data.getString(this.rowVariable),
							this.data.getString(this.columnVariable),
							numberInstance.format(this.cells[i][j][num6][k].sum),
							this.data.getString(this.groupVariable), null, null, null, null, null
									};
									// Spreadsheet data takes the segment value from segValues by
									// index; other data reads it from the current row.
									if (this.spreadSheetData)
									{
										obj[4] = this.segValues[k];
									}
									else
									{

										obj[4] = this.data.getString(this.segmentVariable);
									}
									// Bar length along x relative to the baseline; negative values
									// stack to the left.
									float num11 = (float)(this.wr.getMappedValue(DoubleData.toString(this.cells[i][j][num6][k].sum)) - (double)num);
									// A segment within the smallest float magnitude of zero is
									// drawn only while its group's stack is still empty.
									if (!(num11 >= -1E-45f && num11 <= float.Epsilon) || (!(num7 > 0f) && !(num8 < 0f)))
									{
										if (this.wr is ConstantMapper && uniqueObservations != 0)
										{
											// A constant length is split equally among the
											// segments, so a full stack spans the constant value
											// once.
											num11 = (float)((double)num11 / (double)uniqueObservations);
										}
										if ((double)num11 >= 0.0)
										{
											// Center x is the stack end plus half the length,
											// shifted by the baseline; e.g. baseline 1, stack end
											// 2 and length 3 give 4.5.
											vec.x = (float)((float)(num7 + num11 / 2f) + num);
										}
										else
										{

											vec.x = (float)((float)(num8 + num11 / 2f) + num);
										}
										// Group num6 starts at slot num6*(rowIntervals+1); e.g. 4
										// row intervals, group 1 and row 2 give 2.5+5 = 7.5, plus
										// the depth shift.
										vec.y = (float)((double)((float)(num2 + (float)i) + 0.5f) + (double)num6 * ((double)this.wp.getIntervalCount() + 1.0));
										vec.z = (float)((double)j - 0.5);
										obj[5] = CENTERTAG;
										obj[6] = FloatData.toString(vec.x);
										obj[7] = FloatData.toString(vec.y);
										// The picked z adds half the geometry size to the bar's z.
										obj[8] = FloatData.toString((float)((double)vec.z + 0.5 * (double)this.geometrySize));
										if ((double)num11 >= 0.0)
										{
											// Moves the matching stack end so the next segment
											// starts where this one stopped.
											num7 = (float)((double)num7 + (double)num11);
										}
										else
										{

											num8 = (float)((double)num8 + (double)num11);
										}
										// Shapes drawn before glPopName carry obj as their pick
										// name.
										c.glPushName(obj);
										c.glColor(this.segmentColorMapper.getMappedRGBColor(this.segValues[k]));
										if (this.depth == 0)
										{
											// With depth 0 every geometry type draws as a flat
											// rectangle.
											Shapes.addRectangle(c, (double)vec.x, (double)vec.y, (double)vec.z, (double)Math.Abs(num11), (double)this.geometrySize);
										}
										else
										{

											switch (this.geometryType)
											{
												case CYLINDER_GEOMETRY_TYPE:
												case PRISM_GEOMETRY_TYPE:
												case PENTAGON_GEOMETRY_TYPE:
												case HEXAGON_GEOMETRY_TYPE:
												case OCTAGON_GEOMETRY_TYPE:
													// Draws a rectangle in polygon mode 5, then a
													// horizontal cylinder in the curved-shape mode;
													// prism and polygon types reach it with 3, 5, 6 or 8
													// sides.
													c.glPolygonMode(5);
													Shapes.addRectangle(c, (double)vec.x, (double)vec.y, (double)vec.z, (double)Math.Abs(num11), (double)this.geometrySize);
													c.glPolygonMode(num4);
													Shapes.addHCylinder(c, (double)vec.x, (double)vec.y, (double)vec.z, (double)this.geometrySize / 2.0, (double)Math.Abs(num11));
													break;
												case STAR_GEOMETRY_TYPE:
													Shapes.addHStar(c, (double)vec.x, (double)vec.y, (double)vec.z, (double)this.geometrySize / 2.0, (double)Math.Abs(num11));
													break;
												case BOX_GEOMETRY_TYPE:
												// Cones and any unlisted type draw as boxes.
												case CONE_GEOMETRY_TYPE:
												default:
													Shapes.addBox(c, (double)vec.x, (double)vec.y, (double)vec.z, (double)Math.Abs(num11), (double)this.geometrySize, (double)this.geometrySize);
													break;
											}
										}
										c.glPopName();
									}
								}
							}
						}
						// Both stack ends restart for each group, since every group has its own y
						// slot.
						num6++;
						num7 = 0f;
						num8 = 0f;
					}
				}
			}
			// Restores the polygon mode the channel had on entry.
			c.glPolygonMode(polygonMode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addAxes(Channel c)
		{
			float num = this.wr.getMappedValue(DoubleData.toString(this.heightLegendStyle.getOrigin()));
			// The row axis runs along y for ySize from the mapped height origin; it is drawn only
			// for a line-axis style.
			if (this.rowLegendStyle.axisType == AxisStyle.LINE_AXIS)
			{
				Axis axis = new Axis();
				axis.origin = new Vec3f(num, (float)this.columnLegendStyle.getOrigin(), 0f);
				axis.endVector = new Vec3f(0f, this.ySize, 0f);
				axis.color = this.rowLegendStyle.axisColor;
				axis.addGeometry(c);
			}
			if (this.heightLegendStyle.axisType == AxisStyle.LINE_AXIS)
			{
				Axis axis2 = new Axis();
				// The height axis runs along x for xSize, positioned by the column and row legend
				// origins.
				axis2.origin = new Vec3f((float)this.columnLegendStyle.getOrigin(), 0f, (float)this.rowLegendStyle.getOrigin());
				axis2.endVector = new Vec3f(this.xSize, 0f, 0f);
				axis2.color = this.heightLegendStyle.axisColor;
				axis2.addGeometry(c);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void processDataModel()
		{
			// Processes row, group and segment as categories with height as the response; the
			// column variable is not passed.
			DataModelProcessor dataModelProcessor = new DataModelProcessor(this.dataUser);
			IndependentVariable[] variables = new IndependentVariable[]
			{
				this.rowVariable,
				this.groupVariable,
				this.segmentVariable
			};
			DependentVariable[] variables2 = new DependentVariable[] { this.heightVariable };
			dataModelProcessor.showStatistic = this.showStatistic;
			this.data = dataModelProcessor.process(variables, variables2);
			this.resetResponseVariable(this.heightVariable);
			this.rowLabel = this.data.getLabel(this.rowVariable);
			// A null or empty label falls back to a fixed English name, here and for each label
			// below.
			if (this.rowLabel == null || this.rowLabel == "")
			{
				this.rowLabel = "Row";
			}
			this.columnLabel = this.data.getLabel(this.columnVariable);
			if (this.columnLabel == null || this.columnLabel == "")
			{
				this.columnLabel = "Column";
			}
			if (this.spreadSheetData && this.heightVariable != null)
			{
				// Spreadsheet data takes the height label from the variable's userLabel rather
				// than the data table.
				this.heightLabel = this.heightVariable.userLabel;
			}
			else
			{

				this.heightLabel = this.data.getLabel(this.heightVariable);
			}
			if (this.heightLabel == null || this.heightLabel == "")
			{
				this.heightLabel = "Height";
			}
			if (!this.isNoneVariable(this.groupVariable))
			{
				this.groupLabel = this.data.getLabel(this.groupVariable);
				if (this.groupLabel == null || this.groupLabel == "")
				{
					this.groupLabel = "Group";
				}
				// A group label equal to another label is dropped; segmentLabel here still holds
				// its value from before this call, as it is set further down.
				if (this.groupLabel.Equals(this.columnLabel) || this.groupLabel.Equals(this.rowLabel) || (this.segmentLabel != null && this.groupLabel.Equals(this.segmentLabel)))
				{
					this.groupLabel = null;
				}
			}
			else
			{
				this.groupLabel = null;
			}
			this.fakeSegmentVar = false;
			if (this.isNoneVariable(this.segmentVariable))
			{
				this.segmentLabel = null;
				// With neither segment nor group, spreadsheet data gets a synthetic "Subgroup"
				// segment and other data hides the segment legend.
				if (this.isNoneVariable(this.groupVariable))
				{
					if (this.spreadSheetData)
					{
						this.segmentVisible = true;
						this.fakeSegmentVar = true;
						this.segmentLabel = "Subgroup";
					}
					else
					{

						this.segmentVisible = false;
					}
				}
				else
				{

					// With groups but no segment variable, a segment variable is built from the
					// row variable's identity and marked synthetic by fakeSegmentVar.
					this.segmentVariable = new IndependentVariable();
					this.segmentVariable.index = this.rowVariable.index;
					this.segmentVariable.indexIn = this.rowVariable.indexIn;
					this.segmentVariable.name = this.rowVariable.name;
					this.segmentVariable.label = this.rowVariable.label;
					this.segmentVariable.userLabel = this.rowVariable.userLabel;
					this.segmentVisible = true;
					this.fakeSegmentVar = true;
				}
			}
			else
			{

				this.segmentVisible = true;
				this.segmentLabel = this.data.getLabel(this.segmentVariable);
				if (this.segmentLabel == null || this.segmentLabel == "")
				{
					this.segmentLabel = "Segment";
				}
				// A segment label equal to the column or row label is dropped.
				if (this.segmentLabel.Equals(this.columnLabel) || this.segmentLabel.Equals(this.rowLabel))
				{
					this.segmentLabel = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void estimateLegendPixelSize(Channel c)
		{
			base.estimateLegendPixelSize(c);
			int rowCount = this.data.getRowCount();
			int maxWidth = 0;
			int maxChars = this.rowLegendStyle.labelStyle.maxChars;
			java.awt.Graphics graphics = c.getGraphics();
			java.awt.FontMetrics fontMetrics = graphics.getFontMetrics(this.rowLegendStyle.labelStyle.createFont());
			string label = this.data.getDisplayLabel(this.rowVariable).Trim();
			// Left legend space starts at half the row label width, with the label cut to maxChars
			// characters.
			this.leftLegendPixels = fontMetrics.stringWidth(label.Substring(0, Math.Min(maxChars, label.Length))) / 2;
			fontMetrics = graphics.getFontMetrics(this.rowLegendStyle.valueStyle.createFont());
			// Widens it to the widest row value over all data rows when that is larger.
			for (int i = 0; i < rowCount; i++)
			{
				this.data.setRow(i);
				int width = fontMetrics.stringWidth(this.data.getString(this.rowVariable));
				if (width > maxWidth)
				{
					maxWidth = width;
				}
			}
			if (maxWidth > this.leftLegendPixels)
			{
				this.leftLegendPixels = maxWidth;
			}
			// The channel's Graphics is disposed on both exits.
			if (this.isNoneVariable(this.groupVariable))
			{
				graphics.dispose();
				return;
			}
			fontMetrics = graphics.getFontMetrics(this.groupLegendStyle.valueStyle.createFont());
			int height = fontMetrics.getHeight();
			// A group legend takes one group-font line from the bottom space and adds that line
			// plus blank space on the left.
			this.bottomLegendPixels -= height;
			this.leftLegendPixels += height + this.blankSpacePixels;
			graphics.dispose();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void setGeometryProjection(Channel c)
		{
			// Flat charts and box charts keep the projection that is already set.
			if (this.depth == 0 || this.geometryType == BOX_GEOMETRY_TYPE)
			{
				return;
			}
			float left = -this.xMinLegendSize;
			float right = (float)((float)((float)(this.xSize + this.xMaxLegendSize) + this.xColorLegendSize) + 0.1f);
			float bottom = (float)(-this.yMinLegendSize - this.yColorLegendSize);
			float top = (float)((float)(this.ySize + this.yMaxLegendSize) + this.yTitleSize);
			// E.g. xMin 1, xSize 10, xMax 0, color legend 2: left -1, right 12.1, margin 0.05*13.1
			// = 0.655.
			float xMargin = (float)(0.05f * (float)(right - left));
			float yMargin = (float)(0.03f * (float)(top - bottom));
			// Depth offset is geometrySize times sin 45 degrees; it extends the right and top
			// bounds and is passed as the oblique shift.
			double depthOffset = (double)(this.geometrySize * java.lang.Math.sin(0.78539816339744828));
			c.glOblique((float)(left - xMargin), (float)(right + xMargin) + depthOffset, (float)(bottom - yMargin), (float)(top + yMargin) + depthOffset, -100.0, 100.0, depthOffset, 0f);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void validateVariables()
		{
			if (this.isNoneVariable(this.rowVariable) && !this.isNoneVariable(this.columnVariable))
			{
				// A missing row variable is copied from the column variable before the column is
				// disabled with index -1.
				this.rowVariable = new IndependentVariable(this.columnVariable);
			}
			this.columnVariable.setIndex(-1);
			base.validateVariables();
			// Throws when no row variable remains, with the localized message or a fixed fallback.
			if (this.isNoneVariable(this.rowVariable))
			{
				string message;
				try
				{
					message = RB.getStringResource("Visualization.categoryVariable.ex.txt");
				}
				catch (java.util.MissingResourceException)
				{
					message = "Missing category variable.";
				}
				throw new VisualizationException(message);
			}
			this.defaultResponseVariable(this.rowVariable, this.heightVariable);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addRowLegends(Channel c)
		{
			float num = 0f;
			Vec3f vec = new Vec3f(0f, 1f, 0f);
			java.awt.Color grid = this.rowLegendStyle.grid.color;
			WireLegend wireLegend = new WireLegend(this.wp);
			wireLegend.incrementVector = vec;
			wireLegend.endVector = new Vec3f(this.xSize, 0f, 0f);
			wireLegend.geomColor = grid;
			wireLegend.intervals = this.wp.getIntervalCount();
			wireLegend.valueStyle = this.rowLegendStyle.valueStyle;
			wireLegend.valueStyle.majorJustify = "RIGHT";
			wireLegend.valueStyle.minorJustify = "CENTER";
			string[] valueLabels = this.wp.getValueLabels();
			wireLegend.values = valueLabels;
			string[] array = this.dataUser.format(this.rowVariable, valueLabels);
			if (array == null)
			{
				wireLegend.formattedValues = valueLabels;
			}
			else
			{

				wireLegend.formattedValues = array;
			}
			if (this.isNoneVariable(this.groupVariable))
			{
				wireLegend.label = this.data.getDisplayLabel(this.rowVariable);
			}
			else
			{

				wireLegend.label = null;
			}
			wireLegend.labelStyle = this.rowLegendStyle.labelStyle;
			wireLegend.labelStyle.majorJustify = "CENTER";
			wireLegend.labelStyle.minorJustify = "BOTTOM";
			wireLegend.labelPosition = AxisLegend.LABEL_END_ALIGN;
			// One row legend per group, stepped by rowIntervals+1 along y; only the first draws
			// its first grid line and only the last its last.
			for (int i = 0; i < this.groupMapper.getIntervalCount(); i++)
			{
				if (i == 0)
				{
					wireLegend.firstGridLineVisible = true;
				}
				else
				{

					wireLegend.firstGridLineVisible = false;
				}
				if (i == this.groupMapper.getIntervalCount() - 1)
				{
					wireLegend.lastGridLineVisible = true;
				}
				else
				{

					wireLegend.lastGridLineVisible = false;
				}
				wireLegend.origin = new Vec3f(0f, (float)((double)i * ((double)this.wp.getIntervalCount() + 1.0)), (float)this.columnLegendStyle.getOrigin());
				wireLegend.addLegend(c, this.rowLegendStyle.grid.visible);
			}
			// Legend sizes grow by the space the row legend took; setGeometryProjection reads them
			// later.
			this.xMinLegendSize = (float)((double)this.xMinLegendSize + ((double)wireLegend.hLegendOffset + this.blankSpaceSize));
			this.yMaxLegendSize = (float)((double)this.yMaxLegendSize + (double)wireLegend.vLegendOffset);
			if (this.isNoneVariable(this.groupVariable))
			{
				return;
			}
			// Group names sit left of the row legend, one per block, starting at half the row
			// intervals, rotated, with no tick marks or grid.
			vec = new Vec3f(0f, (float)((double)this.wp.getIntervalCount() + 1.0), 0f);
			grid = this.groupLegendStyle.grid.color;
			WireLegend wireLegend2 = new WireLegend(this.groupMapper);
			wireLegend2.origin = new Vec3f(-this.xMinLegendSize, (float)((double)this.wp.getIntervalCount() / 2.0), 0f);
			wireLegend2.incrementVector = vec;
			wireLegend2.endVector = new Vec3f((float)((double)this.xSize + (double)num), 0f, 0f);
			wireLegend2.geomColor = grid;
			wireLegend2.intervals = this.groupMapper.getIntervalCount();
			wireLegend2.valueStyle = this.groupLegendStyle.valueStyle;
			wireLegend2.valueStyle.majorJustify = "RIGHT";
			wireLegend2.valueStyle.minorJustify = "CENTER";
			valueLabels = this.groupMapper.getValueLabels();
			wireLegend2.values = valueLabels;
			array = this.dataUser.format(this.groupVariable, valueLabels);
			if (array == null)
			{
				wireLegend2.formattedValues = valueLabels;
			}
			else
			{

				wireLegend2.formattedValues = array;
			}
			wireLegend2.labelStyle = this.groupLegendStyle.labelStyle;
			wireLegend2.label = null;
			wireLegend2.labelStyle.majorJustify = "RIGHT";
			wireLegend2.labelStyle.minorJustify = "CENTER";
			wireLegend2.labelPosition = AxisLegend.LABEL_MIDDLE_ALIGN;
			wireLegend2.rotAngle = 2;
			wireLegend2.hideTickMark = true;
			wireLegend2.addLegend(c, false);
			this.xMinLegendSize = (float)((double)this.xMinLegendSize + (double)wireLegend2.hLegendOffset);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addColumnLegends(Channel c)
		{
			// The column legend starts at the mapped height origin and steps one unit per column
			// along z.
			float mappedValue = this.wr.getMappedValue(DoubleData.toString(this.heightLegendStyle.getOrigin()));
			Vec3f vec = new Vec3f(0f, 0f, 1f);
			java.awt.Color grid = this.columnLegendStyle.grid.color;
			WireLegend wireLegend = new WireLegend(this.wq);
			wireLegend.origin = new Vec3f(mappedValue, 0f, 0f);
			wireLegend.incrementVector = vec;
			wireLegend.endVector = new Vec3f(0f, this.ySize, 0f);
			wireLegend.geomColor = grid;
			wireLegend.intervals = this.wq.getIntervalCount();
			wireLegend.valueStyle = this.columnLegendStyle.valueStyle;
			wireLegend.valueStyle.majorJustify = "LEFT";
			wireLegend.valueStyle.minorJustify = "CENTER";
			string[] valueLabels = this.wq.getValueLabels();
			wireLegend.values = valueLabels;
			string[] array = this.dataUser.format(this.columnVariable, valueLabels);
			if (array == null)
			{
				wireLegend.formattedValues = valueLabels;
			}
			else
			{

				wireLegend.formattedValues = array;
			}
			wireLegend.labelStyle = this.columnLegendStyle.labelStyle;
			wireLegend.label = this.data.getDisplayLabel(this.columnVariable);
			wireLegend.labelStyle.majorJustify = "CENTER";
			wireLegend.labelStyle.minorJustify = "BOTTOM";
			wireLegend.labelPosition = AxisLegend.LABEL_END_ALIGN;
			wireLegend.addLegend(c, this.columnLegendStyle.grid.visible);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addHeightLegends(Channel c)
		{
			// Ticks step xSize divided by the interval count along x; e.g. xSize 7 and 10
			// intervals give 0.7.
			Vec3f vec = new Vec3f((float)((double)this.xSize / (double)this.wr.getIntervalCount()), 0f, 0f);
			java.awt.Color grid = this.heightLegendStyle.grid.color;
			WireLegend wireLegend = new WireLegend(this.wr);
			wireLegend.origin = new Vec3f(0f, 0f, (float)this.columnLegendStyle.getOrigin());
			wireLegend.incrementVector = vec;
			wireLegend.endVector = new Vec3f(0f, (float)this.numRows, 0f);
			wireLegend.geomColor = grid;
			wireLegend.intervals = this.wr.getIntervalCount();
			wireLegend.valueStyle = this.heightLegendStyle.valueStyle;
			wireLegend.valueStyle.majorJustify = "CENTER";
			wireLegend.valueStyle.minorJustify = "TOP";
			string[] valueLabels = this.wr.getValueLabels();
			wireLegend.values = valueLabels;
			string[] array = null;
			// Spreadsheet data skips value formatting and labels the legend with the variable's
			// userLabel.
			if (!this.spreadSheetData)
			{
				array = this.dataUser.format(this.heightVariable, valueLabels);
			}
			if (array == null)
			{
				wireLegend.formattedValues = valueLabels;
			}
			else
			{

				wireLegend.formattedValues = array;
			}
			wireLegend.labelStyle = this.heightLegendStyle.labelStyle;
			if (this.spreadSheetData)
			{
				wireLegend.label = this.heightVariable.userLabel;
			}
			else
			{

				wireLegend.label = this.data.getDisplayLabel(this.heightVariable);
			}
			wireLegend.labelStyle.majorJustify = "CENTER";
			wireLegend.labelStyle.minorJustify = "TOP";
			wireLegend.labelPosition = AxisLegend.LABEL_MIDDLE_ALIGN;
			wireLegend.continuous = true;
			wireLegend.addLegend(c, this.heightLegendStyle.grid.visible);
			// The bottom legend space grows by the height legend's vertical offset.
			this.yMinLegendSize = (float)((double)this.yMinLegendSize + (double)wireLegend.vLegendOffset);
		}

		[HideFromJava]
		protected HorizontalSegmentedBar(SerializationInfo A_0, StreamingContext A_1)
			: base(A_0, A_1)
		{
		}

		internal const long serialVersionUID = -9191533765550845389L;

		protected internal AxisStyle heightLegendStyleUser;
	}
}
