/*
 * Describes one axis line by an origin, an end offset and a color, and emits it to a Channel as a
 * single two-vertex primitive running from origin to origin plus endVector.
 */
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.jxd;
using global::java.awt;
using global::java.lang;
using IKVM.Attributes;

namespace com.garretra.graphics.util.visualize;

public class Axis : Object
{
	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Vec3f originDefault;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Vec3f endVectorDefault;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Color colorDefault;

	public Vec3f origin;

	public Vec3f endVector;

	public Color color;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Axis()
	{
		// The fields refer to the shared static default objects.
		origin = originDefault;
		endVector = endVectorDefault;
		color = colorDefault;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	public static void wj()
	{
	}

	static Axis()
	{
		// Defaults: origin at (0,0,0), end offset along the z unit vector, color black.
		originDefault = new Vec3f(0f, 0f, 0f);
		endVectorDefault = Vec3f.zUnit;
		colorDefault = new Color(0f, 0f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual void addGeometry(Channel c)
	{
		Vec3f.clinit();
		// Works on a copy so adding endVector leaves origin unchanged; e.g. origin (1,0,0) plus
		// endVector (0,0,1) gives an end point of (1,0,1).
		Vec3f v = new Vec3f(origin);
		v.add(endVector);
		c.glBegin(1);
		c.glColor(color);
		c.glVertex((double)origin.x, (double)origin.y, (double)origin.z);
		c.glVertex((double)v.x, (double)v.y, (double)v.z);
		c.glEnd();
	}
}
