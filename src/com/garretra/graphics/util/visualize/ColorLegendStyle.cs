/*
 * Stores a color legend's width and height and picks their defaults from the legend's position:
 * 0.8 by 0.2 at SOUTH, 0.2 by 0.8 at any other position. The defaultSize flag decides whether
 * setPosition reapplies those defaults. setWidth and setHeight leave the flag set, so call
 * setDefaultSize(false) first or the next setPosition overwrites them.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.visualize
{
	[Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class ColorLegendStyle : LegendStyle, global::java.io.Serializable.__Interface
	{
		internal const long serialVersionUID = -2435764572409830750L;

		protected internal bool defaultSize;

		protected internal double width;

		protected internal double height;

		public virtual bool isDefaultSize()
		{
			return defaultSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorLegendStyle()
		{
			// Reads the position that the base constructor left; if it is not SOUTH, the legend
			// gets width 0.2 and height 0.8.
			if (position == SOUTH)
			{
				width = 0.8;
				height = 0.2;
			}
			else
			{
				width = 0.2;
				height = 0.8;
			}
			defaultSize = true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ColorLegendStyle(ColorLegendStyle cls)
			: base(cls)
		{
			// The base copy constructor has already copied the inherited fields, so only the size
			// and flag are copied here.
			width = cls.width;
			height = cls.height;
			defaultSize = cls.defaultSize;
		}

		public override void setPosition(int i)
		{
			position = i;
			// Explicit sizes survive a position change only while this flag is false.
			if (defaultSize)
			{
				if (position == SOUTH)
				{
					width = 0.8;
					height = 0.2;
				}
				else
				{
					width = 0.2;
					height = 0.8;
				}
			}
		}

		public virtual double getHeight()
		{
			return height;
		}

		public virtual void setHeight(double d)
		{
			height = d;
		}

		public virtual void setDefaultSize(bool b)
		{
			defaultSize = b;
		}

		public virtual double getWidth()
		{
			return width;
		}

		public virtual void setWidth(double d)
		{
			width = d;
		}

		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(ColorLegendStyle value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected ColorLegendStyle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
