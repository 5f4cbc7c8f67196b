/*
 * Assigns each distinct string a float number in order of first addition, starting at a chosen
 * value and stepping by a fixed increment. It also reports the stored strings and how many there
 * are.
 */
using global::java.lang;

namespace com.garretra.graphics.util.visualize
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class DiscreteMapper : com.garretra.graphics.util.visualize.Mapper
	{
		protected internal java.util.Hashtable values;

		protected internal float mappedValue;

		protected internal float mappedValueIncrement;

		protected internal DiscreteMapper(float start) : this((float)start, 1f)
		{
		}

		protected internal DiscreteMapper(float start, float increment) 
		{
			mappedValue = start;
			mappedValueIncrement = increment;
			values = new java.util.Hashtable();
		}

		protected internal override float getMappedValue(string value) 
		{
			return ((java.lang.Float)values.get(value)).floatValue();
		}

		protected internal DiscreteMapper() : this(0f, 1f)
		{
		}

		/// <summary>
		/// A repeated value is ignored and does not advance the counter. With start 0 and step 1,
		/// adding "a", "b", "a", "c" gives a=0, b=1, c=2.
		/// </summary>
		protected internal override void addValue(string value) 
		{
			if (values.containsKey(value))
			{
				return;
			}
			values.put(value, new java.lang.Float(mappedValue));
			mappedValue += mappedValueIncrement;
		}

		/// <summary>
		/// Hashtable key order is unspecified, so labels need not follow mapped-number order.
		/// </summary>
		protected internal override string[] getValueLabels() 
		{
			int index = 0;
			string[] labels = new string[values.size()];
			java.util.Enumeration enumeration = values.keys();
			while (enumeration.hasMoreElements())
			{
				labels[index++] = (string)enumeration.nextElement();
			}
			return labels;
		}

		protected internal override int getIntervalCount() 
		{
			return values.size();
		}
	}
}
