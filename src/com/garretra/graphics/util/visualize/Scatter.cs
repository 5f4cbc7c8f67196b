/*
 * Plots one marker per data row at coordinates mapped from the column, height and row variables,
 * and can join the markers with lines or needles. buildObservationList sets a polygon mode and
 * then calls addObservations, which records marker geometry into display list 3 and joining lines
 * into list 4. showChart and drawChart replay these and other numbered lists in a fixed order.
 * addBackPlanes draws the back planes and computes the distortX/distortY offsets. addObservations
 * writes sizeScale, and setProjection reads it for oblique 2D scatter plots, so the projection
 * uses the scale from the last observation build.
 */
using System.Runtime.CompilerServices;
using com.garretra.graphics.util;
using com.garretra.graphics.util.jxd;

using java.util;
using java.lang;
using java.io;
using java.text;
using java.awt;
using java.awt.image;
using java.awt.@event;
using java.beans;
using java.net;

namespace com.garretra.graphics.util.visualize {

  /// <summary>
  /// Marker shape and join style are stored as int codes; the setters ignore codes outside the
  /// constants declared below.
  /// </summary>
  [System.Serializable()]
  public class Scatter : ColorCityscape, java.io.Serializable.__Interface {
    internal const long serialVersionUID = -188758599607408793L;

    /// <summary>
    /// Marker shape codes; setMarkerType accepts exactly these six values.
    /// </summary>
    public const int NONE_MARKER_TYPE = 0;

    public const int BOX_MARKER_TYPE = 1;

    public const int CIRCLE_MARKER_TYPE = 2;

    public const int CROSS_MARKER_TYPE = 3;

    public const int SPHERE_MARKER_TYPE = 4;

    public const int PYRAMID_MARKER_TYPE = 5;

    /// <summary>
    /// Join style codes; NEEDLE_TYPE draws a rectangle per point from the grid colour,
    /// LINE_JOIN_TYPE collects points into polylines drawn as list 4.
    /// </summary>
    public const int NONE_JOIN_TYPE = 0;

    public const int LINE_JOIN_TYPE = 1;

    public const int NEEDLE_TYPE = 2;

    /// <summary>
    /// Direction codes stored in joinDirection by addObservations, chosen from which of the row and
    /// column variables are continuous.
    /// </summary>
    private const int UNKNOWN_JOIN_DIRECTION = 0;

    private const int ALL_JOIN_DIRECTION = 1;

    private const int ROW_JOIN_DIRECTION = 2;

    private const int COLUMN_JOIN_DIRECTION = 3;

    /// <summary>
    /// Base marker size before scaling by sizeScale; also feeds the oblique offsets in
    /// getObliqueXOffset and setProjection.
    /// </summary>
    private double markerSize;

    private int markerType;

    private double joinSize;

    private int joinType;

    /// <summary>
    /// min(1, plot height / adjusted height intervals), recomputed on each addObservations call;
    /// starts at 1 from the constructor.
    /// </summary>
    private double sizeScale;

    private int joinDirection;

    /// <summary>
    /// Passes the name to the base, uses 10 intervals on each of the three legends, and starts with
    /// 0.75 box markers and no joins.
    /// </summary>
    public Scatter(string str) : base(str) {
      rowLegendStyle.setIntervals(10);
      columnLegendStyle.setIntervals(10);
      heightLegendStyle.setIntervals(10);
      markerSize = (double) 0.75F;
      sizeScale = (double) (float) 1;
      markerType = BOX_MARKER_TYPE;
      joinSize = (double) (float) 0;
      joinType = NONE_JOIN_TYPE;
    }

    /// <summary>
    /// Computes the plot extents and marker scale, then walks every data row, emitting one labelled
    /// marker into list 3 and, for line joins, collecting points per line; afterwards it builds
    /// list 4 from those points.
    /// </summary>
    protected internal override void addObservations(Channel c) {
      bool columnContinuous = data.isContinuous(columnVariable);
      bool rowContinuous = data.isContinuous(rowVariable);
      // Runs before any interval count is read below, so an adjusted range is reflected in numRows
      // and zSize.
      if (rowMapper is TidyContinuousMapper) {
        ((TidyContinuousMapper) rowMapper).adjustMinMax();
      }
      xSize = numColumns = (float) columnMapper.getIntervalCount();
      // Both branches give the column interval count times aspect, since xSize was just set to
      // that count; e.g. 8 columns with aspect 0.5 give ySize 4.
      ySize = !columnContinuous ? (float) (xSize * aspect) : (float) (columnMapper.getIntervalCount() * aspect);
      zSize = numRows = (float) rowMapper.getIntervalCount();
      double heightScale;
      // With ySize 4 and 8 adjusted height intervals heightScale is 0.5, so sizeScale is 0.5 and
      // size is 0.75 × 0.5 = 0.375; with 2 intervals heightScale is 2 and sizeScale is capped at
      // 1.
      if (heightMapper is TidyContinuousMapper) {
        heightScale = (double) ((float) ((double) ySize / ((TidyContinuousMapper) heightMapper).getAdjustedIntervalCount()));
      } else {
        heightScale = (double) (float) 1;
      }
      sizeScale = Math.min((double) (float) 1, heightScale);
      double size = (double) (markerSize * sizeScale);
      // Both continuous gives ALL, only row continuous gives COLUMN, only column continuous gives
      // ROW, neither gives UNKNOWN.
      joinDirection = !rowContinuous ? !columnContinuous ? UNKNOWN_JOIN_DIRECTION : ROW_JOIN_DIRECTION : !columnContinuous ? COLUMN_JOIN_DIRECTION : ALL_JOIN_DIRECTION;
      int rowCount = data.getRowCount();
      bool groupIsColumn = false;
      // When the group variable is the column variable, lines are laid out as if ungrouped.
      if (!isNoneVariable(groupVariable) && groupVariable.getName().Equals(columnVariable.getName())) {
        groupIsColumn = true;
      }
      int observationCount;
      int[] lineCounts;
      Vec3f[][] lines;
      java.awt.Color[] lineColors;
      int lineIndex;
      // Line buffers are sized one of three ways: one per group interval holding the unique
      // column/group observations; in a 3D scatter, one per group or categorical row interval;
      // otherwise a single line able to hold every row, coloured edgeColor or gray.
      if (!isNoneVariable(groupVariable) && !groupIsColumn) {
        int lineCount = groupMapper.getIntervalCount();
        observationCount = data.getUniqueObservations(columnVariable, groupVariable);
        lineCounts = new int[lineCount];
        lines = new Vec3f[lineCount][];
        lineColors = new java.awt.Color[lineCount];
        for (int index = 0; index < lineCount; index++) {
          lines[index] = new Vec3f[observationCount];
        }

      } else if (is3DScatterPlot() && (!isNoneVariable(groupVariable) || !rowContinuous)) {
        int lineCount;
        if (!isNoneVariable(groupVariable)) {
          lineCount = groupMapper.getIntervalCount();
          observationCount = data.getUniqueObservations(columnVariable, groupVariable);
        } else {
          lineCount = rowMapper.getIntervalCount();
          observationCount = data.getUniqueObservations(columnVariable, rowVariable);
        }
        lineCounts = new int[lineCount];
        lines = new Vec3f[lineCount][];
        lineColors = new java.awt.Color[lineCount];
        for (int index = 0; index < lineCount; index++) {
          lines[index] = new Vec3f[observationCount];
        }
      } else {
        lineCounts = new int[1];
        lines = new Vec3f[1][];
        lines[0] = new Vec3f[rowCount];
        lineColors = new java.awt.Color[1];
        if (edgeColor != null) {
          lineColors[0] = edgeColor;
        } else {
          lineColors[0] = java.awt.Color.gray;
        }
      }
      // Saved so the mode can be restored at the end after the lists switch modes.
      int polygonMode = c.getPolygonMode();
      c.glNewList((long) 3, true);
      // Spheres need depth 1; resolution 0 gives precision 24, 2 gives 12, and any other value
      // gives 18.
      if ((markerType == SPHERE_MARKER_TYPE) && (depth == 1)) {
        c.glPolygonMode(3);
        int precision;
        switch (resolution) {
          case 0:
            precision = 24;
            break;

          case 1:
          default:
            precision = 18;
            break;

          case 2:
            precision = 12;
            break;
        }
        Shapes.setPrecision(precision);
      } else if (markerType == NONE_MARKER_TYPE) {
        c.glPolygonMode(5);
      }
      // Ungrouped rows are skipped when row, column, color or height is missing; grouped rows when
      // row, column, group or height is missing.
      for (int row = 0; row < rowCount; row++) {
        data.setRow(row);
        if (isNoneVariable(groupVariable)) {
          if (data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable) || data.isValueMissing(colorVariable)) {
            continue;
          }

          if (data.isValueMissing(heightVariable)) {
            continue;
          }
        } else if (data.isValueMissing(rowVariable) || data.isValueMissing(columnVariable) || data.isValueMissing(groupVariable) || data.isValueMissing(heightVariable)) {
          continue;
        }

        Vec3f point = new Vec3f();
        point.x = columnMapper.getMappedValue(data.getString(columnVariable));
        point.y = heightMapper.getMappedValue(data.getString(heightVariable));
        // A continuous row axis is stretched by intervalCount / 10, so 20 intervals double the
        // depth; z is negated so rows lie between 0 and -zSize, where addBackPlanes puts the back
        // plane.
        if (rowMapper is TidyContinuousMapper) {
          float rowScale = (float) (((float) rowMapper.getIntervalCount()) / 10F);
          point.z = (float) (-rowMapper.getMappedValue(data.getString(rowVariable)) * rowScale);
        } else {
          point.z = -rowMapper.getMappedValue(data.getString(rowVariable));
        }
        if (joinType == NEEDLE_TYPE) {
          java.awt.Color gridColor = rowLegendStyle.getGrid().getColor();
          c.glColor(gridColor);
          // The rectangle gets half the point's height and its absolute value; a point at y = -4
          // passes -2 and 4.
          Shapes.addRectangle(c, (double) point.x, (double) ((float) (point.y / 2)), (double) point.z, joinSize, System.Math.Abs(point.y));
        }
        // The labels bracket the marker geometry via glPushName/glPopName: row, column,
        // color-or-group and height strings, CENTERTAG, then the coordinates with z raised by half
        // the marker size.
        string[] labels = new string[8];
        labels[0] = data.getString(rowVariable);
        labels[1] = data.getString(columnVariable);
        if (isNoneVariable(groupVariable)) {
          labels[2] = data.getString(colorVariable);
        } else {
          labels[2] = data.getString(groupVariable);
        }
        labels[3] = data.getString(heightVariable);
        labels[4] = CENTERTAG;
        labels[5] = FloatData.toString(point.x);
        labels[6] = FloatData.toString(point.y);
        labels[7] = FloatData.toString(point.z + (float) (0.5F * size));
        c.glPushName(labels);
        java.awt.Color color;
        if (isNoneVariable(groupVariable)) {
          color = colorMapper.getMappedRGBColor(data.getString(colorVariable));
        } else {
          color = groupMapper.getMappedRGBColor(data.getString(groupVariable));
        }
        c.glColor(color);
        // NONE still draws a circle, passing an extra 45; boxes in a non-3D scatter take
        // markerSize as depth instead of the scaled size; pyramids and spheres fall back to a
        // triangle or circle when depth is not 1.
        switch (markerType) {
          case NONE_MARKER_TYPE:
            Shapes.addCircle(c, point, size / 2D, 45D);
            break;

          case BOX_MARKER_TYPE:
            if (!is3DScatterPlot()) {
              Shapes.addBox(c, point, size, size, markerSize);
            } else {
              Shapes.addBox(c, point, size, size, size);
            }
            break;

          case CROSS_MARKER_TYPE:
            Shapes.addCross(c, point, size, size / 5D);
            break;

          case CIRCLE_MARKER_TYPE:
            Shapes.addCircle(c, point, size / 2D);
            break;

          case SPHERE_MARKER_TYPE:
            if (depth == 1) {
              Shapes.addSphere(c, point, size / 2D);
            } else {
              Shapes.addCircle(c, point, size / 2D);
            }
            break;

          case PYRAMID_MARKER_TYPE:
            if (depth == 1) {
              Shapes.addPyramid(c, point, size, size * 0.86D);
            } else {
              Shapes.addTriangle(c, true, point.x, point.y, point.z, size, size * 0.86D);
            }
            break;
        }
        c.glPopName();
        switch (joinType) {
          case NONE_JOIN_TYPE:
          default:
            break;

          case NEEDLE_TYPE:
            break;

          case LINE_JOIN_TYPE:
            if ((!isNoneVariable(groupVariable)) && (!groupIsColumn)) {
              // The mapped group value, truncated to int, picks the line; it must lie below the
              // line count, and each line can hold at most observationCount points.
              lineIndex = (int) groupMapper.getMappedValue(data.getString(groupVariable));
              lineColors[lineIndex] = color;
            } else if (is3DScatterPlot() && (!isNoneVariable(groupVariable) || !rowContinuous)) {
              if (!isNoneVariable(groupVariable)) {
                lineIndex = (int) groupMapper.getMappedValue(data.getString(groupVariable));
              } else {
                lineIndex = (int) rowMapper.getMappedValue(data.getString(rowVariable));
              }
              lineColors[lineIndex] = edgeColor;
            } else {
              lineIndex = 0;
            }
            lines[lineIndex][lineCounts[lineIndex]] = point;
            lineCounts[lineIndex]++;
            break;
        }
      }

      c.glEndList();
      // Lines are drawn from the last index down to 0. The edge colour override applies only when
      // the saved mode is 4, edgeColor is set and joinSize is positive. Thickness is max(0.1 ×
      // size, joinSize), e.g. size 0.375 with joinSize 0 gives 0.0375.
      if ((lines != null) && joinType == LINE_JOIN_TYPE) {
        c.glNewList((long) 4, true);
        c.glPolygonMode(4);
        java.awt.Color lineEdgeColor = null;
        if ((polygonMode == 4) && (edgeColor != null) && joinSize > (double) (float) 0) {
          lineEdgeColor = edgeColor;
        }
        for (int index = lines.Length - 1; index >= 0; index--) {
          c.glColor(lineColors[index]);
          if (lineEdgeColor == null) {
            c.glEdgeColor(lineColors[index]);
          } else {
            c.glEdgeColor(lineEdgeColor);
          }
          Shapes.addThickLine(c, lines[index], Math.max(size * 0.1D, joinSize), true);
        }

        c.glEndList();
      }
      // Restores the mode saved before the lists were built, and reapplies edgeColor, which the
      // line loop may have changed.
      c.glPolygonMode(polygonMode);
      if (edgeColor != null) {
        c.glEdgeColor(edgeColor);
      }
    }

    public Scatter() : this(null) {
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    public override void showChart(Channel channel, Graphics g) {
      if (channel == null) {
        return;
      }
      if (!transparent) {
        channel.clearBGC();
      } else if (!isNoneVariable(groupVariable)) {
        channel.copyBuffer(2);
      }
      if (validVisualization) {
        channel.glCallList((long) 0);
        if (markerType != CROSS_MARKER_TYPE) {
          channel.glEnable(5);
        }
        channel.glCallList((long) 4);
        channel.glCallList((long) 3);
        if (markerType != CROSS_MARKER_TYPE) {
          channel.glDisable(5);
        }
        if (isNoneVariable(groupVariable)) {
          channel.glCallList((long) 1);
        } else if (groupLegendStyle.getVisible()) {
          channel.glCallList((long) 5);
          channel.setBackbuffer(1);
          if (!transparent) {
            channel.clearBuffer(groupLegendBox);
          } else {
            channel.copyBuffer(groupLegendBox, 2);
          }
          channel.glCallList((long) 6);
          channel.setBackbuffer(0);
          channel.copyBuffer(groupLegendBox, 1);
        }
      }
      channel.glCallList((long) 8);
      channel.glCallList((long) 2);
      channel.glCallList((long) 7);
      channel.glRefresh(g);
    }

    /// <summary>
    /// Draws the same lists onto a Graphics after filling the background, without the legend
    /// back-buffer copying or list 7.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
    public override void drawChart(Channel channel, Graphics g) {
      if (channel == null) {
        return;
      }

      g.setColor(backgroundColor);
      g.fillRect(0, 0, width, height);
      if (validVisualization) {
        channel.glCallList(g, (long) 0);
        if (markerType != CROSS_MARKER_TYPE) {
          channel.glEnable(5);
        }
        channel.glCallList(g, (long) 4);
        channel.glCallList(g, (long) 3);
        if (markerType != CROSS_MARKER_TYPE) {
          channel.glDisable(5);
        }
        channel.glCallList(g, (long) 1);
        if (isNoneVariable(groupVariable)) {
          channel.glCallList(g, (long) 1);
        } else {
          channel.glCallList(g, (long) 5);
          channel.glCallList(g, (long) 6);
        }
      }
      channel.glCallList(g, (long) 8);
      channel.glCallList(g, (long) 2);
    }

    /// <summary>
    /// Fills three planes behind the data (back at z = -zSize, side at the column origin, floor at
    /// the height origin), outlines each as a closed five-vertex loop, then sets distortX/distortY.
    /// </summary>
    protected internal override void addBackPlanes(Channel channel) {
      if (!backplaneVisible) {
        return;
      }

      double originX = (double) columnLegendStyle.getOrigin();
      double originY = (double) heightLegendStyle.getOrigin();
      channel.glColor(backplaneColor);
      channel.glBegin(2);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glVertex(originX + (double) xSize, originY, -(double) zSize);
      channel.glVertex(originX + (double) xSize, originY + (double) ySize, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, -(double) zSize);
      channel.glEnd();
      channel.glBegin(2);
      channel.glVertex(originX, originY, 0.0D);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, 0.0D);
      channel.glEnd();
      channel.glBegin(2);
      channel.glVertex(originX, originY, 0.0D);
      channel.glVertex(originX + (double) xSize, originY, 0.0D);
      channel.glVertex(originX + (double) xSize, originY, -(double) zSize);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glEnd();
      channel.glColor(backplaneEdgeColor);
      channel.glBegin(1);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glVertex(originX + (double) xSize, originY, -(double) zSize);
      channel.glVertex(originX + (double) xSize, originY + (double) ySize, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, -(double) zSize);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glEnd();
      channel.glBegin(1);
      channel.glVertex(originX, originY, 0.0D);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, -(double) zSize);
      channel.glVertex(originX, originY + (double) ySize, 0.0D);
      channel.glVertex(originX, originY, 0.0D);
      channel.glEnd();
      channel.glBegin(1);
      channel.glVertex(originX, originY, 0.0D);
      channel.glVertex(originX + (double) xSize, originY, 0.0D);
      channel.glVertex(originX + (double) xSize, originY, -(double) zSize);
      channel.glVertex(originX, originY, -(double) zSize);
      channel.glVertex(originX, originY, 0.0D);
      channel.glEnd();
      // Projects the front and back corners to window space, unprojects the window x and y gaps
      // between them, and subtracts the unprojected window origin, giving the world-space shift
      // that depth produces on screen; other depths use no shift.
      if (depth == 1) {
        double[] near = new double[3];
        double[] far = {
          0.0D, 0.0D, -(double) zSize
        };
        channel.gluProject(near, near);
        channel.gluProject(far, far);
        double[] origin = new double[3];
        channel.gluUnProject(origin, origin);
        double[] xOffset = {
          far[0] - near[0], 0.0D, 0.0D
        };
        channel.gluUnProject(xOffset, xOffset);
        distortX = xOffset[0] - origin[0];
        double[] yOffset = {
          0.0D, near[1] - far[1], 0.0D
        };
        channel.gluUnProject(yOffset, yOffset);
        distortY = origin[1] - yOffset[1];
      } else {
        distortX = (float) 0;
        distortY = (float) 0;
      }
    }

    public virtual int getJoinType() {
      return joinType;
    }

    /// <summary>
    /// Values other than the three join codes are ignored, leaving joinType unchanged.
    /// </summary>
    public virtual void setJoinType(int i) {
      switch (i) {
        case NONE_JOIN_TYPE:
        case NEEDLE_TYPE:
        case LINE_JOIN_TYPE:
          joinType = i;
          break;
      }
    }

    /// <summary>
    /// The mode chosen here is what addObservations saves as polygonMode, so the list 4 edge colour
    /// override only applies when edgeColor is set.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
    protected internal override void buildObservationList(Channel channel) {
      if (edgeColor == null) {
        channel.glPolygonMode(3);
      } else {
        channel.glPolygonMode(4);
      }
      addObservations(channel);
    }


    public virtual int getMarkerType() {
      return markerType;
    }


    /// <summary>
    /// Codes outside the six marker constants are ignored.
    /// </summary>
    public virtual void setMarkerType(int i) {
      if (i == BOX_MARKER_TYPE || i == CIRCLE_MARKER_TYPE || i == CROSS_MARKER_TYPE || i == SPHERE_MARKER_TYPE || i == PYRAMID_MARKER_TYPE || i == NONE_MARKER_TYPE) {
        markerType = i;
      }
    }

    public virtual double getMarkerSize() {
      return markerSize;
    }

    /// <summary>
    /// No range check; the value scales marker dimensions, the oblique offset and the projection
    /// bounds.
    /// </summary>
    public virtual void setMarkerSize(double d) {
      markerSize = (double) d;
    }

    public virtual double getJoinSize() {
      return joinSize;
    }

    public virtual void setJoinSize(double d) {
      joinSize = (double) d;
    }

    protected internal override double getObliqueXOffset() {
      // markerSize × sin(π/4) × zSize; with markerSize 0.75 and zSize 10 this is about 5.30.
      return markerSize * Math.sin(0.78539816339744828D) * (double) zSize;
    }

    protected internal override void setGeometryProjection(Channel channel) {
    }

    /// <summary>
    /// Bounds are the plot size plus legend and title space, padded by 5% of the width and 3% of
    /// the height; e.g. left -1 and right 9 give marginX 0.5.
    /// </summary>
    protected internal override void setProjection(Channel channel) {
      float left = -xMinLegendSize;
      float right = (float) (((xSize + xMaxLegendSize) + xColorLegendSize) + 0.1F);
      float bottom = (float) -(double) (yMinLegendSize + yColorLegendSize);
      float top = (float) ((ySize + yMaxLegendSize) + yTitleSize);
      float marginX = (float) (0.050000000745058060D * (double) (right - left));
      float marginY = (float) (0.029999999329447746D * (double) (top - bottom));
      switch (depth) {
        case 0:
          // Depth 0 uses an orthographic view whose near and far limits repeat the padded left and
          // right bounds.
          channel.glOrtho((float) ((double) left - (double) marginX), (float) ((double) right + (double) marginX), (float) ((double) bottom - (double) marginY), (float) ((double) top + (double) marginY), (float) ((double) left - (double) marginX), (float) ((double) right + (double) marginX));
          return;

        default:
          double obliqueFactor;
          // Non-3D scatters include sizeScale in the oblique factor; 3D scatters use markerSize
          // alone.
          if (!is3DScatterPlot()) {
            obliqueFactor = (double) (markerSize * sizeScale * Math.sin(0.78539816339744828D));
          } else {
            obliqueFactor = (double) (markerSize * Math.sin(0.78539816339744828D));
          }
          // The oblique view extends right by factor × zSize, lowers the bottom by 0.2 of that and
          // raises the top by 0.8 of it, with z from -100 to 100 at 45 degrees.
          channel.glOblique((double) ((float) ((double) left - (double) marginX)), (double) ((float) ((double) right + (double) marginX)) + obliqueFactor * (double) zSize, (double) ((float) ((double) bottom - (double) marginY)) - obliqueFactor * (double) zSize * 0.2D, (double) ((float) ((double) top + (double) marginY)) + obliqueFactor * (double) zSize * 0.8D, -100D, 100D, obliqueFactor, 45D);
          return;
      }
    }
  }
}
