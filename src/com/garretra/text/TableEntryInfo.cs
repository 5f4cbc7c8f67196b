/*
 * Records which table entry a format string uses and at what width. A width of -1 stands for the
 * entry's default width at construction time.
 */
using System;


#pragma warning disable 109

namespace com.garretra.text
{
	[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Super)]
	[global::IKVM.Attributes.SourceFile("GARRETRAFormat.java")]
	public class TableEntryInfo : global::java.lang.Object
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TableEntryInfo(com.garretra.text.TableEntry te, string str, int i)
		{
			this.te = te;
			if (i != -1)
			{
				width = i;
			}
			else
			{
				// The default is read once here, so later changes to the entry's default do not
				// alter the stored width.
				width = te.getDefaultWidth();
			}
			baseFormat = str;
		}

		protected internal global::com.garretra.text.TableEntry te;

		protected internal string baseFormat;

		protected internal int width;

		public virtual string getBaseFormat()
		{
			return baseFormat;
		}

		public virtual global::com.garretra.text.TableEntry getEntry()
		{
			return te;
		}

		public virtual int getWidth()
		{
			return width;
		}

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getDefaultWidth()
		{
			return te.getDefaultWidth();
		}
	}
}
