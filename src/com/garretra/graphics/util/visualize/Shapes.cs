/*
 * Writes the vertices and normals of solids and flat outlines to a Channel through glBegin,
 * glNormal, glVertex, glBound and glEnd calls: boxes, cylinders, cones, pyramids, stars, a cross,
 * a sphere, circles, rectangles, triangles and thick polylines. Apart from the empty constructor,
 * every member is static. The shared precision field sets how many sides the curved shapes get, so
 * a setPrecision call changes every later cylinder, cone and sphere. Overloads that take a Vec3f,
 * or fewer numbers, unpack or default their arguments and hand them to the full coordinate
 * versions, most of which treat (d1, d2, d3) as the shape's center. The thick line works
 * differently: it builds its whole outline in memory with twoDAngleAt and pointOnTwoDCircle before
 * it emits anything.
 */
using System;

using IKVM.Runtime;

using com.garretra.graphics.util.jxd;

namespace com.garretra.graphics.util.visualize
{
	public class Shapes : object
	{
		/// <summary>
		/// Number of segments around each cylinder and cone, and the number of slices of a sphere,
		/// whose stacks are precision / 2. The default of 24 gives a 15° step.
		/// </summary>
		protected internal static int precision = 24;

		/// <summary>
		/// Six groups of five entries, one group per box face: a face normal, then that face's four
		/// corners on a unit cube centered at the origin (each coordinate ±0.5). Face k therefore
		/// starts at index 5 * k.
		/// </summary>
		private static readonly Vec3f[] boxFaces = new Vec3f[]
		{
			new Vec3f(0f, 0f, -1f), new Vec3f(-0.5f, -0.5f, -0.5f), new Vec3f(-0.5f, 0.5f, -0.5f), new Vec3f(0.5f, 0.5f, -0.5f), new Vec3f(0.5f, -0.5f, -0.5f),
			new Vec3f(0f, -1f, 0f), new Vec3f(-0.5f, -0.5f, 0.5f), new Vec3f(-0.5f, -0.5f, -0.5f), new Vec3f(0.5f, -0.5f, -0.5f), new Vec3f(0.5f, -0.5f, 0.5f),
			new Vec3f(-1f, 0f, 0f), new Vec3f(-0.5f, -0.5f, 0.5f), new Vec3f(-0.5f, 0.5f, 0.5f), new Vec3f(-0.5f, 0.5f, -0.5f), new Vec3f(-0.5f, -0.5f, -0.5f),
			new Vec3f(0f, 1f, 0f), new Vec3f(-0.5f, 0.5f, 0.5f), new Vec3f(0.5f, 0.5f, 0.5f), new Vec3f(0.5f, 0.5f, -0.5f), new Vec3f(-0.5f, 0.5f, -0.5f),
			new Vec3f(0f, 0f, 1f), new Vec3f(-0.5f, -0.5f, 0.5f), new Vec3f(0.5f, -0.5f, 0.5f), new Vec3f(0.5f, 0.5f, 0.5f), new Vec3f(-0.5f, 0.5f, 0.5f),
			new Vec3f(1f, 0f, 0f), new Vec3f(0.5f, -0.5f, 0.5f), new Vec3f(0.5f, -0.5f, -0.5f), new Vec3f(0.5f, 0.5f, -0.5f), new Vec3f(0.5f, 0.5f, 0.5f)
		};

		public Shapes()
		{
		}

		/// <summary>
		/// Same rectangle drawn in the plane z = 0.
		/// </summary>
		protected internal static void addRectangle(Channel c, double d1, double d2, double d3, double d4)
		{
			addRectangle(c, d1, d2, 0.0, d3, d4);
		}

		/// <summary>
		/// The value is not checked, and the static field is shared, so it takes effect for every
		/// later call in the process.
		/// </summary>
		protected internal static void setPrecision(int i)
		{
			precision = i;
		}

		/// <summary>
		/// Axis-aligned rectangle in the plane z = d3, centered at (d1, d2), with width d4 along x
		/// and height d5 along y.
		/// </summary>
		protected internal static void addRectangle(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			// A zero width collapses the shape to a two-vertex vertical segment under mode 1. The
			// zero-height case below does the same horizontally, and both return before the
			// polygon is started.
			if (d4 == 0.0)
			{
				c.glBegin(1);
				c.glVertex(d1, d2 + d5 / 2.0, d3);
				c.glVertex(d1, d2 - d5 / 2.0, d3);
				c.glEnd();
				return;
			}
			if (d5 == 0.0)
			{
				c.glBegin(1);
				c.glVertex(d1 + d4 / 2.0, d2, d3);
				c.glVertex(d1 - d4 / 2.0, d2, d3);
				c.glEnd();
				return;
			}
			// Corners run (-,-), (+,-), (+,+), (-,+). For example, d1 = d2 = 0, d4 = 4 and d5 = 2
			// give (-2,-1), (2,-1), (2,1), (-2,1).
			c.glBegin(2);
			c.glVertex(d1 - d4 / 2.0, d2 - d5 / 2.0, d3);
			c.glVertex(d1 + d4 / 2.0, d2 - d5 / 2.0, d3);
			c.glVertex(d1 + d4 / 2.0, d2 + d5 / 2.0, d3);
			c.glVertex(d1 - d4 / 2.0, d2 + d5 / 2.0, d3);
			c.glEnd();
		}

		/// <summary>
		/// Box centered at (d1, d2, d3) with full extents d4, d5 and d6 along x, y and z. A corner
		/// coordinate of ±0.5 times the extent gives the half size, so d4 = 2 puts the x faces at
		/// d1 ± 1.
		/// </summary>
		protected internal static void addBox(Channel c, double d1, double d2, double d3, double d4, double d5, double d6)
		{
			c.glBegin(2);
			int face = 0;
			do
			{
				Vec3f normal = boxFaces[5 * face];
				c.glNormal(normal.x, normal.y, normal.z);
				int corner = 0;
				do
				{
					// Skips the normal at the group's start. For example, face 2 and corner 3 read
					// index 5 * 2 + 3 + 1 = 14.
					Vec3f vertex = boxFaces[5 * face + corner + 1];
					c.glVertex(d1 + vertex.x * d4, d2 + vertex.y * d5, d3 + vertex.z * d6);
				}
				while (++corner < 4);
				// Each face's normal and four vertices are followed by glBound, all inside the one
				// glBegin/glEnd block.
				c.glBound();
			}
			while (++face < 6);
			c.glEnd();
		}

		/// <summary>
		/// Chooses the start angle from precision. An even count starts at 0. Three sides start at
		/// +π/2. Any other odd count starts at -π/2, so with precision 5 the first point sits at
		/// -90° and the rest follow 72° apart.
		/// </summary>
		protected internal static void addHCylinder(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			if (precision % 2 == 0)
			{
				addHCylinder(c, d1, d2, d3, d4, d5, 0.0);
			}
			else if (precision == 3)
			{
				addHCylinder(c, d1, d2, d3, d4, d5, 1.5707963267948966);
			}
			else
			{
				addHCylinder(c, d1, d2, d3, d4, d5, -1.5707963267948966);
			}
		}

		/// <summary>
		/// Star-shaped prism lying along x, with its cross-section in the y-z plane around (d2,
		/// d3). The outer radius is d4 and the prism runs from d1 - d5/2 to d1 + d5/2.
		/// </summary>
		protected internal static void addHStar(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			double startAngle = 0.3141592653589793;
			double innerStart = 3.0 * startAngle;
			double step = 4.0 * startAngle;
			// startAngle is 18°, innerStart is 54°, step is 72° and the denominator angle is 126°.
			// The inner radius is d4 · sin 18° / sin 126°, about 0.382 · d4.
			double innerRadius = d4 * (Math.Sin(startAngle) / Math.Sin(2.199114857512855));
			double[] ys = new double[10];
			double[] zs = new double[10];
			// Even indices are outer points at 18° + 72°k and odd indices are inner points at 54°
			// + 72°k, so the ten points alternate 36° apart. Both coordinates are negated, which
			// turns each point half a turn about the center.
			ys[0] = -d4 * Math.Cos(startAngle);
			zs[0] = -d4 * Math.Sin(startAngle);
			ys[1] = -innerRadius * Math.Cos(innerStart);
			zs[1] = -innerRadius * Math.Sin(innerStart);
			ys[2] = -d4 * Math.Cos(startAngle + step);
			zs[2] = -d4 * Math.Sin(startAngle + step);
			ys[3] = -innerRadius * Math.Cos(innerStart + step);
			zs[3] = -innerRadius * Math.Sin(innerStart + step);
			ys[4] = -d4 * Math.Cos(startAngle + 2.0 * step);
			zs[4] = -d4 * Math.Sin(startAngle + 2.0 * step);
			ys[5] = -innerRadius * Math.Cos(innerStart + 2.0 * step);
			zs[5] = -innerRadius * Math.Sin(innerStart + 2.0 * step);
			ys[6] = -d4 * Math.Cos(startAngle + 3.0 * step);
			zs[6] = -d4 * Math.Sin(startAngle + 3.0 * step);
			ys[7] = -innerRadius * Math.Cos(innerStart + 3.0 * step);
			zs[7] = -innerRadius * Math.Sin(innerStart + 3.0 * step);
			ys[8] = -d4 * Math.Cos(startAngle + 4.0 * step);
			zs[8] = -d4 * Math.Sin(startAngle + 4.0 * step);
			ys[9] = -innerRadius * Math.Cos(innerStart + 4.0 * step);
			zs[9] = -innerRadius * Math.Sin(innerStart + 4.0 * step);
			double nx = -1.0;
			double ny = 0.0;
			double nz = 0.0;
			// The near cap at x = d1 - d5/2 lists the outline from index 9 down to 0, the reverse
			// of the far cap's order.
			c.glBegin(2);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glBound();
			// Ten side quads follow, each joining outline points k and k + 1 (9 wraps to 0) across
			// both caps. nx stays 0 for all of them, so each side normal lies in the y-z plane and
			// is set from startAngle or innerStart.
			nx = 0.0;
			ny = 0.0;
			nz = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glBound();
			ny = Math.Cos(startAngle);
			nz = -Math.Sin(startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glBound();
			ny = Math.Cos(Math.PI - startAngle);
			nz = -Math.Sin(Math.PI - startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glBound();
			ny = 0.0;
			nz = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glBound();
			ny = Math.Cos(Math.PI + innerStart);
			nz = -Math.Sin(Math.PI + innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glBound();
			ny = Math.Cos(Math.PI - startAngle);
			nz = -Math.Sin(Math.PI - startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glBound();
			ny = Math.Cos(innerStart);
			nz = Math.Sin(innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glBound();
			ny = Math.Cos(Math.PI + innerStart);
			nz = -Math.Sin(Math.PI + innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glBound();
			ny = Math.Cos(startAngle);
			nz = -Math.Sin(startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glBound();
			ny = Math.Cos(innerStart);
			nz = Math.Sin(innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glVertex(d1 - d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glBound();
			// The far cap at x = d1 + d5/2 lists the outline from 0 up to 9 and closes the block
			// with glEnd.
			nx = 1.0;
			ny = 0.0;
			nz = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[0], d3 + zs[0]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[1], d3 + zs[1]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[2], d3 + zs[2]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[3], d3 + zs[3]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[4], d3 + zs[4]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[5], d3 + zs[5]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[6], d3 + zs[6]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[7], d3 + zs[7]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[8], d3 + zs[8]);
			c.glVertex(d1 + d5 / 2.0, d2 + ys[9], d3 + zs[9]);
			c.glEnd();
		}

		/// <summary>
		/// Passes the vector's components as the center.
		/// </summary>
		protected internal static void addBox(Channel c, Vec3f v, double d1, double d2, double d3)
		{
			addBox(c, v.x, v.y, v.z, d1, d2, d3);
		}

		protected internal static void addCross(Channel c, Vec3f v, double d1, double d2)
		{
			addCross(c, v.x, v.y, v.z, d1, d2);
		}

		protected internal static void addCircle(Channel c, Vec3f v, double d)
		{
			addCircle(c, v.x, v.y, v.z, d);
		}

		/// <summary>
		/// UV sphere of radius d centered at v. A grid of latitude and longitude points is built
		/// first, then one quad per grid cell is emitted.
		/// </summary>
		protected internal static void addSphere(Channel c, Vec3f v, double d)
		{
			// The rows are stored flat, with slices + 1 points per row.
			java.util.Vector points = new java.util.Vector();
			// This scratch point is mutated in the loop. A new Vec3f is stored for each grid
			// point, because storing the scratch object itself would leave every entry equal to
			// the last point computed.
			Vec3f point = new Vec3f();
			int slices = precision;
			// Integer division. An odd precision such as 25 gives 12 stacks.
			int stacks = slices / 2;
			for (int stack = 0; stack <= stacks; stack++)
			{
				// Latitude runs from -90° at stack 0 up to +90° at the last stack. With precision
				// 24 that is 13 rows, 15° apart.
				double latitude = -1.5707963267948966 + 3.141592653589793 * stack / stacks;
				double ringRadius = (float)Math.Cos(latitude);
				double height = (float)Math.Sin(latitude);
				point.z = (float)(height * d);
				// The loop includes slice == slices, so the 360° point repeats the 0° point. The
				// quad loop below can then read slice + 1 without wrapping.
				for (int slice = 0; slice <= slices; slice++)
				{
					double longitude = 6.283185307179586 * slice / slices;
					point.x = (float)(ringRadius * Math.Cos(longitude) * d);
					point.y = (float)(ringRadius * Math.Sin(longitude) * d);
					points.addElement(new Vec3f(point.x, point.y, point.z));
				}
			}
			c.glBegin(2);
			for (int stack = 0; stack < stacks; stack++)
			{
				for (int slice = 0; slice < slices; slice++)
				{
					// Index of a row's start is stack * (slices + 1). With 24 slices, stack 2 and
					// slice 5 read element 2 * 25 + 5 = 55.
					point = (Vec3f)points.elementAt(stack * (slices + 1) + slice);
					c.glVertex(point.x + v.x, point.y + v.y, point.z + v.z);
					float nx = point.x;
					float ny = point.y;
					float nz = point.z;
					point = (Vec3f)points.elementAt(stack * (slices + 1) + slice + 1);
					c.glVertex(point.x + v.x, point.y + v.y, point.z + v.z);
					nx += point.x;
					ny += point.y;
					nz += point.z;
					point = (Vec3f)points.elementAt((stack + 1) * (slices + 1) + slice + 1);
					c.glVertex(point.x + v.x, point.y + v.y, point.z + v.z);
					nx += point.x;
					ny += point.y;
					nz += point.z;
					point = (Vec3f)points.elementAt((stack + 1) * (slices + 1) + slice);
					c.glVertex(point.x + v.x, point.y + v.y, point.z + v.z);
					nx += point.x;
					ny += point.y;
					nz += point.z;
					// The normal is the mean of the four corners relative to the center, so its
					// length follows d. It is set after the quad's vertices and before glBound.
					c.glNormal(nx / 4f, ny / 4f, nz / 4f);
					c.glBound();
				}
			}
			c.glEnd();
		}

		protected internal static void addPyramid(Channel c, Vec3f v, double d1, double d2)
		{
			addPyramid(c, v.x, v.y, v.z, d1, d2);
		}

		/// <summary>
		/// Triangle in the plane z = d3 around (d1, d2). When b is true it spans width d4 along x
		/// and height d5, with its apex at the top. When b is false it points toward +x, spanning
		/// d5 along x and d4 along y.
		/// </summary>
		protected internal static void addTriangle(Channel c, bool b, double d1, double d2, double d3, double d4, double d5)
		{
			// A zero size in either branch degrades to a two-vertex segment under mode 1 and
			// returns early.
			if (b)
			{
				if (d4 == 0.0)
				{
					c.glBegin(1);
					c.glVertex(d1, d2 + d5 / 2.0, d3);
					c.glVertex(d1, d2 - d5 / 2.0, d3);
					c.glEnd();
					return;
				}
				if (d5 == 0.0)
				{
					c.glBegin(1);
					c.glVertex(d1 + d4 / 2.0, d2, d3);
					c.glVertex(d1 - d4 / 2.0, d2, d3);
					c.glEnd();
					return;
				}
				// Base corners first, then the apex at (d1, d2 + d5/2).
				c.glBegin(2);
				c.glVertex(d1 - d4 / 2.0, d2 - d5 / 2.0, d3);
				c.glVertex(d1 + d4 / 2.0, d2 - d5 / 2.0, d3);
				c.glVertex(d1, d2 + d5 / 2.0, d3);
				c.glEnd();
				return;
			}
			// In this branch d4 is the vertical extent, so a zero d4 leaves a horizontal segment
			// of length d5.
			if (d4 == 0.0)
			{
				c.glBegin(1);
				c.glVertex(d1 + d5 / 2.0, d2, d3);
				c.glVertex(d1 - d5 / 2.0, d2, d3);
				c.glEnd();
				return;
			}
			if (d5 == 0.0)
			{
				c.glBegin(1);
				c.glVertex(d1, d2 + d4 / 2.0, d3);
				c.glVertex(d1, d2 - d4 / 2.0, d3);
				c.glEnd();
				return;
			}
			// Two back corners at x = d1 - d5/2, then the tip at (d1 + d5/2, d2).
			c.glBegin(2);
			c.glVertex(d1 - d5 / 2.0, d2 + d4 / 2.0, d3);
			c.glVertex(d1 - d5 / 2.0, d2 - d4 / 2.0, d3);
			c.glVertex(d1 + d5 / 2.0, d2, d3);
			c.glEnd();
		}

		protected internal static void addCircle(Channel c, Vec3f v, double d1, double d2)
		{
			addCircle(c, v.x, v.y, v.z, d1, d2);
		}

		/// <summary>
		/// Outlines a polyline of width d in the x-y plane as one polygon, keeping each point's z.
		/// One edge list runs on each side of the path. At each interior point the inner side gets
		/// a single miter point and the outer side gets an arc of points, so corners come out
		/// rounded.
		/// </summary>
		protected internal static void addThickLine(Channel c, Vec3f[] varr, double d, bool b)
		{
			if (varr != null)
			{
				// Angles are handled in degrees and converted at each pointOnTwoDCircle call.
				// arcStep is the spacing, in degrees, of the points on a rounded corner.
				double degToRad = 3.1415926535897931 / 180.0;
				double arcStep = 5.0;
				if (varr.Length >= 2)
				{
					// ascendSort reorders the caller's points by x in place, by copying
					// coordinates between the existing objects.
					if (b)
					{
						ascendSort(varr);
					}
					// A null reference raised inside this block is caught and the call returns.
					// Since glBegin comes only after all edge points are computed, a failure while
					// building the edges leaves nothing drawn.
					try
					{
						int count = varr.Length;
						// Points at +90° from the travel direction go to leftEdge and points at
						// -90° go to rightEdge.
						java.util.Vector leftEdge = new java.util.Vector(count);
						java.util.Vector rightEdge = new java.util.Vector(count);
						Vec3f previous = varr[0];
						Vec3f current = varr[1];
						double halfWidth = d / 2.0;
						// The start cap places one point halfWidth to each side of the first
						// point, perpendicular to the first segment.
						double angle = twoDAngleAt(previous, current);
						double leftAngle = angle + 90.0;
						// twoDAngleAt returns 0–360, so adding 90 can exceed 360 by at most one
						// turn, and a single subtraction brings it back.
						while (leftAngle > 360.0)
						{
							leftAngle -= 360.0;
						}
						Vec3f point = pointOnTwoDCircle(previous, halfWidth, leftAngle * degToRad);
						leftEdge.addElement(point);
						double rightAngle = angle - 90.0;
						while (rightAngle < 0.0)
						{
							rightAngle += 360.0;
						}
						point = pointOnTwoDCircle(previous, halfWidth, rightAngle * degToRad);
						rightEdge.addElement(point);
						// A null entry is skipped: previous and current stay put, and the next
						// non-null point joins the segment.
						for (int i = 2; i < count; i++)
						{
							Vec3f next = varr[i];
							if (next != null)
							{
								// turn is the counter-clockwise sweep from the outgoing direction
								// to the incoming one, wrapped to 0–360. A straight path gives
								// 180, a left turn less than 180 and a right turn more.
								double backAngle = twoDAngleAt(current, previous);
								double forwardAngle = twoDAngleAt(current, next);
								double turn = backAngle - forwardAngle;
								while (turn < 0.0)
								{
									turn += 360.0;
								}
								// The bisector points into the turn on the left side. opposite,
								// 180° away, points to the right side.
								double bisector = forwardAngle + turn / 2.0;
								while (bisector > 360.0)
								{
									bisector -= 360.0;
								}
								double opposite = bisector + 180.0;
								while (opposite > 360.0)
								{
									opposite -= 360.0;
								}
								// When turn is over 180 the left side is outer. It gets an arc of
								// points there, and the right side gets the miter point.
								if (turn > 180.0)
								{
									double excess = turn - 180.0;
									double arcStart = bisector - excess / 2.0;
									double arcAngle = arcStart + excess;
									double arcIncrement = arcStep;
									// The arc count is floor(excess / 5) + 1. For example, excess
									// 12 gives 3 points, at arcStart + 12, arcStart + 7 and
									// arcStart.
									int arcPoints = ByteCodeHelper.d2i(excess / arcStep) + 1;
									if (arcPoints > 1)
									{
										int j = 0;
										while (j < arcPoints)
										{
											point = pointOnTwoDCircle(current, halfWidth, arcAngle * degToRad);
											leftEdge.addElement(point);
											// The last step lands exactly on arcStart, whatever is
											// left over from the 5° steps.
											arcAngle = ((j != arcPoints - 2) ? (arcAngle - arcIncrement) : arcStart);
											j++;
										}
									}
									else
									{
										point = pointOnTwoDCircle(current, halfWidth, bisector * degToRad);
										leftEdge.addElement(point);
									}
									// The miter length is halfWidth / sin((360 - turn) / 2). For
									// turn 270 that is halfWidth / sin 45°, about 1.414 ·
									// halfWidth, placed along opposite.
									double miter = halfWidth / Math.Sin((360.0 - turn) / 2.0 * degToRad);
									point = pointOnTwoDCircle(current, miter, opposite * degToRad);
									rightEdge.addElement(point);
								}
								else
								{
									// A turn of exactly 0 means the path folds back on itself. The
									// inner point is then the vertex itself, because the miter
									// length would divide by sin 0.
									if (turn > 0.0)
									{
										// On a straight run, turn = 180 and the bisector is the
										// travel angle + 90. The miter is halfWidth / sin 90° =
										// halfWidth, which matches the start cap's offset.
										double miter = halfWidth / Math.Sin(turn / 2.0 * degToRad);
										point = pointOnTwoDCircle(current, miter, bisector * degToRad);
									}
									else
									{
										point = current;
									}
									leftEdge.addElement(point);
									double arcIncrement = arcStep;
									// The outer arc sweeps 180 - turn degrees around opposite. A
									// straight run sweeps 0, which gives one point exactly
									// opposite the left one.
									double sweep = 180.0 - turn;
									double arcStart = opposite - sweep / 2.0;
									double arcAngle = arcStart;
									int arcPoints = ByteCodeHelper.d2i(sweep / arcStep) + 1;
									if (arcPoints > 1)
									{
										int j = 0;
										while (j < arcPoints)
										{
											point = pointOnTwoDCircle(current, halfWidth, arcAngle * degToRad);
											rightEdge.addElement(point);
											// The right arc climbs from arcStart, and its last
											// point is pinned to arcStart + sweep.
											arcAngle = ((j != arcPoints - 2) ? (arcAngle + arcIncrement) : (arcStart + sweep));
											j++;
										}
									}
									else
									{
										point = pointOnTwoDCircle(current, halfWidth, opposite * degToRad);
										rightEdge.addElement(point);
									}
								}
								// Only non-null points advance the pair, so the next turn is
								// measured from the last valid vertices.
								previous = current;
								current = next;
							}
						}
						// The end cap mirrors the start cap, at the last point and along the last
						// segment.
						angle = twoDAngleAt(previous, current);
						leftAngle = angle + 90.0;
						while (leftAngle > 360.0)
						{
							leftAngle -= 360.0;
						}
						point = pointOnTwoDCircle(current, halfWidth, leftAngle * degToRad);
						leftEdge.addElement(point);
						rightAngle = angle - 90.0;
						while (rightAngle < 0.0)
						{
							rightAngle += 360.0;
						}
						point = pointOnTwoDCircle(current, halfWidth, rightAngle * degToRad);
						rightEdge.addElement(point);
						// The polygon runs along the right edge in path order and comes back along
						// the left edge in reverse, so the outline closes without crossing itself.
						c.glBegin(2);
						count = rightEdge.size();
						for (int i = 0; i < count; i++)
						{
							point = (Vec3f)rightEdge.elementAt(i);
							c.glVertex(point.x, point.y, point.z);
						}
						count = leftEdge.size();
						for (int i = count - 1; i >= 0; i += -1)
						{
							point = (Vec3f)leftEdge.elementAt(i);
							c.glVertex(point.x, point.y, point.z);
						}
						c.glEnd();
					}
					catch (NullReferenceException)
					{
					}
					catch (java.lang.NullPointerException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Circle outline of radius d4 around (d1, d2) in the plane z = d3, with one vertex every
		/// d5 degrees. The normal +z is set before glBegin.
		/// </summary>
		protected internal static void addCircle(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			double degToRad = 3.1415926535897931 / 180.0;
			double step = d5 * degToRad;
			c.glNormal(0.0, 0.0, 1.0);
			c.glBegin(2);
			double angle = 0.0;
			// Vertices start at angle 0 and stop before reaching 2π. The last one is not repeated,
			// and a positive step is needed for the loop to end. With d5 = 7 there are 52
			// vertices, from 0° to 357°.
			while (angle < 6.283185307179586)
			{
				double x = d1 + d4 * Math.Cos(angle);
				double y = d2 + d4 * Math.Sin(angle);
				c.glVertex(x, y, d3);
				angle += step;
			}
			c.glEnd();
		}

		/// <summary>
		/// Default step of 10°, which gives about 36 vertices.
		/// </summary>
		protected internal static void addCircle(Channel c, double d1, double d2, double d3, double d4)
		{
			addCircle(c, d1, d2, d3, d4, 10.0);
		}

		/// <summary>
		/// Same geometry as the six-extent addBox, but when c2 is non-null it calls glEdgeColor
		/// before every face. A null color leaves the Channel's edge color untouched.
		/// </summary>
		protected internal static void addBox(Channel c1, double d1, double d2, double d3, double d4, double d5, double d6, java.awt.Color c2)
		{
			c1.glBegin(2);
			int face = 0;
			do
			{
				if (c2 != null)
				{
					c1.glEdgeColor(c2);
				}
				Vec3f normal = boxFaces[5 * face];
				c1.glNormal(normal.x, normal.y, normal.z);
				int corner = 0;
				do
				{
					Vec3f vertex = boxFaces[5 * face + corner + 1];
					c1.glVertex(d1 + vertex.x * d4, d2 + vertex.y * d5, d3 + vertex.z * d6);
				}
				while (++corner < 4);
				c1.glBound();
			}
			while (++face < 6);
			c1.glEnd();
		}

		/// <summary>
		/// Upright cone with its base circle of radius d4 at y = d2 - d5/2 and its apex at (d1, d2
		/// + d5/2, d3). Each side is one triangle, and no base cap is drawn.
		/// </summary>
		protected internal static void addVCone(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			Vec3f normal = new Vec3f();
			double step = 6.283185307179586 / precision;
			double[] xs = new double[precision + 1];
			double[] zs = new double[precision + 1];
			int i = precision;
			// The index counts down while the angle counts up, so index 0 holds angle 2π and index
			// precision holds angle 0. That makes the side order opposite to addHCone, which fills
			// its array forward.
			for (double angle = 0.0; i >= 0; i += -1, angle += step)
			{
				xs[i] = d1 + Math.Cos(angle) * d4;
				zs[i] = d3 + Math.Sin(angle) * d4;
			}
			c.glBegin(2);
			// Each normal's x and z parts are half the sum of scale times the two base points'
			// coordinates, with y fixed at 0.5. For example, d4 = 1 and d5 = 2 give scale = 1.
			double scale = 0.5 * d5 / (d4 * d4);
			normal.y = 0.5f;
			for (int j = 0; j < precision; j++)
			{
				normal.x = (float)(scale * xs[j]);
				normal.z = (float)(scale * zs[j]);
				c.glVertex(xs[j], d2 - d5 / 2.0, zs[j]);
				normal.x += (float)(scale * xs[j + 1]);
				normal.z += (float)(scale * zs[j + 1]);
				// The normal is set after the triangle's first vertex and before its other two.
				c.glNormal(0.5f * normal.x, normal.y, 0.5f * normal.z);
				c.glVertex(xs[j + 1], d2 - d5 / 2.0, zs[j + 1]);
				c.glVertex(d1, d2 + d5 / 2.0, d3);
				c.glBound();
			}
			c.glEnd();
		}

		/// <summary>
		/// Cone lying along x, with its base circle in the y-z plane at x = d1 - d5/2 and its apex
		/// at (d1 + d5/2, d2, d3). Points are stored from angle 0 upward, and index precision
		/// repeats angle 2π.
		/// </summary>
		protected internal static void addHCone(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			Vec3f normal = new Vec3f();
			double step = 6.283185307179586 / precision;
			double[] ys = new double[precision + 1];
			double[] zs = new double[precision + 1];
			int i = 0;
			double angle = 0.0;
			while (i <= precision)
			{
				ys[i] = d2 + Math.Cos(angle) * d4;
				zs[i] = d3 + Math.Sin(angle) * d4;
				i++;
				angle += step;
			}
			c.glBegin(2);
			double scale = 0.5 * d5 / (d4 * d4);
			// x is fixed at 0.5, while the y and z parts average scale times the two base points,
			// as in addVCone.
			normal.x = 0.5f;
			for (int j = 0; j < precision; j++)
			{
				normal.y = (float)(scale * ys[j]);
				normal.z = (float)(scale * zs[j]);
				c.glVertex(d1 - d5 / 2.0, ys[j], zs[j]);
				normal.y += (float)(scale * ys[j + 1]);
				normal.z += (float)(scale * zs[j + 1]);
				c.glNormal(normal.x, 0.5f * normal.y, 0.5f * normal.z);
				c.glVertex(d1 - d5 / 2.0, ys[j + 1], zs[j + 1]);
				c.glVertex(d1 + d5 / 2.0, d2, d3);
				c.glBound();
			}
			c.glEnd();
		}

		/// <summary>
		/// Square pyramid centered at (d1, d2, d3), with base side d4 at y = d2 - d5/2 and apex at
		/// y = d2 + d5/2. The base quad is followed by four triangles that share the apex.
		/// </summary>
		protected internal static void addPyramid(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			double halfBase = d4 / 2.0;
			double halfHeight = d5 / 2.0;
			// With θ = atan(halfHeight / halfBase), the slanted normals get a horizontal part
			// normalLength · sin θ and a vertical part normalLength · cos θ. For example, d4 = d5
			// = 2 gives θ = 45° and sideX = sideY = 0.5.
			double slope = Math.Atan(halfHeight / halfBase);
			double normalLength = halfBase * Math.Sin(slope);
			slope = 1.5707963267948966 - slope;
			double sideX = normalLength * Math.Cos(slope);
			double sideY = normalLength * Math.Sin(slope);
			c.glBegin(2);
			double nx = 0.0;
			double ny = -1.0;
			double nz = 0.0;
			// The base faces -y.
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 - halfBase);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 - halfBase);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 + halfBase);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 + halfBase);
			c.glBound();
			// Each triangle lists the apex and then the two ends of one base edge. The signs of
			// sideX choose between the ±x and ±z faces.
			nx = sideX;
			ny = sideY;
			nz = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1, d2 + halfHeight, d3);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 + halfBase);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 - halfBase);
			c.glBound();
			nx = -sideX;
			ny = sideY;
			nz = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1, d2 + halfHeight, d3);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 - halfBase);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 + halfBase);
			c.glBound();
			nx = 0.0;
			ny = sideY;
			nz = sideX;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1, d2 + halfHeight, d3);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 + halfBase);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 + halfBase);
			c.glBound();
			nx = 0.0;
			ny = sideY;
			nz = -sideX;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1, d2 + halfHeight, d3);
			c.glVertex(d1 + halfBase, d2 - halfHeight, d3 - halfBase);
			c.glVertex(d1 - halfBase, d2 - halfHeight, d3 - halfBase);
			c.glEnd();
		}

		/// <summary>
		/// Plus-shaped slab centered at (d1, d2, d3). The central square and each of the four arms
		/// are 3/8 · d4 wide, and the slab is as deep along z. For example, d4 = 8 gives arm = 3,
		/// an overall span of 9 and a depth of 3.
		/// </summary>
		protected internal static void addCross(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			double armX = 3.0 * d4 / 8.0;
			double armY = 3.0 * d4 / 8.0;
			double armZ = 3.0 * d4 / 8.0;
			double hx = armX / 2.0;
			double hy = armY / 2.0;
			double hz = armZ / 2.0;
			double nx = 0.0;
			double ny = 0.0;
			double nz = -1.0;
			// The front outline at z = d3 - hz takes 12 vertices, tracing the arm ends and the
			// inner corners in order.
			c.glBegin(2);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 - hz);
			c.glVertex(d1 + hx, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 - hz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 - hz);
			c.glVertex(d1 - hx, d2 - hy, d3 - hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 - hz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 - hz);
			c.glVertex(d1 - hx, d2 + hy, d3 - hz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 - hz);
			c.glBound();
			// Twelve side quads follow, one for each outline edge, with axis-aligned normals that
			// alternate between x and y as the outline turns.
			nz = 0.0;
			nx = 0.0;
			ny = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 + hz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 - hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 - hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 + hz);
			c.glBound();
			nx = -1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 - hy, d3 + hz);
			c.glVertex(d1 - hx, d2 - hy, d3 - hz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 - hz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 + hz);
			c.glBound();
			ny = -1.0;
			nx = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 - hy, d3 - hz);
			c.glVertex(d1 - hx, d2 - hy, d3 + hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 + hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 - hz);
			c.glBound();
			nx = -1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 + hz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 - hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 - hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 + hz);
			c.glBound();
			ny = 1.0;
			nx = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 - hz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 + hz);
			c.glVertex(d1 - hx, d2 + hy, d3 + hz);
			c.glVertex(d1 - hx, d2 + hy, d3 - hz);
			c.glBound();
			nx = -1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 + hz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 - hz);
			c.glVertex(d1 - hx, d2 + hy, d3 - hz);
			c.glVertex(d1 - hx, d2 + hy, d3 + hz);
			c.glBound();
			ny = 1.0;
			nx = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 - hz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 + hz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 + hz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 - hz);
			c.glBound();
			nx = 1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx, d2 + hy, d3 + hz);
			c.glVertex(d1 + hx, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 - hz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 + hz);
			c.glBound();
			ny = 1.0;
			nx = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 + hz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx, d2 + hy, d3 + hz);
			c.glBound();
			nx = 1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 + hz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 + hz);
			c.glBound();
			nx = 0.0;
			ny = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx, d2 - hy, d3 + hz);
			c.glVertex(d1 + hx, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 + hz);
			c.glBound();
			nx = 1.0;
			ny = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + hx, d2 - hy, d3 - hz);
			c.glVertex(d1 + hx, d2 - hy, d3 + hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 + hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 - hz);
			c.glBound();
			// The back face at z = d3 + hz repeats the 12-vertex outline, mirrored through x.
			nx = 0.0;
			ny = 0.0;
			nz = 1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 - hx, d2 + hy + armY, d3 + hz);
			c.glVertex(d1 - hx, d2 + hy, d3 + hz);
			c.glVertex(d1 - hx - armX, d2 + hy, d3 + hz);
			c.glVertex(d1 - hx - armX, d2 - hy, d3 + hz);
			c.glVertex(d1 - hx, d2 - hy, d3 + hz);
			c.glVertex(d1 - hx, d2 - hy - armY, d3 + hz);
			c.glVertex(d1 + hx, d2 - hy - armY, d3 + hz);
			c.glVertex(d1 + hx, d2 - hy, d3 + hz);
			c.glVertex(d1 + hx + armX, d2 - hy, d3 + hz);
			c.glVertex(d1 + hx + armX, d2 + hy, d3 + hz);
			c.glVertex(d1 + hx, d2 + hy, d3 + hz);
			c.glVertex(d1 + hx, d2 + hy + armY, d3 + hz);
			c.glEnd();
		}

		/// <summary>
		/// Upright cylinder of radius d4 and height d5 centered at (d1, d2, d3), made of a bottom
		/// cap, precision side quads and a top cap. d6 is the angle of the first point.
		/// </summary>
		protected internal static void addVCylinder(Channel c, double d1, double d2, double d3, double d4, double d5, double d6)
		{
			double step = 6.283185307179586 / precision;
			double[] xs = new double[precision + 1];
			double[] zs = new double[precision + 1];
			int i = precision;
			// Filled from the top index down, as in addVCone. Index 0 and index precision are one
			// full turn apart, so they coincide.
			for (double angle = d6; i >= 0; i += -1, angle += step)
			{
				xs[i] = d1 + Math.Cos(angle) * d4;
				zs[i] = d3 + Math.Sin(angle) * d4;
			}
			c.glBegin(2);
			c.glNormal(0.0, -1.0, 0.0);
			// Only precision vertices go into each cap, because the extra array slot repeats the
			// first point.
			for (i = 0; i < precision; i++)
			{
				c.glVertex(xs[i], d2 - d5 / 2.0, zs[i]);
			}
			c.glBound();
			for (i = 0; i < precision; i++)
			{
				// As in addHCylinder, the normal points from the axis to the edge midpoint, scaled
				// by the radius to about unit length.
				c.glNormal(((xs[i] + xs[i + 1]) / 2.0 - d1) / d4, 0.0, ((zs[i] + zs[i + 1]) / 2.0 - d3) / d4);
				c.glVertex(xs[i], d2 - d5 / 2.0, zs[i]);
				c.glVertex(xs[i + 1], d2 - d5 / 2.0, zs[i + 1]);
				c.glVertex(xs[i + 1], d2 + d5 / 2.0, zs[i + 1]);
				c.glVertex(xs[i], d2 + d5 / 2.0, zs[i]);
				c.glBound();
			}
			// The top cap lists the same points, in the same order, with the normal flipped to +y.
			c.glNormal(0.0, 1.0, 0.0);
			for (i = 0; i < precision; i++)
			{
				c.glVertex(xs[i], d2 + d5 / 2.0, zs[i]);
			}
			c.glBound();
			c.glEnd();
		}

		/// <summary>
		/// Cylinder lying along x with its circles in the y-z plane, filled from d6 upward. The
		/// caps sit at d1 ± d5/2.
		/// </summary>
		protected internal static void addHCylinder(Channel c, double d1, double d2, double d3, double d4, double d5, double d6)
		{
			double step = 6.283185307179586 / precision;
			double[] ys = new double[precision + 1];
			double[] zs = new double[precision + 1];
			int i = 0;
			double angle = d6;
			while (i <= precision)
			{
				ys[i] = d2 + Math.Cos(angle) * d4;
				zs[i] = d3 + Math.Sin(angle) * d4;
				i++;
				angle += step;
			}
			c.glBegin(2);
			// The near cap faces -x and the far cap faces +x, and each uses the same point order.
			c.glNormal(-1.0, 0.0, 0.0);
			for (i = 0; i < precision; i++)
			{
				c.glVertex(d1 - d5 / 2.0, ys[i], zs[i]);
			}
			c.glBound();
			for (i = 0; i < precision; i++)
			{
				// The side normal points from the axis to the midpoint of the two edge points,
				// scaled by the radius to about unit length.
				c.glNormal(0.0, ((ys[i] + ys[i + 1]) / 2.0 - d2) / d4, ((zs[i] + zs[i + 1]) / 2.0 - d3) / d4);
				c.glVertex(d1 - d5 / 2.0, ys[i], zs[i]);
				c.glVertex(d1 - d5 / 2.0, ys[i + 1], zs[i + 1]);
				c.glVertex(d1 + d5 / 2.0, ys[i + 1], zs[i + 1]);
				c.glVertex(d1 + d5 / 2.0, ys[i], zs[i]);
				c.glBound();
			}
			c.glNormal(1.0, 0.0, 0.0);
			for (i = 0; i < precision; i++)
			{
				c.glVertex(d1 + d5 / 2.0, ys[i], zs[i]);
			}
			c.glBound();
			c.glEnd();
		}

		/// <summary>
		/// Insertion sort by x that copies coordinates, not references, so the Vec3f objects keep
		/// their positions but their values move. A null entry is skipped as a key and stops the
		/// shifting, so the points on each side of it are sorted apart. Arrays of two or fewer
		/// points are left as they are.
		/// </summary>
		protected internal static void ascendSort(Vec3f[] varr)
		{
			int count = varr.Length;
			if (count <= 2)
			{
				return;
			}
			for (int i = 1; i < count; i++)
			{
				if (varr[i] != null)
				{
					float x = varr[i].x;
					float y = varr[i].y;
					float z = varr[i].z;
					int j = i - 1;
					for (; j >= 0 && varr[j] != null && varr[j].x > x; j += -1)
					{
						varr[j + 1].x = varr[j].x;
						varr[j + 1].y = varr[j].y;
						varr[j + 1].z = varr[j].z;
					}
					varr[j + 1].x = x;
					varr[j + 1].y = y;
					varr[j + 1].z = z;
				}
			}
		}

		/// <summary>
		/// Direction of the segment from v1 to v2 in the x-y plane, in degrees from 0 to 360,
		/// ignoring z.
		/// </summary>
		protected internal static double twoDAngleAt(Vec3f v1, Vec3f v2)
		{
			double x1 = v1.x;
			double y1 = v1.y;
			double x2 = v2.x;
			double y2 = v2.y;
			double dx = x2 - x1;
			double dy = y2 - y1;
			double angle;
			if (dx != 0.0)
			{
				// atan only covers -90° to 90°, so a negative dx moves the result by a half turn.
				// For example, v2 - v1 = (-1, 1) gives -45 + 180 = 135, and (-1, -1) gives 45 -
				// 180 = -135, which wraps to 225.
				angle = Math.Atan(dy / dx) / 3.141592653589793 * 180.0;
				if (dx < 0.0)
				{
					angle += (dy < 0.0) ? -180 : 180;
				}
			}
			else
			{
				// A vertical or zero-length segment gives 90 if dy > 0 and -90 (later 270)
				// otherwise, so equal points yield 270.
				angle = (dy > 0.0) ? 90 : -90;
			}
			while (angle > 360.0)
			{
				angle -= 360.0;
			}
			while (angle < 0.0)
			{
				angle += 360.0;
			}
			return angle;
		}

		/// <summary>
		/// Point at distance d1 from v at angle d2, given in radians, in the x-y plane. It keeps
		/// v's z and rounds to float.
		/// </summary>
		protected internal static Vec3f pointOnTwoDCircle(Vec3f v, double d1, double d2)
		{
			double x = v.x + d1 * Math.Cos(d2);
			double y = v.y + d1 * Math.Sin(d2);
			return new Vec3f((float)x, (float)y, v.z);
		}

		/// <summary>
		/// Upright version of addHStar. The star outline lies in the x-z plane around (d1, d3) and
		/// is extruded along y from d2 - d5/2 to d2 + d5/2.
		/// </summary>
		protected internal static void addVStar(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			double startAngle = 0.3141592653589793;
			double innerStart = 3.0 * startAngle;
			double step = 4.0 * startAngle;
			// This uses the same 18°/54°/72° geometry and inner-radius ratio as addHStar.
			double innerRadius = d4 * (Math.Sin(startAngle) / Math.Sin(2.199114857512855));
			double[] xs = new double[10];
			double[] zs = new double[10];
			// Here only z is negated. x keeps the cosine's sign, so the outline is mirrored rather
			// than turned half a turn.
			xs[0] = d4 * Math.Cos(startAngle);
			zs[0] = -d4 * Math.Sin(startAngle);
			xs[1] = innerRadius * Math.Cos(innerStart);
			zs[1] = -innerRadius * Math.Sin(innerStart);
			xs[2] = d4 * Math.Cos(startAngle + step);
			zs[2] = -d4 * Math.Sin(startAngle + step);
			xs[3] = innerRadius * Math.Cos(innerStart + step);
			zs[3] = -innerRadius * Math.Sin(innerStart + step);
			xs[4] = d4 * Math.Cos(startAngle + 2.0 * step);
			zs[4] = -d4 * Math.Sin(startAngle + 2.0 * step);
			xs[5] = innerRadius * Math.Cos(innerStart + 2.0 * step);
			zs[5] = -innerRadius * Math.Sin(innerStart + 2.0 * step);
			xs[6] = d4 * Math.Cos(startAngle + 3.0 * step);
			zs[6] = -d4 * Math.Sin(startAngle + 3.0 * step);
			xs[7] = innerRadius * Math.Cos(innerStart + 3.0 * step);
			zs[7] = -innerRadius * Math.Sin(innerStart + 3.0 * step);
			xs[8] = d4 * Math.Cos(startAngle + 4.0 * step);
			zs[8] = -d4 * Math.Sin(startAngle + 4.0 * step);
			xs[9] = innerRadius * Math.Cos(innerStart + 4.0 * step);
			zs[9] = -innerRadius * Math.Sin(innerStart + 4.0 * step);
			double nx = 0.0;
			double ny = -1.0;
			double nz = 0.0;
			// The bottom cap faces -y and lists points 9 down to 0. The top cap at the end lists 0
			// up to 9.
			c.glBegin(2);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[9], d2 - d5 / 2.0, d3 + zs[9]);
			c.glVertex(d1 + xs[8], d2 - d5 / 2.0, d3 + zs[8]);
			c.glVertex(d1 + xs[7], d2 - d5 / 2.0, d3 + zs[7]);
			c.glVertex(d1 + xs[6], d2 - d5 / 2.0, d3 + zs[6]);
			c.glVertex(d1 + xs[5], d2 - d5 / 2.0, d3 + zs[5]);
			c.glVertex(d1 + xs[4], d2 - d5 / 2.0, d3 + zs[4]);
			c.glVertex(d1 + xs[3], d2 - d5 / 2.0, d3 + zs[3]);
			c.glVertex(d1 + xs[2], d2 - d5 / 2.0, d3 + zs[2]);
			c.glVertex(d1 + xs[1], d2 - d5 / 2.0, d3 + zs[1]);
			c.glVertex(d1 + xs[0], d2 - d5 / 2.0, d3 + zs[0]);
			c.glBound();
			// ny stays 0 for the ten side quads, so each side normal lies in the x-z plane.
			ny = 0.0;
			nx = 0.0;
			nz = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[0], d2 + d5 / 2.0, d3 + zs[0]);
			c.glVertex(d1 + xs[0], d2 - d5 / 2.0, d3 + zs[0]);
			c.glVertex(d1 + xs[1], d2 - d5 / 2.0, d3 + zs[1]);
			c.glVertex(d1 + xs[1], d2 + d5 / 2.0, d3 + zs[1]);
			c.glBound();
			nx = Math.Cos(startAngle);
			nz = -Math.Sin(startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[1], d2 + d5 / 2.0, d3 + zs[1]);
			c.glVertex(d1 + xs[1], d2 - d5 / 2.0, d3 + zs[1]);
			c.glVertex(d1 + xs[2], d2 - d5 / 2.0, d3 + zs[2]);
			c.glVertex(d1 + xs[2], d2 + d5 / 2.0, d3 + zs[2]);
			c.glBound();
			nx = Math.Cos(Math.PI - startAngle);
			nz = -Math.Sin(Math.PI - startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[2], d2 + d5 / 2.0, d3 + zs[2]);
			c.glVertex(d1 + xs[2], d2 - d5 / 2.0, d3 + zs[2]);
			c.glVertex(d1 + xs[3], d2 - d5 / 2.0, d3 + zs[3]);
			c.glVertex(d1 + xs[3], d2 + d5 / 2.0, d3 + zs[3]);
			c.glBound();
			nx = 0.0;
			nz = -1.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[3], d2 + d5 / 2.0, d3 + zs[3]);
			c.glVertex(d1 + xs[3], d2 - d5 / 2.0, d3 + zs[3]);
			c.glVertex(d1 + xs[4], d2 - d5 / 2.0, d3 + zs[4]);
			c.glVertex(d1 + xs[4], d2 + d5 / 2.0, d3 + zs[4]);
			c.glBound();
			nx = Math.Cos(Math.PI + innerStart);
			nz = -Math.Sin(Math.PI + innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[4], d2 + d5 / 2.0, d3 + zs[4]);
			c.glVertex(d1 + xs[4], d2 - d5 / 2.0, d3 + zs[4]);
			c.glVertex(d1 + xs[5], d2 - d5 / 2.0, d3 + zs[5]);
			c.glVertex(d1 + xs[5], d2 + d5 / 2.0, d3 + zs[5]);
			c.glBound();
			nx = Math.Cos(Math.PI - startAngle);
			nz = -Math.Sin(Math.PI - startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[5], d2 + d5 / 2.0, d3 + zs[5]);
			c.glVertex(d1 + xs[5], d2 - d5 / 2.0, d3 + zs[5]);
			c.glVertex(d1 + xs[6], d2 - d5 / 2.0, d3 + zs[6]);
			c.glVertex(d1 + xs[6], d2 + d5 / 2.0, d3 + zs[6]);
			c.glBound();
			nx = Math.Cos(innerStart);
			nz = Math.Sin(innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[6], d2 + d5 / 2.0, d3 + zs[6]);
			c.glVertex(d1 + xs[6], d2 - d5 / 2.0, d3 + zs[6]);
			c.glVertex(d1 + xs[7], d2 - d5 / 2.0, d3 + zs[7]);
			c.glVertex(d1 + xs[7], d2 + d5 / 2.0, d3 + zs[7]);
			c.glBound();
			nx = Math.Cos(Math.PI + innerStart);
			nz = -Math.Sin(Math.PI + innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[7], d2 + d5 / 2.0, d3 + zs[7]);
			c.glVertex(d1 + xs[7], d2 - d5 / 2.0, d3 + zs[7]);
			c.glVertex(d1 + xs[8], d2 - d5 / 2.0, d3 + zs[8]);
			c.glVertex(d1 + xs[8], d2 + d5 / 2.0, d3 + zs[8]);
			c.glBound();
			nx = Math.Cos(startAngle);
			nz = -Math.Sin(startAngle);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[8], d2 + d5 / 2.0, d3 + zs[8]);
			c.glVertex(d1 + xs[8], d2 - d5 / 2.0, d3 + zs[8]);
			c.glVertex(d1 + xs[9], d2 - d5 / 2.0, d3 + zs[9]);
			c.glVertex(d1 + xs[9], d2 + d5 / 2.0, d3 + zs[9]);
			c.glBound();
			nx = Math.Cos(innerStart);
			nz = Math.Sin(innerStart);
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[9], d2 + d5 / 2.0, d3 + zs[9]);
			c.glVertex(d1 + xs[9], d2 - d5 / 2.0, d3 + zs[9]);
			c.glVertex(d1 + xs[0], d2 - d5 / 2.0, d3 + zs[0]);
			c.glVertex(d1 + xs[0], d2 + d5 / 2.0, d3 + zs[0]);
			c.glBound();
			nx = 0.0;
			ny = 1.0;
			nz = 0.0;
			c.glNormal(nx, ny, nz);
			c.glVertex(d1 + xs[0], d2 + d5 / 2.0, d3 + zs[0]);
			c.glVertex(d1 + xs[1], d2 + d5 / 2.0, d3 + zs[1]);
			c.glVertex(d1 + xs[2], d2 + d5 / 2.0, d3 + zs[2]);
			c.glVertex(d1 + xs[3], d2 + d5 / 2.0, d3 + zs[3]);
			c.glVertex(d1 + xs[4], d2 + d5 / 2.0, d3 + zs[4]);
			c.glVertex(d1 + xs[5], d2 + d5 / 2.0, d3 + zs[5]);
			c.glVertex(d1 + xs[6], d2 + d5 / 2.0, d3 + zs[6]);
			c.glVertex(d1 + xs[7], d2 + d5 / 2.0, d3 + zs[7]);
			c.glVertex(d1 + xs[8], d2 + d5 / 2.0, d3 + zs[8]);
			c.glVertex(d1 + xs[9], d2 + d5 / 2.0, d3 + zs[9]);
			c.glEnd();
		}

		/// <summary>
		/// Box centered on the origin with extents d1, d2 and d3, using the same face table.
		/// </summary>
		protected internal static void addBox(Channel c, double d1, double d2, double d3)
		{
			c.glBegin(2);
			int face = 0;
			do
			{
				Vec3f normal = boxFaces[5 * face];
				c.glNormal(normal.x, normal.y, normal.z);
				int corner = 0;
				do
				{
					Vec3f vertex = boxFaces[5 * face + corner + 1];
					c.glVertex(vertex.x * d1, vertex.y * d2, vertex.z * d3);
				}
				while (++corner < 4);
				c.glBound();
			}
			while (++face < 6);
			c.glEnd();
		}

		protected internal static void addBox(Channel c1, Vec3f v, double d1, double d2, double d3, java.awt.Color c2)
		{
			addBox(c1, v.x, v.y, v.z, d1, d2, d3, c2);
		}

		/// <summary>
		/// A single segment between two points, using the same mode 1 as the degenerate rectangles.
		/// </summary>
		protected internal static void addLine(Channel c, Vec3f v1, Vec3f v2)
		{
			c.glBegin(1);
			c.glVertex(v1.x, v1.y, v1.z);
			c.glVertex(v2.x, v2.y, v2.z);
			c.glEnd();
		}

		protected internal static void addVCone(Channel c, Vec3f v, double d1, double d2)
		{
			addVCone(c, v.x, v.y, v.z, d1, d2);
		}

		protected internal static void addHCone(Channel c, Vec3f v, double d1, double d2)
		{
			addHCone(c, v.x, v.y, v.z, d1, d2);
		}

		/// <summary>
		/// This uses start angle 0 whatever precision is, unlike the five-number overload, which
		/// picks the start angle from precision.
		/// </summary>
		protected internal static void addVCylinder(Channel c, Vec3f v, double d1, double d2)
		{
			addVCylinder(c, v.x, v.y, v.z, d1, d2, 0.0);
		}

		/// <summary>
		/// The same even/three/odd start-angle choice as addHCylinder. With precision 3, the first
		/// point is at +90°.
		/// </summary>
		protected internal static void addVCylinder(Channel c, double d1, double d2, double d3, double d4, double d5)
		{
			if (precision % 2 == 0)
			{
				addVCylinder(c, d1, d2, d3, d4, d5, 0.0);
				return;
			}
			if (precision == 3)
			{
				addVCylinder(c, d1, d2, d3, d4, d5, 1.5707963267948966);
				return;
			}
			addVCylinder(c, d1, d2, d3, d4, d5, -1.5707963267948966);
		}

		/// <summary>
		/// Start angle 0, as in the Vec3f addVCylinder overload.
		/// </summary>
		protected internal static void addHCylinder(Channel c, Vec3f v, double d1, double d2)
		{
			addHCylinder(c, v.x, v.y, v.z, d1, d2, 0.0);
		}

		protected internal static void addVStar(Channel c, Vec3f v, double d1, double d2)
		{
			addVStar(c, v.x, v.y, v.z, d1, d2);
		}

		protected internal static void addHStar(Channel c, Vec3f v, double d1, double d2)
		{
			addHStar(c, v.x, v.y, v.z, d1, d2);
		}
	}
}
