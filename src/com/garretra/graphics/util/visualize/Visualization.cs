namespace com.garretra.graphics.util.visualize
{
	using System;
	using System.Runtime.CompilerServices;
	using Channel = com.garretra.graphics.util.jxd.Channel;
	using Color = java.awt.Color;
	using Graphics = java.awt.Graphics;
	using Vector = java.util.Vector;

	/// <summary>
	/// Base of every chart of the engine. It holds the user's data and the model processed from
	/// it, the sizes shared by the legends and the projection, and the template that builds a
	/// chart into the display lists of a Channel:
	/// makeModel (validVariables, validateVariables, processDataModel, createMappers,
	/// initializeMappers) and makeChart (initializeChannel, setInitialViewpoint, adjustAspect,
	/// buildObservationList, addLegends/addAxes, addColorLegends, addFootnote/addTitle,
	/// setProjection). The lists are replayed by showChart and drawChart:
	/// 0 back planes, axes and axis legends; 1 and 5 the colour legends; 6 the part of a
	/// scrollable colour legend inside its box; 3 the data elements (4 the joining lines of a
	/// scatter); 2 title, footnote or the message of an invalid chart; 7 the probe tip;
	/// 8 the marks of the elements picked by a rectangle.
	/// Each data element carries as its name the string array that parseProbeInfo reads, with
	/// CENTERTAG followed by the element's centre.
	/// </summary>
	[Serializable]
	[IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public abstract class Visualization : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		internal const long serialVersionUID = 4417359325021930431L;

		/// <summary> Marks, in an element's name, the three entries that follow as its centre. </summary>
		public const string CENTERTAG = "CENTER";

		/// <summary> Pick modes: no tips, a tip at the element, a tip that follows the pointer. </summary>
		public const int PICK_NONE = 0, PICK_STATIONARY = 1, PICK_TRACKING = 2;

		/// <summary> Ends of the colour ramp of a continuous colour legend: low values blue, high values red. </summary>
		public static readonly Color DEFAULT_START_COLOR = Color.blue, DEFAULT_END_COLOR = Color.red;

		protected internal string name;
		protected internal string title;
		protected internal string footnote;
		protected internal TextStyle titleStyle;
		protected internal Color backgroundColor;
		protected internal Color edgeColor;
		protected internal int depth;
		protected internal int resolution;
		protected internal float aspect;
		protected internal bool transparent;
		protected internal bool showStatistic;
		protected internal bool missingRetained;
		protected internal string missingSymbol;
		protected internal Vector mapColors;
		protected internal bool defaultColors;
		protected internal int colorMapping;
		protected internal float[] mapValues;
		protected internal int pickMode;
		protected internal int maxObservations;
		protected internal int leftMargin, rightMargin, topMargin, bottomMargin;

		[NonSerialized] protected internal DataModel dataUser;
		[NonSerialized] protected internal DataModel data;
		[NonSerialized] protected internal bool validVisualization;
		[NonSerialized] protected internal int width, height, xSizePixels, ySizePixels;
		[NonSerialized] protected internal int leftLegendPixels, rightLegendPixels, topLegendPixels, bottomLegendPixels;
		[NonSerialized] protected internal int titleFontPixels, blankSpacePixels;
		[NonSerialized] protected internal float xSize, ySize, zSize;
		[NonSerialized] protected internal float xMinLegendSize, xMaxLegendSize, yMinLegendSize, yMaxLegendSize;
		[NonSerialized] protected internal float xColorLegendSize, yColorLegendSize, yTitleSize, blankSpaceSize;
		[NonSerialized] protected internal float scaleFactor;
		/// <summary> Names (string arrays) of the elements picked by the last rectangle. </summary>
		[NonSerialized] protected internal Vector pickList;
		/// <summary> Name of the element under the last picked point, null when none. </summary>
		[NonSerialized] protected internal string[] pickedNames;
		[NonSerialized] protected internal bool scrolling;
		/// <summary> Why the last makeModel built no model. </summary>
		[NonSerialized] protected internal string modelMessage;

		public Visualization(string str)
		{
			name = str;
			titleStyle = new TextStyle(16);
			titleStyle.setBold(true);
			backgroundColor = Color.white;
			edgeColor = Color.black;
			depth = 1;
			resolution = 1;
			aspect = 0.6f;
			showStatistic = true;
			missingSymbol = "Missing";
			defaultColors = true;
			colorMapping = 1;
			pickMode = PICK_STATIONARY;
			maxObservations = 1024;
		}

		/// <summary> Takes the user settings and the data of v; the built model is not shared. </summary>
		public Visualization(Visualization v)
			: this(v.name)
		{
			title = v.title;
			footnote = v.footnote;
			titleStyle = v.titleStyle;
			backgroundColor = v.backgroundColor;
			edgeColor = v.edgeColor;
			depth = v.depth;
			resolution = v.resolution;
			aspect = v.aspect;
			transparent = v.transparent;
			showStatistic = v.showStatistic;
			missingRetained = v.missingRetained;
			missingSymbol = v.missingSymbol;
			mapColors = v.mapColors;
			defaultColors = v.defaultColors;
			colorMapping = v.colorMapping;
			mapValues = v.mapValues;
			pickMode = v.pickMode;
			maxObservations = v.maxObservations;
			dataUser = v.dataUser;
		}

		// ---- data and settings ----

		public virtual void setRectangularData(com.garretra.table.StaticTableInterface t)
		{
			dataUser = new DataModel();
			dataUser.setRectangularData(t);
			dataUser.setMaxObservations(maxObservations);
			data = null;
			validVisualization = false;
		}

		public virtual void setMaxObservations(int i)
		{
			maxObservations = i;
			if (dataUser != null)
				dataUser.setMaxObservations(i);
		}

		public virtual int getMaxObservations()
		{
			return maxObservations;
		}

		public virtual void setTitle(string str)
		{
			title = str;
		}

		public virtual void setBackgroundColor(Color c)
		{
			backgroundColor = c;
		}

		public virtual Color getBackgroundColor()
		{
			return backgroundColor;
		}

		/// <summary> Null draws the elements without outlines. </summary>
		public virtual void setEdgeColor(Color c)
		{
			edgeColor = c;
		}

		public virtual Color getEdgeColor()
		{
			return edgeColor;
		}

		/// <summary> 0 draws the chart flat, 1 in an oblique 3D view. </summary>
		public virtual void setDepth(int i)
		{
			depth = i;
		}

		public virtual int getDepth()
		{
			return depth;
		}

		public virtual void setPickMode(int i)
		{
			pickMode = i;
		}

		public virtual int getPickMode()
		{
			return pickMode;
		}

		/// <summary>
		/// Colours for the mappers; a null entry (a colour name not known) is left out, and null or
		/// no colour at all returns to the colour scheme of the legend style.
		/// </summary>
		public virtual void setMapColors(Color[] colors)
		{
			Vector v = new Vector();
			for (int i = 0; colors != null && i < colors.Length; i++)
				if (colors[i] != null)
					v.addElement(colors[i]);
			if (v.size() == 0)
			{
				defaultColors = true;
				return;
			}
			setMapColors(v);
		}

		public virtual void setMapColors(Vector colors)
		{
			mapColors = colors;
			defaultColors = colors == null;
		}

		public virtual Vector getMapColors()
		{
			return mapColors;
		}

		/// <summary> mapping 1 maps a continuous response between the colours at the values given. </summary>
		public virtual void setColorMapping(int mapping, Color[] colors, float[] values)
		{
			colorMapping = mapping;
			mapValues = values;
			setMapColors(colors);
		}

		// ---- template: the model ----

		/// <summary>
		/// Matches the chart's variables with the data's columns (by index, name or label; one
		/// that matches none stops the model with its message), chooses the columns, summarizes
		/// the data and fills the mappers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void makeModel(Channel c)
		{
			validVisualization = false;
			pickList = null;
			pickedNames = null;
			data = null;
			modelMessage = null;
			if (dataUser == null)
				return;
			try
			{
				dataUser.resetReferences();
				if (!validVariables(true))
					resetVariables();
				data = dataUser;
				validateVariables();
				processDataModel();
				createMappers();
				initializeMappers();
				resetClickedItems();
			}
			catch (VisualizationException e)
			{
				// makeChart shows the message in place of the chart.
				data = null;
				modelMessage = e.getMessage();
			}
		}

		public virtual bool validVariables(bool b)
		{
			return true;
		}

		protected internal virtual void validateVariables()
		{
		}

		protected internal virtual void processDataModel()
		{
			data = dataUser;
		}

		protected internal virtual void createMappers()
		{
		}

		protected internal virtual void initializeMappers()
		{
		}

		/// <summary> Puts the chart's variables back to automatic choice. </summary>
		public virtual void resetVariables()
		{
		}

		/// <summary> A variable that names no column of the current model. </summary>
		protected internal virtual bool isNoneVariable(Variable v)
		{
			return v == null || v.index == Variable.NONE_VARIABLE;
		}

		/// <summary>
		/// After the data has been summarized: a response that found no column of the new model
		/// counts as none, so the chart draws it at a constant height.
		/// </summary>
		protected internal virtual void resetResponseVariable(DependentVariable dv)
		{
			if (dv != null && dv.index >= data.getColumnCount())
				dv.index = Variable.NONE_VARIABLE;
		}

		/// <summary>
		/// Before the data is summarized: with no response column the categories of iv are
		/// counted, which needs the automatic statistic that makes the processor count rows.
		/// </summary>
		protected internal virtual void defaultResponseVariable(IndependentVariable iv, DependentVariable dv)
		{
			if (!isNoneVariable(iv) && isNoneVariable(dv) && dv.statistic == DependentVariable.NONE_STATISTIC)
				dv.statistic = DependentVariable.AUTOMATIC_STATISTIC;
		}

		// ---- template: the chart ----

		/// <summary> Builds the display lists of the chart from the model that makeModel made. </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void makeChart(Channel c)
		{
			if (c == null)
				return;
			validVisualization = false;
			for (long l = 0; l <= 8; l++)
				c.glDeleteList(l);
			try
			{
				initializeChannel(c);
				if (data == null)
					throw new VisualizationException(modelMessage == null ? "No data." : modelMessage);
				setInitialViewpoint(c);
				xMinLegendSize = xMaxLegendSize = yMinLegendSize = yMaxLegendSize = 0f;
				xColorLegendSize = yColorLegendSize = yTitleSize = blankSpaceSize = 0f;
				adjustAspect(c);
				buildObservationList(c);
				validVisualization = true;
				// A first projection of the plot alone, so that text is measured in its units.
				setViewport(c);
				setProjection(c);
				if (title != null)
				{
					c.glSelect2DFont(titleStyle.createFont());
					yTitleSize = (float) (1.5 * c.glGetTextHeight());
				}
				// Planes and legends face the viewer, whatever normal the elements left.
				c.glNormal(0, 0, 1);
				c.glNewList(0, true);
				addLegends(c);
				addAxes(c);
				c.glEndList();
				c.glNewList(5, true);
				addColorLegends(c);
				addColorLegendLabels(c);
				c.glEndList();
				c.glNewList(1, true);
				c.glCallList(5);
				c.glEndList();
				c.glNewList(6, true);
				c.glCallList(5);
				c.glEndList();
				c.glNewList(2, true);
				addFootnote(c);
				addTitle(c);
				c.glEndList();
				// The final projection takes in every legend, the title and the footnote.
				setViewport(c);
				setProjection(c);
				setLegendBoundingBoxes(c);
			}
			catch (VisualizationException e)
			{
				// The message takes the chart's place, in the middle of a plain view.
				validVisualization = false;
				setViewport(c);
				c.glLoadIdentity();
				c.gluLookAt(0, 0, 0, 0, 0, 0, 0);
				c.glOrtho(0, 1, 0, 1, -1, 1);
				c.glNewList(2, true);
				c.glColor(titleStyle.getColor());
				c.glSelect2DFont(titleStyle.createFont());
				c.glTextAlign(1, 1);
				c.gl2DText(e.getMessage(), 0.5, 0.5, 0);
				c.glEndList();
			}
		}

		/// <summary>
		/// Size of the drawing, background, the viewport, and the lights: a head light, so faces
		/// turned to the viewer show their full colour, and a light from above right, so the tops
		/// and sides of 3D shapes are told apart; faces turned away from both keep a quarter.
		/// </summary>
		protected internal virtual void initializeChannel(Channel c)
		{
			width = c.getWidth();
			height = c.getHeight();
			c.setBackgroundColor(backgroundColor);
			c.glEnable(4);
			c.glHeadLight(0.75);
			c.glRemoveDirLights();
			c.glAddDirectionalLight(-1, -2, -1, 1, 1, 1, 0.4, 0);
			c.glLoadIdentity();
			setViewport(c);
		}

		/// <summary> The drawing area inside the margins. </summary>
		protected internal virtual void setViewport(Channel c)
		{
			c.glViewport(leftMargin, topMargin, width - leftMargin - rightMargin, height - topMargin - bottomMargin);
		}

		protected internal abstract void setProjection(Channel c);

		/// <summary> Projection of the data elements where they differ from the chart's (shaped bars). </summary>
		protected internal virtual void setGeometryProjection(Channel c)
		{
		}

		protected internal virtual void setInitialViewpoint(Channel c)
		{
		}

		/// <summary> Scales the text to the drawing and sizes the plot in pixels around the legends. </summary>
		protected internal virtual void adjustAspect(Channel c)
		{
			scaleText(c);
			leftLegendPixels = rightLegendPixels = topLegendPixels = bottomLegendPixels = 0;
			estimateLegendPixelSize(c);
			xSizePixels = java.lang.Math.max(1, width - leftMargin - rightMargin - leftLegendPixels - rightLegendPixels);
			ySizePixels = java.lang.Math.max(1, height - topMargin - bottomMargin - topLegendPixels - bottomLegendPixels);
		}

		/// <summary>
		/// scaleFactor follows the smaller side of the drawing: 0 at 400 pixels, -0.25 at most
		/// below, 0.5 at most above (800 pixels give 0.5). Scalable text sizes grow by their
		/// range times it.
		/// </summary>
		protected internal virtual void scaleText(Channel c)
		{
			int side = java.lang.Math.min(width, height);
			scaleFactor = java.lang.Math.max(-0.25f, java.lang.Math.min(0.5f, (side - 400) / 800f));
			if (titleStyle.isScalable())
				titleStyle.curSize = titleStyle.getSize() + titleStyle.getSizeRange() * scaleFactor;
		}

		protected internal virtual void estimateLegendPixelSize(Channel c)
		{
			Graphics g = c.getBackbufferGC();
			java.awt.FontMetrics fm = g.getFontMetrics(titleStyle.createFont());
			titleFontPixels = fm.getHeight();
			blankSpacePixels = titleFontPixels / 2;
			topLegendPixels = title == null ? 0 : titleFontPixels + blankSpacePixels;
			g.dispose();
		}

		/// <summary> Records the data elements in list 3, outlined in the edge colour when there is one. </summary>
		protected internal virtual void buildObservationList(Channel c)
		{
			c.glNewList(3, true);
			c.glPolygonMode(edgeColor == null ? 3 : 4);
			if (edgeColor != null)
				c.glEdgeColor(edgeColor);
			addObservations(c);
			c.glEndList();
		}

		protected internal virtual void addObservations(Channel c)
		{
		}

		protected internal virtual void addLegends(Channel c)
		{
		}

		protected internal virtual void addAxes(Channel c)
		{
		}

		protected internal virtual void addColorLegends(Channel c)
		{
		}

		protected internal virtual void addColorLegendLabels(Channel c)
		{
		}

		protected internal virtual void setLegendBoundingBoxes(Channel c)
		{
		}

		/// <summary> Horizontal reach of the oblique depth, for centring legends under a 3D chart. </summary>
		protected internal virtual double getObliqueXOffset()
		{
			return 0;
		}

		/// <summary> The title, centred above the plot and its legends. </summary>
		protected internal virtual void addTitle(Channel c)
		{
			if (title == null)
				return;
			c.glColor(titleStyle.getColor());
			c.glSelect2DFont(titleStyle.createFont());
			c.glTextAlign(1, 0);
			// In 3D the title stands above the back of the chart.
			c.gl2DText(title, (xSize - xMinLegendSize + xMaxLegendSize + xColorLegendSize) / 2.0, ySize + yMaxLegendSize + yTitleSize, depth == 1 ? -zSize : 0);
		}

		/// <summary> The footnote below everything else; it widens the bottom colour-legend room. </summary>
		public virtual void addFootnote(Channel c)
		{
			if (footnote == null)
				return;
			c.glColor(titleStyle.getColor());
			c.glSelect2DFont(new java.awt.Font("SANS", 2, 12));
			c.glTextAlign(0, 0);
			yColorLegendSize = yColorLegendSize + blankSpaceSize;
			c.gl2DText(footnote, -xMinLegendSize, -(yMinLegendSize + yColorLegendSize), 0);
			yColorLegendSize = yColorLegendSize + (float) c.glGetTextHeight();
		}

		public virtual bool isRiserChart()
		{
			return false;
		}

		public virtual bool is3DScatterPlot()
		{
			return false;
		}

		// ---- drawing ----

		/// <summary> Draws the lists into the channel's buffer and copies it onto g. </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void showChart(Channel c, Graphics g)
		{
			if (c == null)
				return;
			if (transparent)
				c.copyBuffer(2);
			else
				c.clearBGC();
			if (validVisualization)
			{
				c.glCallList(0);
				setGeometryProjection(c);
				c.glCallList(3);
				setProjection(c);
				c.glCallList(1);
			}
			c.glCallList(8);
			c.glCallList(2);
			c.glCallList(7);
			c.glRefresh(g);
		}

		/// <summary> Draws the lists straight onto g, as for printing or saving. </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void drawChart(Channel c, Graphics g)
		{
			if (c == null)
				return;
			g.setColor(backgroundColor);
			g.fillRect(0, 0, width, height);
			if (validVisualization)
			{
				c.glCallList(g, 0);
				setGeometryProjection(c);
				c.glCallList(g, 3);
				setProjection(c);
				c.glCallList(g, 1);
			}
			c.glCallList(g, 8);
			c.glCallList(g, 2);
		}

		/// <summary> Shows the lists on the channel's component, when it can be drawn on. </summary>
		protected internal virtual void refresh(Channel c)
		{
			Graphics g = c.getGraphics();
			if (g == null)
				return;
			showChart(c, g);
			g.dispose();
		}

		// ---- picking and probing ----

		/// <summary> Names of the elements of list 3 inside the rectangle, nearest first; all of them or one. </summary>
		protected internal virtual Vector pickNames(Channel c, int x, int y, int w, int h, bool all)
		{
			java.util.Stack buffer = new java.util.Stack();
			Vector names = new Vector();
			setGeometryProjection(c);
			c.setPickAllHits(all);
			c.glSelectBuffer(buffer);
			c.gluPickMatrix(x, y, w, h);
			c.glRenderMode(1);
			c.glCallList(3);
			bool hit = c.glRenderMode(0);
			c.setPickAllHits(false);
			setProjection(c);
			if (!hit)
				return names;
			for (int i = buffer.size() - 1; i >= 0; i--)
			{
				object o = buffer.elementAt(i);
				if (o is string[] && !names.contains(o))
					names.addElement(o);
			}
			return names;
		}

		/// <summary>
		/// Picks the element under (x, y); its values become the clicked values of the chart.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void pickChart(Channel c, int x, int y)
		{
			pickedNames = null;
			resetClickedItems();
			if (c == null || !validVisualization)
				return;
			Vector names = pickNames(c, x - 2, y - 2, 5, 5, false);
			if (names.size() == 0)
				return;
			pickedNames = (string[]) names.elementAt(0);
			parseProbeInfo(pickedNames, new string[pickedNames.Length], new string[pickedNames.Length]);
		}

		/// <summary> Whether the last pickChart found an element. </summary>
		public virtual bool isPickableLocation(Channel c, int x, int y)
		{
			return pickedNames != null;
		}

		protected internal virtual void parseProbeInfo(string[] strarr1, string[] strarr2, string[] strarr3)
		{
		}

		protected internal virtual ChartElementData parseChartElementData(string[] strarr)
		{
			return null;
		}

		protected internal virtual void resetClickedItems()
		{
		}

		/// <summary>
		/// Shows the tip for the element under (x, y): a line "label: value" for each value that
		/// parseProbeInfo labels and formats, at the element's centre (stationary) or at the pointer
		/// (tracking). The tip is list 7; with no element or with tips off it is empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void probeChart(Channel c, int x, int y)
		{
			if (c == null || !validVisualization)
				return;
			string[] lines = null;
			if (pickMode != PICK_NONE)
			{
				pickChart(c, x, y);
				if (pickedNames != null)
				{
					string[] labels = new string[pickedNames.Length];
					string[] values = new string[pickedNames.Length];
					parseProbeInfo(pickedNames, labels, values);
					Vector v = new Vector();
					for (int i = 0; i < labels.Length; i++)
						if (labels[i] != null && values[i] != null)
							v.addElement(labels[i] + ": " + values[i].Trim());
					lines = new string[v.size()];
					for (int i = 0; i < lines.Length; i++)
						lines[i] = (string) v.elementAt(i);
				}
			}
			c.glNewList(7, true);
			if (lines != null && lines.Length > 0)
			{
				double[] at = new double[] {x, y, 0};
				int tag = System.Array.IndexOf(pickedNames, CENTERTAG);
				double[] centre = new double[3];
				if (tag >= 0 && tag + 3 < pickedNames.Length)
					centre = new double[] {DoubleData.valueOf(pickedNames[tag + 1]), DoubleData.valueOf(pickedNames[tag + 2]), DoubleData.valueOf(pickedNames[tag + 3])};
				double[] win = new double[3];
				c.gluProject(centre, win);
				if (pickMode == PICK_STATIONARY && tag >= 0)
					at = new double[] {win[0], win[1], win[2]};
				else
					at[2] = win[2];
				addTip(c, lines, at);
			}
			c.glEndList();
			refresh(c);
		}

		/// <summary> A framed box holding the lines, its top left corner just below and right of the window point at. </summary>
		protected internal virtual void addTip(Channel c, string[] lines, double[] at)
		{
			java.awt.Font font = new java.awt.Font("SansSerif", 0, 12);
			Graphics g = c.getBackbufferGC();
			java.awt.FontMetrics fm = g.getFontMetrics(font);
			int lineHeight = fm.getHeight();
			int w = 0;
			for (int i = 0; i < lines.Length; i++)
				w = java.lang.Math.max(w, fm.stringWidth(lines[i]));
			g.dispose();
			double left = at[0] + 8, top = at[1] + 8, right = left + w + 8, bottom = top + lineHeight * lines.Length + 6;
			// Keeps the tip inside the drawing.
			if (right > width)
			{
				left -= right - width;
				right = width;
			}
			if (bottom > height)
			{
				top -= bottom - height;
				bottom = height;
			}
			double[][] corners = new double[][] {new double[] {left, top, at[2]}, new double[] {right, top, at[2]}, new double[] {right, bottom, at[2]}, new double[] {left, bottom, at[2]}};
			// Frame and text lie a little nearer than the box, so a depth-sorted replay keeps them on top.
			double near = at[2] - 0.01;
			double[][] frame = new double[][] {new double[] {left, top, near}, new double[] {right, top, near}, new double[] {right, bottom, near}, new double[] {left, bottom, near}};
			for (int i = 0; i < 4; i++)
			{
				c.gluUnProject(corners[i], corners[i]);
				c.gluUnProject(frame[i], frame[i]);
			}
			// The box is neither lit nor culled, whatever way the view turns the world.
			bool lit = c.glIsEnabled(3), cull = c.glIsEnabled(1);
			int mode = c.getPolygonMode();
			c.glDisable(3);
			c.glDisable(1);
			c.glPolygonMode(3);
			c.glColor(new Color(255, 255, 225));
			c.glBegin(2);
			for (int i = 0; i < 4; i++)
				c.glVertex(corners[i][0], corners[i][1], corners[i][2]);
			c.glEnd();
			c.glColor(Color.black);
			c.glBegin(1);
			for (int i = 0; i <= 4; i++)
				c.glVertex(frame[i % 4][0], frame[i % 4][1], frame[i % 4][2]);
			c.glEnd();
			c.glSelect2DFont(font);
			c.glTextAlign(0, 0);
			for (int i = 0; i < lines.Length; i++)
			{
				double[] p = new double[] {left + 4, top + 3 + i * lineHeight, near};
				c.gluUnProject(p, p);
				c.gl2DText(lines[i], p[0], p[1], p[2]);
			}
			c.glPolygonMode(mode);
			if (lit)
				c.glEnable(3);
			if (cull)
				c.glEnable(1);
		}

		/// <summary>
		/// Picks every element inside the rectangle centred on (x, y) into pickList and marks
		/// each with a yellow cross (list 8).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void buildPickList(Channel c, int x, int y, int w, int h)
		{
			pickList = null;
			if (c == null || !validVisualization)
				return;
			pickList = pickNames(c, x - w / 2, y - h / 2, w, h, true);
			c.glNewList(8, true);
			bool lit = c.glIsEnabled(3);
			c.glDisable(3);
			c.glColor(Color.yellow);
			for (int i = 0; i < pickList.size(); i++)
			{
				string[] names = (string[]) pickList.elementAt(i);
				int tag = System.Array.IndexOf(names, CENTERTAG);
				if (tag < 0 || tag + 3 >= names.Length)
					continue;
				double[] p = new double[] {DoubleData.valueOf(names[tag + 1]), DoubleData.valueOf(names[tag + 2]), DoubleData.valueOf(names[tag + 3])};
				c.gluProject(p, p);
				// A cross of 5 pixels each way over the element's centre.
				double[][] ends = new double[][] {new double[] {p[0] - 5, p[1] - 5, p[2]}, new double[] {p[0] + 5, p[1] + 5, p[2]}, new double[] {p[0] - 5, p[1] + 5, p[2]}, new double[] {p[0] + 5, p[1] - 5, p[2]}};
				for (int k = 0; k < 4; k++)
					c.gluUnProject(ends[k], ends[k]);
				for (int k = 0; k < 4; k += 2)
				{
					c.glBegin(1);
					c.glVertex(ends[k][0], ends[k][1], ends[k][2]);
					c.glVertex(ends[k + 1][0], ends[k + 1][1], ends[k + 1][2]);
					c.glEnd();
				}
			}
			if (lit)
				c.glEnable(3);
			c.glEndList();
			refresh(c);
		}

		/// <summary>
		/// The distinct values at index of the picked names, in picking order: formatted by the
		/// data's format when b, else as raw objects of the column's type. Null when nothing is
		/// picked.
		/// </summary>
		public static object[] getPickedValues(bool b, Vector pickList, int index, DataModel dataUser, Variable v)
		{
			if (pickList == null || pickList.size() == 0 || v == null)
				return null;
			Vector values = new Vector();
			for (int i = 0; i < pickList.size(); i++)
			{
				string[] names = (string[]) pickList.elementAt(i);
				if (index < names.Length && names[index] != null && !values.contains(names[index]))
					values.addElement(names[index]);
			}
			object[] result = new object[values.size()];
			for (int i = 0; i < result.Length; i++)
			{
				string s = (string) values.elementAt(i);
				result[i] = b ? (object) dataUser.format(v, s) : getRawObject(dataUser.getType(v.indexIn), s);
			}
			return result;
		}

		/// <summary> The value s as an object of the column type: Double, Integer or the text itself. </summary>
		public static object getRawObject(java.lang.Class type, string s)
		{
			if (s == null)
				return null;
			if (type == ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.Double).TypeHandle))
				return new java.lang.Double(DoubleData.valueOf(s));
			if (type == ikvm.runtime.Util.getClassFromTypeHandle(typeof(java.lang.Integer).TypeHandle))
				return new java.lang.Integer((int) DoubleData.valueOf(s));
			return s;
		}

		// ---- scrolling of a colour legend ----

		/// <summary> Whether (x, y) lies in a colour legend that holds more entries than it shows. </summary>
		public virtual bool isScrollableLocation(Channel c, int x, int y)
		{
			return validVisualization && isRegionPicked(x, y);
		}

		protected internal virtual bool isRegionPicked(int x, int y)
		{
			return false;
		}

		public virtual void beginScrolling(Channel c, int x, int y)
		{
			scrolling = isScrollableLocation(c, x, y);
		}

		/// <summary> Scrolls by the move from (xPrev, yPrev) to (x, y) while a scroll is under way. </summary>
		[MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
		public virtual void doScrolling(Channel c, int x, int y, int xPrev, int yPrev)
		{
			if (scrolling && c != null)
				scrollRegion(c, x, y, xPrev, yPrev);
		}

		public virtual void stopScrolling(Channel c, int x, int y)
		{
			scrolling = false;
		}

		protected internal virtual void scrollRegion(Channel c, int i1, int i2, int i3, int i4)
		{
		}

		/// <summary> Position of the scrolled legend, 0 at its first entries and 1 at its last. </summary>
		protected internal virtual float getScrollableThumb()
		{
			return 0f;
		}

		// ---- serialization ----

		[System.Security.SecurityCritical]
		[IKVM.Attributes.HideFromJava]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		[IKVM.Attributes.HideFromJava]
		protected Visualization(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
