/*
 * Bean-info class that adds nothing to SimpleBeanInfo, so introspection of the graph applet keeps
 * its defaults.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super)]
	public class GraphAppletBeanInfo : java.beans.SimpleBeanInfo
	{
		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphAppletBeanInfo()
			: base()
		{
		}
	}
}
