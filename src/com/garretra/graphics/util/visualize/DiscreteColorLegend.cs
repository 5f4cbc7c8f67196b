/*
 * Lays out and draws a legend of discrete color swatches, each with its formatted value beside it,
 * in a grid of columns and rows under an optional title and inside a frame. orientLegend must run
 * first: it measures text, sizes the body, picks the column and row counts and sets the visible
 * item window start..end. addValues and addGeometry read that state to place each item by its
 * mapped index. setOrientation repeats orientLegend's translation, so later redraws through
 * addLabelsBox or moveThumb share its frame. moveThumb scrolls when there are more rows than fit,
 * and getBoundingBox projects the body's corners to screen pixels.
 */
using com.garretra.graphics.util.jxd;
using IKVM.Runtime;
using java.awt;
using java.lang;
namespace com.garretra.graphics.util.visualize
{
	internal sealed class DiscreteColorLegend : ColorLegend
	{
		/// <summary>
		/// Total rows needed to show every interval at the current column count.
		/// </summary>
		protected internal int numRows;

		/// <summary>
		/// Columns actually used by the grid; it can be fewer than would fit, so that the rows come
		/// out even.
		/// </summary>
		protected internal int maxNumColumns;

		/// <summary>
		/// Rows that fit in the body height, capped at numRows; any extra rows are reached by
		/// scrolling.
		/// </summary>
		protected internal int maxNumRows;

		/// <summary>
		/// Length of the trimmed label that fits the body width, set by orientLegend and used by
		/// addLabel.
		/// </summary>
		protected internal int numLabelChars;

		/// <summary>
		/// Visible window of mapped item indices, half-open [start, end); moveThumb converts a row
		/// offset into these by multiplying by maxNumColumns.
		/// </summary>
		protected internal int start;

		protected internal int end;

		protected internal int numColumns;

		/// <summary>
		/// Scroll position as a fraction clamped to 0..1 of the rows that do not fit.
		/// </summary>
		protected internal float thumb;

		/// <summary>
		/// Width of two spaces plus the truncated label; drawBBox leaves the frame's top edge open
		/// over this span.
		/// </summary>
		protected internal double labelLength;

		/// <summary>
		/// Row pitch, set to 1.5 times the value text height along y; rows are laid downward by
		/// negating its y.
		/// </summary>
		protected internal Vec3f stepVector;

		/// <summary>
		/// When set, the legend is rotated -90 degrees about x so it lies flat.
		/// </summary>
		protected internal bool floor;

		/// <summary>
		/// When set, the body size is recomputed from the content instead of keeping the requested
		/// size.
		/// </summary>
		protected internal bool defaultSize;

		/// <summary>
		/// Added before truncating width / columnWidth to int, so a quotient a hair below a whole
		/// number, such as 2.99995, still counts 3 columns.
		/// </summary>
		internal const float FLOAT2INT_D = 0.0001f;

		public DiscreteColorLegend(DiscreteColorMapper dcm) : base(dcm)
		{
			// Starts as a single one-cell grid until orientLegend measures the content.
			this.maxNumColumns = 1;
			this.maxNumRows = 1;
			this.numRows = 1;
			this.thumb = 0f;
			this.floor = false;
			this.defaultSize = true;
		}

		/// <summary>
		/// False when every row fits, in which case moveThumb has no rows to scroll through.
		/// </summary>
		public bool isScrollable()
		{
			return this.numRows > this.maxNumRows;
		}

		protected internal void addLabelsBox(Channel ch)
		{
			// The push and pop keep setOrientation's rotation and translation from leaking into
			// the caller's matrix.
			ch.glPushMatrix();
			setOrientation(ch);
			addLabel(ch);
			drawBBox(ch);
			ch.glPopMatrix();
		}

		public Rectangle getBoundingBox(Channel ch, bool bb)
		{
			// Returns null when no box is requested; otherwise returns the projected body in
			// window coordinates.
			if (!bb)
			{
				return null;
			}
			double[] start = new double[3];
			double[] end = new double[3];
			// Position 0 centers the body vertically on legendPosition; every other position
			// centers it horizontally, matching setOrientation.
			switch (this.relativePosition)
			{
			case 0:
				start[0] = (double)this.legendPosition.x;
				start[1] = (double)(this.legendPosition.y + (float)(this.legendBodySize.y - this.vLegendOffset) / 2f - this.labelHeight);
				break;
			case 1:
			case 2:
			case 3:
			default:
				start[0] = (double)(this.legendPosition.x - (float)(this.legendBodySize.x - this.hLegendOffset) / 2f);
				start[1] = (double)(this.legendPosition.y - this.labelHeight);
				break;
			}
			end[0] = start[0] + (double)this.legendBodySize.x;
			end[1] = start[1] - (double)this.legendBodySize.y + (double)this.labelHeight;
			start[2] = (end[2] = (double)this.legendPosition.z);
			// The same floor rotation used for drawing is applied around the projection and then
			// undone, so the pixel box matches what was drawn.
			if (this.floor)
			{
				ch.glRotate(-90.0, 1.0, 0.0, 0.0);
			}
			ch.gluProject(start, start);
			ch.gluProject(end, end);
			if (this.floor)
			{
				ch.glRotate(90.0, 1.0, 0.0, 0.0);
			}
			// The rectangle is inset by 2 pixels at its origin and shrunk by 2 in each size.
			int x = ByteCodeHelper.d2i(start[0]) + 2;
			int y = ByteCodeHelper.d2i(start[1]) + 2;
			int width = ByteCodeHelper.d2i(end[0]) - ByteCodeHelper.d2i(start[0]) - 2;
			int height = ByteCodeHelper.d2i(end[1]) - ByteCodeHelper.d2i(start[1]) - 2;
			Rectangle rectangle = new Rectangle(x, y, width, height);
			return rectangle;
		}

		public void moveThumb(Channel ch, float x, float y)
		{
			Vec3f endPt = new Vec3f(this.origin);
			endPt.add(this.endVector);
			// Turns a vertical drag into a thumb change: one visible page of rows equals a y of 1.
			// For example, with maxNumRows 4 and numRows 10, y = 0.3 moves the thumb by 4*0.3/6 =
			// 0.2.
			float scroll = (float)((float)((float)this.maxNumRows * y) / ((float)this.numRows - (float)this.maxNumRows));
			this.thumb -= scroll;
			this.thumb = Math.min(1f, Math.max(0f, this.thumb));
			// With thumb 0.5 and 6 hidden rows, startOffset is 3.0, so the first visible row is 3.
			float startOffset = this.thumb * ((float)this.numRows - (float)this.maxNumRows);
			this.start = ByteCodeHelper.d2i(Math.floor((double)startOffset));
			ch.glPushMatrix();
			this.setOrientation(ch);
			ch.glPushMatrix();
			// Shifts the grid by the fractional part of the row offset so scrolling is smooth, not
			// row by row.
			ch.glTranslate(0f, -(this.start - startOffset) * this.stepVector.y, 0f);
			this.start *= this.maxNumColumns;
			// One extra row is included because a partly scrolled view shows part of the next row.
			// With 2 columns and start row 3, the window is items 6 to 16.
			this.end = Math.min(this.values.Length, this.start + (this.maxNumRows + 1) * this.maxNumColumns);
			this.addValues(ch, endPt, this.valueStyle.majorJustify, this.valueStyle.minorJustify);
			this.addGeometry(ch);
			ch.glPopMatrix();
			// The title and frame are drawn after the inner pop, so they stay fixed while the rows
			// scroll.
			this.addLabel(ch, endPt, this.labelStyle.majorJustify, this.labelStyle.minorJustify, false);
			this.drawBBox(ch);
			ch.glPopMatrix();
		}

		/// <summary>
		/// Repeats the translation orientLegend applied, from the sizes it stored, so any redraw
		/// lands in the same frame.
		/// </summary>
		private void setOrientation(Channel ch)
		{
			if (this.floor)
			{
				ch.glRotate(-90.0, 1.0, 0.0, 0.0);
			}
			switch (this.relativePosition)
			{
			case 0:
				ch.glTranslate((double)(this.legendPosition.x + this.valueHeight / 2f), (double)this.legendPosition.y - 1.2 * (double)this.labelHeight - 1.2 * (double)this.valueHeight + (double)((float)(this.legendBodySize.y - this.vLegendOffset) / 2f), (double)this.legendPosition.z);
				break;
			case 1:
			case 2:
			case 3:
			default:
				ch.glTranslate((double)((float)((double)(this.legendPosition.x + this.valueHeight / 2f) - (double)((float)(this.legendBodySize.x - this.hLegendOffset) / 2f))), (double)this.legendPosition.y - 1.2 * (double)this.labelHeight - 1.2 * (double)this.valueHeight, (double)this.legendPosition.z);
				break;
			}
		}

		protected internal void addLabel(Channel ch)
		{
			if (this.label != null)
			{
				// Places the title above the first row of values, using the same offsets as the
				// top edge of drawBBox.
				double yOffset = 1.2 * (double)this.valueHeight + 0.7 * (double)this.labelHeight;
				ch.glColor(this.labelStyle.color);
				ch.glSelect2DFont(this.labelStyle.createFont());
				ch.glTextAlign(1, 1);
				// Assumes orientLegend has set numLabelChars from this same trimmed label; the
				// text is centered over the open span of the frame's top edge.
				ch.gl2DText(this.label.Trim().Substring(0, this.numLabelChars), this.labelLength / 2.0, yOffset, 0.0);
			}
		}

		protected internal override void drawBBox(Channel ch)
		{
			// The frame starts half a value height left of the origin, which is the swatch
			// column's left edge.
			double l = (double)(-(double)this.valueHeight / 2f);
			double r = (double)this.legendBodySize.x + l;
			double t;
			double b;
			// With a title, the top edge is raised to clear it; without one, the frame sits closer
			// to the first row.
			if (this.label != null)
			{
				t = 0.7 * (double)this.labelHeight + 1.2 * (double)this.valueHeight;
				b = t - (double)this.legendBodySize.y + (double)((float)((double)this.labelHeight / 2.0));
			}
			else
			{
				t = 0.2 * (double)this.labelHeight + 1.2 * (double)this.valueHeight;
				b = t - (double)this.legendBodySize.y + 0.9 * (double)this.labelHeight;
			}
			ch.glColor(this.geomColor);
			ch.glBegin(1);
			// The vertices run from the title start leftward, down, across the bottom, up the
			// right side and back along the top to labelLength, leaving the top edge open where
			// the title text sits.
			ch.glVertex(0.0, t, 0.0);
			ch.glVertex(l, t, 0.0);
			ch.glVertex(l, b, 0.0);
			ch.glVertex(r, b, 0.0);
			ch.glVertex(r, t, 0.0);
			if (r > this.labelLength)
			{
				ch.glVertex(this.labelLength, t, 0.0);
			}
			ch.glEnd();
		}

		protected internal override void addValues(Channel ch, Vec3f endPt, string majorJust, string minorJust)
		{
			ch.glColor(this.valueStyle.color);
			ch.glSelect2DFont(this.valueStyle.createFont());
			// Room for a value's text is the column width, less the swatch and its gap, less one
			// space.
			double maxValueWidth = (double)(this.incrementVector.x - 2f * this.valueHeight);
			maxValueWidth -= ch.glGetTextWidth(" ");
			ch.glTextAlign(0, 1);
			for (int I = 0; I < this.values.Length; I++)
			{
				float key = this.xw.getMappedValue(this.values[I]);
				// Only items whose mapped index lies inside the visible window are drawn.
				if (key >= (float)this.start && key < (float)this.end)
				{
					Vec3f colPos = new Vec3f(this.incrementVector);
					Vec3f rowStep = new Vec3f(this.stepVector.x, -this.stepVector.y, this.stepVector.z);
					// The offset within the window gives the grid cell: with start 2 and 2
					// columns, key 5 gives offset 3, so column 3 % 2 = 1 and row 3 / 2 = 1.
					colPos.scale(ByteCodeHelper.f2i(key - (float)this.start) % this.maxNumColumns);
					rowStep.scale(ByteCodeHelper.f2i(key - (float)this.start) / this.maxNumColumns);
					colPos.add(rowStep);
					string value = this.formattedValues[I].Trim();
					int numChars = value.Length - 1;
					// Shortens the text at the break points given by Legend.ClippingIndex until it
					// fits; a result of 0 means no break point is left.
					while (ch.glGetTextWidth(value) > maxValueWidth)
					{
						numChars = Legend.ClippingIndex(value, numChars);
						if (numChars == 0)
						{
							break;
						}
						value = value.Substring(0, numChars);
						numChars--;
					}
					// Fallback: drops one character at a time, but always keeps at least one.
					if (numChars == 0)
					{
						numChars = value.Length;
						while (ch.glGetTextWidth(value) > maxValueWidth && numChars >= 2)
						{
							numChars--;
							value = value.Substring(0, numChars);
						}
					}
					// Text starts 1.4 value heights right of the cell, past the swatch, and is
					// vertically centered on it.
					ch.gl2DText(value, (double)colPos.x + 1.4 * (double)this.valueHeight, (double)(colPos.y + this.valueHeight / 2f), (double)colPos.z);
				}
			}
		}

		protected internal override void addGeometry(Channel ch)
		{
			DiscreteColorMapper dcm = (DiscreteColorMapper)this.xw;
			// Walks the intervals count rather than values.Length, using the same cell formula as
			// addValues so each swatch sits beside its text.
			for (int I = 0; I < this.intervals; I++)
			{
				float key = dcm.getMappedValue(this.values[I]);
				if (key >= (float)this.start && key < (float)this.end)
				{
					Vec3f colPos = new Vec3f(this.incrementVector);
					Vec3f rowStep = new Vec3f(this.stepVector.x, -this.stepVector.y, this.stepVector.z);
					colPos.scale(ByteCodeHelper.f2i(key - (float)this.start) % this.maxNumColumns);
					rowStep.scale(ByteCodeHelper.f2i(key - (float)this.start) / this.maxNumColumns);
					colPos.add(rowStep);
					ch.glColor(dcm.getMappedRGBColor(this.values[I]));
					// A filled square of side valueHeight in the item's mapped color, followed by
					// a geomColor outline whose five vertices close the square.
					Shapes.addRectangle(ch, (double)(colPos.x + (float)((double)this.valueHeight / 2.0)), (double)(colPos.y + (float)((double)this.valueHeight / 2.0)), (double)this.valueHeight, (double)this.valueHeight);
					ch.glColor(this.geomColor);
					ch.glBegin(1);
					ch.glVertex((double)colPos.x, (double)colPos.y, (double)colPos.z);
					ch.glVertex((double)(colPos.x + this.valueHeight), (double)colPos.y, (double)colPos.z);
					ch.glVertex((double)(colPos.x + this.valueHeight), (double)(colPos.y + this.valueHeight), (double)colPos.z);
					ch.glVertex((double)colPos.x, (double)(colPos.y + this.valueHeight), (double)colPos.z);
					ch.glVertex((double)colPos.x, (double)colPos.y, (double)colPos.z);
					ch.glEnd();
				}
			}
		}

		/// <summary>
		/// Draws nothing here; the title is drawn by the one-argument addLabel.
		/// </summary>
		protected internal override void addLabel(Channel ch, Vec3f endPt, string majorJust, string minorJust, bool full)
		{
		}

		protected internal override void orientLegend(Channel ch)
		{
			// Flat legends are measured after the rotation, so text heights match the rotated
			// view.
			if (this.floor)
			{
				ch.glRotate(-90.0, 1.0, 0.0, 0.0);
				ch.glSelect2DFont(this.valueStyle.createFont());
				this.valueHeight = (float)ch.glGetTextHeight();
				ch.glSelect2DFont(this.labelStyle.createFont());
				this.labelHeight = (float)ch.glGetTextHeight();
			}
			// Keeps the requested body size; it is used for centering and as the width bound when
			// fitting columns.
			this.hLegendOffset = this.legendBodySize.x;
			this.vLegendOffset = this.legendBodySize.y;
			Vec3f startPt = new Vec3f(this.legendPosition);
			this.incrementVector = new Vec3f(Vec3f.xAxis);
			this.stepVector = new Vec3f(Vec3f.yAxis);
			// A column holds the widest value plus twice the value height for the swatch and gap.
			float maxColumnWidth = this.findMaxValueLength(ch, true);
			maxColumnWidth += 2f * this.valueHeight;
			ch.glSelect2DFont(this.labelStyle.createFont());
			string truncLabel = null;
			if (this.label != null)
			{
				truncLabel = this.label.Trim();
				this.labelLength = (double)ch.glGetTextWidth("  " + truncLabel.Substring(0, Math.min(truncLabel.Length, this.labelStyle.minChars)));
			}
			else
			{
				this.labelLength = 0.0;
			}
			// All intervals fit in one row when the requested width covers one column per
			// interval.
			bool singleRow = this.hLegendOffset >= maxColumnWidth * (float)this.intervals;
			float defaultWidth;
			if (this.hLegendOffset > maxColumnWidth)
			{
				defaultWidth = Math.min(this.hLegendOffset, maxColumnWidth * (float)this.intervals);
			}
			else
			{
				defaultWidth = maxColumnWidth;
			}
			if (this.defaultSize)
			{
				this.legendBodySize.x = (float)Math.max(this.labelLength + (double)this.valueHeight, (double)defaultWidth);
			}
			else
			{
				this.legendBodySize.x = this.hLegendOffset;
			}
			if (truncLabel != null)
			{
				ch.glSelect2DFont(this.labelStyle.createFont());
				this.labelLength = (double)ch.glGetTextWidth("  ");
				// The title may span the body width less half a swatch and the two leading spaces.
				float maxLabelLength = (float)((double)(this.legendBodySize.x - (float)(this.valueHeight / 2f)) - this.labelLength);
				int numChars = truncLabel.Length;
				// Trims at ClippingIndex break points first; if that runs down to zero, the
				// fallback drops single characters until the text fits or nothing is left.
				while (numChars > 0 && ch.glGetTextWidth(truncLabel.Substring(0, numChars)) > (double)maxLabelLength)
				{
					numChars = Legend.ClippingIndex(truncLabel, numChars - 1);
				}
				if (numChars == 0)
				{
					numChars = truncLabel.Length;
					while (numChars > 0 && ch.glGetTextWidth(truncLabel.Substring(0, numChars)) >= (double)maxLabelLength)
					{
						numChars--;
					}
				}
				this.numLabelChars = numChars;
				this.labelLength += ch.glGetTextWidth(truncLabel.Substring(0, this.numLabelChars));
			}
			if (this.defaultSize)
			{
				// The width is recomputed now that labelLength reflects the truncated title, not
				// its minChars prefix.
				this.legendBodySize.x = (float)Math.max(this.labelLength + (double)this.valueHeight, (double)defaultWidth);
			}
			this.hLegendOffset = Math.max(this.hLegendOffset, this.legendBodySize.x);
			this.stepVector.scale(1.5f * this.valueHeight);
			switch (this.relativePosition)
			{
			case 0:
				// Rows that fit below the title, with 0.2 of a row of slack: a height of 100,
				// labelHeight 10 and a step of 15 give floor(88/15 + 0.2) = 6.
				this.maxNumRows = ByteCodeHelper.d2i(Math.floor(((double)this.legendBodySize.y - 1.2 * (double)this.labelHeight) / (double)this.stepVector.y + 0.2));
				// Position 0 is always a single column, so numRows equals the interval count.
				this.maxNumColumns = 1;
				this.numRows = ByteCodeHelper.d2i(Math.ceil((double)this.intervals / (double)this.maxNumColumns));
				if (this.maxNumRows > this.numRows)
				{
					this.maxNumRows = this.numRows;
				}
				this.incrementVector.scale(this.legendBodySize.x / (float)this.maxNumColumns);
				if (this.defaultSize)
				{
					this.legendBodySize.x = (float)(this.maxNumColumns * this.incrementVector.x);
					this.legendBodySize.y = (float)((double)(this.maxNumRows * this.stepVector.y) + 1.2 * (double)this.labelHeight);
				}
				ch.glTranslate((double)((float)(startPt.x + this.valueHeight / 2f)), (double)startPt.y - 1.2 * (double)this.labelHeight - 1.2 * (double)this.valueHeight + (double)((float)(this.legendBodySize.y - this.vLegendOffset) / 2f), (double)startPt.z);
				break;
			case 1:
			case 2:
			case 3:
			default:
			{
				if (singleRow)
				{
					this.maxNumColumns = this.intervals;
					this.maxNumRows = (this.numRows = 1);
				}
				else
				{
					// As many columns as the width allows, at least 1 and at most the interval
					// count.
					this.maxNumColumns = Math.max(1, ByteCodeHelper.f2i(this.legendBodySize.x / maxColumnWidth + FLOAT2INT_D));
					this.maxNumColumns = Math.min(this.maxNumColumns, this.intervals);
					this.maxNumRows = ByteCodeHelper.d2i(Math.floor(((double)this.legendBodySize.y - 1.2 * (double)this.labelHeight) / (double)this.stepVector.y + 0.2));
					this.numRows = ByteCodeHelper.d2i(Math.ceil((double)this.intervals / (double)this.maxNumColumns));
					this.maxNumRows = Math.max(this.maxNumRows, 1);
					if (this.maxNumRows > this.numRows)
					{
						this.maxNumRows = this.numRows;
					}
					// Drops columns that the row count does not need: 7 intervals in 5 columns
					// make 2 rows, and since 2*4 = 8 still holds 7, it settles at 4 columns.
					while (this.numRows * (this.maxNumColumns - 1) >= this.intervals)
					{
						this.maxNumColumns--;
					}
				}
				// Each column's share of the body width becomes the horizontal step between cells.
				this.incrementVector.scale(this.legendBodySize.x / (float)this.maxNumColumns);
				if (this.defaultSize)
				{
					this.legendBodySize.x = (float)Math.max(this.labelLength + (double)this.valueHeight, (double)((float)(this.maxNumColumns * this.incrementVector.x)));
					this.legendBodySize.y = (float)((double)(this.maxNumRows * this.stepVector.y) + 1.2 * (double)this.labelHeight);
				}
				// Centers the body horizontally on startPt by shifting half the difference between
				// the chosen and requested widths.
				ch.glTranslate((double)((float)(startPt.x + this.valueHeight / 2f) - (float)(this.legendBodySize.x - this.hLegendOffset) / 2f), (double)startPt.y - 1.2 * (double)this.labelHeight - 1.2 * (double)this.valueHeight, (double)startPt.z);
				break;
			}
			}
			// Resets scrolling to the top, with the window covering the items that fit in the
			// visible grid.
			this.start = 0;
			this.end = Math.min(this.values.Length, this.maxNumColumns * this.maxNumRows);
			this.thumb = 0f;
		}
	}
}
