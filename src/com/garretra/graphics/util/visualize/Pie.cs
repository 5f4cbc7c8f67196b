namespace com.garretra.graphics.util.visualize
{
	using System;
	using com.garretra.graphics.util.jxd;
	
	/// <summary>
	/// Interactive three-dimensional pie chart. Categories come from sectorVariable and sector
	/// sizes from weightVariable. When otherMode is on and there are more rows than maxSlices, only
	/// the largest maxSlices - 1 categories get their own sector and the remainder is merged into
	/// one "Others" sector. The rim vertex layout built by createVertices is indexed by arithmetic
	/// in drawSides, sectorGeom and the edge drawing, so those methods must change together.
	/// </summary>
	[Serializable]
	public class Pie:Visualization, java.io.Serializable.__Interface
	{
		internal new const long serialVersionUID = 6812163990557457910L;
		
		/// <summary> Resource bundle key prefix for a Pie. </summary>
		public const System.String RB_KEY = "Pie.";
		
		/// <summary> Constant for the weight labels only. </summary>
		public const int LABEL_WEIGHT_ONLY = 0;
		/// <summary> Constant for the sector labels only. </summary>
		public const int LABEL_SECTOR_ONLY = 1;
		/// <summary> Constant for the weight and sector labels. </summary>
		public const int LABEL_WEIGHT_SECTOR = 2;
		
		/// <summary> The height of the pie, expressed as a proportion of its diameter.  
		/// The valid range is from <code>0.01</code> to <code>1</code>. </summary>
		protected internal double pieHeight = 0.25;
		
		/// <summary> <code>true</code> if a uniform color should be used for side of
		/// the pie, <code>false</code> if the color is should vary in the sides of the pie.
		/// </summary>
		private bool uniformSideColor = true;
		
		//Category variable for SectorLegend
		/// <summary> The category variable that determines the color of the sectors. </summary>
		protected internal IndependentVariable sectorVariable = new IndependentVariable();
		
		/// <summary> The display options for the sector legend. </summary>
		protected internal DiscreteColorLegendStyle sectorLegendStyle = new DiscreteColorLegendStyle();
		
		/// <summary> Maps categories to colors. </summary>
		[NonSerialized()]
		internal DiscreteColorMapper sectorMapper;
		
		/// <summary> The <code>Legend</code> for displaying the sector colors. </summary>
		[NonSerialized()]
		internal DiscreteColorLegend sectorLegend;
		
		/// <summary> The bounding box for the sector legend. </summary>
		[NonSerialized()]
		protected internal java.awt.Rectangle sectorLegendBox;
		
		/// <summary> <code>true</code> if the legend is scrollable, <code>false</code>
		/// otherwise. </summary>
		[NonSerialized()]
		protected internal bool sectorLegendScroll;
		
		/// <summary> The response variable used to compute the sector weights. </summary>
		protected internal DependentVariable weightVariable = new DependentVariable();
		
		/// <summary> The display options for the weight legend. </summary>
		protected internal PolarLegendStyle weightLegendStyle = new PolarLegendStyle();
		
		/// <summary> The <code>Legend</code> for displaying the sector weight labels. </summary>
		[NonSerialized()]
		internal PolarLegend polarLegend;
		
		/// <summary> Maps responses to angles. </summary>
		[NonSerialized()]
		internal ContinuousMapper weightMapper;
		
		/// <summary> 
		/// <code>true</code> if sector labels are read from the data set in the clockwise direction, <code>false</code> 
		/// if they are read from the data set in the counterclockwise direction.  
		/// </summary>
		protected internal bool clockwise = true;
		
		/// <summary> The max number of slices to which the Pie data will be reduced. </summary>
		private int maxSlices = 8;
		
		/// <summary> <code>OTHER_MODE_FALSE</code> specifies that categories whose aggregate 
		/// response value does not exceed the total response value of the data
		/// divided by <varname>numberOfPieSlices</varname> should not be represented
		/// as a category called OTHER.  <code>OTHER_MODE_TRUE</code> specifies that categories
		/// whose aggregate response value does not exceed the total response value of the data 
		/// divided by <varname>numberOfPieSlices</varname> should be represented as a category
		/// called OTHER.  The default value is <code>OTHER_MODE_TRUE</code>.
		/// </summary>
		private int otherMode = OTHER_MODE_TRUE;
		
		/// <summary> The colors used for the sides of the pie if the colors at the sides 
		/// of the pie are specified by the user. </summary>
		private java.awt.Color[] sideColor = new java.awt.Color[]{java.awt.Color.green, new java.awt.Color(0.4f, 0.5f, 0.6f)};
		
		/// <summary> Controls the type of label used for the weight sectors. </summary>
		private int weightLabelType = LABEL_WEIGHT_ONLY;
		
		//To specify the brightness of the pie's 
		//sides when they are inferred from the fill color
		/// <summary> A value used to control the brightness of the pie's sides if the colors at 
		/// the sides of the pie are specified by the user. </summary>
		private double specularComponent = 0.0;
		
		/// <summary> The sum of the response values of all the sectors. </summary>
		[NonSerialized()]
		private double totalWeight = 0.0;
		
		/// <summary>
		/// Object-space radius, set to xSize in addObservations.
		/// </summary>
		[NonSerialized()]
		private double radius;
		
		/// <summary>
		/// Row numbers in slice order. After computeValues the first numSlices entries are the
		/// drawing order.
		/// </summary>
		[NonSerialized()]
		private int[] index;
		/// <summary>
		/// Raw category per slice. In other mode the Others slot holds otherString.
		/// </summary>
		[NonSerialized()]
		private System.String[] idValues;
		[NonSerialized()]
		private System.String[] formattedIds;
		[NonSerialized()]
		private System.String[] polarValues;
		/// <summary>
		/// Entry 0 is the start angle and entry i + 1 is the angular width of slice i.
		/// </summary>
		[NonSerialized()]
		private float[] weightValues;
		/// <summary>
		/// Raw weight text per slice; percentage statistics are truncated to integers.
		/// </summary>
		[NonSerialized()]
		private System.String[] weightString;
		
		/// <summary> The constant PI/2. </summary>
		private const float PIBY2 = (float) (System.Math.PI / 2.0);
		/// <summary> The constant 2*PI. </summary>
		private const float TWOPI = (float) (2.0 * System.Math.PI);
		
		/// <summary> A value that indicates that categories whose aggregate response value 
		/// does not exceed the total response value of the data divided by 
		/// <varname> numberOfPieSlices </varname> will not be represented as a category 
		/// and will not be displayed. </summary>
		public const int OTHER_MODE_FALSE = 0;

		/// <summary> A value that indicates that categories whose aggregate response value 
		/// does not exceed the total response value of the data divided by 
		/// <varname> numberOfPieSlices </varname> will be represented as a category,
		/// called OTHER, and will be displayed. </summary>
		public const int OTHER_MODE_TRUE = 1;
		
		/// <summary> The sector value when a pick event is triggered. </summary>
		[NonSerialized()]
		protected internal System.String clickedSector;
		/// <summary> The weight value when a pick event is triggered. </summary>
		[NonSerialized()]
		protected internal System.String clickedWeight;
		
		/// <summary> Label for category variable. </summary>
		[NonSerialized()]
		protected internal System.String sectorLabel;
		
		/// <summary> Label for response variable. </summary>
		[NonSerialized()]
		protected internal System.String weightLabel;
		
		/// <summary>
		/// Set at the end of addObservations; checked by initializeChannel and addTitle.
		/// </summary>
		[NonSerialized()]
		private bool build_done = false;
		
		
		// The maximum value for the complementary specular angle
		[NonSerialized()]
		private double specularMax;
		
		// The minimum value for the complementary specular angle
		[NonSerialized()]
		private double specularMin;
		 
		// Specular angle increment
		[NonSerialized()]
		private double specularIncr;

		/// <summary>
		/// Rim angle step, with at least 144 steps per turn.
		/// </summary>
		[NonSerialized()]
		private double incAngle;
		/// <summary>
		/// Rim points in decreasing angle from 2π. They are indexed by drawSides, sectorGeom and
		/// the edge outline.
		/// </summary>
		[NonSerialized()]
		private double[] xVertices;
		[NonSerialized()]
		private double[] zVertices;
		[NonSerialized()]
		private System.String otherString;
		/// <summary>
		/// Created in initializeMappers; parseProbeInfo and getClickedSector need it.
		/// </summary>
		[NonSerialized()]
		private java.text.Collator collator;
		
		/// <summary> Adds a sector legend to the specified OpenGL Channel. </summary>
		/// <param name="c"> OpenGL Channel object. </param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException"> If the legend dimensions are too small.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal virtual void  addSectorLegends(Channel c)
		{
			// The rotation is popped again before the legend is added, so it only affects the
			// unprojection used to size the legend body.
			c.glPushMatrix();
			// rotate before rendering any vertices
			c.glRotate(- 90.0, 1.0, 0.0d, 0.0d);
		    
			sectorLegend = new DiscreteColorLegend(sectorMapper);
			
			System.String label = (System.String) data.getDisplayLabel(sectorVariable);
			sectorLegend.setLabel(label);
			sectorLegend.setValues(idValues);
			sectorLegend.setFormattedValues(formattedIds);
			sectorLegend.valueStyle = sectorLegendStyle.valueStyle;
			sectorLegend.labelStyle = sectorLegendStyle.labelStyle;
			sectorLegend.floor = true;
			
			// Fractions of the window given to the legend body. The defaults are 0.8 wide by 0.2
			// tall at the bottom, and 0.2 by 0.8 elsewhere.
			double hfraction, vfraction;
			if (sectorLegendStyle.defaultSize)
			{
				if (sectorLegendStyle.position == DiscreteColorLegendStyle.GLOB_BOTTOM)
				{
					hfraction = 0.8f;
					vfraction = 0.2f;
				}
				else
				{
					hfraction = 0.2f;
					vfraction = 0.8f;
				}
			}
			else
			{
				hfraction = (float) sectorLegendStyle.width;
				vfraction = (float) sectorLegendStyle.height;
			}
			
			double[] win = new double[3];
			double[] obj = new double[3];
			
			// Projecting the origin only fills win[2] with its window depth. Window points are
			// then unprojected at that depth so that pixel fractions become object-space lengths.
			c.gluProject(obj, win);  // (win[] is just a work array)
			win[0] = 0;  
			win[1] = 0;
			c.gluUnProject(win, obj);
			
			double[] p1 = new double[]{hfraction * width, 0, win[2]};
			double[] p2 = new double[]{0, vfraction * height, win[2]};
			double[] obj1 = new double[3];
			c.gluUnProject(p1, obj1);
		    
			double[] obj2 = new double[3];
			c.gluUnProject(p2, obj2);
			// Window y grows downward, so the height is origin minus the unprojected point.
			Vec3f bodySize = new Vec3f((float) (obj1[0] - obj[0]), (float) (obj[1] - obj2[1]), 0f);
			
			c.glSelect2DFont(sectorLegend.labelStyle.createFont());
			
			Vec3f position = new Vec3f();
			if (sectorLegendStyle.position == DiscreteColorLegendStyle.GLOB_BOTTOM)
			{
				position.x = (float) (- bodySize.x / 2f);
				position.y = (float) (- ySize - yMinLegendSize - blankSpaceSize);
				position.z = 0f;
			}
			else
			{
				position.x = (float) (xSize + xMaxLegendSize);
				position.y = (float) (bodySize.y / 2f);
				position.z = (float) (0.5 * ySize * pieHeight);
			}
			sectorLegend.legendBodySize = bodySize;
			
			c.glPopMatrix();
			
			c.glDisable(3);
		    
			sectorLegend.setPosition(sectorLegendStyle.position, new Vec3f(2f * xSize, 1f, 2f * ySize), position);
			sectorLegend.defaultSize = sectorLegendStyle.defaultSize;
			sectorLegend.addLegend(c, sectorLegendStyle.visible);
			// Grows the reserved legend space so that setProjection widens the view to include the
			// legend.
			if (sectorLegendStyle.position == DiscreteColorLegendStyle.GLOB_BOTTOM)
				yColorLegendSize = (float) (yColorLegendSize + (float) (sectorLegend.vLegendOffset + blankSpaceSize));
			else if (sectorLegendStyle.position == LegendStyle.EAST)
			{
				xColorLegendSize = (float) (xColorLegendSize + (float) (sectorLegend.hLegendOffset + blankSpaceSize));
			}
			// Records scrollability for isRegionPicked, which checks it before using
			// sectorLegendBox.
			sectorLegendScroll = sectorLegend.isScrollable();
			
			c.glEnable(3);
		}
		
		
		/// <summary>
		/// Two directional lights. The second one points at the middle of the band between
		/// specularMin and specularMax, the arc that drawSides and sectorGeom brighten.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void  resetLights(Channel c)
		{
			c.glRemoveDirLights();
			specularMax = 1.2217304763960306;
			specularMin = 0.8726646259971648;
			c.glAddDirectionalLight(0, - 1, 0, 1, 1, 1, 0.5, 0);
			double specularMid = (specularMin + specularMax) / 2.0;
			c.glAddDirectionalLight(- System.Math.Cos(specularMid), 0, - System.Math.Sin(specularMid), 1, 1, 1, 0.6, 0.1);
		}
		
		/// <summary> Sort in ascending order indices that correspond to a floating point variable.  Call subroutine matchInit first. </summary>
		/// <param name="a">VARIABLE numeric colored or CATEGORY character labels or PLOT response.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  indexSort(Variable a)
		{
			// Heap sort of index by the float value of variable a in each row. The heap kept here
			// has its smallest value at the root, and each extraction pass moves that root to the
			// end, so index finishes in descending order with the largest weights first. The sort
			// moves the data row as a side effect. It expects at least two entries; it is only
			// called when there are more rows than maxSlices.
			int n = index.Length, l = (n >> 1) + 1, ir = n;
			int indxt;
			float q;
			while (true)
			{
				// Build phase: l walks down from the middle and sifts each entry into the heap.
				if (l > 1)
				{
					--l;
					indxt = index[l - 1];
					data.setRow(indxt);
					q = FloatData.valueOf(data.getString(a));
				}
				else
				{
					indxt = index[ir - 1];
					data.setRow(indxt);
					q = FloatData.valueOf(data.getString(a));
					index[ir - 1] = index[0];
					ir--;
					if (ir == 1)
					{
						index[0] = indxt;
						return;
					}
				}
				// Sift down using 1-based positions i and j = 2i. At each step the smaller of the
				// two children is chosen.
				int i = l;
				int j = 2 * l;
				while (j <= ir)
				{
					data.setRow(index[j - 1]);
					float temp = FloatData.valueOf(data.getString(a));
					if (j < ir)
					{
						data.setRow(index[j]);
						float temp1 = FloatData.valueOf(data.getString(a));
						if (temp > temp1)
						{
							j++;
							temp = temp1;
						}
					}
					if (q > temp)
					{
						index[i - 1] = index[j - 1];
						i = j;
						j = j + i;
					}
					else
					{
						// Ends the sift, because q is already no larger than the smaller child.
						j = ir + 1;
					}
				}
				index[i - 1] = indxt;
			}
		}
		
		/// <summary> Estimate the pixel size of a Pie. </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If an error occurs while estimating the display size (in pixels) 
		/// of the initial pie chart based on the size of the panel and on the initial observation.
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  estimateLegendPixelSize(Channel c)
		{
			// computeValues runs first because the label arrays it fills determine the widths
			// measured below.
			computeValues(c);
			
			System.Boolean hasSector = (sectorLegendStyle.getVisible());
			bool discreteLegend = hasSector && (sectorLegendStyle.position != DiscreteColorLegendStyle.GLOB_NONE);
			System.Boolean hasWeight = (weightLegendStyle.getVisible());
			java.awt.Graphics graphics = c.getGraphics();
			int numSlices = idValues.Length;
			java.awt.FontMetrics fm;
			
			if (title != null)
			{
				fm = c.getGraphics().getFontMetrics(titleStyle.createFont());
				titleFontPixels = fm.getHeight();
				topLegendPixels = titleFontPixels + blankSpacePixels;
			}
			else
				topLegendPixels = 0;
			
			java.awt.Font f;
			TextStyle ts = sectorLegendStyle.labelStyle;
			fm = graphics.getFontMetrics(f = ts.createFont());
			int fstSrifonthght = fm.getHeight();
			ts = sectorLegendStyle.valueStyle;
			fm = graphics.getFontMetrics(f = ts.createFont());
			int fstRiifonthght = fm.getHeight();
			blankSpacePixels = fstRiifonthght;
			
			bottomLegendPixels = (rightLegendPixels = (leftLegendPixels = 0));
			
			int lstr;
			int i;
			int j;
			int k;
			int x;
			int y;
			int maxSideSize = 0;

			// Weight labels sit around the rim on both sides, so the widest label, plus half a
			// line, is reserved left and right, and 1.5 lines are reserved above and below.
			if (hasWeight)
			{
				//Calculate Weight legend size
				fm = graphics.getFontMetrics(f = weightLegendStyle.valueStyle.createFont());
				fstRiifonthght = fm.getHeight();
				for (i = 0; i < numSlices; i++)
				{
					lstr = fm.stringWidth(polarValues[i]);
					if (lstr > maxSideSize) 
						maxSideSize = lstr;
				}
				leftLegendPixels = leftLegendPixels + maxSideSize;
				rightLegendPixels = rightLegendPixels + maxSideSize;
				
				leftLegendPixels = leftLegendPixels + (int) (0.5 * fstRiifonthght);
				rightLegendPixels = rightLegendPixels + (int) (0.5 * fstRiifonthght);
				
				topLegendPixels = topLegendPixels + (int) (1.5 * (fstRiifonthght));
				bottomLegendPixels = bottomLegendPixels + (int) (1.5 * (fstRiifonthght));
			}
			
			maxSideSize = 0;
			if (discreteLegend)
			{
				int legendHeight, legendWidth;
				if (sectorLegendStyle.defaultSize)
				{
					// The legend title is clipped down to the label style's minChars, one clipping
					// step at a time. The final else is only reached after clipping from a longer
					// label, so the Substring stays in range.
					System.String greatestLength = data.getDisplayLabel(sectorVariable);
					if (greatestLength == null || greatestLength.Equals(""))
						greatestLength = "Sector";
					ts = sectorLegendStyle.labelStyle;
					int greatestLengthWidth = greatestLength.Length;
					System.String aString = greatestLength;
					while (greatestLengthWidth > ts.minChars)
					{
						greatestLengthWidth = Legend.ClippingIndex(aString, greatestLengthWidth - 1);
						aString = aString.Substring(0, (greatestLengthWidth) - (0));
					}
					if (greatestLengthWidth > 0)
					{
						if (greatestLengthWidth < greatestLength.Length)
							greatestLength = aString;
					}
					else
						greatestLength = greatestLength.Substring(0, (ts.minChars) - (0));

					fm = graphics.getFontMetrics(f = ts.createFont());
					int labelHeight = fm.getHeight();
					// Title width with two spaces, plus one value-line height.
					int maxLabelWWidth = fm.stringWidth(greatestLength + "  ");
					
					fm = graphics.getFontMetrics(f = sectorLegendStyle.valueStyle.createFont());
					fstRiifonthght = fm.getHeight();
					int valueHeight = fstRiifonthght;
					maxLabelWWidth = maxLabelWWidth + valueHeight;
					
					// Position 0 reserves space on the right. That legend is at least a fifth of
					// the plot width.
					if (sectorLegendStyle.position == LegendStyle.EAST)
					{
						maxSideSize = 0;
						for (k = 0; k < numSlices; k++)
						{
							x = fm.stringWidth(formattedIds[k]);
							if (x > maxSideSize) maxSideSize = x;
						}
						maxSideSize = maxSideSize + fm.stringWidth(" ") + 2 * valueHeight;
						
						if (maxLabelWWidth > maxSideSize)
							maxSideSize = maxLabelWWidth;
						
						legendWidth = (width - leftMargin - rightMargin) / 5;
						legendWidth = System.Math.Max(legendWidth, maxSideSize);
						legendHeight = (int) (2 * valueHeight + 1.2 * labelHeight);
					}
					else
					{
						// For the bottom legend, entries are measured clipped to the value style's
						// maxChars.
						j = sectorLegendStyle.valueStyle.getMaxChars();
						
						for (k = 0; k < numSlices; k++)
						{
							x = j;
							if (x > formattedIds[k].Length)
								y = fm.stringWidth(formattedIds[k]);
							else
								y = fm.stringWidth(formattedIds[k].Substring(0, x));

							if (y > maxSideSize) maxSideSize = y;
						}
						
						maxSideSize = maxSideSize + fm.stringWidth(" ") + 2 * valueHeight;
						if (maxLabelWWidth > maxSideSize)
							maxSideSize = maxLabelWWidth;
						
						legendWidth = width == 0?0:width * 9 / 10;
						legendWidth = System.Math.Max(maxSideSize, System.Math.Max(legendWidth, maxLabelWWidth));
					    
						// k is the number of entries that fit across. With 540 px and 120 px
						// entries k is 4, so six slices need two rows of entries and a taller
						// legend.
						k = legendWidth / maxSideSize;
						if (k < numSlices)
							// then 2 cols, else 1 col
							legendHeight = (int) (2*valueHeight*2+1.2*labelHeight);
						else
							legendHeight = (int) (2 * valueHeight * 1 + 1.2 * labelHeight);
					}
				}
				else
				{
					legendWidth = (int) (sectorLegendStyle.width * width + .5);
					legendHeight = (int) (sectorLegendStyle.height * height + .5);
				}
				
				if (sectorLegendStyle.position == LegendStyle.EAST)
					rightLegendPixels = rightLegendPixels + legendWidth + (blankSpacePixels); 
				else if (sectorLegendStyle.position == DiscreteColorLegendStyle.GLOB_BOTTOM)
					bottomLegendPixels = bottomLegendPixels + legendHeight + (blankSpacePixels);
			}
			
			// Half the reserved legend pixels act as a floor for the plot size. For example, a 300
			// px width with 20 px margins and 200 px of legends gives 80, which is raised to 100.
			x = (leftLegendPixels+rightLegendPixels)/2;
			y = (topLegendPixels+bottomLegendPixels)/2;
					
			xSizePixels = width - leftMargin - rightMargin - leftLegendPixels - rightLegendPixels;
			ySizePixels = height - topMargin - bottomMargin - topLegendPixels - bottomLegendPixels;
			xSizePixels = System.Math.Max(xSizePixels, x);
			ySizePixels = System.Math.Max(ySizePixels, y);
			
			graphics.dispose();
		}
		
		/// <summary> Creates the vertices with which to create a complete pie. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  createVertices()
		{
			// These bounds must equal the ones set in the constructor and resetLights. drawSides
			// and sectorGeom compute vertex indices from them.
			specularMax = 1.2217304763960306;
			specularMin = 0.8726646259971648;
		    
			double leftOverArea = TWOPI - specularMax;
			double complementSpecularMin = specularMin;
			// With resolution 0 the band uses the same step as the rest of the rim. Otherwise the
			// band step is 2π / max(144, smaller plot side in pixels), which is at least as fine
			// as incAngle.
			if (resolution == 0)
				specularIncr = incAngle;
			else
			{
				System.Int32 temp_int;
				temp_int = System.Math.Max(144, System.Math.Min(xSizePixels, ySizePixels));
				specularIncr = (double) (TWOPI / (float) temp_int);
			}
		    
			int specularIncNum = (int) ((specularMax - specularMin) / specularIncr);
			// Counts each section's steps plus one to absorb rounding. With 144 steps per turn
			// this comes to roughly 147 vertices. Unused trailing slots are filled with the
			// closing point below.
			int numOfVertices = (int) (leftOverArea / incAngle + 1) + specularIncNum + 1 + (int) (complementSpecularMin / incAngle + 1);
			
			xVertices = new double[numOfVertices];
			zVertices = new double[numOfVertices];
		    
			// Vertex 0 is angle 0 (2π). Later vertices follow decreasing angle.
			xVertices[0] = radius;
			zVertices[0] = 0.0f;
			double sa = specularMax;
			double theta = TWOPI;
			int j = 1;
			for (theta = theta - incAngle; theta > sa; theta = theta - incAngle, j++)
			{
				xVertices[j] = radius * System.Math.Cos(theta);
				zVertices[j] = radius * System.Math.Sin(theta);
			}
			
			for (theta = sa; theta > complementSpecularMin; theta = theta - specularIncr, j++)
			{
				xVertices[j] = radius * System.Math.Cos(theta);
				zVertices[j] = radius * System.Math.Sin(theta);
			}
			for (theta = complementSpecularMin; theta > 0; theta = theta - incAngle, j++)
			{
				xVertices[j] = radius * System.Math.Cos(theta);
				zVertices[j] = radius * System.Math.Sin(theta);
			}
			
			// Pads the remaining slots with the point at angle 0, so index arithmetic that
			// overshoots by one lands on the closing point.
			for (; j < numOfVertices; j++)
			{
				xVertices[j] = radius;
				zVertices[j] = 0.0f;
			}
		}
		
		/// <summary> Draw the sides of the pie. </summary>
		/// <param name="c">Graphics Channel object. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  drawSides(Channel c)
		{
			// Draws the whole visible rim in one colour when uniformSideColor is set. Only the
			// half from π down to 0 is drawn, and the band between specularMin and specularMax is
			// brightened.
			double bottom = 0, top = pieHeight * radius;
			// This is the same step count as specularIncNum in createVertices, so incsub stays
			// aligned with the band vertices.
			int numsect = (int) ((specularMax - specularMin) / specularIncr);
		    
			double complementSpecularMin = specularMin;
			// Lambda sweeps 0 to π across the band, so the brightening peaks mid-band and returns
			// to the base colour at both ends.
			double sideIncr = System.Math.PI / (float) numsect;
			
			double currentTheta = specularMax;
		    
			c.glPolygonMode(3);
			c.glDisable(0);
			
			// First rectangle
			int incsub = (int) ((System.Math.PI) / incAngle + 1);
			// incsub is the first vertex past angle π in the first section. The side starts there.
			double absciss1 = xVertices[incsub];
			double ordinate1 = zVertices[incsub];
			double absciss2, ordinate2;
			
			c.glColor(sideColor[0]);
			for (currentTheta = System.Math.PI - incAngle, incsub++; currentTheta > specularMax; currentTheta = currentTheta - incAngle, incsub++)
			{
				absciss2 = xVertices[incsub];
				ordinate2 = zVertices[incsub];
				
				c.glBegin(2);
				c.glVertex(absciss1, top, ordinate1);
				c.glVertex(absciss1, bottom, ordinate1);
				c.glVertex(absciss2, bottom, ordinate2);
				c.glVertex(absciss2, top, ordinate2);
				c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
				c.glEnd();
				absciss1 = absciss2;
				ordinate1 = ordinate2;
			}
		    
			absciss2 = radius * System.Math.Cos(specularMax);
			ordinate2 = radius * System.Math.Sin(specularMax);

			c.glBegin(2);
			c.glVertex(absciss1, top, ordinate1);
			c.glVertex(absciss1, bottom, ordinate1);
			c.glVertex(absciss2, bottom, ordinate2);
			c.glVertex(absciss2, top, ordinate2);
			c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
			c.glEnd();
			absciss1 = absciss2;
			ordinate1 = ordinate2;
			
			double lambda = 0;
			
			// Second rectangle
			float pr = sideColor[0].getRed() / 255.0f;
			// Base colour as 0..1 floats. dr, dg and db give the distance to white scaled by
			// specularComponent, which is zero by default, leaving the band flat.
			float pg = sideColor[0].getGreen() / 255.0f;
			float pb = sideColor[0].getBlue() / 255.0f; 
			float dr = (float) specularComponent * (1f - pr);
			float dg = (float) specularComponent * (1f - pg);
			float db = (float) specularComponent * (1f - pb);
			for (currentTheta = specularMax - specularIncr; currentTheta > complementSpecularMin; currentTheta = currentTheta - specularIncr, incsub++)
			{
				absciss2 = xVertices[incsub];
				ordinate2 = zVertices[incsub];
				float cf = (float) System.Math.Pow(System.Math.Sin(lambda), 1f);
				c.glColor(new java.awt.Color(pr + dr * cf, pg + dg * cf, pb + db * cf));
				c.glBegin(2);
				c.glVertex(absciss1, top, ordinate1);
				c.glVertex(absciss1, bottom, ordinate1);
				c.glVertex(absciss2, bottom, ordinate2);
				c.glVertex(absciss2, top, ordinate2);
				c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
				c.glEnd();
				absciss1 = absciss2;
				ordinate1 = ordinate2;
				lambda = lambda + sideIncr;
			}
			
			// Third rectangle
			currentTheta = specularMin;
			// After the band the colour returns to the base colour for the rest of the rim down to
			// angle 0.
			c.glColor(sideColor[0]);
			absciss2 = radius * System.Math.Cos(currentTheta);
			ordinate2 = radius * System.Math.Sin(currentTheta);
			c.glBegin(2);
			c.glVertex(absciss1, top, ordinate1);
			c.glVertex(absciss1, bottom, ordinate1);
			c.glVertex(absciss2, bottom, ordinate2);
			c.glVertex(absciss2, top, ordinate2);
			c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
			c.glEnd();
			absciss1 = absciss2;
			ordinate1 = ordinate2;
			
			for (currentTheta = currentTheta - incAngle; currentTheta > 0; currentTheta = currentTheta - incAngle, incsub++)
			{
				absciss2 = xVertices[incsub];
				ordinate2 = zVertices[incsub];
				c.glBegin(2);
				c.glVertex(absciss1, top, ordinate1);
				c.glVertex(absciss1, bottom, ordinate1);
				c.glVertex(absciss2, bottom, ordinate2);
				c.glVertex(absciss2, top, ordinate2);
				c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
				c.glEnd();
				absciss1 = absciss2;
				ordinate1 = ordinate2;
			}
			
			// Fourth rectangle
			absciss2 = radius;
			// Closes the rim at angle 0 with an exact point.
			ordinate2 = 0.0f;
			c.glBegin(2);
			c.glVertex(absciss1, top, ordinate1);
			c.glVertex(absciss1, bottom, ordinate1);
			c.glVertex(absciss2, bottom, ordinate2);
			c.glVertex(absciss2, top, ordinate2);
			c.glNormal(absciss1 + absciss2, 0f, ordinate1 + ordinate2);
			c.glEnd();
		}
		
		/// <summary>
		/// Draws one sector from start angle tan1 to end angle tan2 (tan1 &lt; tan2). It draws the
		/// sector's part of the rim side, unless the side colour is uniform, and then its top face.
		/// Vertex indices are derived from the layout of createVertices: one incAngle section
		/// running down from 2π to specularMax, one specularIncr section down to specularMin, and
		/// one incAngle section down to 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  sectorGeom(Channel c, float tan1, float tan2, java.awt.Color srgbColor)
		{
			float bottom = 0.0f, top = (float) (pieHeight * radius);
			
			int direction = 1;
			int spStart = 0;
			int spMid, spStop;
			int numsect = (int) ((specularMax - specularMin) / specularIncr);
			int start;
			int end1, end2;
			
			// The sector lies wholly above the band. Both of its ends index into the first
			// section, and no highlight or third band is drawn.
			if (tan1 > specularMax)
			{
				spMid = (int) ((TWOPI - tan2) / incAngle + 1);
				start = (int) ((TWOPI - tan1) / incAngle);
				spStop = end1 = end2 = start;
			}
			else if (tan2 < specularMin)
			{
				// The sector lies wholly below specularMin. Its end index skips the whole first
				// section and the numsect band vertices, then steps by incAngle.
				spMid = (int) (((TWOPI - specularMax) / incAngle)) + numsect + (int) ((specularMin - tan2) / incAngle) + 1;
				start = spMid + (int) ((tan2 - tan1) / incAngle);
				spStop = end1 = end2 = start;
			}
			else
			{
				if (tan2 > specularMax)
				{
					spMid = (int) ((TWOPI - tan2) / incAngle + 1);
				}
				else
				{
					// The sector's end lies inside the band, so there are no first-section
					// vertices. direction 0 skips the first band and starts shading at spMid.
					spMid = (int) (((TWOPI - specularMax) / incAngle + 1)) + (int) ((specularMax - tan2) / specularIncr);
					direction = 0;
				}
				
				// spStart is the index of the first vertex of the band section.
				spStart = (int) (((TWOPI - specularMax) / incAngle + 1));
				
				// A start angle below specularMin means the sector runs through the rest of the
				// band; end2 extends into the third section.
				if (tan1 < specularMin)
				{
					end1 = spStart + numsect;
					end2 = end1 + (int) ((specularMin - tan1) / incAngle);
				}
				else
				{
					end1 = (int) ((specularMax - tan1) / specularIncr) + spStart;
					end2 = end1;
				}
				
				// spStop stays at spStart when the sector begins inside the band, so the first
				// band draws nothing.
				spStop = spStart;
				if (spMid > spStart)
					spStop = end1;
			}
			
			c.glDisable(0);
			
			double absc0 = radius * System.Math.Cos(tan1);
			double ord0 = radius * System.Math.Sin(tan1);
			double abscLast = radius * System.Math.Cos(tan2);
			double ordLast = radius * System.Math.Sin(tan2);
			
			// Per-sector sides are drawn only when the side colour follows the fill colour, and
			// only for sectors starting below π. Only that half of the rim gets side bands.
			if (!uniformSideColor && (float) tan1 < System.Math.PI)
			{
				c.glEnable(3);
				c.glColor(srgbColor);
				if (edgeColor != null)
					c.glPolygonMode(3);
				
				double abscure, ordure;
				double argum01, argum02;
				int w;
				if (direction != 0)
				{
					c.glBegin(2);
					argum01 = abscLast;
					argum02 = ordLast;
					
					// First band
					for (w = spMid; w < spStop; w++)
					{
						abscure = xVertices[w];
						ordure = zVertices[w];
						
						c.glVertex(argum01, top, argum02);
						c.glVertex(argum01, bottom, argum02);
						c.glVertex(abscure, bottom, ordure);
						c.glVertex(abscure, top, ordure);
						c.glNormal(argum01 + abscure, 0f, argum02 + ordure);
						c.glBound();
						
						argum01 = abscure;
						argum02 = ordure;
					}
					
					c.glEnd();
				}
				else
				{
					w = spMid;
					argum01 = abscLast;
					argum02 = ordLast;
				}
				
				// Second band
				// Calculate true suplementary angle
				double dLambda = System.Math.PI / (numsect + 1);
				float pr = srgbColor.getRed() / 255.0f;
				float pg = srgbColor.getGreen() / 255.0f;
				float pb = srgbColor.getBlue() / 255.0f; 
				float dr = (float) specularComponent * (1f - pr);
				float dg = (float) specularComponent * (1f - pg);
				float db = (float) specularComponent * (1f - pb);
				double adLambda = dLambda;
				if ((float) tan2 < specularMax)
				{
					int spStartMax = (int) ((specularMax - tan2) / specularIncr);
					adLambda = adLambda + spStartMax * dLambda;
				}
				while (w < end1)
				{
					abscure = xVertices[w];
					ordure = zVertices[w];
					
					float argum3s = (float) System.Math.Sin(adLambda);
					float scFacT = (float) (argum3s * argum3s);
					scFacT = (float) System.Math.Min(1.0f, scFacT);
					scFacT = (float) System.Math.Max(0.0f, scFacT);
					// Brightens toward white by specularComponent times sin(phase). With a red of
					// 0.4 and specularComponent 0.5, the peak red is 0.4 + 0.3 = 0.7. The float
					// Color constructor rejects components outside 0..1, so specularComponent has
					// to stay within 0..1.
					c.glColor(new java.awt.Color(pr + dr * argum3s, pg + dg * argum3s, pb + db * argum3s));
					
					c.glBegin(2);
					c.glVertex(argum01, top, argum02);
					c.glVertex(argum01, bottom, argum02);
					c.glVertex(abscure, bottom, ordure);
					c.glVertex(abscure, top, ordure);
					c.glNormal(argum01 + abscure, 0f, argum02 + ordure);
					c.glEnd();
					
					argum01 = abscure;
					argum02 = ordure;
					adLambda = adLambda + dLambda;
					
					w++;
				}
				// Third band
				if (w < end2)
					c.glColor(srgbColor);
				// Third band: plain fill colour from the band's end down to the sector's start
				// angle.
				c.glBegin(2);
				while (w < end2)
				{
					abscure = xVertices[w];
					ordure = zVertices[w];
					
					c.glVertex(argum01, top, argum02);
					c.glVertex(argum01, bottom, argum02);
					c.glVertex(abscure, bottom, ordure);
					c.glVertex(abscure, top, ordure);
					c.glNormal(argum01 + abscure, 0f, argum02 + ordure);
					c.glBound();
					
					argum01 = abscure;
					argum02 = ordure;
					
					w++;
				}
				
				// Closes the side at the exact start angle rather than at the nearest vertex.
				abscure = absc0;
				ordure = ord0;
				
				c.glVertex(argum01, top, argum02);
				c.glVertex(argum01, bottom, argum02);
				c.glVertex(abscure, bottom, ordure);
				c.glVertex(abscure, top, ordure);
				c.glNormal(argum01 + abscure, 0f, argum02 + ordure);
				c.glEnd();
				
				// Turn off filling polygons
				c.glDisable(3);
				if (edgeColor != null)
					c.glPolygonMode(4);
			}
			
			//drawing upper polygon
			c.glDisable(3);
			c.glColor(srgbColor);
			// A top face spanning more than half a turn is split at tan1 + π into two fans. Each
			// fan covers at most π, so each stays convex. A full circle is excluded and drawn as a
			// single rim polygon below.
			if ((float) (tan2 - tan1) > System.Math.PI && (float) (tan2 - tan1) != TWOPI)
			{
				c.glPolygonMode(3);
				double st = tan1 + System.Math.PI;
				int stepns = (int) ((TWOPI - st) / incAngle);
				double sfst = radius * System.Math.Cos(st);
				double sfsr = radius * System.Math.Sin(st);
				c.glBegin(2);
				c.glNormal(0, 1, 0);
				c.glVertex(0, top, 0);
				c.glVertex(abscLast, top, ordLast);
				for (int b = spMid; b < stepns; b++)
					c.glVertex(xVertices[b], top, zVertices[b]);
				c.glVertex(sfst, top, sfsr);
				c.glEnd();
				c.glBegin(2);
				c.glNormal(0, 1, 0);
				c.glVertex(0, top, 0);
				c.glVertex(sfst, top, sfsr);
				for (int b = stepns; b < end2; b++)
					c.glVertex(xVertices[b], top, zVertices[b]);
				c.glVertex(absc0, top, ord0);
				c.glEnd();
				if (edgeColor != null)
				{
					c.glColor(edgeColor);
					c.glBegin(1);
					c.glVertex(0, top, 0);
					c.glVertex(abscLast, top, ordLast);
					for (int b = spMid; b < end2; b++)
						c.glVertex(xVertices[b], top, zVertices[b]);
					c.glVertex(absc0, top, ord0);
					c.glEnd();
					c.glPolygonMode(4);
				}
			}
			else
			{
				if (edgeColor != null)
					c.glPolygonMode(4);
				c.glBegin(2);
				c.glNormal(0, 1, 0);
				// The centre is a corner only below half a turn. At exactly π it would lie on the
				// chord, and for a full circle the rim alone outlines the disc.
				if ((float) (tan2 - tan1) < System.Math.PI)
					c.glVertex(0, top, 0);
				c.glVertex(abscLast, top, ordLast);
				for (int b = spMid; b < end2; b++)
					c.glVertex(xVertices[b], top, zVertices[b]);
				
				c.glVertex(absc0, top, ord0);
				c.glEnd();
			}
		}
		
		/// <summary> Parses clicked response data to the response legend.  Called by the processSelect method.  </summary>
		/// <param name="strarr1">Array of four strings: Legend value of picked element, Second response variable, Remainder seg, and Replicate or BY variable(opt).</param>
		/// <param name="strarr2">Names of response variables. Also third element is AGGREGATE count variable name if it exists. </param>
		/// <param name="strarr3">Locale format of response variables.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  parseProbeInfo(System.String[] strarr1, System.String[] strarr2, System.String[] strarr3)
		{
			// strarr1 must hold the seven keyWords entries pushed in addObservations. Entry 6 is
			// the share of the turn and is shown in parentheses after the weight.
			if (sectorLabel != null)
			{
				strarr2[0] = sectorLabel;
				// The Others label is shown as is, because the category formatter does not know
				// it.
				if (collator.compare(strarr1[0], otherString) == 0)
					strarr3[0] = strarr1[0];
				else
				{
					strarr3[0] = dataUser.format(sectorVariable, strarr1[0]);
				}
			}
			
			if (weightLabel != null)
			{
				strarr2[1] = weightLabel;
				if (strarr1[6] != null)
					strarr3[1] = dataUser.format(weightVariable, strarr1[1]) + " (" + strarr1[6] + ")";
				else
					strarr3[1] = dataUser.format(weightVariable, strarr1[1]);
			}
			
			clickedSector = strarr1[0];
			clickedWeight = strarr1[1];
		}
		
		/// <summary> Adds weight legend to the display.
		/// </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If the legend dimensions are too small.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  addPolarLegends(Channel c)
		{
			// Weight labels are placed around the rim. polarValues serves as both the raw and the
			// formatted values.
			if (!weightLegendStyle.getVisible())
				return ;
			
			int numSlices = idValues.Length;
			float[] percentWeightValues = new float[numSlices];
			for (int i = 0; i < numSlices; i++)
				percentWeightValues[i] = 0.0f;
			polarLegend = new PolarLegend(weightMapper, weightValues, percentWeightValues);
			polarLegend.intervals = numSlices;
			polarLegend.radius = radius;
			polarLegend.height = pieHeight * radius;
			polarLegend.values = polarValues;
			polarLegend.formattedValues = polarValues;
			polarLegend.valueStyle = weightLegendStyle.valueStyle;
			polarLegend.geomColor = weightLegendStyle.valueStyle.getColor();
			polarLegend.addLegend(c, true, true, false);
			xMinLegendSize = xMinLegendSize + polarLegend.hLegendOffset;
			xMaxLegendSize = xMaxLegendSize + polarLegend.hLegendOffset;
			// 1.25 is 1 / 0.8, the inverse of the oblique squash, so the vertical offsets are
			// measured in unsquashed units.
			if (depth == 1)
			{
				yMinLegendSize = (float) (yMinLegendSize + 1.25 * polarLegend.vLegendOffset);
				yMaxLegendSize = (float) (yMaxLegendSize + 1.25 * polarLegend.vLegendOffset);
			}
			else
			{
				yMinLegendSize = yMinLegendSize + polarLegend.vLegendOffset;
				yMaxLegendSize = yMaxLegendSize + polarLegend.vLegendOffset;
			}
		}
		
		/// <summary> Scale the text widgets of this Pie to fit the display size of the chart.  All widgets on the chart's legends, like labels,
		/// values, sizes, resize accordingly with variations in the chart size. </summary>
		/// <param name="c">The graphics channel.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  scaleText(Channel c)
		{
			base.scaleText(c);
			TextStyle ts;
			
			//size the categorical discrete legend
			ts = sectorLegendStyle.getLabelStyle();
			// Scaled size is size plus range times scaleFactor; 10 + 4 × 0.5 gives 12.
			if (ts.isScalable())
				ts.curSize = (ts.getSize() + ts.getSizeRange() * scaleFactor);
			ts = sectorLegendStyle.getValueStyle();
			if (ts.isScalable())
				ts.curSize = (ts.getSize() + ts.getSizeRange() * scaleFactor);
			
			//size the response legend
			ts = weightLegendStyle.getLabelStyle();
			if (ts.isScalable())
				ts.curSize = (ts.getSize() + ts.getSizeRange() * scaleFactor);
			ts = weightLegendStyle.getValueStyle();
			if (ts.isScalable())
				ts.curSize = (ts.getSize() + ts.getSizeRange() * scaleFactor);
		}
		
		/// <summary>  Create a Pie instance. </summary>
		/// <param name="str">Name of the instance. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public Pie(System.String str):base(str)
		{
			// Resets every option to its default. The sector legend starts at the bottom position.
			pieHeight = 0.25;
			uniformSideColor = true;
			maxSlices = 8;
			build_done = false;
			sectorVariable = new IndependentVariable();
			sectorLegendStyle = new DiscreteColorLegendStyle();
			sectorLegendStyle.position = DiscreteColorLegendStyle.GLOB_BOTTOM;
			mapColors = DiscreteColorMapper.getMappedColors(sectorLegendStyle.getColorScheme());
			weightVariable = new DependentVariable();
			weightLegendStyle = new PolarLegendStyle();
			clockwise = true;
			otherMode = OTHER_MODE_TRUE;
			build_done = false;
			specularMax = 1.2217304763960306;
			specularMin = 0.8726646259971648;
			sideColor = new java.awt.Color[]{java.awt.Color.green, new java.awt.Color(0.4f, 0.5f, 0.6f)};
			specularComponent = 0.0;
			weightLabelType = LABEL_WEIGHT_ONLY;
		}
		
		/// <summary> Compute the response values, the frequency of each response value, and the total response value. When the OTHER mode is on
		/// all categories with cumulative values smaller than the total response value of the data set over the possible number of levels
		/// are lumped together in a category called OTHER. </summary>
		/// <param name="c">Graphics Channel object.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private void  computeValues(Channel c)
		{
			// Fills idValues, formattedIds, polarValues, weightString and weightValues for the
			// slices in drawing order. It relies on initializeMappers having already set index,
			// collator, otherString and totalWeight.
			int computeOption = weightVariable.getStatistic();
			
			// For these statistic codes the weight is treated as a percentage. It is shown as a
			// truncated integer with a percent sign, and the fraction label keyWords[6] is not
			// added in addObservations.
			bool usePercent = computeOption == DependentVariable.PERCENTAGE_FREQ_STATISTIC || computeOption == DependentVariable.CUMULATIVE_PERCENTAGE_FREQ_STATISTIC || computeOption == DependentVariable.PERCENTAGE_SUM_STATISTIC || computeOption == DependentVariable.CUMULATIVE_PERCENTAGE_SUM_STATISTIC;
			
			int numOfObs = data.getRowCount();
			// This test must match the same test in initializeMappers and addObservations.
			// Changing otherMode or maxSlices between those calls misaligns index, the mappers and
			// the arrays sized here.
			bool pctMode = otherMode == OTHER_MODE_TRUE && numOfObs > maxSlices;
			
			int numSlices = ((!pctMode)?numOfObs:System.Math.Min(numOfObs, maxSlices));
			// Reverses only the first numSlices entries of index. In other mode this moves the
			// slot that becomes Others from the end to position 0, which is why the Others
			// handling below uses slot 0 when counterclockwise.
			if (!clockwise)
			{
				int loopLength = numSlices / 2;
				for (int k = 0; k < loopLength; k++)
				{
					int l = index[k];
					index[k] = index[numSlices - 1 - k];
					index[numSlices - 1 - k] = l;
				}
			}
			
			weightString = new System.String[numSlices];
			float weightSum = 0;
		    
			idValues = new System.String[numSlices];
			formattedIds = new System.String[numSlices];
			polarValues = new System.String[numSlices];
			// Has one more entry than there are slices. Entry 0 is the start angle and entry i + 1
			// is the angular width of slice i.
			weightValues = new float[numSlices + 1];
			
			// Zero was added to weightMapper in initializeMappers, so its mapped value is the
			// angle where the first sector starts.
			float totalValues = (float) weightMapper.getMappedValue("0");
			float v = totalValues;
			weightValues[0] = v;
			
			int maxLen = sectorLegendStyle.valueStyle.getMaxChars();
			
			java.text.NumberFormat nf = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
			nf.setGroupingUsed(false);
			
			for (int i = 0; i < numSlices; i++)
			{
				data.setRow(index[i]);
				if (isNoneVariable(sectorVariable))
					idValues[i] = System.Convert.ToString(i);
				else
					idValues[i] = data.getString(sectorVariable);
				// The Others label is never passed through the category formatter. Any category
				// that collates equal to it is left unformatted as well and falls back to its raw
				// value.
				if (collator.compare(idValues[i], otherString) != 0)
					formattedIds[i] = dataUser.format(sectorVariable, idValues[i]);
				if (formattedIds[i] == null)
					formattedIds[i] = idValues[i];
				
				weightString[i] = data.getString(weightVariable).Trim();
				System.String str;
				
				if (usePercent)
				{
					// The cast truncates toward zero, so "12.7" becomes 12 and the label reads
					// "12%".
					int roundNum = (int) FloatData.valueOf(weightString[i]);
					weightString[i] = (System.Convert.ToString(roundNum)).Trim();
					str = weightString[i] + '%';
				}
				else
					str = dataUser.format(weightVariable, weightString[i]).Trim();
				
				switch (weightLabelType)
				{
					
					case LABEL_WEIGHT_ONLY:
					default:  polarValues[i] = str;
						break;
					
					case LABEL_SECTOR_ONLY:  
						// The label is clipped to the value style's maxChars. With maxChars 5,
						// "Northeast" becomes "North".
						polarValues[i] = formattedIds[i].Trim().Substring(0, (Math.Min(maxLen, formattedIds[i].Trim().Length)) - (0));
						break;
					
					case LABEL_WEIGHT_SECTOR: 
						System.String secLevel = formattedIds[i].Trim().Substring(0, (Math.Min(maxLen, formattedIds[i].Trim().Length)) - (0));
						polarValues[i] = secLevel + " (" + str + ")";
						break;
					}
				
				weightValues[i + 1] = (float) (weightMapper.getMappedValue(weightString[i]) - weightValues[0]);
				totalValues = totalValues + weightValues[i + 1];
				// This is the raw sum, including negative weights. It feeds the all-zero check and
				// the Others weight.
				weightSum = weightSum + FloatData.valueOf(weightString[i]);
			}
			// If the weights sum to zero there is nothing to size the sectors with, so rendering
			// stops with an exception.
			if (weightSum == 0)
			{
				// The list being recorded on the channel is closed before the exception leaves
				// this method.
				c.glEndList();
				System.String msg;
				try
				{
					msg = RB.getStringResource("Visualization.missingColumn.ex.txt");
				}
				catch (java.util.MissingResourceException)
				{
					msg = "The values of an entire column are missing.";
				}
				throw new VisualizationException(msg);
			}
			// numSlices equals maxSlices here. One extra row was read above so that the last slot,
			// or the first slot when counterclockwise, can be overwritten with Others.
			if (pctMode)
			{
				if (clockwise)
				{
					idValues[numSlices - 1] = otherString;
					formattedIds[numSlices - 1] = idValues[numSlices - 1];
					// The data row is still the last one read by the loop above, index[numSlices -
					// 1]. That row's slot is being replaced by Others, so its weight is removed
					// and weightSum then covers only the slices that keep their own category.
					weightSum = weightSum - FloatData.valueOf(data.getString(weightVariable));
					
					// Others receives everything not shown separately. For example, with maxSlices
					// 8, totalWeight 100 and the first seven slices summing to 80, otherWeight is
					// 20. totalWeight counts only non-negative weights, so negative rows never
					// reach Others.
					double otherWeight = totalWeight - weightSum;
					System.String st;
					if (usePercent)
					{
						st = DoubleData.toString(otherWeight);
						int roundNum = (int) FloatData.valueOf(st);
						weightString[numSlices - 1] = (System.Convert.ToString(roundNum)).Trim();
						st = weightString[numSlices - 1] + '%';
					}
					else
					{
						weightString[numSlices - 1] = (nf.format(otherWeight)).Trim();
						st = dataUser.format(weightVariable, nf.format(otherWeight)).Trim();
					}
					
					switch (weightLabelType)
					{
						
						case LABEL_WEIGHT_ONLY:
						default:  polarValues[numSlices - 1] = st;
							break;
						
						case LABEL_SECTOR_ONLY:  
							polarValues[numSlices - 1] = otherString;
							break;
						
						case LABEL_WEIGHT_SECTOR: 
							polarValues[numSlices - 1] = otherString + " (" + st + ")";
							break;
						}
					
					// totalValues equals the start angle plus every slice angle, so TWOPI + start
					// - totalValues is the part of the circle still uncovered. Adding it to the
					// last slot makes Others fill the rest of the turn. For example, if the seven
					// named slices span 5.0 rad, Others ends up at 2π - 5.0 ≈ 1.283 rad.
					weightValues[numSlices] = weightValues[numSlices] + ((float) (TWOPI + weightValues[0]) - totalValues);
				}
				else
				{
					idValues[0] = otherString;
					formattedIds[0] = idValues[0];
					// In counterclockwise order the Others slot is slot 0, but the loop left the
					// row at index[numSlices - 1]. The row is therefore moved back to index[0]
					// before its weight is subtracted.
					data.setRow(index[0]);
					weightSum = weightSum - FloatData.valueOf(data.getString(weightVariable));
					
					double otherWeight = totalWeight - weightSum;
					System.String st;
					if (usePercent)
					{
						st = DoubleData.toString(otherWeight);
						int roundNum = (int) FloatData.valueOf(st);
						weightString[0] = (System.Convert.ToString(roundNum)).Trim();
						st = weightString[0] + '%';
					}
					else
					{
						weightString[0] = (nf.format(otherWeight)).Trim();
						st = dataUser.format(weightVariable, weightString[0]).Trim();
					}
					
					switch (weightLabelType)
					{
						
						case LABEL_WEIGHT_ONLY:
						default:  polarValues[0] = st;
							break;
						
						case LABEL_SECTOR_ONLY:  
							polarValues[0] = otherString;
							break;
						
						case LABEL_WEIGHT_SECTOR: 
							polarValues[0] = otherString + " (" + st + ")";
							break;
						}
					
					// Same closure as the clockwise case, applied to slot 1, which holds slot 0's
					// angle.
					weightValues[1] = weightValues[1] + ((float) (TWOPI + weightValues[0]) - totalValues);
				}
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  addColorLegends(Channel c)
		{
			System.Boolean hasSector = (sectorLegendStyle.getVisible());
			if (((sectorLegendStyle.position != DiscreteColorLegendStyle.GLOB_NONE) && hasSector) == true)
				addSectorLegends(c);
			else
				sectorLegendScroll = false;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void  initializeChannel(Channel c)
		{
			// The view is set only once geometry exists and the visualization is valid.
			base.initializeChannel(c);
			if (!build_done || !validVisualization)
				return ;
			c.gluLookAt(0, 0, 0, 0.000001f, 0, - 90, 0);
			resetLights(c);
		}
		
		/// <summary> Process the region-based legend(continuous or discrete) to see whether the mouse location(x) is in the legend region, part of it is
		/// in the given region/situation, so if in the region return true, otherwise false, if not supported return false
		/// </summary>
		/// <param name="i1">MouseEvent location X.</param>
		/// <param name="i2">MouseEvent location Y.</param>
		/// <returns> <code>true</code> if the region is picked, <code>false</code> otherwise. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override System.Boolean isRegionPicked(int i1, int i2)
		{
			// sectorLegendScroll is false whenever sectorLegendBox is null, so the short-circuit
			// keeps contains from being called on null.
			if (sectorLegendScroll && sectorLegendBox.contains(i1, i2))
				return true;
			else
				return false;
		}
		
		/// <summary> Return the sectorLegendStyle object.  The default is Discrete Color Legend Style </summary>
		/// <returns> Discrete Color Legend Style </returns>
		public virtual DiscreteColorLegendStyle getSectorLegendStyle()
		{
			return sectorLegendStyle;
		}
		
		/// <summary> Set the sector Legend Style and recompute the color scheme, add the sector legend. </summary>
		/// <param name="dcls">New Discrete Color Legend Style object that represents the settings for the sector legend. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual void  setSectorLegendStyle(DiscreteColorLegendStyle dcls)
		{
			sectorLegendStyle = dcls;
			
			// Color scheme modified
			if (defaultColors)
				mapColors = DiscreteColorMapper.getMappedColors(dcls.getColorScheme());
		}
		
		/// <summary> Get the response legend style object.  The default is pie legend style.</summary>
		/// <returns> Polar legend style. </returns>
		public virtual PolarLegendStyle getWeightLegendStyle()
		{
			return weightLegendStyle;
		}
		
		/// <summary> Set the response legend style. </summary>
		/// <param name="pls">Polar legend style. </param>
		public virtual void  setWeightLegendStyle(PolarLegendStyle pls)
		{
			weightLegendStyle = pls;
		}
		
		/// <summary> Returns the pie height expressed as a proportion of its diameter. </summary>
		/// <returns> Pie height expressed as a proportion of its diameter. </returns>
		public virtual double getPieHeight()
		{
			return pieHeight;
		}
		
		/// <summary> Set the pie height expressed as a proportion of its diameter. </summary>
		/// <param name="d">Pie height expressed as a proportion of its diameter.  The valid range is from 0.01 to 1. </param>
		public virtual void  setPieHeight(double d)
		{
			pieHeight = d;
		}
		
		/// <summary> Set the side color exponent to be used for pie sides. </summary>
		/// <param name="d">Value for the side color exponent.</param>
		public virtual void  setSideColorExponent(double d)
		{
			// This value sets the side brightening strength, specularComponent; keep it within
			// 0..1.
			specularComponent = d;
		}
		
		/// <summary> Create/retrieve the data model to be used to create the visual product. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  processDataModel()
		{
			DataModelProcessor dmp = new DataModelProcessor(dataUser);
			IndependentVariable[] independents = new IndependentVariable[]{sectorVariable};
			DependentVariable[] dependents = new DependentVariable[]{weightVariable};
			dmp.showStatistic = showStatistic;
			dmp.missingRetained = missingRetained;
			dmp.missingSymbol = missingSymbol;
			data = dmp.process(independents, dependents);
			resetResponseVariable(weightVariable);
			// After this, sectorLabel and weightLabel are never null or empty, because they
			// default to "Sector" and "Weight".
			sectorLabel = data.getLabel(sectorVariable);
			if (sectorLabel == null || sectorLabel.Equals(""))
				sectorLabel = "Sector";
			weightLabel = data.getLabel(weightVariable);
			if (weightLabel == null || weightLabel.Equals(""))
				weightLabel = "Weight";
		}
		
		/// <summary> Add the color legend labels to the display. This is done after the visualization has been rendered 
		/// in order to get a more realistic (scrollable) look to the live scrollable legend.
		/// </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If an error occurs while adding the color legend labels.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  addColorLegendLabels(Channel c)
		{
			if (sectorLegend != null)
				sectorLegend.addLabelsBox(c);
		}
		
		/// <summary> Set the uniformSideColor flag to <code>false</code> if the colors at the sides of the pie are to be inferred from
		/// the fill color. </summary>
		/// <param name="b">A flag that denotes whether the colors at the sides of the pie are to be inferred from the fill color (pass in 
		/// <code>true</code>) or whether the sides are to have a uniform color (pass in <code>false</code>).
		/// </param>
		public virtual void  setSideColor(bool b)
		{
			// The stored flag is the inverse of the argument; isSideColor inverts it back.
			uniformSideColor = !b;
		}
		
		/// <summary> Get the color designated for the pie sides when the pie is specified to have a uniform 
		/// color for its sides. </summary>
		/// <returns> The color designated for the pie sides when the pie is specified to have a uniform 
		/// color for its sides.
		/// </returns>
		public virtual java.awt.Color getSideColor()
		{
			return sideColor[0];
		}
		
		/// <summary> Set the color of the pie sides to be a color that is designated by the user. </summary>
		/// <param name="c">The color of the pie sides.</param>
		public virtual void  setSideColor(java.awt.Color c)
		{
			// Only the first entry of sideColor is used for drawing.
			sideColor[0] = c;
		}
		
		/// <summary> Set the components that are used to draw the pie sides. </summary>
		/// <param name="c">The color of the pie sides.</param>
		/// <param name="d">The value for the side color exponent.</param>
		public virtual void  setSideColor(java.awt.Color c, double d)
		{
			sideColor[0] = c;
			specularComponent = d;
		}
		
		/// <summary> Check to see if the category and response variables satisfy variable requirment of each different which extends from Pie. </summary>
		/// <param name="b">Variable used to determine whether the response variables of the PlotWrapper is to become the response variables of the
		/// pie (pass in <code>true</code>) or whether the response variables of the Pie that were set by the user manually are to 
		/// become its response variables (pass in <code>false</code>).</param>
		/// <returns> True if the category and response variables satisfy variable requirement, representing a valid pie. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public override System.Boolean validVariables(System.Boolean b)
		{
			if (!dataUser.findIndex(sectorVariable, b) || !dataUser.findIndex(weightVariable, b))
				return false;
			return true;
		}
		
		/// <summary> Determine whether slices should be sorted clockwise in relation to the direction in which the observations are read from the data
		/// set or counterclockwise relative to the direction in which the observations are read from the data set.
		/// </summary>
		/// <returns> <code>true</code> if the sectors are to be sorted in the clockwise direction, <code>false</code> if the sectors
		/// are to be sorted in the counterclockwise direction.
		/// </returns>
		public virtual bool getClockwise()
		{
			return clockwise;
		}
		
		/// <summary> Set the clockwise property of the sector labels.  If set to <code>true</code>, the labels are read from the data set in the
		/// clockwise direction and if <code>false</code> the labels are read from the data set in the counterclockwise direction.
		/// </summary>
		/// <param name="b">A flag that determines the way in which the sector lables are sorted in relation to the way in which the observations
		/// are read from the data set.  If <code>true</code>, the labels will be sorted clockwise and if <code>false</code>, the labels
		/// will be sorted counterclockwise.
		/// </param>
		public virtual void  setClockwise(bool b)
		{
			clockwise = b;
		}
		
		/// <summary> Validate the response and category variables to be used (using automatic variable selection if so indicated).
		/// For variables selected through autoselect, alert the user to those selections.
		/// </summary>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException"> Typically, this exception is thrown if the observation subset to be 
		/// processed is not defined by the variables that were specified.
		/// </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  validateVariables()
		{
			// The weight variable is chosen first with true and the category variable second with
			// false. A missing category variable is an error.
			int fv = 1;
			data.resetReferences();
			data.chooseVariable(weightVariable, fv == 1);
			data.chooseVariable(sectorVariable, fv != 1);
			if (isNoneVariable(sectorVariable))
			{
				System.String msg;
				try
				{
					msg = RB.getStringResource("Visualization.categoryVariable.ex.txt");
				}
				catch (java.util.MissingResourceException)
				{
					msg = "Missing category variable.";
				}
				throw new VisualizationException(msg);
			}
			// Set up variable for preprocess
			defaultResponseVariable(sectorVariable, weightVariable);
		}
		
		/// <summary> Set the boundary box for the sector legend. This sets the boundary box for both the labels and the body of the
		/// legend.
		/// 
		/// </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If an error occurs while parsing the color legend boundary boxes.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  setLegendBoundingBoxes(Channel c)
		{
			System.Boolean hasSector = (sectorLegendStyle.getVisible());
			if (((sectorLegendStyle.position != DiscreteColorLegendStyle.GLOB_NONE) && hasSector) == true)
				sectorLegendBox = sectorLegend.getBoundingBox(c, true);
			else
				sectorLegendBox = null;
		}
		
		/// <summary> Initialize mappers and compute the frequencies. When there are more categories than the maximum number of categories that are to
		/// be processed and the OTHER mode is on, the categories with cumulative values smaller than the total value of the data divided
		/// by the maximum number of levels to be processed are lumped together in an OTHER category.
		/// </summary>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If an error occurs while initializing the mappers.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  initializeMappers()
		{
			// Must run before computeValues: it sets otherString, collator, index and totalWeight,
			// and the values added to both mappers.
			otherString = "Others";
			collator = java.text.Collator.getInstance();
			totalWeight = 0;
			// Zero and, at the end, totalWeight are added to weightMapper, so they define the
			// range of weights it maps onto the turn.
			weightMapper.addValue("0");
			
			int numOfObs = data.getRowCount();
			index = new int[numOfObs];
			for (int i = 0; i < numOfObs; i++)
				index[i] = i;
		    
			bool pctMode = otherMode == OTHER_MODE_TRUE && numOfObs > maxSlices;
			if (pctMode)
				indexSort(weightVariable);
			
			for (int i = 0; i < numOfObs; i++)
			{
				data.setRow(i);
				float currentData = FloatData.valueOf(data.getString(weightVariable));
				if (currentData >= 0)
					totalWeight = totalWeight + currentData;
			}
			
			// In other mode only the largest maxSlices - 1 categories get colours of their own;
			// the rest share the Others colour.
			int endIndex = ((!pctMode)?numOfObs:maxSlices - 1);
			for (int i2 = 0; i2 < endIndex; i2++)
			{
				data.setRow(index[i2]);
				System.String temp = data.getString(sectorVariable);
				sectorMapper.addValue(temp);
			}

			// For sorted categories, index is rebuilt so that each category's mapped position
			// holds its row. Every row must carry a distinct category; otherwise a later row takes
			// the slot and the earlier row is not drawn.
			if (!pctMode && sectorVariable.sort != IndependentVariable.NONE_SORT)
			{
				for (int r = 0; r < numOfObs; r++)
				{
					data.setRow(r);
					int i3 = (int) sectorMapper.getMappedValue(data.getString(sectorVariable));
					index[i3] = r;
				}
			}
			else if (pctMode)
				sectorMapper.addValue(otherString);
			
			weightMapper.addValue(DoubleData.toString(totalWeight));
		}
		
		/// <summary> Get the thumb size of the scrollable legend.</summary>
		/// <returns> Thumb Size. </returns>
		protected internal override float getScrollableThumb()
		{
			return sectorLegend.thumb;
		}
		
		/// <summary> Returns the maximum number of sectors permissible in a pie.</summary>
		/// <returns> the maximum number of sectors permissible in a pie.</returns>
		public virtual int getMaximumSlices()
		{
			return maxSlices;
		}
		
		/// <summary> Set the maximum number of sectors permissible in a pie.</summary>
		/// <param name="i">the maximum number of sectors permissible in a pie.</param>
		public virtual void  setMaximumSlices(int i)
		{
			maxSlices = i;
		}
		
		/// <summary> Add the data to the graphics channel.</summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If an error was encountered when adding observations for one category.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  addObservations(Channel c)
		{
			// Builds the pie geometry. Legend pixel sizes are estimated first because they fix
			// xSizePixels and ySizePixels, and incAngle and the vertex layout depend on those.
			java.text.NumberFormat percForm = java.text.NumberFormat.getPercentInstance(java.util.Locale.getDefault());
			int computeOption = weightVariable.getStatistic();
			bool usePercent = computeOption == DependentVariable.PERCENTAGE_FREQ_STATISTIC || computeOption == DependentVariable.CUMULATIVE_PERCENTAGE_FREQ_STATISTIC || computeOption == DependentVariable.PERCENTAGE_SUM_STATISTIC || computeOption == DependentVariable.CUMULATIVE_PERCENTAGE_SUM_STATISTIC;
			estimateLegendPixelSize(c);
			int baseIncs = 144;
			int resUnitDiv = System.Math.Min(xSizePixels, ySizePixels) / (int) System.Math.Pow(4, resolution);
			int withResIncs = System.Math.Max(baseIncs, resUnitDiv);
			// The angular step gives at least 144 steps per turn. With a 600 by 400 plot and
			// resolution 0 there are 400 steps (about 0.0157 rad each). With resolution 1, 400 / 4
			// = 100 is raised to 144 (about 0.0436 rad).
			incAngle = (2 * System.Math.PI / withResIncs);
			int numOfObs = data.getRowCount();
			bool pctMode = otherMode == OTHER_MODE_TRUE && numOfObs > maxSlices;
			int numSlices = ((!pctMode)?numOfObs:System.Math.Min(numOfObs, maxSlices));
			// The radius is fixed at 5 object units. Legend, title and projection sizes are all
			// laid out relative to this.
			xSize = 5.0f;
			radius = xSize;
			ySize = zSize = xSize;
			double zSurface = pieHeight * radius;
			
			if (depth == 1)
			{
				// The oblique view squashes y and z by 0.8. The same factor appears in the sector
				// centres, addLegends, addPolarLegends (as 1.25 = 1 / 0.8), setProjection and
				// addTitle, and must stay consistent.
				ySize = (float) (ySize * 0.8);
				zSize = (float) (zSize * 0.8);
				zSurface = zSurface * 0.8;
				c.glPushMatrix();
				c.glScale(1f, 0.8, 0.8);
			}
			
			createVertices();
		    
			if (uniformSideColor)
				drawSides(c);
			
			float th1;
			// Sector angles are accumulated from the start angle, so each sector begins where the
			// previous one ended.
			float th2 = th1 = weightValues[0];
			int startID = 0;
			int endingID = numSlices;
			System.String[] keyWords = new System.String[7];
			int i;
			
			// First slice
			if (!clockwise && pctMode)
			{
				// In counterclockwise other mode, Others sits in slot 0 after the reversal in
				// computeValues and is drawn here ahead of the loop.
				i = 0;
				keyWords[0] = idValues[i];
				keyWords[1] = weightString[i];
				th1 = th1 + weightValues[i + 1];
				
				double centX = System.Math.Cos((float) (th2 + th1) / 2.0f) * radius * 0.5;
				double centZ = System.Math.Sin((float) (th2 + th1) / 2.0f) * radius * 0.5;
				if (depth == 1)
				{
					centZ = centZ * 0.8;
				}
				
				// Push a generalized name on the stack for each sector in pie chart in order to deal with live scrolling of legend
				keyWords[2] = CENTERTAG;
				// keyWords layout: 0 is the category, 1 the raw weight, 2 the centre tag, 3 to 5
				// the sector centre (half radius, mid-angle, top surface height) and 6 the share
				// of the full turn. parseProbeInfo reads entries 0, 1 and 6 back.
				keyWords[3] = DoubleData.toString(centX);
				keyWords[4] = DoubleData.toString(zSurface);
				keyWords[5] = DoubleData.toString(centZ);
				if (!usePercent)
					keyWords[6] = percForm.format(weightValues[i + 1] / (2 * System.Math.PI));
				c.glPushName(keyWords);
				
				java.awt.Color curSlice = sectorMapper.getMappedRGBColor(idValues[i]);
				sectorGeom(c, th2, th1, curSlice);
				c.glPopName();
				th2 = th1;
				startID = 1;
			}
			else if (pctMode)
			{
				// In clockwise other mode, the Others slot is last and is drawn by the block after
				// the loop.
				endingID = numSlices - 1;
			}
			
			// Turn on Lighting System
			resetLights(c);
			
			// Middle first sectors
			for (i = startID; i < endingID; i++)
			{
				// th1 advances by this slice's angular width; th2 holds the previous end.
				th1 = th1 + weightValues[i + 1];
				keyWords = new System.String[7];
				keyWords[0] = idValues[i];
				keyWords[1] = weightString[i];
				
				double centX = System.Math.Cos((float) (th2 + th1) / 2.0f) * radius / 2.0;
				double centZ = System.Math.Sin((float) (th2 + th1) / 2.0f) * radius / 2.0;
				if (depth == 1)
				{
					centZ = centZ * 0.8;
				}
				
				// Push a generalized name on the stack for each sector in pie chart in order to deal with live scrolling of legend
				keyWords[2] = CENTERTAG;
				keyWords[3] = DoubleData.toString(centX);
				keyWords[4] = DoubleData.toString(zSurface);
				keyWords[5] = DoubleData.toString(centZ);
				if (!usePercent)
					keyWords[6] = percForm.format(weightValues[i + 1] / (2 * System.Math.PI));
				c.glPushName(keyWords);
				
				java.awt.Color curSlice = sectorMapper.getMappedRGBColor(idValues[i]);
				sectorGeom(c, th2, th1, curSlice);
				c.glPopName();
				th2 = th1;
			}
			
			// Last sector
			if (numSlices != endingID)
			{
				i = endingID;
				keyWords = new System.String[7];
				keyWords[0] = idValues[i];
				keyWords[1] = weightString[i];
				th1 = th1 + weightValues[i + 1];
				
				double centX = System.Math.Cos((float) (th2 + th1) / 2.0f) * radius / 2.0;
				double centZ = System.Math.Sin((float) (th2 + th1) / 2.0f) * radius / 2.0;
				if (depth == 1)
				{
					centZ = centZ * 0.8;
				}
				
				// Push a generalized name on the stack for each sector in pie chart in order to deal with live scrolling of legend
				keyWords[2] = CENTERTAG;
				keyWords[3] = DoubleData.toString(centX);
				keyWords[4] = DoubleData.toString(zSurface);
				keyWords[5] = DoubleData.toString(centZ);
				if (!usePercent)
					keyWords[6] = percForm.format(weightValues[i + 1] / (2 * System.Math.PI));
				c.glPushName(keyWords);
				java.awt.Color curSlice = sectorMapper.getMappedRGBColor(idValues[i]);
				sectorGeom(c, th2, th1, curSlice);
				c.glPopName();
			}
			
			// Draw sec edges
			if (edgeColor != null)
			{
				// Outlines the bottom rim from just past π down to the padded closing point,
				// matching the half of the rim that gets sides.
				c.glColor(edgeColor);
				int arraySize = xVertices.Length;
				i = (int) (System.Math.PI / incAngle) + 1;
				c.glBegin(1);
				for (; i < arraySize; i++)
					c.glVertex(xVertices[i], 0, zVertices[i]);
				c.glEnd();
			}
			if (depth == 1)
				c.glPopMatrix();
			// Lets initializeChannel and addTitle use the built geometry.
			build_done = true;
		}
		
		/// <summary> Retrieve ChartElementData values filled by the processSelect method in a ChartElementData object.
		/// Only retreive these values when this Visualization is a GraphicsElement or ViewElement.
		/// </summary>
		/// <param name="strarr">Array of four strings: Legend value of picked element, Second response variable, Remainder seg, and Replicate or BY variable(opt).</param>
		/// <returns> chartElementData to load primary ChartElement in ChartEvent. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override ChartElementData parseChartElementData(System.String[] strarr)
		{
			System.String[] strarr2 = new System.String[strarr.Length];
			System.String[] strarr3 = new System.String[strarr.Length];
			
			this.parseProbeInfo(strarr, strarr2, strarr3);
			
			ChartElementData chartElementData = new ChartElementData();
			chartElementData.setCategoryValue(strarr3[0]);
			chartElementData.setCategoryVarName(data.getName(sectorVariable));
			
			chartElementData.setResponseValue(new java.lang.Double(strarr[1]));
			chartElementData.setResponseVarName(data.getName(weightVariable));
			return chartElementData;
		}
		
		/// <summary> Make the pie and its display small by the refresh.</summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <param name="g"> Graphics object.  Likely this will be the Graphics of the Chart canvas. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		
		public override void  showChart(Channel c, java.awt.Graphics g)
		{
			// Draws from the recorded lists. The legend box is cleared on the back buffer, the
			// scrollable legend list is replayed, and the box is copied to the front so only that
			// region is refreshed.
			if (c == null)
				return ;
			if (transparent)
				c.copyBuffer(2);
			else
				c.clearBGC();
			if (validVisualization)
			{
				c.glCallList(0 /* GL2_VIZ_BACK */);
				resetLights(c);
				c.glCallList(3 /* GL2_VIZ_OVERLAY */);
				if (sectorLegendBox != null)
				{
					c.glCallList(5 /* GL2_JAVACLIP_FRONT */);
					c.setBackbuffer(1 /* GL2_BACK */);
					if (transparent)
						c.copyBuffer(sectorLegendBox, 2);
					else
						c.clearBuffer(sectorLegendBox);
					c.glCallList(6 /* GL2_JAVACLIP_BACK */);
					c.setBackbuffer(0 /* GL2_FRONT */);
					c.copyBuffer(sectorLegendBox, 1 /* GL2_BACK */);
				}
			}
			c.glCallList(8 /* GL2_HLINIT_BACK*/);
			c.glCallList(2 /* GL2_VIZ_FRONT */);
			c.glCallList(7 /* GL2_HLS_FRONT */);
			c.glRefresh(g);
		}
		
		/// <summary> Update the pie specified by the user.  Recall all the information of the pie and construct a display list with
		/// system words to call. </summary>
		/// <param name="c">Graphic Channel object.</param>
		/// <param name="g">Graphics object that will become the underlying image canvas.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining | System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		
		public override void  drawChart(Channel c, java.awt.Graphics g)
		{
			// Replays the same lists onto g in the same order, without buffer copies or the list
			// replayed last in showChart.
			if (c == null)
				return ;
			g.setColor(backgroundColor);
			g.fillRect(0, 0, width, height);
			if (validVisualization)
			{
				c.glCallList(g, 0 /* GL2_VIZ_BACK */);
				c.glCallList(g, 3 /* GL2_VIZ_OVERLAY */);
				if (sectorLegendBox != null)
				{
					c.glCallList(g, 5 /* GL2_JAVACLIP_FRONT */);
					c.glCallList(g, 6 /* GL2_JAVACLIP_BACK */);
				}
			}
			c.glCallList(g, 8 /* GL2_HLINIT_BACK */);
			c.glCallList(g, 2 /* GL2_VIZ_FRONT */);
		}
		
		/// <summary> Produce a brighter pie sector color. The result will be a color that is slighter closer in bright 0-255 to white than the input color. </summary>
		/// <param name="c">The original color.</param>
		/// <param name="i">The number of steps to move closer to white.</param>
		/// <returns> The brighter color. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		private java.awt.Color getBrighter(java.awt.Color c, int i)
		{
			// A count of zero or less returns c unchanged.
			for (int k = 0; k < i; k++)
				c = c.brighter();
			return c;
		}
		
		/// <summary> Add the legend features. </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">If the visualization is improperly sized.</exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  addLegends(Channel c)
		{
			// Sets the viewport and stretches xSize or ySize to keep pixels square. For example,
			// 600 by 400 pixels with ySize 5 gives xSize 7.5.
			switch (depth)
			{
				
				case 0: 
					// box
					if (xSizePixels > ySizePixels)
						xSize = (ySize * xSizePixels) / ySizePixels;
					else
						ySize = (xSize * ySizePixels) / xSizePixels;
					c.glViewport(0, 0, xSizePixels, ySizePixels);
					c.glOrtho(- xSize, xSize, - ySize, ySize, - ySize, ySize);
					break;
				
				
				case 1: 
				default: 
					// oblique
					int oblht = (int) ((1.0 + pieHeight / 2.0) * ySizePixels * 1.25);
					if (xSizePixels > oblht)
						xSize = (ySize * xSizePixels) / ySizePixels;
					else
						ySize = (xSize * ySizePixels) / xSizePixels;
					c.glViewport(0, 0, xSizePixels, ySizePixels);
					c.glOblique(- xSize, xSize, - ySize, ySize, - ySize, ySize, 1.0, - 90.0);
					break;
				}
			
			c.glSelect2DFont(sectorLegendStyle.valueStyle.createFont());
			blankSpaceSize = (float) c.glGetTextHeight();
			
			if (title != null)
			{
				c.glSelect2DFont(titleStyle.createFont());
				yTitleSize = (float) ((float) c.glGetTextHeight() + blankSpaceSize);
			}
			
			xMinLegendSize = 0.0f;
			xMaxLegendSize = 0.0f;
			yMinLegendSize = 0.0f;
			
			// Room at the top for the title and one blank line; the polar legend adds to it.
			yMaxLegendSize = blankSpaceSize + yTitleSize;
			
			if (depth == 1)
			{
				c.glPushMatrix();
				c.glScale(1f, 0.8, 0.8);
			}
			
			addPolarLegends(c);
			
			if (depth == 1)
				c.glPopMatrix();
		}
		
		protected internal override void  setGeometryProjection(Channel c)
		{
		}
		
		/// <summary> Logic for scrolling legend. </summary>
		/// <param name="c">The Channel.</param>
		/// <param name="i1">Start mouse x-location.</param>
		/// <param name="i2">Start mouse y-location.</param>
		/// <param name="i3">Drop mouse x-location.</param>
		/// <param name="i4">Drop mouse y-location.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">Thrown when cannot scroll region </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  scrollRegion(Channel c, int i1, int i2, int i3, int i4)
		{
			// Drag distance as a fraction of the legend box. Dragging 30 px left on a 300 px wide
			// box gives 0.1.
			float i_moveChrt = (i1 - i3) / (float) sectorLegendBox.width;
			float j_moveChrt = (i2 - i4) / (float) sectorLegendBox.height;
			c.glDisable(3);
			// The scrolled legend is re-recorded into its own list so that showChart replays the
			// moved thumb.
			c.glNewList(6 /* GL2_JAVACLIP_BACK */, true);
			sectorLegend.moveThumb(c, i_moveChrt, j_moveChrt);
			c.glEndList();
			c.glEnable(3);
			c.setBackbuffer(1 /* GL2_BACK */);
			if (transparent)
				c.copyBuffer(sectorLegendBox, 2);
			else
				c.clearBuffer(sectorLegendBox);
			c.glCallList(6 /* GL2_JAVACLIP_BACK */);
			c.setBackbuffer(0 /* GL2_FRONT */);
			c.copyBuffer(sectorLegendBox, 1 /* GL2_BACK */);
			c.glRefresh(sectorLegendBox);
		}
		
		/// <summary> Get the response value selected in the display.
		/// If the user picks the sector, the response value that is associated with the sector is returned.
		/// </summary>
		/// <param name="b">Variable used to specify whether to return the clicked value in its formatted or unformatted form.
		/// If <code>true</code>, the clicked value is returned in its formatted form.  If <code>false</code>, the
		/// clicked value is returned in its non-formatted (raw) form.
		/// </param>
		/// <returns> The response value selected in the display.  Return null if the clicked object does not exist. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual System.String getClickedWeight(bool b)
		{
			if (b && clickedWeight != null)
				return dataUser.format(weightVariable, clickedWeight);
			return clickedWeight;
		}
		
		/// <summary> Process all 3D visualizations before transforming the perspective view. If the visualization is 3D,
		/// change Z-buffers size and define perspective viewing box prior to rendering.
		/// </summary>
		/// <param name="c">Graphics Channel object.</param>
		/// <exception cref="com.garretra.graphics.util.visualize.VisualizationException">Cannot process image depth </exception>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  adjustAspect(Channel c)
		{
			scaleText(c);
		}
		
		/// <summary> Perform the initial set-up of the graphics channel for the pie. </summary>
		/// <param name="c">Graphics Channel object.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  setInitialViewpoint(Channel c)
		{
			c.gluLookAt(0, 0, 0, 0.00001f, 0, - 90, 0);
		}
		
		/// <summary> Clear the clicked sector and weight values. </summary>
		protected internal override void  resetClickedItems()
		{
			clickedSector = null;
			clickedWeight = null;
		}
		
		/// <summary> Retrieve the uniqueSideColor flag. </summary>
		public virtual bool isSideColor()
		{
			if (uniformSideColor)
				return false;
			return true;
		}
		
		/// <summary> Get the category variable. </summary>
		/// <returns> Category variable. </returns>
		public virtual IndependentVariable getSectorVariable()
		{
			return sectorVariable;
		}
		
		/// <summary> Set the category variable.</summary>
		/// <param name="iv"> Category variable. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual void  setSectorVariable(IndependentVariable iv)
		{
			if (iv == null)
			{
				sectorVariable = new IndependentVariable();
				sectorVariable.setIndex(- 1);
			}
			else
				sectorVariable = iv;
		}
		
		/// <summary> Set the Channel's projection. </summary>
		/// <param name="c">Graphics Channel object.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  setProjection(Channel c)
		{
			// View bounds cover the pie plus every reserved legend size, with a 3% margin on each
			// side.
			float l = (float) (- xMinLegendSize - xSize);
			float r = (float) (xSize + xMaxLegendSize + xColorLegendSize);
			float b = (float) (- yMinLegendSize - yColorLegendSize - ySize);
			float t = (float) (ySize + yMaxLegendSize);
			float dx = (float) (0.03f * (r - l));
			float dy = (float) (0.03f * (t - b));
			float l1 = (float) (r - l);
			float b1 = (float) (t - b);
			switch (depth)
			{
				
				case 0:  double aspect = ((double) height / (double) width);
					// Scales the horizontal bounds so that object units match the window's aspect.
					// With bounds 20 wide and 15 tall in a window with height / width 0.75, projv
					// is 1 and nothing is stretched.
					double projv = (double) (((float) (b1 / l1)) / aspect);
					c.glOrtho(((float) (l - dx)) * projv, ((float) (r + dx)) * projv, (float) (b - dy), (float) (t + dy), (float) (b - dy), (float) (t + dy));
					break;
				
				case 1:  default: 
					// Raises the top bound by the squashed pie height, 5 × 0.25 × 0.8 = 1.0 by
					// default, so the top face is not clipped.
					double pieDiff = (double) (radius * pieHeight * 0.8);
					c.glOblique((float) (l - dx), (float) (r + dx), (float) (b - dy), ((float) (t + dy) + pieDiff), (float) (- b1 / 2.0), (float) (b1 / 2.0), 1.0, - 90.0);
					break;
				}
		}
		
		
		/// <summary> Get the response variable.</summary>
		/// <returns> the response variable.</returns>
		public virtual DependentVariable getWeightVariable()
		{
			return weightVariable;
		}
		
		/// <summary> Set the response variable.</summary>
		/// <param name="dv"> Response variable. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual void  setWeightVariable(DependentVariable dv)
		{
			if (dv == null)
			{
				weightVariable = new DependentVariable();
				weightVariable.setIndex(- 1);
			}
			else
				weightVariable = dv;
		}
		
		/// <summary> Add a textual footnote to the overall graphics of this Pie, should only occur when footnote is initialized and VisualizationPanel is large enough.
		/// Called at addLegends, so should be in color legend size
		/// </summary>
		/// <param name="c">The graphics channel.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public override void  addFootnote(Channel c)
		{
			// Uses sectorLegend, which only addSectorLegends creates. The reserved bottom space
			// grows before and after the text, so setProjection leaves room for it.
			if (footnote == null)
				return ;
			c.glColor(titleStyle.color);
			c.glSelect2DFont(new java.awt.Font("SANS", 3, 12));
			c.glTextAlign(0, 0);
			yColorLegendSize = (float) (yColorLegendSize + blankSpaceSize);
			c.gl2DText(footnote, - System.Math.Max(sectorLegend != null ? sectorLegend.legendBodySize.x / 2.0 : 0.0, radius + xMinLegendSize), 0.0, (float) (yMinLegendSize + yColorLegendSize + ySize));
			yColorLegendSize = (float) (yColorLegendSize + (float) c.glGetTextHeight());
		}
		
		/// <summary> Determine whether categories with smaller response values than the set limit are lumped in an OTHER category. </summary>
		/// <returns> <code>OTHER_MODE_TRUE</code> if categories with cumulative values smaller than the total response value of the
		/// data set over the possible number of levels are lumped together in a category called OTHER
		/// and <code>OTHER_MODE_FALSE</code> otherwise.
		/// </returns>
		public virtual bool getOtherMode()
		{
			if (otherMode != OTHER_MODE_TRUE)
				return false;
			return true;
		}
		
		/// <summary> Set the other mode. When the other mode is turned on, the slices whose values are less than the minimum proportion of a pie are lumped
		/// together in an "Other" category.
		/// </summary>
		/// <param name="b">If <code>true</code>, categories with cumulative values smaller than the total response value of the data
		/// set over the possible number of levels are lumped together in a category called OTHER.  
		/// If <code>false</code> they are not represented in the visualization.
		/// </param>
		public virtual void  setOtherMode(bool b)
		{
			if (b)
				otherMode = OTHER_MODE_TRUE;
			else
				otherMode = OTHER_MODE_FALSE;
		}
		
		/// <summary> Retrieve the response legend label type. </summary>
		/// <returns> <code>LABEL_WEIGHT_ONLY</code> to label the response legend with all the weight values.  <code>LABEL_SECTOR_ONLY</code> 
		/// to label the response legend values with the category values and <code>LABEL_WEIGHT_SECTOR</code> to label the response legend 
		/// with the categories as well as response values.
		/// </returns>
		public virtual int getWeightLabelType()
		{
			return weightLabelType;
		}
		
		/// <summary> Set the response legend label type. </summary>
		/// <param name="i"><code>LABEL_WEIGHT_ONLY</code> to label the response legend with all the weight values.  <code>LABEL_SECTOR_ONLY</code> 
		/// to label the response legend values with the category values and <code>LABEL_WEIGHT_SECTOR</code> to label the response 
		/// legend with the categories as well as response values.
		/// </param>
		public virtual void  setWeightLabelType(int i)
		{
			weightLabelType = i;
		}
		
		/// <summary> Get the clicked sector value after picking the item as a primitive object.  Return a primitive object, the actual object in the pie,
		/// Numeric or Character, based on what is read in from the raw data.
		/// </summary>
		/// <returns> An Object that is a primitive object based on what is read in from the raw data.  Object could be null. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual System.Object getClickedSectorValue()
		{
			return getRawObject(data.getType(sectorVariable), clickedSector);
		}
		
		/// <summary> Get the clicked response value after picking the item as a primitive object.  Return a primitive object, the actual object in the pie,
		/// Numeric or Character, based on what is read in from the raw data.
		/// </summary>
		/// <returns> An Object that is a primitive object based on what is read in from the raw data.  Object could be null. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual System.Object getClickedWeightValue()
		{
			return getRawObject(data.getType(weightVariable), clickedWeight);
		}
		
		/// <summary> Return the selected sector variable values (in picked order or full legend order) as a <code>String</code> array. </summary>
		/// <param name="b">Value that determines whether the values of the <code>Object[]</code> correspond to the clicked order (<CODE>true</CODE>) 
		/// or the legend's full order (<CODE>false</CODE>).
		/// </param>
		/// <returns> An <code>Object[]</code> containing the sector values that are to be returned to the user.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Object[] getPickedSectorValues(System.Boolean b)
		{
			return getPickedValues(b, pickList, 0, dataUser, sectorVariable);
		}
		
		/// <summary> Return the selected weight variable values (in picked order or full legend order) as a <code>String</code> array. </summary>
		/// <param name="b">Value that determines whether the values of the <code>Object[]</code> correspond to the clicked order (<CODE>true</CODE>) 
		/// or the legend's full order (<CODE>false</CODE>).
		/// </param>
		/// <returns> An <code>Object[]</code> containing the weight values that are to be returned to the user.
		/// </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.Object[] getPickedWeightValues(System.Boolean b)
		{
			return getPickedValues(b, pickList, 1, dataUser, weightVariable);
		}
		
		
		/// <summary> Add the color legend labels, but do not show the other components. This is done after the visualization has been rendered 
		/// in order to get a more realistic (scrollable) look to the live scrollable legend.
		/// </summary>
		/// <param name="c"> Graphics Channel object. </param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal virtual void  colorLegendLabels(Channel c)
		{
			sectorLegend.addLabelsBox(c);
		}
		
		/// <summary> Create a default Pie instance. </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public Pie():this((System.String) null)
		{
		}
		
		/// <summary> Reset the variables of this Pie.  Use if a Pie was once defined as a Visualization in the VisualizationFacade, and is later being associated with a different
		/// PlotOptions for swapping which makes sense.  Reset the variables so that autovariable selection does take place, and the variables are defined as 
		/// they should be based on data in the new PlotWrapper.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public override void  resetVariables()
		{
			if (sectorVariable == null)
				sectorVariable = new IndependentVariable();
			else
				sectorVariable.setAutomatic(true);
			if (weightVariable == null)
				weightVariable = new DependentVariable();
			else
				weightVariable.setAutomatic(true);
		}
		
		/// <summary> Create the mappers for this Pie.  Mappers are the user objects that accept the data and produce the important mapped values of the visualization,
		/// like the response value, or the color.  They are derived from the mappers superclass inside the visualization package.  And, in some cases are
		/// extended from a mapper given within the visualization package.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		protected internal override void  createMappers()
		{
			// The legend origin in degrees becomes the start angle. An origin of 90 maps weights
			// onto 1.5708 to 7.8540 rad.
			float tTrans = (float) (weightLegendStyle.getOrigin() * System.Math.PI / 180);
			weightMapper = new ContinuousMapper(1, tTrans, tTrans + TWOPI);
			
			// Sort codes 0 to 3 choose the mapper's ordering. Any other code matches no case and
			// leaves sectorMapper unchanged.
			switch (sectorVariable.sort)
			{
				
				case 0: 
					if (defaultColors)
					{
						sectorMapper = new DiscreteColorMapper();
						sectorMapper.setColorScheme(sectorLegendStyle.getColorScheme());
						return ;
					}
					else
						sectorMapper = new DiscreteColorMapper(mapColors);
					break;
				
				
				case 1: 
					if (defaultColors)
					{
						sectorMapper = new SortedDiscreteColorMapper();
						sectorMapper.setColorScheme(sectorLegendStyle.getColorScheme());
						return ;
					}
					else
						sectorMapper = new SortedDiscreteColorMapper(mapColors);
					break;
				
				
				case 2: 
					if (defaultColors)
					{
						sectorMapper = new ReverseSortedDiscreteColorMapper();
						sectorMapper.setColorScheme(sectorLegendStyle.getColorScheme());
						return ;
					}
					else
						sectorMapper = new ReverseSortedDiscreteColorMapper(mapColors);
					break;
				
				
				case 3: 
					if (defaultColors)
					{
						sectorMapper = new ReverseDataDiscreteColorMapper();
						sectorMapper.setColorScheme(sectorLegendStyle.getColorScheme());
						return ;
					}
					else
						sectorMapper = new ReverseDataDiscreteColorMapper(mapColors);
					break;
				}
		}
		
		/// <summary> Return the clicked sector value.  </summary>
		/// <param name="b">Input to determine whether return the formatted clicked sector value (true) or the raw value (false).</param>
		/// <returns> The clicked sector value or null if the clicked object does not exist. </returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		
		public virtual System.String getClickedSector(System.Boolean b)
		{
			// The Others label is returned unformatted, as in parseProbeInfo.
			if (b && clickedSector != null && collator.compare(clickedSector, otherString) != 0)
				return dataUser.format(sectorVariable, clickedSector);
			return clickedSector;
		}
		
		/// <summary> Add the title to the channel if there is a title style.
		/// </summary>
		/// <param name="c">Channel to connect visualization to user's graphics.</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

		protected internal override void  addTitle(Channel c)
		{
			if (title == null)
				return ;
			// Before the pie is built the base title placement is used. Afterwards the title sits
			// at the squashed top surface height above the pie.
			if (!build_done || !validVisualization)
			{
				base.addTitle(c);
				return;
			}
			double zSurface = radius * pieHeight * 0.8;
			c.glColor(titleStyle.color);
			c.glSelect2DFont(titleStyle.createFont());
			c.glTextAlign(1, 0);
			c.gl2DText(title, 0.0, zSurface, (float) (- ySize - yMaxLegendSize));
		}
	}
}
