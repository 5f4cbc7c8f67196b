/*
 * Serializable bundle of axis drawing settings: text styles for the label and the values, grid
 * style, axis type, axis color, origin, interval count and row mode. The default constructor fills
 * in defaults. The copy constructor duplicates the nested styles so the copy can be changed
 * independently, while the setters store the given objects by reference. .NET serialization goes
 * through IKVM's Java serialization helpers, and deserialization runs the default constructor
 * before the stored fields are read over it.
 */
using System;
using System.Runtime.CompilerServices;
using global::java.awt;
using IKVM.Runtime;

namespace com.garretra.graphics.util.visualize;

[global::System.Serializable]
[global::IKVM.Attributes.Implements(new string[] { "java.io.Serializable" })]
public class AxisStyle : global::java.lang.Object, global::java.io.Serializable.__Interface, global::System.Runtime.Serialization.ISerializable
{
	// Version id checked by Java serialization when stored objects are read back.
	internal const long serialVersionUID = 6137513091779306395L;

	// Values for axisType.
	public const int NO_AXIS = 0;

	public const int LINE_AXIS = 1;

	// Values for numRows; automatic is the default.
	public const int NUM_ROWS_AUTOMATIC = 0;

	public const int NUM_ROWS_ONE = 1;

	public const int NUM_ROWS_TWO = 2;

	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
	private static global::java.awt.Color colorDefault;

	protected internal global::com.garretra.graphics.util.visualize.TextStyle labelStyle;

	protected internal global::com.garretra.graphics.util.visualize.TextStyle valueStyle;

	protected internal double origin;

	protected internal int intervals;

	protected internal int axisType;

	protected internal global::java.awt.Color axisColor;

	protected internal int numRows;

	protected internal global::com.garretra.graphics.util.visualize.GridStyle grid;

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	[global::System.Runtime.CompilerServices.SpecialName]
	public static void wl()
	{
	}

	public virtual global::com.garretra.graphics.util.visualize.TextStyle getLabelStyle()
	{
		return labelStyle;
	}

	public virtual global::com.garretra.graphics.util.visualize.TextStyle getValueStyle()
	{
		return valueStyle;
	}

	public virtual global::com.garretra.graphics.util.visualize.GridStyle getGrid()
	{
		return grid;
	}

	public virtual int getAxisType()
	{
		return axisType;
	}

	public virtual void setAxisType(int i)
	{
		// Any int is accepted; the class defines only NO_AXIS and LINE_AXIS.
		axisType = i;
	}

	public virtual void setGrid(global::com.garretra.graphics.util.visualize.GridStyle gs)
	{
		grid = gs;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public AxisStyle()
	{
		// Value text and bold label text get separate styles; the axis type is line, with five
		// intervals, origin 0 and an automatic row count.
		valueStyle = new global::com.garretra.graphics.util.visualize.TextStyle(9, 16);
		labelStyle = new global::com.garretra.graphics.util.visualize.TextStyle(12, 48);
		labelStyle.setBold(true);
		grid = new global::com.garretra.graphics.util.visualize.GridStyle();
		axisType = LINE_AXIS;
		// The color defaults to the system's window text color, read when the class is
		// initialised.
		axisColor = colorDefault;
		origin = 0.0;
		intervals = 5;
		numRows = NUM_ROWS_AUTOMATIC;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public AxisStyle(global::com.garretra.graphics.util.visualize.AxisStyle @as)
	{
		// Label, value and grid styles are built by their copy constructors, so later edits to
		// either object's styles are not shared; the axis color is shared by reference.
		labelStyle = new global::com.garretra.graphics.util.visualize.TextStyle(@as.labelStyle);
		valueStyle = new global::com.garretra.graphics.util.visualize.TextStyle(@as.valueStyle);
		grid = new global::com.garretra.graphics.util.visualize.GridStyle(@as.grid);
		axisType = @as.axisType;
		axisColor = @as.axisColor;
		origin = @as.origin;
		intervals = @as.intervals;
		numRows = @as.numRows;
	}

	public virtual double getOrigin()
	{
		return origin;
	}

	public virtual void setOrigin(double d)
	{
		origin = d;
	}

	public virtual void setValueStyle(global::com.garretra.graphics.util.visualize.TextStyle ts)
	{
		valueStyle = ts;
	}

	public virtual global::java.awt.Color getAxisColor()
	{
		return axisColor;
	}

	public virtual void setAxisColor(global::java.awt.Color c)
	{
		axisColor = c;
	}

	static AxisStyle()
	{
		colorDefault = global::java.awt.SystemColor.windowText;
	}

	public virtual int getNumRows()
	{
		return numRows;
	}

	public virtual void setNumRows(int i)
	{
		// No check is made against the NUM_ROWS constants.
		numRows = i;
	}

	public virtual int getIntervals()
	{
		return intervals;
	}

	public virtual void setIntervals(int i)
	{
		intervals = i;
	}

	public virtual void setLabelStyle(global::com.garretra.graphics.util.visualize.TextStyle ts)
	{
		labelStyle = ts;
	}

	[global::IKVM.Attributes.HideFromJava]
	public static implicit operator global::java.io.Serializable(global::com.garretra.graphics.util.visualize.AxisStyle a)
	{
		return global::java.io.Serializable.Cast(a);
	}

	[global::System.Security.SecurityCritical]
	[global::IKVM.Attributes.HideFromJava]
	protected virtual void GetObjectData(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b)
	{
		// Hands the object to IKVM's Java serialization writer.
		global::ikvm.@internal.Serialization.writeObject(this, a);
	}

	void global::System.Runtime.Serialization.ISerializable.GetObjectData(global::System.Runtime.Serialization.SerializationInfo p0, global::System.Runtime.Serialization.StreamingContext p1)
	{
		// The explicit interface member forwards to the protected virtual method so subclasses can
		// override it.
		GetObjectData(p0, p1);
	}

	[global::IKVM.Attributes.HideFromJava]
	protected AxisStyle(global::System.Runtime.Serialization.SerializationInfo a, global::System.Runtime.Serialization.StreamingContext b)
		: this()
	{
		// Defaults are set first by this(), then overwritten with the stored values.
		global::ikvm.@internal.Serialization.readObject(this, a);
	}
}
