/*
 * Holds one polygon's vertices, projects them to screen space, decides whether the polygon is
 * culled or clipped, and draws it or orders it in depth against another polygon. Vertices come in
 * through vertex, then end transforms them by the channel's w2m matrix and sizes the screen
 * arrays. computeScreen must follow end, because it reads tr, dscr, wc and wn set there. It fills
 * dscr, the integer screen polygon, bbox, zmin and zmax, which inside, intersects, test and render
 * then read. The static scratch points and ray are shared by all instances, so test and
 * computeScreen assume one caller at a time.
 */
using System;

namespace com.garretra.graphics.util.jxd
{
    using global::java.awt;
    using global::java.lang;
    using global::java.util;
    using global::IKVM.Attributes;

	
	[Implements(new string[]{"com.garretra.graphics.util.jxd.DepthInfo"})]
	class J3Polygon : java.lang.Object, DepthInfo
	{
	    internal J3Polygon() : this(true) 
		{
		}
		
		internal J3Polygon(bool b)
		{
			model = new java.util.Vector();
			// x, y and z start at zero, so after vertex sums the points and end divides by the
			// count, wc is the centroid; end resets t because the sum also adds up the t values.
			wc = new Point4(0.0f, 0.0f, 0.0f, 1.0f);
			wn = new Point4();
			nv = new Point4();
			center = new Point4();
			bbox = new java.awt.Rectangle();
			normalFlag = b;
		}
		
		// The same Point4 goes into model and into the running sum, so end's in-place transform
		// changes the stored vertex.
		internal void  vertex(ChannelLite context, double x, double y, double z)
		{
			Point4 tp = new Point4(x, y, z, 1.0f);
			wc.add(tp);
			model.addElement(tp);
		}
		
		// Returns a fresh polygon with no vertices, keeping only normalFlag.
		internal virtual J3Polygon newcopy()
		{
			return new J3Polygon(normalFlag);
		}
		
		// Fixes ul as the vertex count and transforms each model vertex in place by w2m; it must
		// run once after the last vertex call, since a second call would apply the matrix again.
		internal virtual void  end(ChannelLite context, bool lighting, bool cull)
		{
			ul = model.size();
			Vector list = model;
			StateLite state = context.getState();
			tr = context.trans;
			Matrix4 W2m = tr.w2m;
			Matrix4 W2mn = tr.w2mn;
			
			if (normalFlag)
			{
				// With capability 0 set, the normal comes from the vertices and the winding;
				// otherwise the state's normal is copied with t = 0 so the matrix treats it as a
				// direction.
				if (state.capabilities[0])
					wn = computeNormal(state.winding);
				else
				{
					wn = state.normal.copy();
					wn.t = 0;
				}
				zero = ZERO.copy();
				zero.postMultiply(W2mn);
				wn.postMultiply(W2mn);
			}
			// Example: three vertices summing to (3,6,0) with t 4 give (1,2,0) with t 4/3, then t
			// is set back to 1.
			wc.scale(1.0 / ul);
			wc.t = 1.0f;
			wc.postMultiply(W2m);
			
			// dscr gets one empty point per vertex and screen wraps integer arrays of length ul;
			// computeScreen overwrites both.
			dscr = new Point4[ul];
			int[] xarry = new int[ul];
			int[] yarry = new int[ul];
			screen = new java.awt.Polygon(xarry, yarry, ul);
			this.cull = cull;
			
			for (int i = 0; i < ul; i++)
			{
				Point4 p = (Point4) list.elementAt(i);
				p.postMultiply(W2m);
				dscr[i] = new Point4();
			}
		}
		
		internal virtual void  end(ChannelLite l)
		{
			StateLite s = l.getState();
			end(l, s.capabilities[3], s.capabilities[1]);
		}
		
		internal int size()
		{
			return model.size();
		}
		
		// Even-odd crossing test on the integer screen polygon, rejected early by bbox; it counts
		// edges whose crossing on row y lies right of x and skips horizontal edges. Example:
		// square (0,0),(10,0),(10,10),(0,10) and point (5,5): only the edge at x = 10 crosses to
		// the right, so the count is 1, which is odd, so the point is inside.
		private bool inside(int x, int y)
		{
			if (bbox.contains(x, y))
			{
				int crossings = 0;
				int[] xp = screen.xpoints;
				int[] yp = screen.ypoints;
				int n = screen.npoints;
				for (int i = 0; i < n; i++)
				{
					int next = (i + 1) % n;
					int dx = xp[next] - xp[i];
					int dy = yp[next] - yp[i];
					if (dy != 0)
					{
						int rx = x - xp[i];
						int ry = y - yp[i];
						// An endpoint exactly on row y shifts ry or dy by one, which moves t off
						// the exact endpoint values 0 and 1.
						if (yp[i] == y)
							ry--;
						if (yp[next] == y)
							dy++;
						float t = (float) ry / dy;
						if (t >= 0 && t <= 1 && (int) (t * dx) > rx)
							crossings++;
					}
				}
				return (crossings % 2 != 0);
			}
			else
				return false;
		}
		

		// Unit normal from the model vertices, with x, y and z negated when direction is 1.
		protected internal Point4 computeNormal(int direction)
		{
			Point4 tp = computeNormal(false);
			tp.t = 0;
			tp.normalize();
			if (direction == 1)
			{
				tp.x = - tp.x;
				tp.y = - tp.y;
				tp.z = - tp.z;
			}
			return tp;
		}
		
		// Fewer than three points give a zero vector, three use the cross product of edges p0→p1
		// and p1→p2, four the cross product of diagonals p2−p0 and p3−p1, and more use
		// computeArea.
		protected internal Point4 computeNormal(bool screen)
		{
			
			int numv = (!screen)?model.size():dscr.Length;
			switch (numv)
			{
				
				case 0: 
				case 1: 
				case 2: 
					return new Point4(0.0f, 0.0f, 0.0f, 0.0f);
				
				case 3: 
				{
					Point4 p0 = new Point4((!screen)?(Point4) model.elementAt(0):dscr[0]);
					Point4 p1 = new Point4((!screen)?(Point4) model.elementAt(1):dscr[1]);
					Point4 p2 = new Point4((!screen)?(Point4) model.elementAt(2):dscr[2]);
					Point4 v1 = new Point4(p1);
					Point4 v2 = v1.sub(p0);
					Point4 v3 = p2.sub(p1);
					return v2.cross(v3);
				}
				
				case 4: 
				{
					Point4 p0 = new Point4((!screen)?(Point4) model.elementAt(0):dscr[0]);
					Point4 p1 = new Point4((!screen)?(Point4) model.elementAt(1):dscr[1]);
					Point4 p2 = new Point4((!screen)?(Point4) model.elementAt(2):dscr[2]);
					Point4 p3 = new Point4((!screen)?(Point4) model.elementAt(3):dscr[3]);
					Point4 v1 = p2.sub(p0);
					Point4 v2 = p3.sub(p1);
					return v1.cross(v2);
				}
				
				default: 
				{
					return computeArea(screen);
				}
				
			}
		}
		
		// Sums, over each edge, half the trapezoid terms of the polygon's area projected on the
		// yz, zx and xy planes; the xy term comes out with the opposite sign, so z is negated.
		// Example: unit square (0,0),(1,0),(1,1),(0,1) in z = 0 gives z = −1 before negation, so
		// the result is (0,0,1).
		protected internal Point4 computeArea(bool screen)
		{
			Point4 vn = new Point4(0.0f, 0.0f, 0.0f, 0.0f);
			int numv = (!screen)?model.size():dscr.Length;
			
			for (int i = 0; i < numv; i++)
			{
				// The edge leaving index ul−1 wraps back to vertex 0.
				int k = (i != ul - 1)?i + 1:0;
				Point4 a1 = new Point4((!screen)?(Point4) model.elementAt(i):dscr[i]);
				Point4 a2 = new Point4((!screen)?(Point4) model.elementAt(k):dscr[k]);
				vn.x += (a2.z - a1.z) / 2 * (a1.y + a2.y);
				vn.y += (a2.x - a1.x) / 2 * (a1.z + a2.z);
				vn.z += (a2.x - a1.x) / 2 * (a1.y + a2.y);
			}
			
			vn.z *= - 1;
			return vn;
		}
		
		// Mode 1 compares the direction from the origin to the point with the normal. Mode 2
		// treats z ≥ 0 as back-facing, and any other mode treats z < 0 as back-facing.
		protected internal bool backFacing(int proj_mode, Point4 pnt, Point4 nml)
		{
			if (proj_mode == 1)
			{
				if (pnt.dot(nml) >= 0)
					return true;
			}
			else if (proj_mode == 2)
			{
				if (nml.z >= 0)
					return true;
			}
			else
			{
				if (nml.z < 0)
					return true;
			}
			return false;
		}
		
		// Truncates x and y to ints for bbox while zmin and zmax keep full precision; a single
		// vertex gives a 0×0 box.
		protected internal void  computeSBbox()
		{
			int maxX = - int.MaxValue;
			int maxY = - int.MaxValue;
			int minX = int.MaxValue;
			int minY = int.MaxValue;
			zmin = double.MaxValue;
			zmax = double.MinValue;
			
			for (int i = 0; i < ul; i++)
			{
				Point4 tp = dscr[i];
				maxX = java.lang.Math.max(maxX, (int) tp.x);
				maxY = java.lang.Math.max(maxY, (int) tp.y);
				zmax = java.lang.Math.max(zmax, tp.z);
				minX = java.lang.Math.min(minX, (int) tp.x);
				minY = java.lang.Math.min(minY, (int) tp.y);
				zmin = java.lang.Math.min(zmin, tp.z);
			}
			
			bbox.setBounds(minX, minY, maxX - minX, maxY - minY);
		}
		
		protected internal Point4 computeScreenNormal()
		{
			Point4 tp = computeNormal(true);
			tp.t = 1;
			tp.normalize();
			return tp;
		}
		
		// For each polygon edge, starting with the closing edge from the last vertex, it solves
		// for t along the given segment and u along the edge, and counts a hit when both lie in
		// [0,1]. C − D is the 2D cross product of the two directions, so parallel edges are
		// skipped. u is solved in y when the edge is vertical.
		private bool lineIntersects(int X1, int Y1, int X2, int Y2)
		{
			int X0 = screen.xpoints[ul - 1];
			int Y0 = screen.ypoints[ul - 1];
			
			for (int i = 0; i < ul; i++)
			{
				int X3 = screen.xpoints[i];
				int Y3 = screen.ypoints[i];
				int A = (X3 - X0) * (Y1 - Y0);
				int B = (X0 - X1) * (Y3 - Y0);
				int C = (X2 - X1) * (Y3 - Y0);
				int D = (X3 - X0) * (Y2 - Y1);
				
				if (!(java.lang.Math.abs(C - D) <= float.Epsilon))
				{
					double t = (double) (A + B) / (C - D);
					
					if (t >= 0 && t <= 1)
					{
						double u = (X3 != X0) ? ((X2 - X1) * t + (X1 - X0)) / (X3 - X0) : ((Y2 - Y1) * t + (Y1 - Y0)) / (Y3 - Y0);
						if (u >= 0 && u <= 1)
							return true;
					}
				}
				X0 = X3;
				Y0 = Y3;
			}
			return false;
		}
		
		// Orders this polygon against arg in depth: each decisive branch returns 1 when arg's z is
		// larger at the compared spot and 0 when it is smaller. It returns 2 when no test decides.
		// The tests run in order: ray from one screen centre into the other polygon, then crossing
		// screen edges, then single-vertex cases.
		public int test(J3Polygon arg)
		{
			Ray myray = J3Polygon.ray;
			Point4[] me_scr = this.dscr;
			Point4[] arg_scr = arg.dscr;
			int me_ul = this.ul;
			int arg_ul = arg.ul;
			
			Point4 tp = J3Polygon.tpnt;
			Point4 tp1 = J3Polygon.tpnt1;
			
			
			double zdiff;
			
			
			// normal is non-null only after computeScreen ran with normalFlag and passed the
			// clipping checks.
			if (arg.normal != null && arg.inside((int) this.center.x, (int) this.center.y))
			{
				myray.setOrigin(this.center);
				myray.intersectPoint(arg, tp);
				// A NaN hit falls back to the other polygon's centre depth.
				if (double.IsNaN(tp.x))
					tp.z = arg.center.z;
				
				zdiff = this.center.z - tp.z;
				// Differences within FZERO count as ties and fall through to the next test.
				if (java.lang.Math.abs(zdiff) > J3Polygon.FZERO)
				{
					if (zdiff > 0)
						return 0;
					else
						return 1;
				}
			}
			if (this.normal != null && this.inside((int) arg.center.x, (int) arg.center.y))
			{
				myray.setOrigin(arg.center);
				myray.intersectPoint(this, tp);
				if (double.IsNaN(tp.x))
					tp.z = this.center.z;
				
				zdiff = tp.z - arg.center.z;
				if (java.lang.Math.abs(zdiff) > J3Polygon.FZERO)
				{
					if (zdiff > 0)
						return 0;
					else
						return 1;
				}
			}
			
			if (me_ul != 1 && arg_ul != 1)
			{
				// test for edge on edge intersection
				Point4 cnp1, cnp2, lnp1, lnp2;
				double s, t;
				
				// Starting lnp1 at the last vertex makes the first edge the closing one.
				lnp1 = me_scr[me_ul - 1];
				for (int me_i = 0; me_i < me_ul; me_i++)
				{
					cnp1 = lnp1;
					lnp1 = me_scr[me_i];
					
					lnp2 = arg_scr[arg_ul - 1];
					for (int arg_i = 0; arg_i < arg_ul; arg_i++)
					{
						cnp2 = lnp2;
						lnp2 = arg_scr[arg_i];
						// Edge pairs that share an integer screen endpoint are skipped, since
						// touching at a vertex says nothing about depth.
						if (((int) cnp1.x != (int) cnp2.x) || ((int) cnp1.y != (int) cnp2.y))
							if (((int) lnp1.x != (int) cnp2.x) || ((int) lnp1.y != (int) cnp2.y))
								if (((int) cnp1.x != (int) lnp2.x) || ((int) cnp1.y != (int) lnp2.y))
									if (((int) lnp1.x != (int) lnp2.x) || ((int) lnp1.y != (int) lnp2.y))
									{
										// denominator is the 2D cross product of the two edge
										// directions; s locates the crossing on this polygon's
										// edge and t on arg's, and the z values are interpolated
										// from them.
										double denominator = (cnp2.x - lnp2.x) * (cnp1.y - lnp1.y) - (cnp1.x - lnp1.x) * (cnp2.y - lnp2.y);
										if (java.lang.Math.abs(denominator) >= J3Polygon.FZERO)
										{
											s = ((cnp2.x - lnp2.x) * (cnp1.y - cnp2.y) - (cnp1.x - cnp2.x) * (cnp2.y - lnp2.y)) / denominator;
											t = ((cnp1.x - lnp1.x) * (cnp1.y - cnp2.y) - (cnp1.x - cnp2.x) * (cnp1.y - lnp1.y)) / denominator;
											
											if (s >= 0 && s <= 1 && t >= 0 && t <= 1)
											{
												tp.z = cnp1.z + s * (lnp1.z - cnp1.z);
												tp1.z = cnp2.z + t * (lnp2.z - cnp2.z);
												zdiff = tp1.z - tp.z;
												if (java.lang.Math.abs(zdiff) >= J3Polygon.FZERO)
												{
													if (zdiff > 0)
														return 1;
													else
														return 0;
												}
											}
										}
									}
					}
				}
			}
			else if (me_ul == 1 && arg_ul == 1)
			{
				if (arg.zmin > this.zmin)
					return 1;
				else
					return 0;
			}
			else if (me_ul == 1)
			{
				double zint;
				Point4 cnp1 = (Point4) arg.model.elementAt(0);
				Point4 cnp2 = (Point4) arg.model.elementAt(1);
				zint = cnp1.z + (this.center.x - cnp1.x) / (cnp2.x - cnp1.x) * (cnp2.z - cnp1.z);
				if (this.center.z < zint)
					return 1;
				else
					return 0;
			}
			else
			{
				Point4 cnp2 = (Point4) model.elementAt(0);
				Point4 cnp1 = (Point4) model.elementAt(1);
				double zint = cnp2.z + (arg.center.x - cnp2.x) / (cnp1.x - cnp2.x) * (cnp1.z - cnp2.z);
				if (zint < arg.center.z)
					return 1;
				else
					return 0;
			}
			return 2;
		}
		
		public double getZmin()
		{
			return zmin;
		}

		public double getZmax()
		{
			return zmax;
		}
		
		public bool isClipped()
		{
			return clip;
		}
		
		// Returns the new clip flag after these checks in order: view-space back-face culling for
		// projection modes other than 2, projection to screen, rejection when any depth leaves
		// [0,1], optional viewport rejection under capability 9, then the screen normal and mode-2
		// culling.
		internal virtual bool computeScreen(ChannelLite o)
		{
			Vector list = model;
			StateLite st = o.getState();
			// cnp aliases the shared static tpnt, so its contents do not survive another polygon's
			// call.
			Point4 cnp = J3Polygon.tpnt;
			
			if (normalFlag)
			{
				nv.copy(wn);
				nv.postMultiply(tr.view);
				nv.normalize();
				
				cnp.copy(wc);
				cnp = tr.Model2View(cnp);
				if (tr.proj_mode != 2 && cull)
					if (st.capabilities[1])
						if (backFacing(tr.proj_mode, cnp, nv))
						{
							clip = true;
							return clip;
						}
			}
			
			clip = false;
			
			center.copy(wc);
			tr.Model2Screen(center);
			java.awt.Polygon pn = screen;
			for (int i = 0; i < ul; i++)
			{
				dscr[i].copy((Point4) list.elementAt(i));
				tr.Model2Screen(dscr[i]);
				pn.xpoints[i] = (int) dscr[i].x;
				pn.ypoints[i] = (int) dscr[i].y;
			}
			computeSBbox();
			
			// Example: a single vertex at depth −0.1 clips the whole polygon.
			if (zmin < 0 || zmax > 1)
			{
				clip = true;
				return clip;
			}
			
			if (st.capabilities[9])
			{
				int left_ = bbox.x;
				int up = bbox.y;
				int right = left_ + bbox.width;
				int down = up + bbox.height;
				// Clips only when bbox lies entirely to one side of tr's bounds.
				clip = (right < tr.getLeft() || left_ > tr.getRight() || down < tr.getUp() || up > tr.getDown());
				if (clip)
					return clip;
			}
			
			if (normalFlag)
			{
				normal = computeScreenNormal();
				if (tr.proj_mode == 2 && cull)
					if (st.capabilities[1])
						if (backFacing(tr.proj_mode, dscr[0], normal))
							clip = true;
			}
			return clip;
		}
		
		public void  render(StateLite o, Color c, java.awt.Graphics g)
		{
			// A one-vertex polygon is drawn as a 2×2 oval at its point.
			if (clip || (ul == 0))
				return ;
			g.setColor(c);
			if (ul == 1)
			{
				g.drawOval(screen.xpoints[0], screen.ypoints[0], 2, 2);
				return ;
			}
			g.drawPolygon(screen);
		}
		
		public void  render(StateLite o_st, Solid solid, java.awt.Graphics g)
		{
			if (clip || (ul == 0))
				return ;
			// Global state flags override the solid's lighting and fill mode, and lighting shades
			// with nv, the view-space normal from computeScreen. Fill mode 3 fills, 2 outlines, 1
			// marks vertices, and 4 fills and then outlines in edgecolor. Other modes draw
			// nothing.
			bool lighting = (o_st.useGlobalLightingMode)?o_st.capabilities[3]:solid.light;
			Color c = (lighting)?o_st.light.computeColor(nv, solid.color, solid.emissivecolor, solid.ambient):solid.color;
			g.setColor(c);
			if ((o_st.useGlobalRenderMode?o_st.fillmode:solid.fillmode) == 3)
			{
				g.fillPolygon(screen);
			}
			else if ((o_st.useGlobalRenderMode?o_st.fillmode:solid.fillmode) == 2)
			{
				g.drawPolygon(screen);
				g.drawLine(screen.xpoints[0], screen.ypoints[0], screen.xpoints[ul - 1], screen.ypoints[ul - 1]);
			}
			else if ((o_st.useGlobalRenderMode?o_st.fillmode:solid.fillmode) == 1)
			{
				for (int i = 0; i < ul; i++)
					g.drawOval(screen.xpoints[i], screen.ypoints[i], 2, 2);
			}
			else if ((o_st.useGlobalRenderMode?o_st.fillmode:solid.fillmode) == 4)
			{
				g.fillPolygon(screen);
				g.setColor(solid.edgecolor);
				g.drawPolygon(screen);
				g.drawLine(screen.xpoints[0], screen.ypoints[0], screen.xpoints[ul - 1], screen.ypoints[ul - 1]);
			}
		}
		
		// A 1×1 rectangle uses a point test. Otherwise, the first vertex inside the rectangle
		// catches a polygon inside it, the top-left corner inside the polygon catches the reverse,
		// and the edge tests catch partial overlap.
		internal bool intersects(java.awt.Rectangle r)
		{
			if (bbox.intersects(r))
			{
				int left_ = r.x;
				int up = r.y;
				int right = left_ + r.width;
				int down = up + r.height;
				
				if ((r.width == 1) && (r.height == 1))
					return screen.contains(left_, up);
					
				if (r.contains(screen.xpoints[0], screen.ypoints[0]))
					return true;
				if (inside(left_, up) == true)
					return true;
				if (lineIntersects(left_, up, right, up) == true)
					return true;
				if (lineIntersects(right, up, right, down) == true)
					return true;
				if (lineIntersects(right, down, left_, down) == true)
					return true;
				if (lineIntersects(left_, down, left_, up) == true)
					return true;
			}
			return false;
		}
		
		internal Point4 getNormal()
		{
			return normal;
		}
		
		// Screen-space unit normal; null until computeScreen reaches the normal step.
		internal Point4 normal;
		internal Point4 wn;
		internal Point4 wc;
		// View-space unit normal used for lighting.
		internal Point4 nv;
		// Centroid projected to screen; test starts its rays from here.
		internal Point4 center;
		internal Point4 zero;
		internal double zmin;
		internal double zmax;
		internal java.awt.Rectangle bbox;
		internal java.awt.Polygon screen;
		internal Point4[] dscr;
		internal TransInfo tr;
		internal java.util.Vector model;
		internal bool cull;
		internal bool clip;
		// Vertex count fixed by end; the screen arrays and loops use it.
		internal int ul;
		internal bool normalFlag;
		// Scratch objects shared by all instances.
		internal static readonly Point4 tpnt = new Point4();
		internal static readonly Point4 ZERO = new Point4(0.0f, 0.0f, 0.0f, 1.0f);
		internal const double FZERO = 0.0001;
		internal static readonly Ray ray = new Ray();
		internal static readonly Point4 tpnt1 = new Point4();
	}
}
