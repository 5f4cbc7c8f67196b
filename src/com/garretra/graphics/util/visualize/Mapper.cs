/*
 * Abstract contract that turns value strings into floats, counts intervals and collects values;
 * Legend keeps one. Label and typed-value queries return null unless overridden.
 */
using System.Runtime.CompilerServices;
using java.lang;

namespace com.garretra.graphics.util.visualize
{
	public abstract class Mapper : java.lang.Object
	{
		protected internal abstract float getMappedValue(string str);

        protected internal abstract int getIntervalCount();

        protected internal abstract void addValue(string str);

        protected internal virtual string[] getValueLabels()
        {
            return null;
        }

        /// <summary>
        /// Internal, so subclasses must live in this assembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Mapper()
        {
        }

        protected internal virtual object[] getValues(Class c)
        {
            return null;
        }
	}
}
