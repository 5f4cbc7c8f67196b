/*
 * Holds a font name and a size Unit. Only the name and the size can be changed; bold, italic,
 * underline and strikethrough requests return false. The Unit is created once in the constructor,
 * and GetSize hands out that same instance, so callers set the size through it.
 */
using System;

using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	
	[global::IKVM.Attributes.ImplementsAttribute(new System.String[]{"com.garretra.graphics.util.ods.ISASFont"})]
	public class Font : global::java.lang.Object, global::com.garretra.graphics.util.ods.ISASFont
	{
		protected internal System.String name;
		protected internal global::com.garretra.graphics.util.ods.Unit unit;
		public virtual bool SetItalic(bool b)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Font()
			: base()
		{
			this.name = null;
			this.unit = null;
			this.unit = new global::com.garretra.graphics.util.ods.Unit();
		}
		// Returns the font's own Unit object, so any change made through it stays with this font.
		public virtual global::com.garretra.graphics.util.ods.ISASUnit GetSize()
		{
			return this.unit;
		}
		public virtual bool SetBold(bool b)
		{
			return false;
		}
		public virtual bool SetStrikethrough(bool b)
		{
			return false;
		}
		public virtual bool SetUnderline(bool b)
		{
			return false;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual bool SetName(System.String str)
		{
			// A null name clears the stored name and still counts as success.
			if (str == null)
			{
				this.name = null;
			}
			else
			{
				this.name = global::java.lang.String.newhelper(str);
			}
			return true;
		}
	}
}
