/*
 * Holds a text item's string and foreground color behind the ISASText interface, and converts
 * colors to and from strings through ColorSpec. Justification, angles and visibility are refused
 * by returning false.
 */
using System.Runtime.CompilerServices;
using global::com.garretra.graphics.util.visualize;
using global::java.awt;
using global::java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.ods;

[Implements(new string[] { "com.garretra.graphics.util.ods.ISASText" })]
public class Text : Object, ISASText
{
	protected internal string value;

	protected internal Color foreColor;

	protected internal Font font;

	public virtual Color GetJavaForeColor()
	{
		return foreColor;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Text() : base()
	{
		// The font exists from construction, so GetFont never returns null; value and color start
		// unset.
		font = new Font();
		value = null;
		foreColor = null;
	}

	public virtual ISASFont GetFont()
	{
		return font;
	}

	// Justification is not supported; the argument is ignored.
	public virtual bool SetJustify(string str)
	{
		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual bool SetValue(string str)
	{
		if (str == null)
		{
			value = null;
		}
		else
		{
			value = String.newhelper(str);
		}
		// Returns true for null and non-null input alike; null clears the text.
		return true;
	}

	public virtual string GetValue()
	{
		return value;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual bool SetForeColor(string str)
	{
		// A null color string is rejected and leaves the current color in place.
		if (str == null)
		{
			return false;
		}
		foreColor = ColorSpec.GetColorFromStrg(str);
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string GetForeColor()
	{
		// With no color set, null is returned instead of a converted string.
		if (foreColor == null)
		{
			return null;
		}
		string colorStrg = ColorSpec.GetColorStrg(foreColor, false);
		return colorStrg;
	}

	public virtual bool SetCharacterAngle(double d)
	{
		return false;
	}

	public virtual bool SetVisible(bool b)
	{
		return false;
	}

	public virtual bool SetBaselineAngle(double d)
	{
		return false;
	}
}
