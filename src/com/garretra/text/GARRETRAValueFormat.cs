/*
 * Formats values through user-defined value tables. createValueFormat registers a ValueEntry in
 * the shared GARRETRAFormat lookup table under its first base format name, and init binds an
 * instance to the entry in baseInfo. format asks the entry for the text that matches the value,
 * then cuts long text or pads short text to the entry width. The typed format(double) and
 * format(string) overloads check that the entry kind fits before going through format(object) with
 * the instance's FieldPosition.
 */
using System;

using System.Runtime.Serialization;

namespace com.garretra.text
{
	[Serializable]
	public class GARRETRAValueFormat : com.garretra.text.GARRETRAUserDefinedFormat
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static new void ClassInit()
		{
		}

		private ValueEntry entry = null;
		/// <summary>
		/// Field position passed by both typed overloads and shared by all their calls on this
		/// instance.
		/// </summary>
		private java.text.FieldPosition position = new java.text.FieldPosition(0);
		/// <summary>
		/// Scratch buffer for padding, cleared before each use; its text is appended to sb rather
		/// than handed out.
		/// </summary>
		private java.lang.StringBuffer buffer = new java.lang.StringBuffer(32);
		private static java.lang.Class valueFormatClass;
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override java.lang.StringBuffer format(object obj, java.lang.StringBuffer sb, java.text.FieldPosition fp)
		{
			string str = entry.getValue(obj);
			int entryWidth = entry.getWidth();
			int strLength = str.Length;
			// Example with width 8: ABCDEFGHIJ becomes ABCDEFGH, YES goes to
			// insertTrailingWhitespaces with a count of 5, and an eight-character text is appended
			// unchanged.
			if (entryWidth - strLength < 0)
			{
				sb.append((object) str.Substring(0, entryWidth));
			}
			else
			{
				if (entryWidth - strLength != 0)
				{
					buffer.setLength(0);
					buffer.append((object)str);
					sb.append((object)insertTrailingWhitespaces(buffer, entryWidth - strLength));
				}
				else
				{
					sb.append((object)str);
				}
			}

			return sb;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static java.lang.Class class_(string className)
		{
			try
			{
				return java.lang.Class.forName(className, GetCallerId());
			}
			catch (java.lang.ClassNotFoundException ex)
			{
				throw new java.lang.NoClassDefFoundError(ex.getMessage());
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual java.lang.StringBuffer format(double d)
		{
			// Numeric input is refused for character entries. The double is boxed as
			// java.lang.Double so that format(object) receives an object.
			if ( ! entry.isCharacterEntry())
			{
				return this.format((object) new java.lang.Double(d), new java.lang.StringBuffer(), position);
			}
			string message = ("Error: Format " + entry.getBaseFormatNames()) + " is not a numeric format";
			throw new java.lang.RuntimeException(message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual java.lang.StringBuffer format(string str)
		{
			// Mirror of format(double): only character entries accept a string.
			if (entry.isCharacterEntry())
			{
				return this.format((object) str, new java.lang.StringBuffer(), position);
			}
			string message = ("Error: Format " + entry.getBaseFormatNames()) + " is not a character format";
			throw new java.lang.RuntimeException(message);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GARRETRAValueFormat() : base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static ValueEntry createValueFormat(string str)
		{
			java.lang.Class formatClass = (valueFormatClass != null) ? valueFormatClass : (valueFormatClass = class_("com.garretra.text.GARRETRAValueFormat"));
			string className = formatClass.getName();
			// The definition is uppercased before the entry is built, so names that differ only in
			// case collide, and a duplicate name throws.
			ValueEntry value = new ValueEntry(str.ToUpper(), className);
			string[] baseNames = value.getBaseFormatNames();
			if ( ! com.garretra.text.GARRETRAFormat.lookUpTable.containsKey(baseNames[0]))
			{
				com.garretra.text.GARRETRAFormat.lookUpTable.put(baseNames[0], value);
			}
			else
			{
				string message = (((("Error: Format" + baseNames[0]) + " could not be") + " written because it has the same name as an previously") + " defined format");
				throw new java.lang.RuntimeException(message);
			}
			return value;
		}

		public override object parseObject(string str, java.text.ParsePosition pp)
		{
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal override void init()
		{
			// The width from baseInfo goes into the entry before entry.init runs, and the entry's
			// final width is written back afterwards.
			entry = (ValueEntry) baseInfo.getEntry();
			entry.setWidth(baseInfo.getWidth());
			entry.init();
			baseInfo.width = entry.getWidth();
		}

		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID GetCallerId() 
		{
			return callerId == null ? callerId = new com.garretra.text.GARRETRAValueFormat.CallerIdImpl() : callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID
		{
			internal CallerIdImpl()
			{
			}

		}

		[IKVM.Attributes.HideFromJavaAttribute]
		static GARRETRAValueFormat()
		{
			// Makes the parent's static setup, and through it GARRETRAFormat.initClass, run before
			// this class is used.
			com.garretra.text.GARRETRAUserDefinedFormat.ClassInit();
		}

		[IKVM.Attributes.HideFromJavaAttribute]
		protected GARRETRAValueFormat(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

	}
}
