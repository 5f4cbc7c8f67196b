namespace com.garretra.graphics.util.visualize
{
	using global::System;
	using global::com.garretra.graphics.util.jxd;
	using global::com.garretra.graphics.util.visualize;
	using global::IKVM.Attributes;
	using global::java.lang;
	using global::java.text;
	using global::java.util;

	/// <summary> A vertical segmented bar containing rows and columns of observations,
	/// and with cell scaling and shading performed according to a response variable. 
	/// 
	/// The following are <i>required</i> attributes:
	/// <ul>
	/// <li>rowVariable
	/// <li>columnVariable
	/// <li>heightVariable
	/// </ul>
	/// 
	/// If the groupVariable is set, none of segmenting is used.
	/// 
	/// The segmentVariable determines the segments in the each bar. If there is no
	/// segmentVariable, each entire bar has the color corresponding to the group.
	/// 
	/// If some of the optional variables in a bar chart are missing they are handled
	/// in the following manner:
	/// <ul>
	/// <li>groupVariable - the bars are plotted using the default color.
	/// <li>segmentVariable - all bars are either solid or there is not one.
	/// </ul>
	/// 
	/// Missing values are never plotted and analysis proceeds normally in the
	/// presence of missing values.
	/// 
	/// </summary>
	/// <version> 2.0
	/// </version>
	[IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })] [Serializable()] public class VerticalSegmentedBar : SegmentedBar, global::System.Runtime.Serialization.ISerializable
	{
		internal const long serialVersionUID = 1850326356880545850L;
		
		/// <summary> Constructs a vertical segmented bar with no data.</summary>
		
		public VerticalSegmentedBar() : this((string) null)
		{
		}

		/// <summary> Constructs a new report instance using the values in an 
		/// existing report instance. 
		/// </summary>
		/// <param name="sb">an existing segmented bar instance
		/// </param>
		public VerticalSegmentedBar(SegmentedBar sb) : base(sb)
		{
			// The axes swap, so the horizontal bar's row legend becomes this column legend.
			if (sb is HorizontalSegmentedBar)
			{
				columnLegendStyle = new AxisStyle(sb.rowLegendStyle);
				rowLegendStyle.axisType = AxisStyle.NO_AXIS;
			}
		}

		/// <summary> Constructs a vertical segmented bar with data from the named data set.</summary>
		
		public VerticalSegmentedBar(string str) : base(str)
		{
		}
		
		/// <summary> Adds the observations from the data set into the open GL list.</summary>
		/// <param name="c"> a GL rendering channel.
		/// </param>
		protected internal override void  addObservations(Channel c)
		{
			
			int sint = segmentColorMapper.getIntervalCount();

			// Each cell interval takes one slot per column interval plus a one-slot gap, and the
			// last gap is dropped: 2 cell intervals and 3 column intervals give 2 * (3 + 1) - 1 =
			// 7 slots.
			xSize = numColumns = (float) (groupMapper.getIntervalCount() * (columnMapper.getIntervalCount() + 1) - 1);

			ySize = (float) (xSize * aspect);
			

			zSize = numRows = (float) rowMapper.getIntervalCount();
			
			makeObservations();
			
			float start_y = 0;
			if (! (heightMapper is ConstantMapper))
				start_y = (float) heightMapper.getMappedValue(DoubleData.toString(heightLegendStyle.origin));
			
			Vec3f vec = new Vec3f();
			float offset = 0;
			// With geometrySize 1 the offset is 0.25 * sin(45°), about 0.177.
			if ((depth == 1) && (geometryType != BOX_GEOMETRY_TYPE))
				offset = (float) geometrySize / 4 * (float) global::System.Math.Sin(global::System.Math.PI / 4);

			
			NumberFormat nformat = NumberFormat.getNumberInstance(Locale.getDefault());
			// Grouping is turned off so the sum label has no thousands separators.
			nformat.setGroupingUsed(false);
			
			int slices = 4;
			// Restored after all bars are drawn, since the cylinder shapes may change the polygon
			// mode.
			int polygonMode = c.getPolygonMode();
			switch (geometryType)
			{
				
				
				case CYLINDER_GEOMETRY_TYPE: 
				case CONE_GEOMETRY_TYPE: 
					if (depth != 0)
						c.glPolygonMode(3);

					int count = (int) (numRows * numColumns * groupMapper.getIntervalCount()); 

					switch (resolution)
					{
						
						case 0: 
							// Slices scale with the available pixels per bar: 1200 pixels, count
							// 10 and resolution 0 give 1200 / 20 = 60 slices, never fewer than 12.
							slices = (int) global::System.Math.Max(12, xSizePixels/(count*2*global::System.Math.Pow(2, resolution)));
							break;
						
						case 1: 
						default: 
							int rows = data.getRowCount();
							// Blends the cell count with the data row count: count 10 and 30 rows
							// give (30 + 30) / 4 = 15.
							count = (3*count + rows)/4;
							slices = (int) global::System.Math.Max(16, xSizePixels/(count*2*global::System.Math.Pow(2, resolution)));
							break;
						
						case 2: 
							count = (int) global::System.Math.Max(count, data.getRowCount());
							slices = (int) global::System.Math.Max(12, xSizePixels/(count*2*global::System.Math.Pow(2, resolution)));
							break;
						}
					break;
				
				
				case PRISM_GEOMETRY_TYPE: 
					slices = 3;
					break;
				

				
				case PENTAGON_GEOMETRY_TYPE: 
					slices = 5;
					break;
				
				case HEXAGON_GEOMETRY_TYPE: 
					slices = 6;
					break;
				
				case OCTAGON_GEOMETRY_TYPE: 
					slices = 8;
					break;
				}
			Shapes.setPrecision(slices);
			
			// Rows run from the highest index, placed furthest back at z = -rows - 0.5, toward the
			// front.
			for (int rows = (int) numRows - 1; rows >= 0; rows--)
			{
				for (int cols = 0; cols < (int) numColumns; cols++)
				{
					int col2 = 0;
					float pos_ht = 0;
					float prev_neg_ht = 0;
					while (col2 < groupMapper.getIntervalCount())
					{
						for (int s = 0; s < sint; s++)
						{
							if (cells[rows][cols][col2][s] != null)
							{
								// The cell string begins with a data row index, optionally
								// followed by more after a comma; only the first index is used, so
								// "17, 42" selects row 17.
								int n = cells[rows][cols][col2][s].str.IndexOf(',');
								int row;
								
								if (n > 0)
								{
									string x = cells[rows][cols][col2][s].str.Substring(0, n);
									row = Integer.valueOf(x.Trim()).intValue();
								}
								else
								{
									row = Integer.valueOf((cells[rows][cols][col2][s].str).Trim()).intValue();
								}
								
								data.setRow(row);
								// Slots hold row, column, sum, group, segment, tag and the x, y, z
								// of the centre.
								string[] nameArr = new string[9];

								// tag, number of vertices, vertex
								if (!(data.isValueMissing((Variable) rowVariable) || data.isValueMissing((Variable) columnVariable) || data.isValueMissing((Variable) groupVariable) || data.isValueMissing((Variable) segmentVariable) || data.isValueMissing((Variable) heightVariable)))
								{
									// A segment is labelled and drawn only when none of the five
									// variables is missing for its row.
									nameArr[0] = data.getString((Variable) rowVariable);
									nameArr[1] = data.getString((Variable) columnVariable);
									nameArr[2] = nformat.format(cells[rows][cols][col2][s].sum);
									nameArr[3] = data.getString((Variable) groupVariable);
									if (spreadSheetData)
										nameArr[4] = segValues[s];
									else
										nameArr[4] = data.getString((Variable) segmentVariable);
									// Heights are measured from the mapped origin, so values below
									// the origin give negative segments.
									float height = (float)heightMapper.getMappedValue(DoubleData.toString(cells[rows][cols][col2][s].sum)) - (float)start_y;
									// float.Epsilon is the smallest positive float, so this only
									// matches a height of zero. A zero-height segment is drawn
									// only while nothing has yet been stacked in this cell; after
									// that it is skipped.
									if (!((height >= - float.Epsilon) && (height <= float.Epsilon) && ((pos_ht > 0) || (prev_neg_ht < 0))))
									{
										// if a constant mapper was used, scale the height back
										if ((heightMapper is ConstantMapper) && sint!=0)
											height = (float)(height / sint);
										
										// The x centre steps by (column intervals + 1) per cell
										// interval, matching the width above: with 3 column
										// intervals, cols 2 and col2 1 give 2 + 0.5 + 4 = 6.5
										// before the offset.
										vec.x = (float) (offset + cols + 0.5f + col2 * (columnMapper.getIntervalCount() + 1));

										// The y centre is the stack top plus half the segment.
										// Positive and negative parts stack separately from
										// start_y: with pos_ht 2, height 3 and start_y 1, y is 4.5
										// and pos_ht becomes 5.
										if (height >= 0)
											vec.y = (float) (pos_ht + (float) (height / 2) + start_y);
										else
											vec.y = (float) (prev_neg_ht + (float) (height / 2) + start_y);
										vec.z = -rows - 0.5f;
										nameArr[5] = CENTERTAG;
										nameArr[6] = FloatData.toString(vec.x);
										nameArr[7] = FloatData.toString(vec.y);
										// The picking z is moved forward by half the bar size,
										// onto the front face.
										nameArr[8] = FloatData.toString((float) (vec.z + (0.5f * (float) geometrySize)));
										if (height >= 0)
											pos_ht += height;
										else
											prev_neg_ht += height;
										// The name pushed here stays in effect until the pop after
										// the shape, so each segment can be picked with its
										// labels.
										c.glPushName(nameArr);
										
										c.glColor(segmentColorMapper.getMappedRGBColor(segValues[s]));
										
										if (depth == 0)
											Shapes.addRectangle(c, vec.x, vec.y, vec.z, ((double)(geometrySize)), global::System.Math.Abs(height));
										else
										{
											switch (geometryType)
											{
												
												default: 
													Shapes.addBox(c, vec.x, vec.y, vec.z, ((double)(geometrySize)), global::System.Math.Abs(height), ((double)(geometrySize)));
													break;
												
												
												
												case CYLINDER_GEOMETRY_TYPE: 
												case PRISM_GEOMETRY_TYPE: 
												case PENTAGON_GEOMETRY_TYPE: 
												case HEXAGON_GEOMETRY_TYPE: 
												case OCTAGON_GEOMETRY_TYPE: 
													Shapes.addVCylinder(c, vec.x, vec.y, vec.z, geometrySize / 2, global::System.Math.Abs(height));
													break;
												
												case STAR_GEOMETRY_TYPE: 
													Shapes.addVStar(c, vec.x, vec.y, vec.z, geometrySize / 2, global::System.Math.Abs(height));
													break;
												}
										}
										
										c.glPopName();
									}
								}
							}
						}
						
						col2++;
						// Each cell interval starts a new stack.
						pos_ht = 0;
						prev_neg_ht = 0;
					}
				}
			}
			c.glPolygonMode(polygonMode);
			return ;
			
			
			
		}
		/// <summary> Adds the planes</summary>
		/// <param name="c"> a GL rendering channel.
		/// </param>
		protected internal override void  addBackPlanes(Channel c)
		{
			
			if (!backplaneVisible)
				return ;

			double xstart = columnLegendStyle.getOrigin();
			double ystart = heightLegendStyle.getOrigin();
			
			c.glColor(backplaneColor);
			
			// back plane
			c.glBegin(2); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glVertex(xstart + xSize, ystart, - zSize); 
			c.glVertex(xstart + xSize, ystart + ySize, - zSize); 
			c.glVertex(xstart, ystart + ySize, - zSize); 
			c.glEnd();
			
			// side plane
			c.glBegin(2); 
			c.glVertex(xstart, ystart, 0); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glVertex(xstart, ystart + ySize, - zSize); 
			c.glVertex(xstart, ystart + ySize, 0); 
			c.glEnd();
			
			// floor plane
			c.glBegin(2); 
			c.glVertex(xstart, ystart, 0); 
			c.glVertex(xstart + xSize, ystart, 0); 
			c.glVertex(xstart + xSize, ystart, - zSize); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glEnd();
			
			//edges
			c.glColor(backplaneEdgeColor);
			
			//back vertical edges
			c.glBegin(1); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glVertex(xstart + xSize, ystart, - zSize); 
			c.glVertex(xstart + xSize, ystart + ySize, - zSize); 
			c.glVertex(xstart, ystart + ySize, - zSize); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glEnd();
			
			//side
			c.glBegin(1); 
			c.glVertex(xstart, ystart, 0); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glVertex(xstart, ystart + ySize, - zSize); 
			c.glVertex(xstart, ystart + ySize, 0); 
			c.glVertex(xstart, ystart, 0); 
			c.glEnd();
			
			//floor
			c.glBegin(1); 
			c.glVertex(xstart, ystart, 0); 
			c.glVertex(xstart + xSize, ystart, 0); 
			c.glVertex(xstart + xSize, ystart, - zSize); 
			c.glVertex(xstart, ystart, - zSize); 
			c.glVertex(xstart, ystart, 0); 
			c.glEnd();
			
			if (depth == 1)
			{
				double[] A = new double[3], B = new double[3];
				double[] p1 = new double[]{0, 0, - zSize};
				
				// A starts as the world origin and B as the window origin, so the differences
				// below give how far the back of the chart is shifted in world units.
				c.gluProject(A, A);
				c.gluProject(p1, p1);
				
				c.gluUnProject(B, B);
				
				double[] p = new double[]{p1[0] - A[0], 0, 0};
				c.gluUnProject(p, p);
				distortX = (p[0] - B[0]);
				
				double[] p3 = new double[]{0, A[1] - p1[1], 0};
				c.gluUnProject(p3, p3);
				distortY = (B[1] - p3[1]);
			}
			else
				distortX = distortY = 0;
			
			return ;
		}
		
		protected internal override void  validateVariables()
		{
			if (! isRiserChart())
			{
				// A lone row variable becomes the column variable and the row variable is cleared.
				if ((isNoneVariable(columnVariable)) && (!isNoneVariable(rowVariable)))
				{
					columnVariable = new IndependentVariable(rowVariable);
					rowVariable.setIndex(- 1);
				}
			}
			else if ((isNoneVariable(columnVariable)) && (!isNoneVariable(rowVariable)))
			{
				columnVariable = new IndependentVariable(rowVariable);
				rowVariable.setIndex(- 1);
			}
			base.validateVariables();
			if (isRiserChart())
				groupVariable.index = - 1;
			// A column variable is required; the message falls back to fixed text when the
			// resource is absent.
			if (isNoneVariable(columnVariable))
			{
				string noColumnMsg;
				try
				{
					noColumnMsg = RB.getStringResource("Visualization.categoryVariable.ex.txt");
				}
				catch (MissingResourceException)
				{
					noColumnMsg = "Missing category variable.";
				}
				throw new VisualizationException(noColumnMsg);
			}
			defaultResponseVariable(columnVariable, heightVariable);
		}

		protected VerticalSegmentedBar(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}
}
