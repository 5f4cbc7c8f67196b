/*
 * Adds a start and end color to the color legend style, beginning with Visualization's default
 * colors. The sizes and flag are set by the base constructors, so each constructor here sets only
 * the two colors.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.visualize
{
	[Serializable]
	[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
	public class ContinuousColorLegendStyle : ColorLegendStyle, global::java.io.Serializable.__Interface
	{
		// Uses the same value as the base class and hides its constant.
		internal new const long serialVersionUID = -2435764572409830750L;

		protected internal java.awt.Color startColor;

		protected internal java.awt.Color endColor;

		public virtual java.awt.Color getStartColor()
		{
			return startColor;
		}

		public virtual java.awt.Color getEndColor()
		{
			return endColor;
		}

		public virtual void setStartColor(java.awt.Color c)
		{
			// The value is stored without a null check, so a null color is kept as given.
			startColor = c;
		}

		public virtual void setEndColor(java.awt.Color c)
		{
			endColor = c;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContinuousColorLegendStyle()
		{
			// Runs after the base constructor has already chosen the default size.
			startColor = Visualization.DEFAULT_START_COLOR;
			endColor = Visualization.DEFAULT_END_COLOR;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContinuousColorLegendStyle(ContinuousColorLegendStyle ccls)
			: base(ccls)
		{
			// Assigns the same Color references, so the copy and ccls share these color objects.
			startColor = ccls.startColor;
			endColor = ccls.endColor;
		}

		[global::IKVM.Attributes.HideFromJava]
		public static implicit operator global::java.io.Serializable(ContinuousColorLegendStyle value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[global::IKVM.Attributes.HideFromJava]
		protected ContinuousColorLegendStyle(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
