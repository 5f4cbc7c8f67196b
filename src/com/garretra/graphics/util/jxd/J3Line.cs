/*
 * Builds line primitives from a stream of vertices. In render mode 0, vertices gather into one
 * polygon, and end draws them as a connected polyline on the back buffer. In other modes, each
 * vertex after the first becomes a separate two-point segment, a J3Line or LineSort, that starts
 * at the previous vertex. Those segments are added to the state's display list only when the mode
 * is 10 or higher.
 */
namespace com.garretra.graphics.util.jxd
{
	using Vector = java.util.Vector;


	/// <summary>
	/// J3Line
	/// </summary>

	internal class J3Line : VertexSet
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void render(StateLite state, java.awt.Graphics graphics, bool direct)
		{
			// When not direct, the two-argument render runs first, and the polyline below is still
			// drawn afterwards.
			if (!direct)
			{
				this.render(state, graphics);
			}
			J3Polygon polygon;
			polygon = ((J3Polygon)this.polygons.elementAt(0));
			TransInfo trans;
			trans = state.ch.trans;
			Point4 previous;
			previous = ((Point4)polygon.model.elementAt(0));
			// Each model point goes through World2Screen before its x and y are read as pixel
			// coordinates.
			trans.World2Screen(previous);
			int count = polygon.size();
			graphics.setColor(state.color);
			// Starts at 1 because each segment joins point i-1 to point i. A polygon with one
			// point draws nothing.
			for (int i = 1 ; i < count ; i++)
			{
				Point4 current;
				current = ((Point4)polygon.model.elementAt(i));
				trans.World2Screen(current);
				graphics.drawLine(IKVM.Runtime.ByteCodeHelper.d2i(previous.x), IKVM.Runtime.ByteCodeHelper.d2i(previous.y), IKVM.Runtime.ByteCodeHelper.d2i(current.x), IKVM.Runtime.ByteCodeHelper.d2i(current.y));
				previous = current;
			}

		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal J3Line(J3Polygon polygon)
		{
			this.polygons = new java.util.Vector();
			this.polygons.addElement(polygon);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal sealed override void end(ChannelLite channel)
		{
			StateLite state;
			state = channel.getState();
			if (state.render_mode == 0)
			{
				java.awt.Graphics graphics;
				graphics = channel.getBackbufferGC();
				this.render(state, graphics, true);
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal J3Line(bool fullPolygon)
		{
			// Starts empty, so the first vertex call creates the polygon.
			this.polygons = new java.util.Vector();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal sealed override void vertex(ChannelLite channel, double x, double y, double z)
		{
			StateLite state;
			state = channel.getState();
			J3Polygon polygon;
			if (this.polygons.size() == 0)
			{
				// Render mode 11 uses J3NOPolygon. Every other mode uses J3Polygon.
				polygon = state.render_mode == 11 ? new J3NOPolygon(false) : new J3Polygon(false);
				polygon.vertex(channel, x, y, z);
				this.polygons.addElement(polygon);
				return;
			}
			if (state.render_mode == 0)
			{
				polygon = ((J3Polygon)this.polygons.elementAt(0));
				polygon.vertex(channel, x, y, z);
				return;
			}
			polygon = ((J3Polygon)this.polygons.elementAt(0));
			// newcopy yields an empty polygon of the same kind, which then receives just the two
			// endpoints.
			J3Polygon copy = polygon.newcopy();
			J3Line line;
			line = !(this is LineSort) ? new J3Line(copy) : new LineSort(copy);
			line.color = state.color;
			Point4 first;
			first = ((Point4)polygon.model.elementAt(0));
			copy.vertex(channel, first.x, first.y, first.z);
			copy.vertex(channel, x, y, z);
			copy.end(channel, false, false);
			// The stored point is overwritten with the new vertex. Trace A, B, C in mode 10: A is
			// stored, B makes segment A–B, and C makes segment B–C.
			first.x = x;
			first.y = y;
			first.z = z;
			// In modes 1 to 9 the segment is built but not kept.
			if (state.render_mode >= 10)
			{
				state.displaylist.addElement(line);
			}
		}
	}
}
