/*
 * A J3Polygon variant that sizes its per-vertex screen buffers in end and projects and clip-tests
 * in computeScreen. end must run after all vertices are added and before computeScreen. It sets
 * the vertex count ul, the transform tr, the normal and the screen arrays that computeScreen
 * relies on. computeScreen fills the screen polygon and bounding box. It sets clip when the
 * polygon is back-facing, outside the near–far range, or wholly outside the viewport, and returns
 * that flag.
 */
namespace com.garretra.graphics.util.jxd
{
	using StringBuffer = java.lang.StringBuffer;


	/// <summary>
	/// J3NOPolygon
	/// </summary>

	internal sealed partial class J3NOPolygon : J3Polygon
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.Runtime.CompilerServices.SpecialName]
		public static void uk()
		{
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void end(ChannelLite channel, bool lighting, bool cullBack)
		{
			// The vertex count fixes the size of dscr and the screen polygon. Vertices added after
			// end are not projected.
			this.ul = this.model.size();
			StateLite state;
			state = channel.getState();
			this.tr = channel.trans;
			if (this.normalFlag)
			{
				if (state.capabilities[0])
				{
					// capabilities[0] selects a normal computed from the vertices using the
					// winding. Otherwise the state's current normal is copied.
					this.wn = this.computeNormal(state.winding);
				}
				else
				{
					this.wn = state.normal.copy();
					// t = 0 makes the normal a direction, so transforms do not translate it.
					this.wn.t = 0;
				}
				this.zero = J3Polygon.ZERO.copy();
			}
			// With 4 vertices, wc is scaled by 0.25. With 0 vertices the factor is 1.0/0, which is
			// infinity in double arithmetic.
			this.wc.scale(1.0 / this.ul);
			this.wc.t = 1;
			this.dscr = new Point4[this.ul];
			int index;
			for (index = 0 ; index < this.ul ; index++)
			{
				this.dscr[index] = new Point4();
			}

			int[] xs = new int[this.ul];
			int[] ys = new int[this.ul];
			this.screen = new java.awt.Polygon(xs, ys, this.ul);
			this.cull = cullBack;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal J3NOPolygon()
		{
		}
		internal J3NOPolygon(bool b) : base(b)
		{
		}
		/// <summary>
		/// return a copy of "this" polygon
		/// </summary>

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override J3Polygon newcopy()
		{
			J3Polygon copy;
			// Only normalFlag carries over. The copy has no vertices, which is why J3Line and
			// J3Point add vertices to it afterwards.
			copy = new J3NOPolygon(this.normalFlag);
			return copy;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override bool computeScreen(ChannelLite channel)
		{
			java.util.Vector points = this.model;
			StateLite state;
			state = channel.getState();
			// tpnt is a shared static scratch point that every call overwrites.
			Point4 viewCenter = J3Polygon.tpnt;
			if (this.normalFlag)
			{
				this.nv.copy(this.wn);
				this.tr.World2ViewNorm(this.nv);
				viewCenter.copy(this.wc);
				this.tr.World2View(viewCenter);
				// Outside projection mode 2, the back-face test runs in view space with the
				// view-space center and normal, before any projection.
				if (this.tr.proj_mode != 2 && this.cull && state.capabilities[1] && this.backFacing(this.tr.proj_mode, viewCenter, this.nv))
				{
					this.clip = true;
					return true;
				}
			}
			this.clip = false;
			this.center.copy(this.wc);
			this.tr.World2Screen(this.center);
			java.awt.Polygon poly;
			poly = this.screen;
			int index = 0;
			for (; index < this.ul ; index++)
			{
				this.dscr[index].copy((Point4) points.elementAt(index));
				this.tr.World2Screen(this.dscr[index]);
				poly.xpoints[index] = IKVM.Runtime.ByteCodeHelper.d2i(this.dscr[index].x);
				poly.ypoints[index] = IKVM.Runtime.ByteCodeHelper.d2i(this.dscr[index].y);
			}

			this.computeSBbox();
			// zmin and zmax come from computeSBbox. Any part in front of near or beyond far clips
			// the whole polygon.
			if (this.zmin < this.tr.getNear() || this.zmax > this.tr.getFar())
			{
				this.clip = true;
				return this.clip;
			}
			if (state.capabilities[9])
			{
				int left = this.bbox.x;
				int top = this.bbox.y;
				int right = left + this.bbox.width;
				int bottom = top + this.bbox.height;
				// Clips only when the screen box lies entirely left of, right of, above or below
				// the viewport. A partial overlap is kept.
				if ((right < this.tr.getLeft()) || (left > this.tr.getRight()) || (bottom < this.tr.getUp()) || (top > this.tr.getDown()))
				{
					this.clip = true;
				}
				else
				{
					this.clip = false;
				}

				if (this.clip)
				{
					return this.clip;
				}
			}
			if (this.normalFlag)
			{
				this.normal = this.computeScreenNormal();
				// In projection mode 2, the back-face test uses the screen normal and the first
				// projected vertex instead.
				if (this.tr.proj_mode == 2 && this.cull && state.capabilities[1] && this.backFacing(this.tr.proj_mode, this.dscr[0], this.normal))
				{
					this.clip = true;
				}
			}
			return this.clip;
		}
		[IKVM.Attributes.HideFromJavaAttribute]
		static J3NOPolygon()
		{
		}
	}
}
