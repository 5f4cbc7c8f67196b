/*
 * Adds to Mapper an abstract hook that subclasses implement to turn a value string into a Color.
 */
using System;
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.jxd;
using java.awt;
using java.lang;
namespace com.garretra.graphics.util.visualize
{
	internal abstract class ColorMapper : Mapper
	{
		protected internal abstract Color getMappedRGBColor(System.String value);
		internal ColorMapper()
		{
		}
	}
}
