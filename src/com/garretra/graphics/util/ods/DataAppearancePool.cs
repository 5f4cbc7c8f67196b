/*
 * Keeps a per-index list of colors parsed from strings, growing it on demand and reporting unset
 * slots as black. Every other appearance setter returns false without storing anything, and the
 * size getters return a new default Unit on each call.
 */
using System;
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.ods;
using IKVM.Attributes;
using IKVM.Runtime;
using java.awt;
using java.beans;
using java.lang;
using java.util;

namespace com.garretra.graphics.util.ods
{
	[Implements(new string[]
	{
		"com.garretra.graphics.util.ods.ISASDataAppearancePool"
	})]
	public class DataAppearancePool : java.lang.Object, ISASDataAppearancePool
	{
		// Returns null for an empty pool, otherwise one entry per slot with null slots reported as
		// black; after only SetColor(2, ...) on a new pool the result is black, black, then the
		// parsed color.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual Color[] GetColors()
		{
			if (this.colorList == null || this.colorList.size() <= 0)
			{
				return null;
			}
			Color[] array = new Color[this.colorList.size()];
			for (int i = 0; i < this.colorList.size(); i++)
			{
				Color color = (Color)this.colorList.elementAt(i);
				array[i] = color;
				if (color == null)
				{
					array[i] = Color.black;
				}
			}
			return array;
		}

		// Pads colorList with null slots up to size; returns false only when there is no list or
		// it stays smaller than size.
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal virtual bool GrowVector(int size)
		{
			if (this.colorList == null)
			{
				return false;
			}
			if (this.colorList.size() >= size)
			{
				return true;
			}
			if (this.colorList.size() < size)
			{
				this.colorList.setSize(size);
			}
			if (this.colorList.size() < size)
			{
				return false;
			}
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DataAppearancePool()
		{
			this.colorList = null;
			this.colorList = new Vector();
		}

		public virtual bool SetTexture(int index, string value)
		{
			return false;
		}

		public virtual bool SetFillType(int index, string value)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASUnit GetMarkerSize(int index)
		{
			return new Unit();
		}

		public virtual bool SetMarkerSymbol(int index, string value)
		{
			return false;
		}

		public virtual bool SetDataValue(int index, string value)
		{
			return false;
		}

		// The list is grown to index + 1 before parsing, so a string that
		// ColorSpec.GetColorFromStrg rejects still leaves the padded slots, which GetColors then
		// reports as black.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool SetColor(int index, string value)
		{
			if (this.colorList == null || value == null || index < 0)
			{
				return false;
			}
			if (!this.GrowVector(index + 1))
			{
				return false;
			}
			Color colorFromStrg;
			if ((colorFromStrg = ColorSpec.GetColorFromStrg(value)) == null)
			{
				return false;
			}
			this.colorList.setElementAt(colorFromStrg, index);
			return true;
		}

		public virtual bool SetDataMissing(int index)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASUnit GetLineThickness(int index)
		{
			return new Unit();
		}

		public virtual bool SetLineStyle(int index, string value)
		{
			return false;
		}

		public virtual bool SetPattern(int index, string value)
		{
			return false;
		}

		// Color entries by index; a null entry marks a slot never set.
		protected internal Vector colorList;
	}
}
