using global::java.lang;

namespace com.garretra.graphics.util.visualize
{
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class DiscreteMapper : com.garretra.graphics.util.visualize.Mapper
	{
		protected internal java.util.Hashtable values;

		protected internal float mappedValue;

		protected internal float mappedValueIncrement;

		protected internal DiscreteMapper(float a) : this((float)a, 1f)
		{
		}

		protected internal DiscreteMapper(float a, float b) 
		{
			mappedValue = a;
			mappedValueIncrement = b;
			values = new java.util.Hashtable();
		}

		protected internal override float getMappedValue(string a) 
		{
			// An unadded string gives null here, and unboxing it throws.
			return ((java.lang.Float)values.get(a)).floatValue();
		}

		protected internal DiscreteMapper() : this(0f, 1f)
		{
		}

		protected internal override void addValue(string a) 
		{
			// Duplicates keep their first value and do not advance the counter.
			if (values.containsKey(a))
			{
				return;
			}
			values.put(a, new java.lang.Float(mappedValue));
			mappedValue += mappedValueIncrement;
		}

		protected internal override string[] getValueLabels() 
		{
			int index = 0;
			string[] array = new string[values.size()];
			// Hashtable key order is unspecified, so labels do not follow insertion order.
			java.util.Enumeration enumeration = values.keys();
			while (enumeration.hasMoreElements())
			{
				array[index++] = (string)enumeration.nextElement();
			}
			return array;
		}

		protected internal override int getIntervalCount() 
		{
			return values.size();
		}
	}
}
