/*
 * Replaces the contents of a Swing container's child panels with line charts built from a table of
 * rows, and acts as the layout manager that stretches each chart over its panel. The constructor
 * walks the container's children after the first, puts a new GraphApplet in each JPanel, installs
 * itself as that panel's layout and calls LoadFromFile with the panel's slot. LoadFromFile reads
 * one column pair per slot from the shared rows through getValueAt, turns dates or times into
 * numbers and styles the chart. The pan and app arrays run in parallel, so layoutContainer finds a
 * panel's applet by its slot.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	[SourceFile("GraphApplet.java")]
	[Implements(new string[] { "java.awt.LayoutManager" })]
	[Modifiers(Modifiers.Super)]
	internal sealed class GraphInternalFrame : java.lang.Object, java.awt.LayoutManager
	{
		// Vector of row Vectors shared by every chart; cells are read through getValueAt(row,
		// col).
		private java.util.Vector rows;

		// Indexed by child position minus one; a slot stays null when that child is not a JPanel.
		private javax.swing.JPanel[] pan;

		// Parallel to pan: app[k] is the applet placed in pan[k].
		private GraphApplet[] app;

		[Modifiers(Modifiers.None)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			33, 98, 98, 98, 98, 98, 106, 98, 106, 98,
			104, 123, 98, 113, 127, 13, 98, 113, 104, 108,
			98, 99, 108, 98, 172, 104, 108, 98, 99, 108,
			98, 172, 108, 109, 101, 130, 104, 99, 103, 135,
			111, 100, 99, 101, 137, 104, 107, 120, 101, 99,
			107, 120, 101, 115, 114, 114, 112, 122, 127, 6,
			164, 113, 100, 99, 98, 191,
			4, 98, 97, 133, 97, 131, 100, 110, 238, 20,
			239, 111, 112, 130, 114, 114, 110, 110, 104, 108,
			108, 108, 108, 103, 103, 104, 135, 107
		})]
		private bool LoadFromFile(GraphApplet applet, int index, int[] columns, string label)
		{
			ISASData iGARRETRAData = applet.NewData();
			if (iGARRETRAData == null)
			{
				return false;
			}
			ISASChartData iGARRETRAChartData = applet.NewChartData();
			if (iGARRETRAChartData == null)
			{
				return false;
			}
			iGARRETRAChartData.SetDataObject(iGARRETRAData);
			// X carries the caller's label, while Y below gets a no-break space as its label.
			DataVariable dataVariable = (DataVariable)iGARRETRAData.NewVariable("Numeric", "X", label);
			if (dataVariable == null)
			{
				return false;
			}
			iGARRETRAChartData.SetRoleVariable("Category", "X");
			DataVariable dataVariable2 = (DataVariable)iGARRETRAData.NewVariable("Numeric", "Y", "\u00a0");
			if (dataVariable2 == null)
			{
				return false;
			}
			iGARRETRAChartData.SetRoleVariable("Response", "Y");
			// X holds dates for every slot when columns[0] equals columns[2], and for slot 0 in
			// any case. Other slots hold a time of day in hours, and the parsing below uses the
			// same test.
			if (columns[0] == columns[2])
			{
				dataVariable.SetFormat("yyMMdd10.");
			}
			else if (index == 0)
			{
				dataVariable.SetFormat("yyMMdd10.");
			}
			else
			{
				dataVariable.SetFormat("COMMAX15.2");
			}
			// Y gets the same numeric format on every branch.
			if (columns[0] == columns[2])
			{
				dataVariable2.SetFormat("COMMAX15.2");
			}
			else if (index == 0)
			{
				dataVariable2.SetFormat("COMMAX15.2");
			}
			else
			{
				dataVariable2.SetFormat("COMMAX15.2");
			}
			// DateFormat.parse(String) reads from the start of the text and need not consume all
			// of it, so a cell holding a date followed by a time still parses in the date branch.
			java.text.SimpleDateFormat simpleDateFormat = new java.text.SimpleDateFormat("yyyy-MM-dd");
			int rowCount = rows.size();
			// Fewer than two rows gives false before any chart is created.
			if (rowCount <= 1)
			{
				return false;
			}
			// Row 0 is read like any other row. A row whose cells are null, unparsable or too
			// short is skipped rather than failing the chart.
			for (int i = 0; i < rowCount; i++)
			{
				bool valid = true;
				double xValue = 0.0;
				double yValue = 0.0;
				try
				{
					// Slot index reads columns[2*index] for X and columns[2*index + 1] for Y, so
					// slot 1 uses array entries 2 and 3.
					object valueAt = getValueAt(i, columns[2 * index]);
					if (valueAt == null)
					{
						valid = false;
					}
					else
					{
						string text = java.lang.String.valueOf(valueAt);
						if (columns[0] == columns[2])
						{
							java.util.Date date = simpleDateFormat.parse(text);
							// Whole days since the epoch, truncated by long division, plus 3653: a
							// getTime of 172800000 ms gives 2 + 3653 = 3655.
							xValue = date.getTime() / 86400000L + 3653L;
						}
						else if (index == 0)
						{
							java.util.Date date2 = simpleDateFormat.parse(text);
							xValue = date2.getTime() / 86400000L + 3653L;
						}
						else
						{
							// Hours, minutes and seconds come from fixed positions 11–12, 14–15
							// and 17–18. Text shorter than 19 chars throws
							// ArgumentOutOfRangeException, and that row is skipped.
							double hours = java.lang.Double.parseDouble(text.Substring(11, 2));
							int minutes = java.lang.Integer.parseInt(text.Substring(14, 2));
							int seconds = java.lang.Integer.parseInt(text.Substring(17, 2));
							double minuteFraction = minutes / 60.0;
							double secondFraction = seconds / 60.0 / 60.0;
							// Hours plus fractions, rounded to five decimals: 13, 30 and 36 give
							// 13 + 0.5 + 0.01 = 13.51.
							double time = java.lang.Math.round((hours + minuteFraction + secondFraction) * 100000.0) / 100000.0;
							xValue = time;
						}
						object valueAt2 = getValueAt(i, columns[2 * index + 1]);
						if (valueAt2 == null)
						{
							valid = false;
						}
						else
						{
							// Y must parse as a Java double; a NumberFormatException drops the
							// whole row.
							yValue = java.lang.Double.parseDouble(java.lang.String.valueOf(valueAt2));
						}
					}
				}
				catch (java.text.ParseException)
				{
					valid = false;
				}
				catch (java.lang.NumberFormatException)
				{
					valid = false;
				}
				catch (ArgumentOutOfRangeException)
				{
					valid = false;
				}
				// X and Y are appended together, so both variables keep the same length.
				if (valid)
				{
					((NDataVariable)dataVariable).Append(xValue);
					((NDataVariable)dataVariable2).Append(yValue);
				}
			}
			ISASChart iGARRETRAChart = applet.NewChart("LINE");
			if (iGARRETRAChart == null)
			{
				return false;
			}
			// Shape NONE, tracking tips, a 2D view and no legend are set before the data is
			// attached.
			Chart chart = (Chart)iGARRETRAChart;
			chart.SetShape("NONE");
			chart.SetTipStyle("Tracking");
			chart.Set2DView(true);
			chart.ShowLegend(false);
			iGARRETRAChart.SetChartData(iGARRETRAChartData);
			applet.SetBackColor("white");
			applet.SetBackdropColor("white");
			applet.SetTextColor("darkblue");
			applet.SetOutlineColor("darkblue");
			((java.awt.Component)applet).addMouseListener((java.awt.@event.MouseListener)applet);
			((java.awt.Component)applet).addMouseMotionListener((java.awt.@event.MouseMotionListener)applet);
			// Display is released only after data, colors and listeners are all in place.
			applet.SetHoldDisplay(false);
			applet.popupMenu = null;
			((java.awt.Component)applet).addMouseListener(new MouseApplet());
			return true;
		}

		[LineNumberTable(new byte[]
		{
			22, 114, 159, 1, 129
		})]
		[Modifiers(Modifiers.None)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private object getValueAt(int row, int col)
		{
			// An index past either end, or any other failure that maps to java.lang.Exception,
			// gives null so LoadFromFile skips that row.
			try
			{
				java.util.Vector vector = (java.util.Vector)rows.elementAt(row);
				return vector.elementAt(col);
			}
			catch (Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					// Failures that do not map to java.lang.Exception are rethrown unchanged.
					throw;
				}
				return null;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 168, 136, 103, 103, 110, 110, 103, 100, 105,
			108, 111, 112, 142, 109, 110, 118, 110, 109, 109,
			109, 247, 49, 235, 82
		})]
		[Modifiers(Modifiers.None)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal GraphInternalFrame(javax.swing.JComponent container, java.util.Vector rowData, string[][] headers, int[] columns)
		{
			// Kept by reference; LoadFromFile reads it while this constructor is still running.
			rows = rowData;
			int componentCount = ((java.awt.Container)container).getComponentCount();
			// Child 0 is skipped, so both arrays hold one entry per remaining child.
			pan = new javax.swing.JPanel[componentCount - 1];
			app = new GraphApplet[componentCount - 1];
			for (int i = 1; i < componentCount; i++)
			{
				int slot = i - 1;
				java.awt.Component component = ((java.awt.Container)container).getComponent(i);
				if (component is javax.swing.JPanel)
				{
					pan[slot] = (javax.swing.JPanel)component;
					if (pan[slot].getComponentCount() > 0)
					{
						// Only the panel's first child is removed before the applet is added.
						pan[slot].remove(0);
					}
					app[slot] = new GraphApplet();
					app[slot].asApplication = true;
					pan[slot].add(app[slot]);
					// The same instance is the layout for every panel, so layoutContainer has to
					// work out which panel it is laying out.
					pan[slot].setLayout(this);
					pan[slot].invalidate();
					pan[slot].validate();
					pan[slot].repaint();
					// The chart is filled after the panel is validated, and headers[slot][1]
					// becomes its X label.
					LoadFromFile(app[slot], slot, columns, headers[slot][1]);
				}
			}
		}

		[LineNumberTable((ushort)52)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public java.awt.Dimension preferredLayoutSize(java.awt.Container parent)
		{
			// Zero preferred and minimum sizes leave the panel's size to its own parent.
			return new java.awt.Dimension(0, 0);
		}

		[LineNumberTable((ushort)53)]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public java.awt.Dimension minimumLayoutSize(java.awt.Container parent)
		{
			return new java.awt.Dimension(0, 0);
		}

		[Modifiers(Modifiers.Public)]
		public void addLayoutComponent(string name, java.awt.Component comp)
		{
		}

		[Modifiers(Modifiers.Public)]
		public void removeLayoutComponent(java.awt.Component comp)
		{
		}

		[LineNumberTable(new byte[]
		{
			8, 104, 103, 100, 107, 115, 239, 61, 238, 71
		})]
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void layoutContainer(java.awt.Container parent)
		{
			if (pan != null)
			{
				// Only the parent's size is used; the applet sits at the panel's origin.
				java.awt.Rectangle bounds = parent.getBounds();
				for (int i = 0; i < pan.Length; i++)
				{
					// Match by identity against the parallel array; null slots never match.
					if (parent == pan[i])
					{
						app[i].setSize(bounds.getSize());
						app[i].setLocation(0, 0);
					}
				}
			}
		}
	}
}
