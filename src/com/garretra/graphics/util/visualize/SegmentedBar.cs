using System;
using System.Runtime.CompilerServices;

using com.garretra.graphics.util.jxd;
using com.garretra.graphics.util.visualize;
using com.garretra.util;
using ikvm.@internal;
using java.awt;
using java.awt.datatransfer;
using java.awt.@event;
using java.awt.image;
using java.beans;
using java.io;
using java.lang;
using java.util;

namespace com.garretra.graphics.util.visualize
{

	/// <summary>
	/// <P> The <CODE>SegmentedBar</CODE> class is a superclass for three other
	/// classes, namely, <CODE>HorizontalSegmentedBar</CODE>, <CODE>VerticalSegmentedBar</CODE>
	/// and <CODE>RiserBlock</CODE> classes.  This provides all the common functionality
	/// in addition to the functionality of a <CODE>Bar</CODE> chart. </P>
	/// <P> <CODE>SegmentedBar</CODE> basically forms the segmented bar chart.  It extends
	/// the Bar chart to include a legend of heights and legends of colors, rows
	/// and columns defining the segmented bar chart.  Each segment has
	/// a height, unlike the Bar chart which contains segments of a single color. </P>
	/// <P> This class is firstly a "template" which subclasses of it customize for
	/// each type of bar chart.  The methods of this class call abstract methods
	/// which are specific for each type.  Abstract method calls cannot be made
	/// during the construction, therefore, methods such as createCube, createLegends
	/// or addLegends cannot call a Bar chart specific layout method. </P>
	/// <P> Either the created payload or the showChart method must internally call
	/// methods in this class that call Bar chart-specific methods.  See methods
	/// such as createHeightLegend or estimateLegendPixelSize as examples of methods
	/// that call subclass methods to appropriately do its job. </P> </summary>
	/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
	/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
	/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
	/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
	[IKVM.Attributes.Implements(new string[] {"java.io.Serializable"})]
	[System.Serializable]
	public abstract class SegmentedBar : Bar, java.io.Serializable.__Interface
	{
		// Identifies the serialized form. Only the fields without NonSerialized (segmentVariable,
		// segmentLegendStyle and spreadSheetData) are stored.
		internal const long serialVersionUID = 5309974255269268745L;

		// Instance data for the SegmentedBar.
		protected internal IndependentVariable segmentVariable;
		protected internal DiscreteColorLegendStyle segmentLegendStyle;
		[NonSerialized]
		internal DiscreteColorMapper segmentColorMapper;
		[NonSerialized]
		protected internal string[] segValues;
		[NonSerialized]
		protected internal DataCell[][][][] cells;
		protected internal bool spreadSheetData;
		[NonSerialized]
		internal DiscreteColorLegend segmentColorLegend;
		[NonSerialized]
		protected internal Rectangle segmentLegendBox;
		[NonSerialized]
		protected internal bool segmentLegendScroll;
		// clicked items
		[NonSerialized]
		protected internal string clickedColumn;
		[NonSerialized]
		protected internal string clickedRow;
		[NonSerialized]
		protected internal string clickedHeight;
		[NonSerialized]
		protected internal string clickedSegment;
		[NonSerialized]
		protected internal string clickedGroup;
		[NonSerialized]
		protected internal bool segmentVisible; // visible property
		// legend labels
		[NonSerialized]
		protected internal string colorLabel;
		[NonSerialized]
		protected internal string groupLabel;
		[NonSerialized]
		protected internal string heightLabel;
		[NonSerialized]
		protected internal string rowLabel;
		[NonSerialized]
		protected internal string columnLabel;
		[NonSerialized]
		protected internal string segmentLabel;
		[NonSerialized]
		protected internal bool fakeSegmentVar;

		/// <summary>
		/// Sets the <CODE>IndependentVariable</CODE> in the <CODE>DataModel</CODE>
		/// that determines the color height ranges.  This <CODE>IndependentVariable</CODE>
		/// must contain the name of the variable from the <CODE>DataSet</CODE>.
		/// This variable is either set automatically or manually.
		/// Automatic assignment occurs when the
		/// segmentVariable is not set or if the index of the
		/// variable is incorrectly set.  In the case of a spreadsheet, the index of the
		/// variable must be set if the variable is not automatically assigned. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.IndependentVariable </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setSegmentVariable(IndependentVariable iv)
		{
			// A null argument installs an empty variable with index -1 instead of storing null.
			if (iv == null)
			{
				segmentVariable = new IndependentVariable();
				segmentVariable.setIndex(-1);
				return;
			}
			segmentVariable = iv;
		}

		/// <summary>
		/// Returns the <CODE>IndependentVariable</CODE> that determines the color
		/// height ranges.  This may be null.  If it is null, no data has been
		/// set.  <CODE>null</CODE> IndependentVariable </summary>
		/// <returns> the segment variable </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.IndependentVariable </seealso>
		public virtual IndependentVariable getSegmentVariable()
		{
			return segmentVariable;
		}

		/// <summary>
		/// Returns the row of the data item clicked from the last probe of a SegmentedBar
		/// chart.  This may be the formatted row if requested. </summary>
		/// <param name="b"> boolean whether or not return the formatted row </param>
		/// <returns> the clicked row observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getClickedRow(bool b)
		{
			if (b && clickedRow != null)
			{
				return dataUser.format(rowVariable, clickedRow);
			}
			else
			{
				return clickedRow;
			}
		}

		/// <summary>
		/// Returns the value of the row of the data item clicked from the last probe of a SegmentedBar
		/// chart. </summary>
		/// <returns> the clicked row observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getClickedRowValue()
		{
			return Visualization.getRawObject(data.getType(rowVariable), clickedRow);
		}

		/// <summary>
		/// Returns the height of the data item clicked from the last probe of a SegmentedBar
		/// chart.  This may be the formatted height if requested.  This is
		/// a segment height. </summary>
		/// <param name="b"> boolean whether or not return the formatted height </param>
		/// <returns> the clicked height observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getClickedHeight(bool b)
		{
			// Table-form heights are returned unformatted even when formatting is requested.
			if (!spreadSheetData && b && clickedHeight != null)
			{
				return dataUser.format(heightVariable, clickedHeight);
			}
			else
			{
				return clickedHeight;
			}
		}

		/// <summary>
		/// Returns the value of the height of the data item clicked from the last probe of a SegmentedBar
		/// chart.  This is a segment height. </summary>
		/// <returns> the clicked height observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getClickedHeightValue()
		{
			return Visualization.getRawObject(data.getType(heightVariable), clickedHeight);
		}

		/// <summary>
		/// Returns the colored segment of the data item clicked from the
		/// last probe of a SegmentedBar chart.  This refers to the height of
		/// the segment and the color is higher or lower depending on the value
		/// of the segment.  This may be the formatted segment if requested. </summary>
		/// <param name="b"> boolean whether or not return the formatted segment </param>
		/// <returns> the clicked segment observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getClickedSegment(bool b)
		{
			// Table-form segments are column names and are returned unformatted even when
			// formatting is requested.
			if (!spreadSheetData && b && clickedSegment != null)
			{
				return dataUser.format(segmentVariable, clickedSegment);
			}
			else
			{
				return clickedSegment;
			}
		}

		/// <summary>
		/// Returns the value of the colored segment of the data item clicked from the
		/// last probe of a SegmentedBar chart.  This refers to the height of
		/// the segment and the color is higher or lower depending on the value
		/// of the segment. </summary>
		/// <returns> the value of the clicked segment observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getClickedSegmentValue()
		{
			return Visualization.getRawObject(data.getType(segmentVariable), clickedSegment);
		}

		/// <summary>
		/// Returns the Array of Strings of the formatted group pick values
		/// generated by either a drag style pick or a region style pick of
		/// the image of the unit cubes. </summary>
		/// <param name="b"> whether or not to return the formatted group pick values </param>
		/// <returns> Array of group pick values </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getPickedGroupValues(bool b)
		{
			// Slot 3 of each pick entry is the group, matching the layout in parseProbeInfo.
			return Visualization.getPickedValues(b, pickList, 3, dataUser, groupVariable);
		}

		/// <summary>
		/// Returns the Array of Strings of the row pick values generated by
		/// either a drag style pick or a region style pick of the image of the
		/// unit cubes.  This may be the formatted values </summary>
		/// <param name="b"> whether or not to return the formatted values </param>
		/// <returns>Array of row pick values </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getPickedRowValues(bool b)
		{
			return Visualization.getPickedValues(b, pickList, 0, dataUser, rowVariable);
		}

		/// <summary>
		/// Returns the Array of Strings of the column pick values generated by
		/// either a drag style pick or a region style pick of the image of the
		/// unit cubes.  This may be the formatted values </summary>
		/// <param name="b"> whether or not to return formatted column pick values </param>
		/// <returns> Array of column pick values </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getPickedColumnValues(bool b)
		{
			return Visualization.getPickedValues(b, pickList, 1, dataUser, columnVariable);
		}

		/// <summary>
		/// Returns the column of the data item clicked from the last probe of a SegmentedBar
		/// chart.  This may be the formatted column if requested. </summary>
		/// <param name="b"> whether or not to return formatted column </param>
		/// <returns> the clicked column observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getClickedColumn(bool b)
		{
			if (b && clickedColumn != null)
			{
				return dataUser.format(columnVariable, clickedColumn);
			}
			else
			{
				return clickedColumn;
			}
		}

		/// <summary>
		/// Returns the value of the column of the data item clicked from the last probe of a SegmentedBar
		/// chart. </summary>
		/// <returns> the value of the clicked column observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getClickedColumnValue()
		{
			return Visualization.getRawObject(data.getType(columnVariable), clickedColumn);
		}

		/// <summary>
		/// Returns the <CODE>DiscreteColorLegendStyle</CODE> object containing
		/// all the property information for the color legend. </summary>
		/// <returns> the color legend style object </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.DiscreteColorLegendStyle </seealso>
		public virtual DiscreteColorLegendStyle getSegmentLegendStyle()
		{
			return segmentLegendStyle;
		}

		/// <summary>
		/// Returns the Array of Strings of the color pick values generated by
		/// either a drag style pick or a region style pick of the image of the
		/// unit cubes.  This may be the formatted values </summary>
		/// <param name="b"> whether or not to return the formatted color pick values </param>
		/// <returns> Array of color pick values </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getPickedSegmentValues(bool b)
		{
			return Visualization.getPickedValues(b, pickList, 4, dataUser, segmentVariable);
		}

		/// <summary>
		/// Returns the group of the data item clicked from the last probe of a SegmentedBar
		/// chart.  This may be the formatted group if requested. </summary>
		/// <param name="b"> whether or not to return the formatted group if requested </param>
		/// <returns> the clicked group observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string getClickedGroup(bool b)
		{
			if (b && clickedGroup != null)
			{
				return dataUser.format(groupVariable, clickedGroup);
			}
			else
			{
				return clickedGroup;
			}
		}

		/// <summary>
		/// Returns the value of the group of the data item clicked from the last probe of a SegmentedBar
		/// chart. </summary>
		/// <returns> the value of the clicked group observation </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.HorizontalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.VerticalSegmentedBar </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.RiserBlock </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object getClickedGroupValue()
		{
			return Visualization.getRawObject(data.getType(groupVariable), clickedGroup);
		}

		/// <summary>
		/// Adds the color legend to the chart.  Colors are based on height,
		/// therefore, this legend is on the height data. </summary>
		/// <param name="c"> Channel to add the legend to </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void addSegmentLegend(Channel c)
		{
			if (!segmentLegendStyle.visible || !segmentVisible)
			{
				return;
			}

			segmentColorLegend = new DiscreteColorLegend(segmentColorMapper);
			string[] strarr = segmentColorMapper.getValueLabels();
			Vec3f v = new Vec3f();
			Vec3f p = new Vec3f();
			if (segmentLegendStyle.defaultSize)
			{
				if (segmentLegendStyle.position == LegendStyle.SOUTH) // bottom
				{
					p.x = 1.0f;
					p.y = 0.2f;
				}
				else
				{
					p.x = 0.2f;
					p.y = 0.8f;
				}
			}
			else
			{
				p.x = (float) segmentLegendStyle.width;
				p.y = (float) segmentLegendStyle.height;
			}
			int chartWidth = width - leftLegendPixels - rightLegendPixels - leftMargin - rightMargin;

			int chartHeight = height - topMargin - bottomMargin;

			c.glSelect2DFont(segmentLegendStyle.labelStyle.createFont());
			double fontHeight = c.glGetTextHeight();

			Vec3f sizes = new Vec3f();
			double[] coords = new double[3];

			// For a right-hand legend the depth is taken at z = -1, the same z the placement below
			// gives v.
			if (segmentLegendStyle.position == LegendStyle.EAST) // right
			{
				coords[2] = -1.0;
			}
			double[] coordpixels = new double[3];

			// The model origin is projected only to learn its window depth. Pixel (0, 0) and the
			// requested pixel extents are then unprojected at that depth, and the differences
			// between the unprojected points give the legend body size in model units.
			c.gluProject(coords, coordpixels);
			coordpixels[0] = 0; // xOffset
			coordpixels[1] = 0; // yOffset

			c.gluUnProject(coordpixels, coords);

			double[] coords2 = new double[3];

			// p is a fraction of the chart's pixel area. The default bottom legend is 1.0 by 0.2
			// of it, so a 600 by 400 pixel area gives a body of 600 by 80 pixels before
			// conversion.
			double[] p2 = new double[] {(float) (p.x * chartWidth), 0, coordpixels[2]};

			c.gluUnProject(p2, coords2);

			sizes.x = (float)(coords2[0] - coords[0]);

			double[] coords3 = new double[3];

			double[] p3 = new double[] {0, (float) (p.y * chartHeight), coordpixels[2]};

			c.gluUnProject(p3, coords3);

			sizes.y = (float)(coords[1] - coords3[1]);

			if (segmentLegendStyle.position == LegendStyle.SOUTH) // bottom
			{
				v.x = (float)(xSize - sizes.x) / 2;
				// adjust for riser charts
				if (isRiserChart() && depth == 1)
				{
					// Depth-1 riser charts centre the legend across the full width, including the
					// axis legends and the oblique offset.
					v.x = (float) ((xSize - xMinLegendSize + xMaxLegendSize - sizes.x + getObliqueXOffset()) / 2);
				}
				v.y = - yMinLegendSize - blankSpaceSize;
				v.z = 0;
			}
			else
			{
				v.x = xSize + 2 * blankSpaceSize;
				v.y = (float)(ySize + fontHeight / 2);
				v.z = - 1;
			}

			// In table form the segments are column names, so the title is fixed rather than taken
			// from segmentVariable.
			if (spreadSheetData)
			{
				segmentColorLegend.setLabel("Subgroup");
			}
			else
			{
				segmentColorLegend.setLabel(data.getDisplayLabel(segmentVariable));
			}
			segmentColorLegend.setValues(strarr);
			string[] fstrarr = dataUser.format(segmentVariable, strarr);
			// A null from format means the raw labels are shown.
			if (fstrarr == null)
			{
				segmentColorLegend.formattedValues = strarr;
			}
			else
			{
				segmentColorLegend.formattedValues = fstrarr;
			}
			segmentColorLegend.setIntervals(segmentColorMapper.getIntervalCount());
			segmentColorLegend.legendBodySize = sizes;
			if (segmentLegendStyle.position == LegendStyle.SOUTH) // bottom
			{
				// A provisional size from the body alone, in place before setViewport and
				// setProjection run. After addLegend it is replaced with the offsets the legend
				// measured, which include its labels.
				yColorLegendSize = (float)(sizes.y + blankSpaceSize);
			}
			else if (segmentLegendStyle.position == LegendStyle.EAST) // right
			{
				xColorLegendSize = (float)(sizes.x + 2 * blankSpaceSize);
			}
			setViewport(c);
			setProjection(c);

			segmentColorLegend.valueStyle = segmentLegendStyle.valueStyle;
			segmentColorLegend.valueStyle.majorJustify = "LEFT";
			segmentColorLegend.valueStyle.minorJustify = "CENTER";
			segmentColorLegend.labelStyle = segmentLegendStyle.labelStyle;
			segmentColorLegend.setPosition(segmentLegendStyle.position, new Vec3f(xSize, ySize, zSize), v);
			segmentColorLegend.defaultSize = segmentLegendStyle.defaultSize;

			segmentColorLegend.addLegend(c, segmentLegendStyle.visible);
			// isRegionPicked only accepts picks when this is true.
			segmentLegendScroll = segmentColorLegend.isScrollable();

			// adjust for legend labels
			if (segmentLegendStyle.position == LegendStyle.SOUTH) // bottom
			{
				yColorLegendSize = (float)(segmentColorLegend.vLegendOffset + blankSpaceSize);
			}
			else if (segmentLegendStyle.position == LegendStyle.EAST) // right
			{
				xColorLegendSize = (float)(segmentColorLegend.hLegendOffset + 2 * blankSpaceSize);
			}
		}

		/// <summary>
		/// When variables are not set the chart is usually painted with a set of variables
		/// that have been selected by the chart.  However, this method is
		/// called to set the variables back to null. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.Link </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void resetFakeVariables()
		{
			// Only a segment variable created by processDataModel is cleared; one assigned by the
			// caller stays.
			if (fakeSegmentVar) // fake variable
			{
				segmentVariable = null;
				fakeSegmentVar = false;
			}
		}

		/// <summary>
		/// Creates the observations when a spreadsheet data has been assigned
		/// to the SegmentedBar chart.  A spreadsheet refers to data that has
		/// a column of labels with other columns of categories.  Each column
		/// is a segment, not an observation, therefore, we need to construct
		/// the cells using the spreadsheet data.  This is basically the same
		/// as makeObservations for data which is not spreadsheet in form. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.SegmentedBar#makeObservations </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.DataCell </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void makeSpreadSheetObservations()
		{
			int colorcount = segmentColorMapper.getIntervalCount();
			string[] colorLabels = segmentColorMapper.getValueLabels();
			segValues = new string[colorcount];
			// As in makeObservations, segValues is indexed by mapped colour, not by label order.
			for (int l = 0; l < colorcount; l++)
			{
				int rm = (int) segmentColorMapper.getMappedValue(colorLabels[l]);

				segValues[rm] = colorLabels[l];
			}

			cells = createCells((int) numRows, (int) numColumns, groupMapper.getIntervalCount(), colorcount);

			int rowcnt = data.getRowCount();
			int colcnt = data.getColumnCount();

			// The label column is left out of the segments. It is the row variable's column for
			// HorizontalSegmentedBar and the column variable's otherwise. initializeMappers and
			// estimateLegendPixelSize choose it the same way, and all three must agree or the
			// segment set and its legend differ.
			int rincol;
			if (this is HorizontalSegmentedBar)
			{
				rincol = rowVariable.index;
			}
			else
			{
				rincol = columnVariable.index;
			}

			for (int p = 0; p < rowcnt; p++)
			{
				data.setRow(p);
				// Must match the missing-value filter in initializeMappers.
				if (data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable))
				{
					continue;
				}
				int i = (int) wp.getMappedValue(data.getString(rowVariable));
				int j = (int) wq.getMappedValue(data.getString(columnVariable));
				int k = (int) groupMapper.getMappedValue(data.getString(groupVariable));

				for (int n = 0; n < colcnt; n++)
				{
					if (data.isContinuous(n) && n != rincol)
					{
						// In table form, each continuous column other than rincol is one segment.
						// Its column name picks the colour, and this row's cell supplies the
						// value. A row therefore adds to as many segments as there are such
						// columns.
						double d = DoubleData.valueOf(data.getString(n));
						int color = (int) segmentColorMapper.getMappedValue(data.getName(n));
						if (cells[i][j][k][color] == null)
						{
							cells[i][j][k][color] = new DataCell(d);
							cells[i][j][k][color].accumulate(p.ToString());
						}
						else
						{
							cells[i][j][k][color].accumulate(d);
							cells[i][j][k][color].accumulate(", " + p.ToString());
						}
					}
				}
			}
			// One total per cell, the plain sum of all segment sums with negatives included:
			// segments 4 and -1 give 3.
			for (int i = 0; i < numRows; i++)
			{
				for (int j = 0; j < numColumns; j++)
				{
					for (int k = 0; k < groupMapper.getIntervalCount(); k++)
					{
						double total = 0;
						for (int color = 0; color < colorcount; color++)
						{
							if (cells[i][j][k][color] != null)
							{
								total += cells[i][j][k][color].sum;
							}
						}
						wr.addValue(DoubleData.toString(total));
						total = 0;
					}
				}
			}
		}

		/// <summary>
		/// Overridden from Visualization.  Called when the probe is clicked
		/// on the chart. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void parseProbeInfo(string[] strarr1, string[] strarr2, string[] strarr3)
		{
			// the following values come from the probe
			// they are formatted but need to be saved for later use

			if (rowLabel != null)
			{
				// The slot layout is shared with the picked-value getters: 0 row, 1 column, 2
				// height, 3 group, 4 segment. A null label leaves that slot of both output arrays
				// untouched.
				strarr2[0] = rowLabel;
				strarr3[0] = dataUser.format(rowVariable, strarr1[0]);
			}
			if (columnLabel != null)
			{
				strarr2[1] = columnLabel;
				strarr3[1] = dataUser.format(columnVariable, strarr1[1]);
			}
			if (heightLabel != null)
			{
				strarr2[2] = heightLabel;
				// In table form, height and segment values come from the value columns rather than
				// from heightVariable or segmentVariable, so they are not formatted.
				if (spreadSheetData)
				{
					strarr3[2] = strarr1[2];
				}
				else
				{
					strarr3[2] = dataUser.format(heightVariable, strarr1[2]);
				}
			}
			if (groupLabel != null)
			{
				strarr2[3] = groupLabel;
				strarr3[3] = dataUser.format(groupVariable, strarr1[3]);
			}
			if (segmentLabel != null)
			{
				strarr2[4] = segmentLabel;
				if (spreadSheetData)
				{
					strarr3[4] = strarr1[4];
				}
				else
				{
					strarr3[4] = dataUser.format(segmentVariable, strarr1[4]);
				}
			}

			// these are for clicked values and are not formatted
			// unless they are formatted above because they are the same
			// object in the base class

			clickedRow = strarr1[0];
			clickedColumn = strarr1[1];
			clickedHeight = strarr1[2];
			clickedSegment = strarr1[4];
			clickedGroup = strarr1[3];
		}

		/// <summary>
		/// Constructs the SegmentedBar chart with a personality
		/// that is specifically set by the client. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SegmentedBar(string str) : base(str)
		{
			// Defaults: the segment legend sits at the bottom, is visible, and takes its colours
			// from its scheme.
			segmentVariable = new IndependentVariable();
			segmentLegendStyle = new DiscreteColorLegendStyle();
			segmentLegendStyle.position = LegendStyle.SOUTH; // bottom
			segmentLegendStyle.visible = true;
			mapColors = DiscreteColorMapper.getMappedColors(segmentLegendStyle.getColorScheme());

			spreadSheetData = false;
		}

		/// <summary>
		/// Helper function which sets up the oblique projection. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void setGeometryProjection(Channel c)
		{
			// Flat charts get no oblique projection.
			if (depth == 0 || geometryType == BOX_GEOMETRY_TYPE)
			{
				return;
			}

			float left = -xMinLegendSize;
			float right = xSize + xMaxLegendSize + xColorLegendSize + 0.1f;

			float bottom = -yMinLegendSize - yColorLegendSize;
			float top = ySize + yMaxLegendSize + yTitleSize;

			// Horizontal padding is 5% of the width and vertical padding 3% of the height: bounds
			// -1 to 9 give a border of 0.5. geometryscale is geometrySize * sin 45°, about 0.707 *
			// geometrySize.
			float border = 0.05F * (right - left);
			float voffset = 0.03F * (top - bottom);

			double geometryscale = geometrySize * java.lang.Math.sin(java.lang.Math.PI / 4);

			// Riser charts extend the right and top bounds by zSize times the scale.
			if (!isRiserChart())
			{
				c.glOblique(left - border, right + border + geometryscale, bottom - voffset, top + voffset + geometryscale, -100, 100, geometryscale * 0.65, 90);
			}
			else
			{
				// this is for a riser chart, nothing else.
				c.glOblique(left - border, right + border + geometryscale * zSize, bottom - voffset, top + voffset + geometryscale * zSize * 0.75, -100, 100, geometryscale, 45);
			}
		}

		/// <summary>
		/// This sets up the color mapper for the segment variable. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void assignSegmentMapper()
		{
			// With no segment variable a plain mapper is still created, for table data and a fake
			// segment variable to fill.
			if (isNoneVariable(segmentVariable))
			{
				if (defaultColors)
				{
					segmentColorMapper = new DiscreteColorMapper();
					segmentColorMapper.setColorScheme(segmentLegendStyle.getColorScheme());
				}
				else
				{
					segmentColorMapper = new DiscreteColorMapper(mapColors);
				}
				return;
			}
			// Sort values 0 to 3 choose the mapper class; any other value leaves
			// segmentColorMapper as it was. defaultColors takes the style's scheme; otherwise
			// mapColors is used.
			switch (segmentVariable.sort)
			{
				case 0:
					if (defaultColors)
					{
						segmentColorMapper = new DiscreteColorMapper();
						segmentColorMapper.setColorScheme(segmentLegendStyle.getColorScheme());
					}
					else
					{
						segmentColorMapper = new DiscreteColorMapper(mapColors);
					}
					break;
				case 1:
					if (defaultColors)
					{
						segmentColorMapper = new SortedDiscreteColorMapper();
						segmentColorMapper.setColorScheme(segmentLegendStyle.getColorScheme());
					}
					else
					{
						segmentColorMapper = new SortedDiscreteColorMapper(mapColors);
					}
					break;
				case 2:
					if (defaultColors)
					{
						segmentColorMapper = new ReverseSortedDiscreteColorMapper();
						segmentColorMapper.setColorScheme(segmentLegendStyle.getColorScheme());
					}
					else
					{
						segmentColorMapper = new ReverseSortedDiscreteColorMapper(mapColors);
					}
					break;
				case 3:
					if (defaultColors)
					{
						segmentColorMapper = new ReverseDataDiscreteColorMapper();
						segmentColorMapper.setColorScheme(segmentLegendStyle.getColorScheme());
					}
					else
					{
						segmentColorMapper = new ReverseDataDiscreteColorMapper(mapColors);
					}
					break;
			}
		}

		/// <summary>
		/// This sets up the mapper height dependent on the variables selected. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void assignHeightMapper()
		{
			int colsize = data.getUniqueObservations(columnVariable, heightVariable);
			float length;
			if (isNoneVariable(groupVariable))
			{
				length = colsize * aspect;
			}
			else
			{
				int groupsize = data.getUniqueObservations(groupVariable, heightVariable);
				// Room for every bar of every group, plus one gap between neighbouring groups.
				// Three columns in two groups at aspect 1 give (3 + 1) * 2 - 1 = 7.
				length = ((colsize + 1) * groupsize - 1) * aspect;
			}

			if (isNoneVariable(heightVariable))
			{
				wr = new ConstantMapper(1, length);
			}
			else
			{
				wr = new TidyContinuousMapper(heightLegendStyle.getIntervals(), 0, length);
				// The origin is fed to the mapper like a data value, alongside the cell totals
				// added later in makeObservations.
				wr.addValue(DoubleData.toString(heightLegendStyle.getOrigin()));
			}
		}

		/// <summary>
		/// This calculates the pick values for the height data.  This is how the data will be retrieved from
		/// the chart after the pick operation.  The formatted or ordinal
		/// values from the chart are returned in an ordered array. </summary>
		/// <param name="b"> whether or not to return formatted values </param>
		/// <returns> pick/selected values </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object[] getPickedHeightValues(bool b)
		{
			return Visualization.getPickedValues(b, pickList, 2, dataUser, heightVariable);
		}

		/// <summary>
		/// This method is called internally to construct color legends if variables exist.
		/// A color segment legend is constructed if
		/// the variable exists.  The spreadsheet argument retains the color legend
		/// even if the variable is defined. </summary>
		/// <seealso cref= com.graphics.util.visualize.SegmentedBar#segmentLegendStyle </seealso>
		/// <seealso cref= com.graphics.util.visualize.SegmentedBar#segmentVariable </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addColorLegends(Channel c)
		{
			// The legend is also drawn for a fake segment variable or for table data, even though
			// segmentVariable then counts as none. resetFakeVariables must run after
			// addSegmentLegend, which still reads segmentVariable.
			if (fakeSegmentVar || spreadSheetData || !isNoneVariable(segmentVariable))
			{
				addSegmentLegend(c);
			}

			resetFakeVariables();
		}

		/// <summary>
		/// Check to see if the region is a valid legend.  In SAVIS, this is
		/// true for the color legend only.  Called by a higher class after
		/// the pickRegion.  Forces a pickList command internally.
		/// Returns a boolean </summary>
		/// <param name="i1"> x coordinate </param>
		/// <param name="i2"> y coordinate </param>
		///  <returns> boolean whether the pick was within a legend selection region </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override bool isRegionPicked(int i1, int i2)
		{
			// Region picks apply only to a scrollable segment legend. segmentLegendBox must be set
			// whenever segmentLegendScroll is true.
			if (!segmentLegendScroll || !segmentLegendBox.contains(i1, i2))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Accepts a <CODE>DiscreteColorLegendStyle</CODE> object for the color legend.
		/// Contains all property information. </summary>
		/// <param name="dcls"> the color style object </param>
		/// <seealso cref= com.garretra.graphics.util.visualize.DiscreteColorLegendStyle </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void setSegmentLegendStyle(DiscreteColorLegendStyle dcls)
		{
			segmentLegendStyle = dcls;

			// With custom colours, mapColors is kept; only default colours follow the new style's
			// scheme.
			if (defaultColors)
			{
				mapColors = DiscreteColorMapper.getMappedColors(dcls.getColorScheme());
			}
		}

		/// <summary>
		/// This method is called internally by subclasses to add the variables
		/// to <CODE>DataModelProcessor</CODE>. </summary>
		/// <seealso cref= com.graphics.util.visualize.DataModelProcessor </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void processDataModel()
		{
			DataModelProcessor dmp = new DataModelProcessor(dataUser);
			var i = new IndependentVariable[3];
			// Riser charts pass row, column and segment; the others pass column, group and
			// segment. Height is always the single dependent variable.
			if (isRiserChart())
			{
				i[0] = rowVariable;
				i[1] = columnVariable;
				i[2] = segmentVariable;
			}
			else
			{
				i[0] = columnVariable;
				i[1] = groupVariable;
				i[2] = segmentVariable;
			}
			var d = new DependentVariable[] {heightVariable};
			dmp.showStatistic = showStatistic;
			dmp.missingRetained = missingRetained;
			dmp.missingSymbol = missingSymbol;
			data = dmp.process(i, d);
			resetResponseVariable(heightVariable);

			rowLabel = data.getLabel(rowVariable);
			if (rowLabel == null || rowLabel.Equals(""))
			{
				rowLabel = "Row";
			}
			columnLabel = data.getLabel(columnVariable);
			if (columnLabel == null || columnLabel.Equals(""))
			{
				columnLabel = "Column";
			}

			// this name change is forcing the VisualAnalytics client to use
			// The userLabel for the heightVariable so the default label
			// should not be used here.
			if (spreadSheetData && (!isNoneVariable(heightVariable)))
			{
				heightLabel = heightVariable.userLabel;
			}
			else
			{
				heightLabel = data.getLabel(heightVariable);
			}
			if (heightLabel == null || heightLabel.Equals(""))
			{
				heightLabel = "Height";
			}

			if (!isNoneVariable(groupVariable))
			{
				groupLabel = data.getLabel(groupVariable);
				if (groupLabel == null || groupLabel.Equals(""))
				{
					groupLabel = "Group";
				}

				// do this to clean up the chart display
				if (groupLabel.Equals(columnLabel) || groupLabel.Equals(rowLabel) || (segmentLabel != null && groupLabel.Equals(segmentLabel)))
				{
					groupLabel = null;
				}
			}
			else
			{
				groupLabel = null;
			}
			fakeSegmentVar = false;
			if (isNoneVariable(segmentVariable))
			{
				segmentLabel = null;
				// With neither segment nor group, only table data shows a legend, titled
				// "Subgroup". Otherwise the legend is hidden through segmentVisible, which
				// addSegmentLegend, estimateLegendPixelSize and both draw methods check.
				if (isNoneVariable(groupVariable))
				{

					// this check is needed when selecting a chart to re-use the column variable
					// because nothing is previously selected.

					if (spreadSheetData)
					{
						segmentVisible = true;
						segmentLabel = "Subgroup";
						return;
					}
					else
					{
						segmentVisible = false;
						return;
					}
				}
				else
				{
					// With no segment but a group, a new variable copying the column variable's
					// fields serves as the segment, so segments are coloured by column. It is a
					// separate object, so columnVariable is untouched. fakeSegmentVar lets
					// addColorLegends set it back to null once the legend is drawn.
					segmentVariable = new IndependentVariable();
					segmentVariable.index = columnVariable.index;
					segmentVariable.indexIn = columnVariable.indexIn;
					segmentVariable.name = columnVariable.name;
					segmentVariable.label = columnVariable.label;
					segmentVariable.userLabel = columnVariable.userLabel;
					segmentVisible = true;
					fakeSegmentVar = true;
				}
			}
			else
			{
				segmentVisible = true;
				segmentLabel = data.getLabel(segmentVariable);
				if (segmentLabel == null || segmentLabel.Equals(""))
				{
					segmentLabel = "Segment";
				}

				// do this to clean up the chart display
				if (segmentLabel.Equals(columnLabel) || segmentLabel.Equals(rowLabel) || segmentLabel.Equals(groupLabel))
				{
					segmentLabel = null;
				}
				return;
			}
		}

		/// <summary>
		/// Calls <CODE>addLabelsBox</CODE> for every legend that is
		/// a colored legend.  Colored legends include color,
		/// transparency and size legends. </summary>
		/// <param name="c"> Channel to add the label box to </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addColorLegendLabels(Channel c)
		{
			if (segmentColorLegend != null)
			{
				segmentColorLegend.addLabelsBox(c);
			}
		}

		/// <summary>
		/// This method checks to make sure all the variables in the chart
		/// are the same as the variables in the DataSet.  If not, it is
		/// likely they have been changed in the interface.  The indexes
		/// must be consistent throughout the entire process.  This method
		/// is called by <CODE>DataCharts</CODE>. </summary>
		/// <param name="b"> boolean that says if the variables are to be changed </param>
		/// <returns> boolean that says if the variables are valid </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.DataCharts </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool validVariables(bool b)
		{

			// we need to store the valid variable values first
			// so that if the variable is bad, the valid variable
			// we have is in place before we exit.
			// if one variable is bad they are probably all bad.

			if (!base.validVariables(b))
			{
				return false;
			}
			// Checked only after the base variables pass. The first failure returns false without
			// checking the rest.
			if (!dataUser.findIndex(segmentVariable, b))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// This method checks to see if all the variables in the chart match
		/// those in the DataSet.  This is required because the variable
		/// assignments need to be in sync with the data set.  The variables
		/// might remain the same but change in position because of variable
		/// assignments.  This method re-enforces the synchronization
		/// The method is called by the processDataModel method. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.DataCharts.processDataModel </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void validateVariables()
		{
			if (spreadSheetData)
			{
				// In table form segments and groups come from the columns, so these are cleared
				// before any lookup.
				segmentVariable = null;
				groupVariable = null;
			}

			bool b = true;
			data.resetReferences();
			data.chooseVariable(heightVariable, b);
			data.chooseVariable(columnVariable, !b);
			data.chooseVariable(rowVariable, !b);
			data.chooseVariable(segmentVariable, !b);
			if (!isNoneVariable(groupVariable))
			{
				if (groupVariable.isAutomatic()) // assume that if automatic it has changed.
				{
					// Index -1 in both leaves the group to be assigned again rather than looked
					// up.
					groupVariable.indexIn = - 1;
					groupVariable.index = - 1;
				}
				else
				{
					data.chooseVariable(groupVariable, !b);
				}
			}
		}

		/// <summary>
		/// Forms the internal arrays and class objects which are summaries
		/// of the variables. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual void makeObservations()
		{
			if (spreadSheetData)
			{
				makeSpreadSheetObservations();
				return;
			}
			int colorcount = segmentColorMapper.getIntervalCount();
			string[] colorLabels = segmentColorMapper.getValueLabels();
			segValues = new string[colorcount];
			// segValues is filled by mapped index, not by label order, so segValues[c] is the
			// label drawn in colour c whichever mapper sort is active. The mapper must map its
			// labels onto distinct values 0 to colorcount - 1. A value outside that range throws
			// IndexOutOfRangeException, and a repeated value overwrites an earlier label.
			for (int l = 0; l < colorcount; l++)
			{
				int rm = (int) segmentColorMapper.getMappedValue(colorLabels[l]);

				segValues[rm] = colorLabels[l];
			}

			cells = createCells((int) numRows, (int) numColumns, groupMapper.getIntervalCount(), colorcount);

			int rowcnt = data.getRowCount();
			for (int p = 0; p < rowcnt; p++)
			{
				data.setRow(p);
				// A row missing any of the five variables is skipped. This filter must match the
				// one in initializeMappers, so that every value looked up here was added to the
				// mappers first.
				if (!(data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable) || data.isValueMissing(groupVariable) || data.isValueMissing(segmentVariable) || data.isValueMissing(heightVariable)))
				{

					double d = DoubleData.valueOf(data.getString(heightVariable));
					int i = (int) wp.getMappedValue(data.getString(rowVariable));
					int j = (int) wq.getMappedValue(data.getString(columnVariable));
					int k = (int) groupMapper.getMappedValue(data.getString(groupVariable));
					int l = (int) segmentColorMapper.getMappedValue(data.getString(segmentVariable));

					// The first value for a cell creates it with that value and the row number.
					// Later values add to the sum and append ", " and the row. Rows 0, 4 and 7 in
					// one cell leave the list "0, 4, 7".
					if (cells[i][j][k][l] == null)
					{
						cells[i][j][k][l] = new DataCell(d);
						cells[i][j][k][l].accumulate(p.ToString());
					}
					else
					{
						cells[i][j][k][l].accumulate(d);
						cells[i][j][k][l].accumulate(", " + p.ToString());
					}
				}
			}
			// Every row, column and group cell feeds two values to wr: the sum of its non-negative
			// segments and the sum of its negative ones. With segments 5, 3 and -2 these are 8 and
			// -2, so the height range covers both the upward and the downward stack rather than
			// only the net 6.
			for (int i = 0; i < numRows; i++)
			{
				for (int j = 0; j < numColumns; j++)
				{
					for (int k = 0; k < groupMapper.getIntervalCount(); k++)
					{
						double total = 0;
						double total2 = 0;
						for (int l = 0; l < colorcount; l++)
						{
							if (cells[i][j][k][l] != null)
							{
								if (cells[i][j][k][l].sum >= 0)
								{
									total += cells[i][j][k][l].sum;
								}
								else
								{
									total2 += cells[i][j][k][l].sum;
								}
							}
						}
						wr.addValue(DoubleData.toString(total));
						wr.addValue(DoubleData.toString(total2));

						total = 0;
					}
				}
			}
		}

		/// <summary>
		/// Allocates the cell array indexed by row, column, group and segment. </summary>
		private static DataCell[][][][] createCells(int rows, int columns, int groups, int colors)
		{
			// Every cell starts null; the observation passes create a DataCell only for
			// combinations that occur.
			DataCell[][][][] result = new DataCell[rows][][][];
			for (int i = 0; i < rows; i++)
			{
				result[i] = new DataCell[columns][][];
				for (int j = 0; j < columns; j++)
				{
					result[i][j] = new DataCell[groups][];
					for (int k = 0; k < groups; k++)
					{
						result[i][j][k] = new DataCell[colors];
					}
				}
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addHeightLegends(Channel c)
		{
			wr.getMappedValue(DoubleData.toString(heightLegendStyle.getOrigin()));

			// Spacing between height grid lines: ySize 10 over 5 intervals gives 2 per interval.
			Vec3f v1 = new Vec3f(0, (ySize / wr.getIntervalCount()), 0);
			Color color = heightLegendStyle.grid.color;
			WireLegend wl;
			wl = new WireLegend(wr);
			wl.origin = new Vec3f(0, 0, (float) rowLegendStyle.getOrigin());
			wl.incrementVector = v1;
			wl.endVector = new Vec3f(numColumns, 0, 0);
			wl.geomColor = color;
			wl.intervals = wr.getIntervalCount();
			wl.valueStyle = heightLegendStyle.valueStyle;
			if (spreadSheetData)
			{
				wl.label = heightVariable.userLabel;
			}
			else
			{
				wl.label = data.getDisplayLabel(heightVariable);
			}
			wl.labelPosition = AxisLegend.LABEL_END_ALIGN; // top
			wl.continuous = true;
			wl.labelStyle = heightLegendStyle.labelStyle;
			wl.distortX = distortX;
			if (isRiserChart())
			{
				wl.threeDAxis = true;
				wl.xSize = xSize;
				wl.ySize = ySize;
				wl.zSize = zSize;
			}
			string[] labels = wr.getValueLabels();
			string[] fstrarr = null;
			// Table-form height labels are shown unformatted.
			if (!spreadSheetData)
			{
				fstrarr = dataUser.format(heightVariable, labels);
			}
			wl.values = labels;
			if (fstrarr == null)
			{
				wl.formattedValues = labels;
			}
			else
			{
				wl.formattedValues = fstrarr;
			}

			wl.valueStyle.setJustify("RIGHT", "CENTER");
			wl.labelStyle.setJustify("CENTER", "BOTTOM");

			wl.addLegend(c, heightLegendStyle.grid.visible);

			// These widths accumulate into the axis margins that setGeometryProjection reads for
			// its bounds.
			xMinLegendSize = (float)(xMinLegendSize + wl.hLegendOffset);
			yMaxLegendSize = (float)(yMaxLegendSize + wl.vLegendOffset);
		}

		/// <summary>
		/// This is called to acquire legend bounding box information.
		/// This is the classic Legend chart calling where the legends
		/// are manually handled insted of the default legend handlers.
		/// </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.Legend </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void setLegendBoundingBoxes(Channel c)
		{
			// The box is taken only for a visible legend that has been built.
			if (segmentLegendStyle.getVisible())
			{
				if (segmentColorLegend != null)
				{
					segmentLegendBox = segmentColorLegend.getBoundingBox(c, true);
				}
			}
		}

		/// <summary>
		/// This method builds all the color maps for the column, row, group and color/height
		/// values with an AttributeMapper. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void initializeMappers()
		{
			int rowcnt = data.getRowCount();
			int colcnt;
			if (spreadSheetData)
			{
				colcnt = data.getColumnCount();

				// Same label-column choice as makeSpreadSheetObservations and
				// estimateLegendPixelSize.
				int rincol;
				if (this is HorizontalSegmentedBar)
				{
					rincol = rowVariable.index;
				}
				else
				{
					rincol = columnVariable.index;
				}

				for (int p = 0; p < rowcnt; p++)
				{
					data.setRow(p);
					if (!(data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable)))
					{
						wp.addValue(data.getString(rowVariable));
						wq.addValue(data.getString(columnVariable));
					}
				}

				for (int n = 0; n < colcnt; n++)
				{
					if (data.isContinuous(n) && n != rincol)
					{
						segmentColorMapper.addValue(data.getName(n));
					}
				}

				return;
			}
			else
			{
				for (int p = 0; p < rowcnt; p++)
				{
					data.setRow(p);
					// Must match the missing-value filter in makeObservations.
					if (!(data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable) || data.isValueMissing(groupVariable) || data.isValueMissing(segmentVariable) || data.isValueMissing(heightVariable)))
					{
						wp.addValue(data.getString(rowVariable));
						wq.addValue(data.getString(columnVariable));
						groupMapper.addValue(data.getString(groupVariable));
						segmentColorMapper.addValue(data.getString(segmentVariable));
					}
				}
			}

			// The whole chart fails when no row or column value passed the filter. The message
			// falls back to fixed text when the resource is missing.
			if (wp.getIntervalCount() == 0 || wq.getIntervalCount() == 0)
			{
				string str;
				try
				{
					str = RB.getStringResource("Visualization.missingColumn.ex.txt");
				}
				catch (MissingResourceException)
				{
					str = "The values of an entire column are missing.";
				}
				string msg = str;
				throw new VisualizationException(msg);
			}
		}

		/// <summary>
		/// This method scales the text and recalculates its size relative to the new scale.
		/// Called internally for the post GL pipe. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void scaleText(Channel c)
		{
			base.scaleText(c);

			TextStyle textstyle = segmentLegendStyle.getLabelStyle();
			if (textstyle.isScalable())
			{
				// Scalable sizes grow linearly: size 10, range 4 and scaleFactor 0.5 give 12.
				textstyle.curSize = (textstyle.getSize() + textstyle.getSizeRange() * scaleFactor);
			}
			textstyle = segmentLegendStyle.getValueStyle();
			if (textstyle.isScalable())
			{
				textstyle.curSize = (textstyle.getSize() + textstyle.getSizeRange() * scaleFactor);
			}
		}

		/// <summary>
		/// Internal method that returns the thumb metric for scrollable legends. </summary>
		/// <returns> thumb size </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.Legend </seealso>
		protected internal override float getScrollableThumb()
		{
			// Requires the legend built by addSegmentLegend.
			return segmentColorLegend.thumb;
		}

		/// <summary>
		/// This method is called by the author of the data set to
		/// signal that the data set is in a table format.  The table format
		/// is explained in the examples of the bar charts.  Defaults to
		/// false. </summary>
		/// <seealso cref= com.garretra.graphics.util SegmentedBarPanel </seealso>
		/// <seealso cref= com.garretra.graphics.util SegmentedBar#spreadSheetData </seealso>
		public virtual void setSpreadSheetData(bool b)
		{
			spreadSheetData = b;
		}

		/// <summary>
		/// This method takes as input the
		/// label strings clicked and returns a tokenized object of
		/// category, response, group and subgroup. </summary>
		/// <param name="strarr"> the array of label strings </param>
		/// <returns> the ChartElementData object </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override ChartElementData parseChartElementData(string[] strarr)
		{
			// Here strarr1 receives the labels and strarr2 the formatted values. strarr2 feeds the
			// category, group and subgroup; the response is parsed from the raw strarr. The call
			// also overwrites the clicked fields.
			string[] strarr1 = new string[strarr.Length];
			string[] strarr2 = new string[strarr.Length];
			parseProbeInfo(strarr, strarr1, strarr2);

			ChartElementData ced = new ChartElementData();
			ced.setCategoryValue(strarr2[1]);
			ced.setCategoryVarName(data.getName(columnVariable));
			ced.setGroupValue(strarr2[3]);
			ced.setGroupVarName(data.getName(groupVariable));
			ced.setSubgroupValue(strarr2[4]);
			ced.setSubgroupVarName(data.getName(segmentVariable));
			// The unformatted height is parsed; java.lang.Double throws
			// NumberFormatException if it is not numeric text.
			ced.setResponseValue(new java.lang.Double(strarr[2]));
			ced.setResponseVarName(data.getName(heightVariable));

			return ced;
		}

		/// <summary>
		/// Default constructor for <CODE>SegmentedBar</CODE>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SegmentedBar() : this((string) null)
		{
		}

		/// <summary>
		/// Copy constructor.  Checks for null values when applicable.  Prevents deep copies
		/// when not necessary. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SegmentedBar(SegmentedBar sb) : base(sb)
		{
			// Shares the variable and style objects with sb rather than copying them. The
			// NonSerialized fields keep their default values.
			segmentVariable = sb.segmentVariable;
			segmentLegendStyle = sb.segmentLegendStyle;
			spreadSheetData = sb.spreadSheetData;
		}

		/// <summary>
		/// Same code as the Bar chart's implementation.  Yuck.  Inner class methods
		/// can never be differentiated this way in Java. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar#showChart </seealso>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void showChart(Channel c, Graphics g)
		{
			// Both draw methods lock this instance, so they never interleave on one chart. A null
			// channel draws nothing.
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
				c.copyBuffer(2);
			}
			if (validVisualization)
			{
				c.glCallList(0L);
				// if depth is 0, forget doing this because its already been done
				// set the oblique geometric projection here

				setGeometryProjection(c);
				c.glEnable(5);
				c.glCallList(3L);
				c.glDisable(5);

				// if the geometry is not 3D, again forget doing this again
				if (depth == 1 && geometryType != BOX_GEOMETRY_TYPE)
				{
					setProjection(c);
				}
				// The legend is rendered into back buffer 1 and copied into place only within
				// segmentLegendBox. scrollRegion repeats this sequence after rebuilding list 6, so
				// the two must stay in step.
				if (segmentLegendStyle.visible && segmentVisible)
				{
					c.glCallList(5L);
					c.setBackbuffer(1);
					if (!transparent)
					{
						c.clearBuffer(segmentLegendBox);
					}
					else
					{
						c.copyBuffer(segmentLegendBox, 2);
					}
					c.glCallList(6L);
					c.setBackbuffer(0);
					c.copyBuffer(segmentLegendBox, 1);
				}
			}
			c.glCallList(8L);
			c.glCallList(2L);
			c.glCallList(7L);

			c.glRefresh(g);
		}

		/// <summary>
		/// Same code as the Bar chart's implementation.  Yuck.  Inner class methods
		/// can never be differentiated this way in Java. </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.Bar#drawChart </seealso>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public override void drawChart(Channel c, Graphics g)
		{
			if (c == null)
			{
				return;
			}
			// drawChart paints straight onto g. The background is filled here, and the legend
			// lists are called without the buffer copies used by showChart.
			g.setColor(backgroundColor);
			g.fillRect(0, 0, width, height);

			if (validVisualization)
			{
				c.glCallList(g, 0L);
				// if depth is 0, forget doing this because its already been done
				// set the oblique geometric projection here
				setGeometryProjection(c);
				c.glCallList(g, 3L);
				// if the geometry is not 3D, again forget doing this again
				if (depth == 1 && geometryType != BOX_GEOMETRY_TYPE)
				{
					setProjection(c);
				}
				if (segmentLegendStyle.visible && segmentVisible)
				{
					c.glCallList(g, 5L);
					c.glCallList(g, 6L);
				}

			}
			c.glCallList(g, 8L);
			c.glCallList(g, 2L);
		}

		/// <summary>
		/// Resets the independent variables </summary>
		/// <seealso cref= com.garretra.graphics.util.visualize.Visualization#resetVariables </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void resetVariables()
		{
			base.resetVariables();

			// A null segment variable is replaced; an existing one is kept and marked automatic.
			if (segmentVariable == null)
			{
				segmentVariable = new IndependentVariable();
			}
			else
			{
				segmentVariable.setAutomatic(true);
			}
		}

		/// <summary>
		/// This determines if the data is being derived from a spreadsheet or not. </summary>
		/// <returns> boolean as to whether the data is from a spreadsheet or not </returns>
		/// <seealso cref= com.garretra.graphics.util.visualize.SegmentedBar#spreadSheetData </seealso>
		/// <seealso cref= com.garretra.graphics.util.visualize.SegmentedBar#makeSpreadSheetObservations </seealso>
		public virtual bool isSpreadSheetData()
		{
			return spreadSheetData;
		}

		/// <summary>
		/// This method adds the legend from the <CODE>Visualization</CODE> class.
		/// This calls the segment classes addColorLegend directly.  Normally
		/// this call is made to call the <CODE>addLegends</CODE> method of Visualization,
		/// however, this is not desirable because if a user sets the color legend to
		/// invisible, the other legends should continue to show up.  This is from the
		/// intent of the API rather than the intent of the user. </summary>
		/// <param name="c"> chanel to add the legends to </param>
		/// <seealso cref= com.garretra.graphics.util.visualize.Visualization </seealso>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addLegends(Channel c)
		{
			base.addLegends(c);
		}

		/// <summary>
		/// Resets the attribute mappers. </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void createMappers()
		{
			base.createMappers();
			assignSegmentMapper();
		}

		/// <summary>
		/// This method determines the legend size need for the SegmentedBar chart. </summary>
		/// <param name="c"> the virtual channel to perform the metrics </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void estimateLegendPixelSize(Channel c)
		{
			base.estimateLegendPixelSize(c);
			// No style, or a hidden legend, reserves nothing beyond what the base class reserved.
			if (segmentLegendStyle == null)
			{
				return;
			}

			if (!segmentLegendStyle.visible || !segmentVisible)
			{
				return;
			}

			Graphics g = c.getGraphics();
			int strw;
			int strh;
			if (segmentLegendStyle.defaultSize)
			{
				int rowCount = data.getRowCount();
				int maxw = 0;

				string colorstr = data.getDisplayLabel(segmentVariable);
				if (colorstr == null || colorstr.Equals(""))
				{
					colorstr = "Color";
				}
				int clippos = colorstr.Length;
				string subst = colorstr;
				TextStyle ts = segmentLegendStyle.labelStyle;

				// Clipping repeats until the title is at most minChars long. Reaching clippos 0
				// requires the loop to have run, so the title was longer than minChars and the cut
				// to minChars characters fits.
				while (clippos > ts.minChars)
				{
					clippos = Legend.ClippingIndex(subst, clippos - 1);
					subst = subst.Substring(0, clippos);
				}

				if (clippos > 0)
				{
					if (clippos < colorstr.Length)
					{
						colorstr = subst;
					}
				}
				else
				{
					colorstr = colorstr.Substring(0, ts.minChars);
				}

				FontMetrics f = g.getFontMetrics(ts.createFont());
				// swidth holds the title font height. sheight holds the title text width plus two
				// spaces, and then the value font height is added to it.
				int swidth = f.getHeight();
				int sheight = f.stringWidth(colorstr + "  ");

				f = g.getFontMetrics(segmentLegendStyle.valueStyle.createFont());
				int fheight = f.getHeight();

				sheight += fheight;
				int maxstrlen = segmentLegendStyle.valueStyle.maxChars;
				if (spreadSheetData)
				{
					int numcol = data.getColumnCount();
					int rincol;
					if (this is HorizontalSegmentedBar)
					{
						rincol = rowVariable.index;
					}
					else
					{
						rincol = columnVariable.index;
					}
					// Finds the width of the longest value, each value cut to maxChars. In table
					// form these are the column names other than rincol; otherwise they are the
					// segment value of every data row.
					for (int j = 0; j < numcol; j++)
					{
						if (data.isContinuous(j) && j != rincol)
						{
							string str = data.getName(j).Trim();
							string subbed = str.Substring(0, java.lang.Math.min(maxstrlen, str.Length));
							int subw = f.stringWidth(subbed);
							if (subw > maxw)
							{
								maxw = subw;
							}
						}
					}
				}
				else
				{
					for (int i = 0; i < rowCount; i++)
					{
						data.setRow(i);
						string str = data.getString(segmentVariable).Trim();
						string subbed = str.Substring(0, java.lang.Math.min(maxstrlen, str.Length));
						int subw = f.stringWidth(subbed);
						if (subw > maxw)
						{
							maxw = subw;
						}
					}
				}
				// Adds two value-font heights and one space to the widest value.
				maxw += 2 * fheight + f.stringWidth(" ");

				if (segmentLegendStyle.position == LegendStyle.EAST) // right
				{
					maxw = java.lang.Math.max(sheight, maxw);
					strw = maxw;

					// On the right, the height spans the plot area plus half the title height, but
					// is at least 2 * fheight + 1.2 * swidth. With fheight 12 and swidth 14 that
					// minimum is 40.
					strh = height - bottomLegendPixels - topLegendPixels - topMargin - bottomMargin + (swidth / 2);

					if (strh - swidth < 2 * fheight)
					{
						strh = (int)(2 * fheight + 1.2 * swidth);
					}
				}
				else
				{
					// At the bottom, the width is the chart width, widened to sheight or maxw if
					// either is larger.
					strw = width - rightLegendPixels - leftLegendPixels - leftMargin - rightMargin;
					strw = java.lang.Math.max(sheight, strw);
					if (strw < maxw)
					{
						strw = maxw;
					}
					strh = (int)(2 * fheight + 1.2 * swidth);
				}
			}
			else
			{
				int plotWidth = width - leftLegendPixels - rightLegendPixels - leftMargin - rightMargin;
				strh = height - topMargin - bottomMargin;
				// Custom sizes are fractions of the chart's pixel area, rounded: 0.25 of 803
				// pixels is 201.
				strw = (int)(segmentLegendStyle.width * plotWidth + 0.5);
				strh = (int)(segmentLegendStyle.height * strh + 0.5);
			}
			// Only right and bottom positions reserve space; other positions leave the pixel
			// margins unchanged.
			if (segmentLegendStyle.position == LegendStyle.EAST) // right
			{
				rightLegendPixels += strw + 2 * blankSpacePixels;
			}
			else if (segmentLegendStyle.position == LegendStyle.SOUTH) // bottom
			{
				bottomLegendPixels += strh + blankSpacePixels;
			}

			// The Graphics came from c.getGraphics() and is disposed here.
			g.dispose();
		}

		/// <summary>
		/// This method is called internally for scrolling the translation of
		/// the thumbwheel of the color legend.  This method scrolls the color
		/// legend any number of pixels sent in as pitch/yaw values.  This method
		/// is considered protected and internal because it has limited usefulness
		/// outside of the internal use of the class.  It may be subject to complete
		/// revision in a later release.  Do not use.  </summary>
		/// <param name="c"> virtual channel which carries the GL state </param>
		/// <param name="i1"> reserved for future use.  Do not use. </param>
		/// <param name="i2"> reserved for future use.  Do not use. </param>
		/// <param name="i3"> reserved for future use.  Do not use. </param>
		/// <param name="i4"> reserved for future use.  Do not use. </param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void scrollRegion(Channel c, int i1, int i2, int i3, int i4)
		{
			// Drag distance as a fraction of the legend box: 30 pixels across a 150-pixel box is
			// 0.2. segmentLegendBox and segmentColorLegend must come from an earlier render.
			float scrollx = (float)(i1 - i3) / (float) segmentLegendBox.width;
			float scrolly = (float)(i2 - i4) / (float) segmentLegendBox.height;
			c.glDisable(3);
			// List 6 is rebuilt with capability 3 off and then re-enabled; only the legend area is
			// redrawn.
			c.glNewList(6L, true);
			segmentColorLegend.moveThumb(c, scrollx, scrolly);
			c.glEndList();
			c.glEnable(3);
			c.setBackbuffer(1);
			if (!transparent)
			{
				c.clearBuffer(segmentLegendBox);
			}
			else
			{
				c.copyBuffer(segmentLegendBox, 2);
			}
			c.glCallList(6L);
			c.setBackbuffer(0);
			c.copyBuffer(segmentLegendBox, 1);
			c.glRefresh();
		}

		/// <summary>
		/// Resets the variables clicked. </summary>
		protected internal override void resetClickedItems()
		{
			clickedRow = null;
			clickedColumn = null;
			clickedHeight = null;
			clickedSegment = null;
			clickedGroup = null;
		}

		[IKVM.Attributes.HideFromJava]
		protected SegmentedBar(System.Runtime.Serialization.SerializationInfo serializationinfo, System.Runtime.Serialization.StreamingContext streamingcontext) : base(serializationinfo, streamingcontext)
		{
		}

		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Transient)]
		protected internal object segmentMapper
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return segmentColorMapper;
			}
			[IKVM.Attributes.HideFromJava]
			set
			{
				// A value that is not a DiscreteColorMapper throws InvalidCastException; null is
				// stored as null.
				segmentColorMapper = (DiscreteColorMapper) value;
			}
		}


		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Protected | IKVM.Attributes.Modifiers.Transient)]
		protected internal Legend segmentLegend
		{
			[IKVM.Attributes.HideFromJava]
			get
			{
				return segmentColorLegend;
			}
			[IKVM.Attributes.HideFromJava]
			set
			{
				// A value that is not a DiscreteColorLegend throws InvalidCastException; null is
				// stored as null.
				segmentColorLegend = (DiscreteColorLegend) value;
			}
		}
	}
}
