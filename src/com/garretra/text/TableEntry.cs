/*
 * Abstract base for a format description that records a format name, an associated class name and
 * width settings. Subclasses supply the base format names and the remaining abstract values.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.text
{
	[global::IKVM.Attributes.Implements(new string[] { "com.garretra.text.FormatDescription" })]
	public abstract class TableEntry : java.lang.Object, FormatDescription
	{
		protected internal string format;

		protected internal string className;

		protected internal int minWidth;

		protected internal int maxWidth;

		protected internal int defaultWidth;

		public virtual string getClassName()
		{
			return className;
		}

		public virtual int getDefaultWidth()
		{
			return defaultWidth;
		}

		public virtual int getMaxWidth()
		{
			return maxWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TableEntry(string format, string javaclass)
		{
			// Any name whose last character is a digit is rejected with a RuntimeException before
			// any field is set.
			if (java.lang.Character.isDigit(java.lang.String.instancehelper_charAt(format, format.Length - 1)))
			{
				string text = new java.lang.StringBuilder().append("ERROR: The format name ").append(format).append(
					" ends in a number, which is invalid").toString();

				throw new java.lang.RuntimeException(text);
			}

			this.format = format;
			className = javaclass;
			// New entries start with a width range of 0..200 and a default width of -1 until the
			// setters change them.
			minWidth = 0;
			maxWidth = 200;
			defaultWidth = -1;
		}

		public virtual void setDefaultWidth(int width)
		{
			defaultWidth = width;
		}

		public virtual void setMaxWidth(int i)
		{
			maxWidth = i;
		}

		public virtual void setMinWidth(int minWidth)
		{
			this.minWidth = minWidth;
		}

		public virtual int getMinWidth() => minWidth;

		public abstract string[] getBaseFormatNames();

		public abstract int getMindValue();

		public abstract bool isdValue();

		public abstract int getMaxdValue();
	}
}
