/*
 * Implements ISASReferenceLine with no stored state: it hands out a fresh Line on request and
 * declines every position change.
 */
using System.Runtime.CompilerServices;
using global::com.garretra.graphics.util.visualize;
using global::java.awt;
using global::java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.ods;

[Implements(new string[] { "com.garretra.graphics.util.ods.ISASReferenceLine" })]
public class ReferenceLine : Object, ISASReferenceLine
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public ReferenceLine() : base()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual ISASLine GetLine()
	{
		// A new Line is built on each call, so changes made to one returned line are not seen
		// through a later call.
		return new Line();
	}

	public virtual bool SetPosition(string str)
	{
		// The position string is ignored; false reports that the setting was not applied.
		return false;
	}
}
