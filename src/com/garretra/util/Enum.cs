/*
 * Base for linked enumerations in which each constant has a name, an integer value and a link to
 * the next constant through getNextEnum. The static helpers walk that chain from a given head to
 * find a constant by name, by value or by position, or to copy the whole chain into an array.
 * Lookups are linear and stop at the first match, so with duplicate names or values the constant
 * nearer the head wins. Misses return null, or -1 for positions.
 */
using System;
using IKVM.Attributes;

namespace com.garretra.util
{
	[Signature("Ljava/lang/Object;")]
	public abstract class Enum : java.lang.Object
	{
		public abstract com.garretra.util.Enum getNextEnum();

		public abstract int getIndex();

		/// <summary>
		/// With true, the name is prefixed by the runtime class name and a dot; otherwise the bare
		/// name is returned.
		/// </summary>
		[LineNumberTable(new byte[] { 159, 124, 130, 99, 159, 25 })]
		public string toString(bool b)
		{
			string result;
			if (b)
			{
				result = new java.lang.StringBuffer().append(this.getClass().getName()).append(".").append(this._name).toString();
			}
			else
			{
				result = this._name;
			}
			return result;
		}

		[LineNumberTable(45)]
		public sealed override string toString()
		{
			return this.toString(false);
		}

		/// <summary>
		/// Returns the zero-based position of e1 in the chain starting at e2, compared by
		/// reference, or -1 if the chain ends first; e.g. for the chain A, B, C and e1 = C the
		/// result is 2.
		/// </summary>
		[LineNumberTable(new byte[] { 33, 98, 100, 100, 2, 174 })]
		protected internal int getIndex(com.garretra.util.Enum e1, com.garretra.util.Enum e2)
		{
			int index = 0;
			com.garretra.util.Enum nextEnum = e2;
			while (nextEnum != null)
			{
				if (nextEnum == e1)
				{
					return index;
				}
				nextEnum = nextEnum.getNextEnum();
				index++;
			}
			return -1;
		}

		/// <summary>
		/// Looks a constant up by its integer value, not by its position in the chain.
		/// </summary>
		[LineNumberTable(new byte[] { 58, 132, 110, 226, 127, 69, 132, 105, 226, 61, 231, 69 })]
		[Modifiers(Modifiers.Protected | Modifiers.Static | Modifiers.Final)]
		protected internal static com.garretra.util.Enum getEnum(int i, com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current;
			for (current = e; current != null; current = current.getNextEnum())
			{
				if (current._value == i)
				{
					return current;
				}
			}
			return null;
		}

		[LineNumberTable(new byte[] { 73, 132, 110, 226, 127, 69, 132, 105, 226, 61, 231, 69 })]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static com.garretra.util.Enum get(string str, com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current;
			for (current = e; current != null; current = current.getNextEnum())
			{
				if (current._name.Equals(str))
				{
					return current;
				}
			}
			return null;
		}

		/// <summary>
		/// Steps i links from e; an i of zero or below returns e itself, and stepping past the end
		/// returns null.
		/// </summary>
		[LineNumberTable(new byte[] { 89, 98, 149 })]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		public static com.garretra.util.Enum get(int i, com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current = e;
			while (i > 0 && current != null)
			{
				current = current.getNextEnum();
				i--;
			}
			return current;
		}

		/// <summary>
		/// Same lookup by name as get(string, Enum).
		/// </summary>
		[LineNumberTable(new byte[] { 103, 132, 110, 226, 127, 69, 132, 105, 226, 61, 231, 69 })]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		[System.Obsolete]
		public static com.garretra.util.Enum getAt(string str, com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current;
			for (current = e; current != null; current = current.getNextEnum())
			{
				if (current._name.Equals(str))
				{
					return current;
				}
			}
			return null;
		}

		/// <summary>
		/// Same positional walk as get(int, Enum).
		/// </summary>
		[LineNumberTable(new byte[] { 120, 98, 149 })]
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
		[System.Obsolete]
		public static com.garretra.util.Enum getAt(int i, com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current = e;
			while (i > 0 && current != null)
			{
				current = current.getNextEnum();
				i--;
			}
			return current;
		}

		public virtual int getValue()
		{
			return this._value;
		}

		[LineNumberTable(new byte[] { 160, 82, 136, 230 })]
		protected internal Enum(string str, int i)
		{
			this._name = str;
			this._value = i;
		}

		/// <summary>
		/// Walks the chain twice, once to count and once to fill, so the array is exactly sized and
		/// keeps chain order; a null head gives an empty array.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			161, 129, 99, 3, 130, 104, 98, 98, 36, 138,
			231, 200, 130, 104, 100, 40, 138
		})]
		public static com.garretra.util.Enum[] getEnums(com.garretra.util.Enum e)
		{
			com.garretra.util.Enum current = e;
			int count = 0;
			while (current != null)
			{
				count++;
				current = current.getNextEnum();
			}
			com.garretra.util.Enum[] array = new com.garretra.util.Enum[count];
			count = 0;
			current = e;
			while (current != null)
			{
				array[count++] = current;
				current = current.getNextEnum();
			}
			return array;
		}

		protected internal com.garretra.util.Enum next;
		private int _value;
		private string _name;
	}
}
