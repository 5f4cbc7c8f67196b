/*
 * Builds point primitives from a stream of vertices. In render mode 0, vertices gather into one
 * polygon, and end draws each one on the back buffer as a small circle. In mode 1 vertices are
 * ignored. In other modes, every vertex becomes its own single-point J3Point or PointSort. That
 * point is added to the state's display list only when the mode is 10 or higher.
 */
namespace com.garretra.graphics.util.jxd
{
	using Vector = java.util.Vector;


	/// <summary>
	/// J3Point
	/// </summary>

	internal class J3Point : VertexSet
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void render(StateLite state, java.awt.Graphics graphics, bool direct)
		{
			if (!direct)
			{
				// When not direct, the two-argument render runs first, and the points below are
				// still drawn.
				this.render(state, graphics);
			}
			J3Polygon polygon;
			polygon = ((J3Polygon)this.polygons.elementAt(0));
			TransInfo trans;
			trans = state.ch.trans;
			graphics.setColor(state.color);
			for (int count = polygon.size(), i = 0 ; i < count ; i++)
			{
				Point4 point;
				point = ((Point4)polygon.model.elementAt(i));
				trans.World2Screen(point);
				// drawOval treats x and y as the top-left of a 2×2 box, so each circle sits just
				// right of and below its point.
				graphics.drawOval(IKVM.Runtime.ByteCodeHelper.d2i(point.x), IKVM.Runtime.ByteCodeHelper.d2i(point.y), 2, 2);
			}

		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal J3Point(J3Polygon polygon)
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
		internal J3Point(bool fullPolygon)
		{
			this.polygons = new java.util.Vector();
			J3Polygon polygon;
			// false selects J3NOPolygon and true selects J3Polygon, in the reverse order of the
			// ternary as written.
			polygon = !fullPolygon ? new J3NOPolygon(false) : new J3Polygon(false);
			this.polygons.addElement(polygon);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal sealed override void vertex(ChannelLite channel, double x, double y, double z)
		{
			StateLite state;
			state = channel.getState();
			if (state.render_mode == 1)
			{
				return;
			}
			J3Polygon polygon;
			if (state.render_mode == 0)
			{
				polygon = ((J3Polygon)this.polygons.elementAt(0));
				polygon.vertex(channel, x, y, z);
				return;
			}
			polygon = ((J3Polygon)this.polygons.elementAt(0));
			// newcopy gives an empty polygon, so the new point holds only this one vertex.
			polygon = polygon.newcopy();
			J3Point point;
			point = !(this is PointSort) ? new J3Point(polygon) : new PointSort(polygon);
			point.color = state.color;
			polygon.vertex(channel, x, y, z);
			// Ended with lighting and back-face culling both off.
			polygon.end(channel, false, false);
			// In modes 2 to 9 the point is built but not kept.
			if (state.render_mode >= 10)
			{
				state.displaylist.addElement(point);
			}
		}
	}
}
