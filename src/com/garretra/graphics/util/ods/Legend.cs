/*
 * Holds a chart legend's layout settings and hands visibility over to the ILegend owner. Position
 * and title position are indexes into ISASLegend's PositionTable, set through a lookup by name and
 * read back as the table entry. Fill and both Text objects are created once in the constructor and
 * returned by reference for callers to configure. The border and outside setters are stubs that
 * return false.
 */
using System;

using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	
	[global::IKVM.Attributes.ImplementsAttribute(new System.String[]{"com.garretra.graphics.util.ods.ISASLegend"})]
	public class Legend : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASLegend
	{
		// May stay null, and then the legend reports itself as hidden and SetVisible changes
		// nothing.
		protected internal ILegend owner;
		protected internal global::com.garretra.graphics.util.ods.Fill fill;
		protected internal global::com.garretra.graphics.util.ods.Text title;
		protected internal global::com.garretra.graphics.util.ods.Text labels;
		protected internal short Across;
		protected internal short Down;
		// Both default to index 1 of PositionTable until a successful SetPosition or
		// SetTitlePosition.
		protected internal int position;
		protected internal int TitlePosition;
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Legend(com.garretra.graphics.util.ods.ILegend il)
			: base()
		{
			this.owner = null;
			this.fill = null;
			this.title = null;
			this.labels = null;
			this.Across = 0;
			this.Down = 0;
			this.position = 1;
			this.TitlePosition = 1;
			if (il != null)
			{
				this.owner = il;
			}
			this.fill = new global::com.garretra.graphics.util.ods.Fill();
			this.title = new global::com.garretra.graphics.util.ods.Text();
			this.labels = new global::com.garretra.graphics.util.ods.Text();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool IsVisible()
		{
			return GetVisible();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool GetVisible()
		{
			// Visibility is not stored here; the owner alone decides it.
			if (this.owner == null)
			{
				return false;
			}
			return this.owner.IsLegendVisible();
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetPosition(System.String str)
		{
			// A name not found gives a negative index, which returns false and keeps the previous
			// position.
			int n = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str, global::com.garretra.graphics.util.ods.ISASLegend.__Fields.PositionTable, - 1, true);
			if (n < 0)
			{
				return false;
			}
			this.position = n;
			return true;
		}
		public virtual global::com.garretra.graphics.util.ods.ISASText GetTitle()
		{
			return this.title;
		}
		public virtual bool SetAcross(short s)
		{
			int tmp = (int) s;
			// Stores the value as given, with no range check.
			this.Across = (short) tmp;
			return true;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetTitlePosition(System.String str)
		{
			int n = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str, global::com.garretra.graphics.util.ods.ISASLegend.__Fields.PositionTable, - 1, true);
			if (n < 0)
			{
				return false;
			}
			this.TitlePosition = n;
			return true;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual System.String GetPosition()
		{
			// Reads PositionTable at the stored index, which is 1 until SetPosition succeeds.
			return global::com.garretra.graphics.util.ods.ISASLegend.__Fields.PositionTable[this.position];
		}
		public virtual bool SetOutside(bool b)
		{
			return false;
		}
		public virtual global::com.garretra.graphics.util.ods.ISASFill GetBackground()
		{
			return this.fill;
		}
		public virtual bool SetBorderColor(System.String str)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetVisible(bool b)
		{
			// Forwards the flag to the owner's ShowLegend and returns true even when there is no
			// owner to act on it.
			int i = (b == false ? 0 : 1);
			if (this.owner != null)
			{
				this.owner.ShowLegend(!(i == 0) ? true : false);
			}
			return true;
		}
		public virtual bool SetBorder(System.String str)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::com.garretra.graphics.util.ods.ISASText GetLegendEntryLabel(short s)
		{
			// Ignores s and returns a fresh, unattached Text on every call, so settings made on it
			// are not kept by the legend.
			com.garretra.graphics.util.ods.Text st = new com.garretra.graphics.util.ods.Text();
			return st;
		}
		public virtual global::com.garretra.graphics.util.ods.ISASText GetLabels()
		{
			return this.labels;
		}
		public virtual System.String GetBorderColor()
		{
			return null;
		}
		public virtual bool SetDown(short s)
		{
			// Like SetAcross, stores the count with no range check.
			int tmp = (int) s;
			this.Down = (short) tmp;
			return true;
		}
	}
}
