/*
 * Holds the foreground and background colors of a filled area, both parsed from strings by
 * ColorSpec. Both colors stay null until their setters get a non-null string. All other setters
 * are stubs that refuse by returning false and store nothing.
 */
using System;

using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	
	[global::IKVM.Attributes.ImplementsAttribute(new System.String[]{"com.garretra.graphics.util.ods.ISASFill"})]
	public class Fill : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASFill
	{
		protected internal global::java.awt.Color foreColor;
		protected internal global::java.awt.Color backColor;
		public virtual global::java.awt.Color GetJavaForeColor()
		{
			return this.foreColor;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Fill()
			: base()
		{
			this.foreColor = null;
			this.backColor = null;
		}
		public virtual bool SetFile(System.String str)
		{
			return false;
		}
		public virtual bool SetGradientStartColor(System.String str)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetForeColor(System.String str)
		{
			if (str == null)
			{
				return false;
			}
			this.foreColor = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
			return true;
		}
		public virtual global::java.awt.Color GetJavaBackColor()
		{
			return this.backColor;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetBackColor(System.String str)
		{
			if (str == null)
			{
				return false;
			}
			this.backColor = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
			return true;
		}
		// The visibility, gradient, pattern, file and type setters all return false with no
		// effect.
		public virtual bool SetVisible(bool b)
		{
			return false;
		}
		public virtual bool SetGradientEndColor(System.String str)
		{
			return false;
		}
		public virtual bool SetPattern(System.String str)
		{
			return false;
		}
		public virtual bool SetType(System.String str)
		{
			return false;
		}
	}
}
