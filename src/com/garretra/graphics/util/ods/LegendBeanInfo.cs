/*
 * Bean info for Legend that keeps every SimpleBeanInfo default unchanged.
 */
using IKVM.Runtime;

namespace com.garretra.graphics.util.ods
{
	public class LegendBeanInfo : global::java.beans.SimpleBeanInfo
	{
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LegendBeanInfo()
			: base()
		{
		}
	}
}
