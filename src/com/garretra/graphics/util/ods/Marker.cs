/*
 * Stores a marker's symbol text and a size unit behind the ISASMarker interface. The symbol can be
 * set and read back, but color and visibility requests are always refused by returning false.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.ods
{
	[global::IKVM.Attributes.Implements(new string[] { "com.garretra.graphics.util.ods.ISASMarker" })]
	public class Marker : object, ISASMarker
	{
		internal string symbol;

		internal Unit unit;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Marker()
		{
			this.symbol = null;
			// Each marker gets its own Unit when it is built, so GetSize never returns null.
			this.unit = new Unit();
		}

		public virtual ISASUnit GetSize()
		{
			return this.unit;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool SetSymbol(string str)
		{
			if (str == null)
			{
				this.symbol = null;
			}
			else
			{
				this.symbol = java.lang.String.newhelper(str);
			}
			return true;
		}

		public virtual bool SetColor(string str)
		{
			return false;
		}

		public virtual bool SetVisible(bool b)
		{
			return false;
		}

		public virtual string GetSymbol()
		{
			return this.symbol;
		}
	}
}
