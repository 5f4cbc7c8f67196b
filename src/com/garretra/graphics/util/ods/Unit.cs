/*
 * Implements ISASUnit as a no-op: it stores nothing, and both setters return false to report that
 * the value was not taken.
 */
using System.Runtime.CompilerServices;
using global::java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.ods;

[Implements(new string[] { "com.garretra.graphics.util.ods.ISASUnit" })]
public class Unit : Object, ISASUnit
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public Unit() : base()
	{
	}

	public virtual bool SetValue(double d)
	{
		return false;
	}

	public virtual bool SetUnitType(string str)
	{
		return false;
	}
}
