/*
 * Keeps the camera and object transforms for a renderer and maps points between model, world, view
 * and screen space. Each transform call edits w2m (with its normal-matrix partner w2mn), view or
 * proj, and then rebuilds the combined matrices: make_w2v builds w2v and w2vn, and make_w2s builds
 * w2s and m2s. When both are called, make_w2v runs first. PushMatrix and PopMatrix save and
 * restore w2m and w2mn on two parallel stacks. Inverses of w2s and view are computed only when
 * needed and cached until make_w2s clears their flags. Screen mappings read the viewport fields at
 * call time, so a Viewport change needs no rebuild.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using com.garretra.graphics.util.jxd;

namespace com.garretra.graphics.util.jxd
{
	internal sealed class TransInfo : java.lang.Object
	{
		internal ChannelLite ch;

		internal Matrix4 invert;

		/// <summary>
		/// True while invert holds the inverse of the current w2s; make_w2s clears it, and
		/// UnProject or Screen2World refill it.
		/// </summary>
		internal bool inverted;

		internal Matrix4 invertView;

		/// <summary>
		/// Same cache scheme as inverted, applied to invertView and read by the GetScreen methods.
		/// </summary>
		internal bool viewInverted;

		/// <summary>
		/// model stacks w2m and nmodel stacks w2mn, with the current matrix kept as the top entry;
		/// both start with one shared base entry.
		/// </summary>
		internal java.util.Stack model;

		internal java.util.Stack nmodel;

		/// <summary>
		/// Set to 0 by Ortho, 1 by Perspective and Frustum, and 2 by Oblique.
		/// </summary>
		internal int proj_mode;

		internal Matrix4 proj;

		internal Matrix4 w2v;

		/// <summary>
		/// Is the same object as w2v while w2m and w2mn are one object; otherwise it is a separate
		/// product of view and w2mn, read by World2ViewNorm.
		/// </summary>
		internal Matrix4 w2vn;

		internal Matrix4 w2s;

		internal Matrix4 w2m;

		/// <summary>
		/// Is the same object as w2m until a non-uniform Scale splits them; after that it takes the
		/// reciprocal scales. The reference equality test w2m == w2mn is how methods tell the two
		/// cases apart.
		/// </summary>
		internal Matrix4 w2mn;

		/// <summary>
		/// Combines the projection with view only, without w2m; read by Model2Screen.
		/// </summary>
		internal Matrix4 m2s;

		internal Matrix4 view;

		internal Viewport viewport;

		/// <summary>
		/// The nine-argument LookAt writes the unit eye-minus-center direction here.
		/// </summary>
		internal Point4 viewZ;

		/// <summary>
		/// Static scratch point shared by every instance, so each use overwrites it; GetScreenZ()
		/// copies its values out rather than returning it.
		/// </summary>
		internal static Point4 tpnt;

		/// <summary>
		/// Holds proj while a projection is rebuilt, so it can be put back after an
		/// ArithmeticException.
		/// </summary>
		internal static Matrix4 temp;

		internal const double DEG2RAD = 0.01745329252;

		[Modifiers(Modifiers.Static | Modifiers.Final)]
		internal static Point4 ZDIR;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Translate(double x, double y, double z, int mode, java.util.Vector list)
		{
			// Uses the matrix that translate returns as the new w2m; w2mn is not touched here.
			w2m = w2m.translate(x, y, z);
			// make_w2v must run before make_w2s, since w2s is built from w2v.
			make_w2v();
			make_w2s();
			// list is only read when mode is 11, and then the step and its arguments are appended
			// to it.
			if (mode == 11)
			{
				double[] args = new double[]
				{
					x,
					y,
					z
				};
				Transformation t = new Transformation(5, args);
				list.addElement(t);
			}
		}

		internal Viewport GetViewport()
		{
			return this.viewport;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ, double upX, double upY, double upZ)
		{
			// zAxis is the viewZ object itself, so this also updates viewZ.
			Point4 zAxis = this.viewZ;
			zAxis.x = eyeX - centerX;
			zAxis.y = eyeY - centerY;
			zAxis.z = eyeZ - centerZ;
			zAxis.normalize();
			// Builds the basis in three cross products: x = up × z, then y = z × x, then x = y ×
			// z. Example: eye (0,0,10), center at the origin and up (0,1,0) give z (0,0,1), x
			// (1,0,0) and y (0,1,0).
			Point4 yAxis = new Point4(upX, upY, upZ, 0f);
			Point4 xAxis = yAxis.cross(zAxis);
			yAxis = zAxis.cross(xAxis);
			yAxis.normalize();
			xAxis = yAxis.cross(zAxis);
			xAxis.normalize();
			// The axes are written in the order x, y, z with zero fourth components. The translate
			// by the negated eye then moves the eye to the origin.
			this.view.set(xAxis.x, xAxis.y, xAxis.z, 0f, yAxis.x, yAxis.y, yAxis.z, 0f, zAxis.x, zAxis.y, zAxis.z, 0f, 0f, 0f, 0f, 1f);
			this.view.translate(-eyeX, -eyeY, -eyeZ);
			this.make_w2v();
			this.make_w2s();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LookAt(double x, double y, double z, double distance, double roll, double pitch, double yaw)
		{
			// Orbit camera: start from identity, back off by distance along z, and apply yaw,
			// pitch and roll about y, x and z. It then shifts the target point (x, y, z) to the
			// origin. The constructor uses this with distance 100 and the target at the origin.
			this.view.setIdentity();
			this.view.translate(0f, 0f, -distance);
			this.view.rotate(0f, 1f, 0f, -yaw);
			this.view.rotate(1f, 0f, 0f, -pitch);
			this.view.rotate(0f, 0f, 1f, -roll);
			this.view.translate(-x, -y, -z);
			this.make_w2v();
			this.make_w2s();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Oblique(double left, double right, double bottom, double top, double near, double far, double factor, double angle)
		{
			// Builds Ortho's matrix plus a shear in entries (2,0) and (2,1), which moves x and y
			// in proportion to depth by factor along the direction of angle degrees. Example:
			// angle 0 gives (2,0) = -2·factor/width and (2,1) = 0.
			double width = right - left;
			double height = top - bottom;
			double depth = far - near;
			double sin = java.lang.Math.sin(angle * TransInfo.DEG2RAD);
			double cos = java.lang.Math.cos(angle * TransInfo.DEG2RAD);
			// proj is saved first so the catch path can put it back.
			TransInfo.temp.copy(this.proj);
			this.proj.setIdentity();
			try
			{
				this.proj.set(0, 0, 2f / width);
				this.proj.set(1, 1, 2f / height);
				this.proj.set(2, 2, -2f / depth);
				this.proj.set(3, 0, -(right + left) / width);
				this.proj.set(3, 1, -(top + bottom) / height);
				this.proj.set(3, 2, -(far + near) / depth);
				this.proj.set(2, 0, -factor * cos * 2f / width);
				this.proj.set(2, 1, -factor * sin * 2f / height);
				this.make_w2s();
				this.viewport.setDepth(near, far);
				this.proj_mode = 2;
				return;
			}
			catch (System.Exception ex)
			{
				// Only an exception that maps to java.lang.ArithmeticException is handled, by
				// falling through to the message and restore below; any other is rethrown.
				if (ByteCodeHelper.MapException<java.lang.ArithmeticException>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			java.lang.System.@out.println("Bad parameter passed to glortho.");
			java.lang.System.@out.println("Projection matrix not modified");
			this.proj.copy(TransInfo.temp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double[] GetScreenY()
		{
			// Treats screen up (0,1,0) as a direction (t = 0), takes it through the inverse view
			// into world space and normalizes it. The work is done in the static tpnt, and the
			// result is copied into a new array.
			Point4 p = TransInfo.tpnt;
			p.x = 0f;
			p.y = 1f;
			p.z = 0f;
			p.t = 0f;
			// The inverse of view is cached separately from the inverse of w2s that UnProject and
			// Screen2World use.
			if (!this.viewInverted)
			{
				this.invertView = this.view.inverse();
				this.viewInverted = true;
			}
			p.postMultiply(this.invertView);
			p.normalize();
			double[] result = new double[3];
			result[0] = p.x;
			result[1] = p.y;
			result[2] = p.z;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Project(Point4 p)
		{
			// Sends the homogeneous point with t = 1 through w2s, then divides by t. If |t| is
			// below a tiny threshold, the divisor is replaced by a huge factor carrying t's sign,
			// with zero counted as positive.
			p.t = 1f;
			p.postMultiply(this.w2s);
			double t = p.t;
			double factor;
			if (java.lang.Math.abs(t) <= 1.401298464324817E-45)
			{
				factor = ((t >= 0f) ? 2.147483647E+09 : -2.147483647E+09);
			}
			else
			{
				factor = 1f / t;
			}
			p.scale(factor);
			// Maps normalized device coordinates to pixels with y flipped. For a 640×480 viewport
			// at (0,0), NDC (0,0) becomes (320,240) and NDC y = 1 becomes row 0.
			p.x = this.viewport.xo + (1f + p.x) * this.viewport.wby2;
			p.y = this.viewport.yo + (1f - p.y) * this.viewport.hby2;
			// Depth goes from [-1,1] to [0,1], with NDC -1 mapping to 0. World2Screen and
			// Model2Screen use 1 - z instead, so their depth runs the other way.
			p.z = (1f + p.z) * 0.5;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UnProject(Point4 p)
		{
			// Inverse of Project. The w2s inverse is computed on first use after a change and
			// reused until make_w2s clears inverted.
			if (!this.inverted)
			{
				this.invert = this.w2s.inverse();
				this.inverted = true;
			}
			double x = p.x - this.viewport.xo;
			// Undoes the y flip: screen y = yo gives height, which becomes NDC 1 two lines below.
			double y = (double)this.viewport.height - (p.y - this.viewport.yo);
			double z = p.z;
			x = x / this.viewport.wby2 - 1f;
			y = y / this.viewport.hby2 - 1f;
			// z is read in Project's [0,1] form, so z = 0 returns to NDC -1.
			z = z / 0.5 - 1f;
			p.set(x, y, z, 1f);
			p.postMultiply(this.invert);
			// When t is near zero the point is left undivided after the message, so the caller
			// gets homogeneous coordinates back.
			if (java.lang.Math.abs(p.t) <= 1.401298464324817E-45)
			{
				java.lang.System.@out.println("Bad t value in Screen2World");
				return;
			}
			p.scale(1f / p.t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void World2Screen(Point4 p)
		{
			// Identical to Project except for the depth formula at the end.
			p.t = 1f;
			p.postMultiply(this.w2s);
			double t = p.t;
			double factor;
			if (java.lang.Math.abs(t) <= 1.401298464324817E-45)
			{
				factor = ((t >= 0f) ? 2.147483647E+09 : -2.147483647E+09);
			}
			else
			{
				factor = 1f / t;
			}
			p.scale(factor);
			p.x = this.viewport.xo + (1f + p.x) * this.viewport.wby2;
			p.y = this.viewport.yo + (1f - p.y) * this.viewport.hby2;
			// Maps depth as (1 - z)/2, so NDC -1 gives 1 and NDC 1 gives 0; Screen2World reverses
			// this form.
			p.z = (1f - p.z) * 0.5;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadIdentity(int mode, java.util.Vector list)
		{
			// Resets w2m in place, so the current stack entry is reset too. The second reset is
			// needed only when w2mn is a separate object.
			this.w2m.setIdentity();
			if (this.w2m != this.w2mn)
			{
				this.w2mn.setIdentity();
			}
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				Transformation t = new Transformation(1, null);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double[] GetScreenX()
		{
			// Same steps as GetScreenY, for the screen x direction (1,0,0).
			Point4 p = TransInfo.tpnt;
			p.x = 1f;
			p.y = 0f;
			p.z = 0f;
			p.t = 0f;
			if (!this.viewInverted)
			{
				this.invertView = this.view.inverse();
				this.viewInverted = true;
			}
			p.postMultiply(this.invertView);
			p.normalize();
			double[] result = new double[3];
			result[0] = p.x;
			result[1] = p.y;
			result[2] = p.z;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Viewport(int x, int y, int width, int height)
		{
			// Only the viewport changes; no matrix is rebuilt, since the screen mappings read the
			// viewport on each call.
			this.viewport.reset(x, y, width, height);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Rotate(double angle, double x, double y, double z, int mode, java.util.Vector list)
		{
			// When w2m and w2mn are one object, a single rotate covers both; rotating both would
			// apply the rotation twice.
			this.w2m.rotate(x, y, z, angle);
			if (this.w2m != this.w2mn)
			{
				this.w2mn.rotate(x, y, z, angle);
			}
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				double[] args = new double[]
				{
					angle,
					x,
					y,
					z
				};
				Transformation t = new Transformation(3, args);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Rotate(double px, double py, double pz, double x, double y, double z, double angle, int mode, java.util.Vector list)
		{
			// Rotation about the pivot: translate to it, rotate, then translate back. The nested
			// Rotate is not asked to log its step, so only the pivot entry is added.
			this.w2m.translate(px, py, pz);
			this.Rotate(angle, x, y, z, 0, list);
			this.w2m.translate(-px, -py, -pz);
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				double[] args = new double[]
				{
					px,
					py,
					pz,
					x,
					y,
					z,
					angle
				};
				Transformation t = new Transformation(4, args);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadMatrix(double[] matrix, int mode, java.util.Vector list)
		{
			// Needs at least 16 values; a shorter array only prints a message and changes nothing.
			if (matrix.Length < 16)
			{
				java.lang.System.@out.println("Matrix should have 16 elements.");
				return;
			}
			this.w2m.set(matrix);
			if (this.w2m != this.w2mn)
			{
				this.w2mn.set(matrix);
			}
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				Transformation t = new Transformation(8, matrix);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetMatrix(double[] matrix)
		{
			if (matrix.Length < 16)
			{
				java.lang.System.@out.println("Matrix should have 16 elements.");
				return;
			}
			int i = 0;
			do
			{
				// e[i % 4][i / 4] makes the first index vary fastest: entries 0–3 are e[0..3][0],
				// entries 4–7 are e[0..3][1], and so on. Only the first 16 slots are written, and
				// only w2m is read.
				matrix[i] = this.w2m.e[i % 4][i / 4];
				i++;
			}
			while (i < 16);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PopMatrix(int mode, java.util.Vector list)
		{
			// Discards the current entry on both stacks and makes the one below current. It needs
			// a matching PushMatrix first: popping the base entry leaves the stacks empty, and
			// peek then throws EmptyStackException.
			this.model.pop();
			this.w2m = (Matrix4)this.model.peek();
			this.nmodel.pop();
			this.w2mn = (Matrix4)this.nmodel.peek();
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				Transformation t = new Transformation(7, null);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Perspective(double fovy, double aspect, double near, double far)
		{
			// Rejects a negative near, or a far below near, with a message. near = 0 passes and is
			// raised to 1E-06 on the next line.
			if (near < 0f || far < near)
			{
				java.lang.System.@out.println("Error: glPerspective(): near and far should be positive.");
				return;
			}
			near = java.lang.Math.max(near, 1E-06);
			TransInfo.temp.copy(this.proj);
			this.proj.setIdentity();
			try
			{
				// With the constructor's call (fovy 45, aspect 1, near 1, far 101): cotangent =
				// 1/tan(22.5°) ≈ 2.414, (2,2) = -102/100 = -1.02 and (3,2) = -2·101·1/100 = -2.02.
				double cotangent = 1f / java.lang.Math.tan(fovy * 0.5 * TransInfo.DEG2RAD);
				this.proj.set(0, 0, cotangent / aspect);
				this.proj.set(1, 1, cotangent);
				this.proj.set(2, 2, -(far + near) / (far - near));
				this.proj.set(2, 3, -1.0);
				this.proj.set(3, 2, -2f * far * near / (far - near));
				this.proj.set(3, 3, 0f);
				this.make_w2s();
				this.viewport.setDepth(near, far);
				this.proj_mode = 1;
				return;
			}
			catch (System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.ArithmeticException>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			java.lang.System.@out.println("Bad parameter passed to gluPerspective.");
			java.lang.System.@out.println("Projection matrix not modified");
			this.proj.copy(TransInfo.temp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void PushMatrix(int mode, java.util.Vector list)
		{
			// While the pair is shared, one copy is pushed on both stacks so it stays one object;
			// otherwise each matrix is copied and pushed separately. Pushing copies means later
			// edits change the new top and leave the saved entry below as it was.
			if (this.w2m == this.w2mn)
			{
				this.w2m = this.w2m.copy();
				this.model.push(this.w2m);
				this.nmodel.push(this.w2m);
				this.w2mn = this.w2m;
			}
			else
			{
				this.w2m = this.w2m.copy();
				this.model.push(this.w2m);
				this.w2mn = this.w2mn.copy();
				this.nmodel.push(this.w2mn);
			}
			if (mode == 11)
			{
				Transformation t = new Transformation(6, null);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Frustum(double left, double right, double bottom, double top, double near, double far)
		{
			double width = right - left;
			double height = top - bottom;
			double depth = far - near;
			TransInfo.temp.copy(this.proj);
			this.proj.setIdentity();
			try
			{
				// Builds a perspective projection from explicit bounds. (2,0) and (2,1) shift an
				// off-centre window and are zero when left = -right and bottom = -top. Example:
				// left -1, right 1 and near 1 give (0,0) = 2.
				this.proj.set(0, 0, 2f * near / width);
				this.proj.set(1, 1, 2f * near / height);
				this.proj.set(2, 2, -(far + near) / depth);
				this.proj.set(3, 3, 0f);
				this.proj.set(2, 0, (right + left) / width);
				this.proj.set(2, 1, (bottom + top) / height);
				this.proj.set(3, 2, -2f * near * far / depth);
				this.proj.set(2, 3, -1.0);
				this.make_w2s();
				this.viewport.setDepth(near, far);
				this.proj_mode = 1;
				return;
			}
			catch (System.Exception ex)
			{
				if (ByteCodeHelper.MapException<java.lang.ArithmeticException>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			java.lang.System.@out.println("Bad parameter passed to gluFrustum.");
			java.lang.System.@out.println("Projection matrix not modified");
			this.proj.copy(TransInfo.temp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Scale(double sx, double sy, double sz, int mode, java.util.Vector list)
		{
			// A zero factor is rejected because its reciprocal is applied to w2mn.
			if (sx == 0f || sy == 0f || sz == 0f)
			{
				java.lang.System.@out.println("glScale(): Invalid scaling parameters.");
				return;
			}
			if (this.w2m == this.w2mn)
			{
				// A non-uniform scale on a shared pair splits it: the nmodel top is replaced by a
				// copy of w2m, which then takes the reciprocal factors. Example: Scale(2,1,1)
				// stretches w2m's x by 2 and w2mn's x by 0.5. A uniform scale leaves the pair
				// shared, so the w2m.scale below covers both.
				if (sx != sy || sy != sz)
				{
					this.nmodel.pop();
					this.w2mn = this.w2m.copy();
					this.nmodel.push(this.w2mn);
					this.w2mn.scale(1f / sx, 1f / sy, 1f / sz);
				}
			}
			else
			{
				// Once the pair is split, w2mn takes the reciprocals for every scale, uniform or
				// not.
				this.w2mn.scale(1f / sx, 1f / sy, 1f / sz);
			}
			this.w2m.scale(sx, sy, sz);
			this.make_w2v();
			this.make_w2s();
			if (mode == 11)
			{
				double[] args = new double[]
				{
					sx,
					sy,
					sz
				};
				Transformation t = new Transformation(2, args);
				list.addElement(t);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double[] GetScreenZ()
		{
			Point4 p = TransInfo.tpnt;
			// Fills the static tpnt, then copies its values into a new array.
			this.GetScreenZ(p);
			double[] result = new double[3];
			result[0] = p.x;
			result[1] = p.y;
			result[2] = p.z;
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal TransInfo(ChannelLite ch)
		{
			// Both stacks start with the same base matrix, and the model pair starts shared, as do
			// w2v and w2vn. The matrices and viewport must exist before the LookAt and Perspective
			// calls, which rebuild the products and set the viewport depth. These defaults put the
			// camera 100 units from the origin with far at 101.
			this.ch = ch;
			this.model = new java.util.Stack();
			this.nmodel = new java.util.Stack();
			this.w2m = new Matrix4();
			this.w2mn = this.w2m;
			this.m2s = new Matrix4();
			this.model.push(this.w2m);
			this.nmodel.push(this.w2m);
			this.proj = new Matrix4();
			this.view = new Matrix4();
			this.w2v = new Matrix4();
			this.w2s = new Matrix4();
			this.w2vn = this.w2v;
			this.viewZ = new Point4(0f, 0f, 1f, 0f);
			this.viewport = new Viewport(0, 0, 640, 480);
			this.LookAt(0f, 0f, 0f, 100.0, 0f, 0f, 0f);
			this.Perspective(45.0, 1f, 1f, 101.0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Ortho(double left, double right, double bottom, double top, double near, double far)
		{
			double width = right - left;
			double height = top - bottom;
			double depth = far - near;
			TransInfo.temp.copy(this.proj);
			this.proj.setIdentity();
			try
			{
				// Maps the box [left,right]×[bottom,top]×[near,far] to [-1,1] on each axis, with z
				// negated. Example: left -2 and right 2 give (0,0) = 0.5 and (3,0) = 0.
				this.proj.set(0, 0, 2f / width);
				this.proj.set(1, 1, 2f / height);
				this.proj.set(2, 2, -2f / depth);
				this.proj.set(3, 0, -(right + left) / width);
				this.proj.set(3, 1, -(top + bottom) / height);
				this.proj.set(3, 2, -(far + near) / depth);
				this.make_w2s();
				this.viewport.setDepth(near, far);
				this.proj_mode = 0;
				return;
			}
			catch (System.Exception ex)
			{
				// As in the other projection builders, only an ArithmeticException leads to the
				// restore.
				if (ByteCodeHelper.MapException<java.lang.ArithmeticException>(ex, ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
			}
			java.lang.System.@out.println("Bad parameter passed to glortho.");
			java.lang.System.@out.println("Projection matrix not modified");
			this.proj.copy(TransInfo.temp);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Point4 Model2View(Point4 p)
		{
			// Uses view alone, not w2m. A result with t = 0 is returned undivided as a direction;
			// otherwise the point is divided by t, using the same tiny-t fallback as Project.
			p.postMultiply(this.view);
			double t = p.t;
			if (t == 0f)
			{
				return p;
			}
			double factor;
			if (java.lang.Math.abs(t) <= 1.401298464324817E-45)
			{
				java.lang.System.@out.println("Bad t value in Model2View");
				factor = ((t <= 0f) ? -2.147483647E+09 : 2.147483647E+09);
			}
			else
			{
				factor = 1f / t;
			}
			p.scale(factor);
			return p;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Point4 Model2Screen(Point4 p)
		{
			p.t = 1f;
			// m2s holds proj and view but not w2m, so p is taken through the camera only; the rest
			// matches World2Screen.
			p.postMultiply(this.m2s);
			double t = p.t;
			double factor;
			if (java.lang.Math.abs(t) <= 1.401298464324817E-45)
			{
				factor = ((t >= 0f) ? 2.147483647E+09 : -2.147483647E+09);
			}
			else
			{
				factor = 1f / t;
			}
			p.scale(factor);
			p.x = this.viewport.xo + (1f + p.x) * this.viewport.wby2;
			p.y = this.viewport.yo + (1f - p.y) * this.viewport.hby2;
			p.z = (1f - p.z) * 0.5;
			return p;
		}

		internal double getLeft()
		{
			// Viewport edges in pixels: left and right come from xo and width, up and down from yo
			// and height, with up as the smaller y.
			return this.viewport.xo;
		}

		internal double getRight()
		{
			return this.viewport.xo + this.viewport.width;
		}

		internal double getUp()
		{
			return this.viewport.yo;
		}

		internal double getDown()
		{
			return this.viewport.yo + this.viewport.height;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void World2ViewNorm(Point4 p)
		{
			// No divide by t is done; the result is normalized instead.
			p.postMultiply(this.w2vn);
			p.normalize();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void World2View(Point4 p)
		{
			// Same tiny-t fallback as Project, but it also prints a message.
			p.postMultiply(this.w2v);
			double t = p.t;
			double factor;
			if (java.lang.Math.abs(t) <= 1.401298464324817E-45)
			{
				java.lang.System.@out.println("Bad t value in World2View");
				factor = ((t >= 0f) ? 2.147483647E+09 : -2.147483647E+09);
			}
			else
			{
				factor = 1f / t;
			}
			p.scale(factor);
		}

		internal double getNear()
		{
			// Returns the near and far values last passed to setDepth by a projection builder,
			// including Perspective's raised near.
			return this.viewport.zo;
		}

		internal double getFar()
		{
			return this.viewport.zo + this.viewport.depth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Screen2World(Point4 p)
		{
			if (!this.inverted)
			{
				this.invert = this.w2s.inverse();
				this.inverted = true;
			}
			double x = p.x - this.viewport.xo;
			// Same as UnProject except depth is read in World2Screen's 1 - z form, so z = 1
			// returns to NDC -1.
			double y = (double)this.viewport.height - (p.y - this.viewport.yo);
			double z = 1f - p.z;
			x = x / this.viewport.wby2 - 1f;
			y = y / this.viewport.hby2 - 1f;
			z = z / 0.5 - 1f;
			p.set(x, y, z, 1f);
			p.postMultiply(this.invert);
			if (java.lang.Math.abs(p.t) <= 1.401298464324817E-45)
			{
				java.lang.System.@out.println("Bad t value in Screen2World");
				return;
			}
			p.scale(1f / p.t);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void make_w2v()
		{
			// w2v is view combined with w2m through preMultiply. When w2mn is separate, w2vn gets
			// a fresh product with w2mn; otherwise it is w2v itself.
			this.w2v.copy(this.view);
			this.w2v.preMultiply(this.w2m);
			if (this.w2m != this.w2mn)
			{
				this.w2vn = this.view.copy();
				this.w2vn.preMultiply(this.w2mn);
				return;
			}
			this.w2vn = this.w2v;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void make_w2s()
		{
			// w2s is proj combined with w2v, so w2v must already be current.
			this.w2s.copy(this.proj);
			this.w2s.preMultiply(this.w2v);
			this.m2s.copy(this.proj);
			this.m2s.preMultiply(this.view);
			// Any change to the transforms invalidates both cached inverses.
			this.inverted = false;
			this.viewInverted = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void GetScreenZ(Point4 p)
		{
			p.x = 0f;
			p.y = 0f;
			p.z = 1f;
			p.t = 0f;
			if (!this.viewInverted)
			{
				this.invertView = this.view.inverse();
				this.viewInverted = true;
			}
			p.postMultiply(this.invertView);
			p.normalize();
		}

		static TransInfo()
		{
			// Creates the scratch objects and ZDIR, the unit z direction with t = 0.
			TransInfo.tpnt = new Point4();
			TransInfo.temp = new Matrix4();
			TransInfo.ZDIR = new Point4(0f, 0f, 1f, 0f);
		}
	}
}
