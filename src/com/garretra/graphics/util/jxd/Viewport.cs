/*
 * Holds the pixel rectangle and depth range used by the screen mappings, with half-sizes cached
 * for the step from normalized coordinates to pixels.
 */
using System;
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.jxd;

namespace com.garretra.graphics.util.jxd
{
	internal sealed class Viewport : java.lang.Object
	{
		internal int xo;

		internal int yo;

		internal double zo;

		internal int width;

		internal int height;

		internal double depth;

		/// <summary>
		/// wby2, hby2 and dby2 are half of width, height and depth. The constructor and reset
		/// recompute wby2 and hby2, and setDepth recomputes dby2. Example: width 640 gives wby2
		/// 320.
		/// </summary>
		internal double wby2;

		internal double hby2;

		internal double dby2;

		internal void setDepth(double near, double far)
		{
			// zo is the near value and depth the span to far, so far equals zo + depth.
			this.zo = near;
			this.depth = far - near;
			this.dby2 = this.depth / 2.0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Viewport(int x, int y, int width, int height)
		{
			this.xo = x;
			this.yo = y;
			this.width = width;
			this.height = height;
			this.wby2 = this.width * 0.5;
			this.hby2 = this.height * 0.5;
		}

		internal void reset(int x, int y, int width, int height)
		{
			// Unlike setDepth, this leaves zo, depth and dby2 as they were.
			this.xo = x;
			this.yo = y;
			this.width = width;
			this.height = height;
			this.wby2 = this.width * 0.5;
			this.hby2 = this.height * 0.5;
		}
	}
}
