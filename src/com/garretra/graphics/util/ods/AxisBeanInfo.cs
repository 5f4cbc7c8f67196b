/*
 * Adds nothing to SimpleBeanInfo, so introspection of Axis uses its default, reflection-based
 * results.
 */
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.ods;
using java.beans;

namespace com.garretra.graphics.util.ods
{
	public class AxisBeanInfo : SimpleBeanInfo
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public AxisBeanInfo()
		{
		}
	}
}
