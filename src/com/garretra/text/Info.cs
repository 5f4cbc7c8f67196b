/*
 * Bundles a table entry with a base format name and a display width, so callers can read both the
 * chosen width and the entry's own default.
 */
using System;
using System.Runtime;
namespace com.garretra.text
{
	//----------------------------------------------------
	// Info
	//----------------------------------------------------
	internal class Info : java.lang.Object
	{
		public Info(TableEntry te, string baseFormat, int width)
		{
			this.te = te;
			// Only the exact value -1 means no width was given and falls back to the entry's
			// default width.
			if (width != - 1)
			{
				this.width = width;
			}
			else
			{
				this.width = te.getDefaultWidth();
			}
			this.baseFormat = baseFormat;
		}

		public virtual string getBaseFormat()
		{
			return baseFormat;
		}

		public virtual int getWidth()
		{
			return width;
		}

		public virtual int getDefaultWidth()
		{
			return te.getDefaultWidth();
		}

		public virtual TableEntry getEntry()
		{
			return te;
		}

		protected internal TableEntry te;
		protected internal string baseFormat;
		protected internal int width;
	}
}
