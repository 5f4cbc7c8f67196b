/*
 * Record of one light's red, green, blue, intensity and ambient factors, set by the constructor
 * and changed in place by Light.
 */
using System;

namespace com.garretra.graphics.util.jxd
{
    using global::java.lang;
    using global::IKVM.Attributes;

	[SourceFile("Light.java")]
	sealed class lightdata : java.lang.Object
	{

        internal lightdata(double r, double g, double b, double i, double a)
		{
            red = r;
            green = g;
            blue = b;
            intensity = i;
            ambient = a;
		}
		internal double red;
		internal double green;
		internal double blue;
		internal double intensity;
		internal double ambient;
	}
}
