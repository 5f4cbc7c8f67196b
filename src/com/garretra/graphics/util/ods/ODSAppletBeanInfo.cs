/*
 * Bean info with no overrides, so introspection of this bean falls back to SimpleBeanInfo defaults
 * and reflection.
 */
using System.Runtime.CompilerServices;
using global::java.beans;
using global::java.lang;

namespace com.garretra.graphics.util.ods;

public class ODSAppletBeanInfo : SimpleBeanInfo
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ODSAppletBeanInfo() : base()
	{
	}
}
