/*
 * Bean info with no overrides, so introspection falls back to SimpleBeanInfo defaults and
 * reflection.
 */
using System.Runtime.CompilerServices;
using global::java.beans;
using global::java.lang;

namespace com.garretra.graphics.util.ods;

public class ReferenceLineBeanInfo : SimpleBeanInfo
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ReferenceLineBeanInfo() : base()
	{
	}
}
