/*
 * Pairs a scale flag with a location point; the no-argument form means scaled at the origin.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
	[Modifiers(Modifiers.Super)]
	[SourceFile("GraphApplet.java")]
	internal sealed class ImageInfo : java.lang.Object
	{
		/// <summary>
		/// Both fields are public and mutable, so callers read and change them directly.
		/// </summary>
		public bool scale;

		public java.awt.Point location;

		[Modifiers(Modifiers.None)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ImageInfo(bool scale, int x, int y)
		{
			this.scale = scale;
			location = new java.awt.Point(x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ImageInfo()
			: this(true, 0, 0)
		{
		}
	}
}
