/*
 * Holds a line's visibility, its color parsed from a string by ColorSpec, and a thickness Unit
 * created in the constructor. Lines start visible with a null color. GetColor and GetJavaColor
 * return the same field. Style requests return false.
 */
using System;

using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	
	[global::IKVM.Attributes.ImplementsAttribute(new System.String[]{"com.garretra.graphics.util.ods.ISASLine"})]
	public class Line : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASLine
	{
		protected internal bool Visible;
		protected internal global::java.awt.Color color;
		protected internal global::com.garretra.graphics.util.ods.Unit thickness;
		public virtual global::java.awt.Color GetJavaColor()
		{
			return this.color;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Line()
			: base()
		{
			this.Visible = true;
			this.color = null;
			this.thickness = new global::com.garretra.graphics.util.ods.Unit();
		}
		public virtual bool GetVisible()
		{
			return this.Visible;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetColor(System.String str)
		{
			// A null string returns false and leaves the earlier color in place.
			if (str == null)
			{
				return false;
			}
			this.color = global::com.garretra.graphics.util.ods.ColorSpec.GetColorFromStrg(str);
			return true;
		}
		public virtual global::java.awt.Color GetColor()
		{
			return this.color;
		}
		public virtual global::com.garretra.graphics.util.ods.ISASUnit GetThickness()
		{
			// Returns the line's own Unit, so thickness is set through the returned object.
			return this.thickness;
		}
		public virtual bool SetVisible(bool b)
		{
			// Stores b unchanged and always reports success.
			int intVal = (b == false ? 0 : 1);
			this.Visible = (intVal == 0) ? false : true;
			return true;
		}
		public virtual bool SetStyle(System.String str)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool IsVisible()
		{
			return GetVisible();
		}
	}
}
