/*
 * Draws an axis legend on a Channel: tick marks and value strings along the incrementVector
 * direction, plus a trimmed, length-limited axis label. addLegend is the entry point; it lets the
 * Legend base run, measures the label font, then places the label. addValues picks a layout from
 * its first string, CENTER for a horizontal row of ticks and LEFT or RIGHT for a vertical column.
 * It shows only every step-th value when the values would overlap, and can stagger them over two
 * rows. Both methods advance the shared vLegendOffset and hLegendOffset fields, so later drawing
 * is pushed past the space already used.
 */
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.jxd;
using global::java.awt;
using global::java.lang;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.visualize;

public abstract class AxisLegend : Legend
{
	/// <summary>
	/// Values for labelPosition; only the middle value has its own branch in addLabel, and any
	/// other value puts the label at the far end of the axis.
	/// </summary>
	protected internal const int LABEL_BEGIN_ALIGN = 0;

	protected internal const int LABEL_MIDDLE_ALIGN = 1;

	protected internal const int LABEL_END_ALIGN = 2;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Vec3f incrementVectorDefault;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Vec3f endVectorDefault;

	[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
	private static Color colorDefault;

	private const string justifyDefault = "CENTER";

	/// <summary>
	/// Spacing and direction between neighbouring ticks; its x and y are also the per-tick room
	/// used to decide which values are shown.
	/// </summary>
	public Vec3f incrementVector;

	public Vec3f endVector;

	public string label;

	public TextStyle labelStyle;

	public int labelPosition;

	/// <summary>
	/// Height of the label font, measured in addLegend before addLabel uses it.
	/// </summary>
	protected internal float labelHeight;

	protected internal bool lastGridLineVisible;

	/// <summary>
	/// When set, horizontal values stay on one row and are thinned instead of staggered.
	/// </summary>
	protected internal bool oneRow;

	protected internal double distortX;

	protected internal int rotAngle;

	protected internal bool threeDAxis;

	protected internal double xSize;

	protected internal double ySize;

	protected internal double zSize;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[SpecialName]
	protected internal static void wk()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal virtual void addLabel(Channel c, Vec3f v, string str1, string str2, bool b)
	{
		// Nothing is drawn when no label is set.
		if (label != null)
		{
			c.glSelect2DFont(labelStyle.createFont());
			Vec3f v2 = new Vec3f(v);
			Vec3f.clinit();
			Vec3f v3 = new Vec3f(incrementVector);
			// Middle placement goes half the interval count along the increment vector, then steps
			// off the axis along endVector by the current vertical offset, reversed when b is
			// true; e.g. with 5 intervals and increment (10,0,0) the label sits 25 units along.
			if (labelPosition == LABEL_MIDDLE_ALIGN)
			{
				v3.scale((float)((double)(intervals / 2f)));
				v2.add(v3);
				Vec3f.clinit();
				v3 = new Vec3f(endVector);
				v3.normalize();
				if (b)
				{
					v3.scale(-1f);
				}
				v3.scale(vLegendOffset);
				v2.add(v3);
				// Reserves room for the label so later items start beyond it.
				vLegendOffset = (float)(vLegendOffset + labelHeight);
			}
			else
			{
				// Otherwise the label goes at the end of the axis, and the horizontal offset grows
				// to at least half the label's drawn width.
				if (c.glGetTextWidth(String.instancehelper_substring(String.instancehelper_trim(label), 0, Math.min(labelStyle.getMaxChars(), String.instancehelper_length(String.instancehelper_trim(label))))) / 2.0 > hLegendOffset)
				{
					hLegendOffset = (float)((float)c.glGetTextWidth(String.instancehelper_substring(String.instancehelper_trim(label), 0, Math.min(labelStyle.getMaxChars(), String.instancehelper_length(String.instancehelper_trim(label))))) / 2f);
				}
				// The vertical offset is reset to half a value line plus the label height, not
				// added to.
				vLegendOffset = (float)((float)(valueHeight / 2f) + labelHeight);
				v3.scale((float)intervals);
				v2.add(v3);
				Vec3f.clinit();
				v3 = new Vec3f(incrementVector);
				v3.normalize();
				v3.scale((float)(valueHeight / 2f));
				// The end label is also moved one unit back along z.
				v3.z += -1f;
				v2.add(v3);
			}
			c.glColor(labelStyle.getColor());
			// Major justify BEGIN and END override the alignment chosen from labelPosition.
			if (String.instancehelper_equals(str1, "BEGIN"))
			{
				c.glTextAlign(0, 2);
			}
			else if (String.instancehelper_equals(str1, "END"))
			{
				c.glTextAlign(2, 2);
			}
			else if (labelPosition == LABEL_MIDDLE_ALIGN)
			{
				c.glTextAlign(1, 0);
			}
			else
			{
				c.glTextAlign(1, 3);
			}
			// The label is trimmed and cut to labelStyle's maximum character count before drawing;
			// e.g. "Sales Total" with a maximum of 5 prints "Sales".
			c.gl2DText(String.instancehelper_substring(String.instancehelper_trim(label), 0, Math.min(labelStyle.getMaxChars(), String.instancehelper_length(String.instancehelper_trim(label)))), (double)v2.x, (double)v2.y, (double)v2.z);
		}
	}

	public virtual void setStyles(TextStyle ts1, TextStyle ts2)
	{
		// The first argument styles the values and the second the label; both are stored by
		// reference.
		valueStyle = ts1;
		labelStyle = ts2;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void addLegend(Channel c, bool b)
	{
		// The base legend runs first. The label font must be selected before its height is
		// measured, and labelHeight must be set before addLabel, which adds it to vLegendOffset.
		base.addLegend(c, b);
		c.glSelect2DFont(labelStyle.createFont());
		labelHeight = (float)c.glGetTextHeight();
		// Passing true reverses endVector when a middle label is placed.
		addLabel(c, origin, labelStyle.getMajorJustify(), labelStyle.getMinorJustify(), true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public AxisLegend(Mapper m) : base(m)
	{
		lastGridLineVisible = true;
		threeDAxis = false;
		xSize = 1.0;
		ySize = 1.0;
		zSize = 1.0;
		// incrementVector is a copy because scaleIncrementVector changes it in place; endVector
		// refers to the shared default.
		incrementVector = new Vec3f(incrementVectorDefault);
		endVector = endVectorDefault;
		labelStyle = new TextStyle();
		// Labels are centred along the axis by default.
		labelPosition = LABEL_MIDDLE_ALIGN;
		oneRow = false;
		rotAngle = 0;
	}

	static AxisLegend()
	{
		Legend.xx();
		Vec3f.clinit();
		// By default ticks step along x and the axis extends along z.
		incrementVectorDefault = new Vec3f(Vec3f.xUnit);
		Vec3f.clinit();
		endVectorDefault = new Vec3f(Vec3f.zUnit);
		colorDefault = Color.black;
	}

	public virtual void setLabelStyles(TextStyle ts)
	{
		labelStyle = ts;
	}

	public virtual TextStyle getLabelStyles()
	{
		return labelStyle;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected internal override void addValues(Channel c, Vec3f v, string str1, string str2)
	{
		int maxChars = valueStyle.getMaxChars();
		c.glSelect2DFont(valueStyle.createFont());
		c.glColor(valueStyle.getColor());
		float maxLength;
		int step;
		int stagger;
		// CENTER lays the values out horizontally; any other justify value lays them out
		// vertically.
		if (String.instancehelper_equals(str1, "CENTER"))
		{
			AxisLegend axisLegend = this;
			Channel c2 = c;
			int continuous;
			if (this.continuous)
			{
				continuous = 0;
			}
			else
			{
				continuous = 1;
			}
			maxLength = axisLegend.findMaxValueLength(c2, continuous != 0);
			if (oneRow)
			{
				// One row: every step-th tick is labelled, where step is how many tick spacings
				// the widest value covers; e.g. widest 25 and spacing 10 give step 3.
				step = ByteCodeHelper.d2i(Math.ceil(Math.ceil(maxLength) / (double)incrementVector.x));
				vLegendOffset = (float)(vLegendOffset + (tickSize + c.glGetTextHeight()));
				stagger = 0;
			}
			else if (maxLength > incrementVector.x)
			{
				// Too wide for one tick: values are staggered over two rows, which doubles the
				// room, so step is ceil(width / (2 × spacing)); e.g. 25 and 10 give step 2, and
				// two text lines are reserved.
				step = ByteCodeHelper.d2i(Math.ceil(Math.ceil((double)maxLength) / (double)(2f * incrementVector.x)));
				vLegendOffset = (float)(vLegendOffset + (tickSize + 2.0 * c.glGetTextHeight()));
				stagger = 1;
			}
			else
			{
				// Values fit, so every tick is labelled on one row.
				step = 1;
				vLegendOffset = (float)(vLegendOffset + (tickSize + c.glGetTextHeight()));
				stagger = 0;
			}
		}
		else
		{
			// Vertical layout: the column width is added to the horizontal offset. When a value
			// line is taller than the tick spacing, only every step-th value is shown; e.g.
			// valueHeight 12 and spacing 5 give step 3.
			maxLength = (float)findMaxValueLength(c, false);
			hLegendOffset += (float)maxLength;
			if (valueHeight > incrementVector.y)
			{
				step = ByteCodeHelper.d2i(Math.ceil((double)(float)(double)(valueHeight / incrementVector.y)));
				stagger = 1;
			}
			else
			{
				step = 1;
				stagger = 0;
			}
		}
		for (int i = 0; i < values.Length; i++)
		{
			Vec3f v2 = new Vec3f(v);
			Vec3f.clinit();
			Vec3f v3 = new Vec3f(incrementVector);
			// For continuous data the mapped value is a distance along the unit direction;
			// otherwise it is a multiple of the full increment vector.
			if (continuous)
			{
				v3.normalize();
			}
			v3.scale((float)xw.getMappedValue(values[i]));
			v2.add(v3);
			int index;
			if (String.instancehelper_equals(str1, "LEFT"))
			{
				if (continuous)
				{
					// Tick index comes from the y position, rounded for continuous data and
					// truncated after a half-unit shift otherwise; e.g. y 20.5 with spacing 10
					// gives 2 either way.
					index = ByteCodeHelper.d2i((double)(float)(double)(v2.y / incrementVector.y) + 0.5);
				}
				else
				{
					index = ByteCodeHelper.d2i(((double)v2.y - 0.5) / (double)incrementVector.y);
				}
				if (stagger != 0)
				{
					int dividend = index;
					int divisor = step;
					int remainder;
					// A step of -1 counts as dividing evenly; with staggering on, values whose
					// index is not a multiple of step are skipped.
					if (step == -1)
					{
						remainder = 0;
					}
					else
					{
						remainder = dividend % divisor;
					}
					if (remainder != 0)
					{
						continue;
					}
				}
				// LEFT prints only the value text, without a tick mark.
				c.glTextAlign(0, 2);
				c.gl2DText(String.instancehelper_trim(formattedValues[i]), (double)v2.x, (double)v2.y, (double)v2.z);
			}
			else if (String.instancehelper_equals(str1, "RIGHT"))
			{
				if (continuous)
				{
					index = ByteCodeHelper.d2i((double)(float)(double)(v2.y / incrementVector.y) + 0.5);
				}
				else
				{
					index = ByteCodeHelper.d2i(((double)v2.y - 0.5) / (double)incrementVector.y);
				}
				if (stagger != 0)
				{
					int dividend = index;
					int divisor = step;
					int remainder;
					if (step == -1)
					{
						remainder = 0;
					}
					else
					{
						remainder = dividend % divisor;
					}
					if (remainder != 0)
					{
						continue;
					}
				}
				// RIGHT draws a tick extending tickSize to the left of the point and right-aligns
				// the text 1.5 tick sizes to its left.
				c.glBegin(1);
				c.glVertex((double)(float)((double)v2.x - (double)tickSize), (double)v2.y, (double)v2.z);
				c.glVertex((double)v2.x, (double)v2.y, (double)v2.z);
				c.glEnd();
				c.glTextAlign(2, 1);
				c.gl2DText(String.instancehelper_trim(formattedValues[i]), (double)v2.x - 1.5 * (double)tickSize, (double)v2.y, (double)v2.z);
			}
			else
			{
				int tickIndex;
				if (continuous)
				{
					// Horizontal layout counts ticks from the axis start v, not from the absolute
					// x position.
					tickIndex = ByteCodeHelper.d2i((double)(float)((v2.x - v.x) / incrementVector.x) + 0.5);
				}
				else
				{
					tickIndex = ByteCodeHelper.d2i(((double)(v2.x - v.x) - 0.5) / (double)incrementVector.x);
				}
				int dividend = tickIndex;
				int divisor = step;
				int remainder;
				if (step == -1)
				{
					remainder = 0;
				}
				else
				{
					remainder = dividend % divisor;
				}
				// This step filter applies whether or not staggering is on.
				if (remainder == 0)
				{
					bool firstRow;
					if (stagger == 0)
					{
						firstRow = true;
					}
					else
					{
						// Staggered rows alternate by tick group; e.g. with step 2, tick indices 0
						// and 4 go on the first row and 2 on the second, lowered by one value
						// height.
						int quotient;
						if (step == -1)
						{
							quotient = -tickIndex;
						}
						else
						{
							quotient = tickIndex / step;
						}
						int parity = quotient % 2;
						firstRow = parity == 0;
					}
					// Each shown value gets a tick running down by tickSize from the axis.
					c.glBegin(1);
					c.glVertex((double)v2.x, (double)v2.y, (double)v2.z);
					c.glVertex((double)v2.x, (double)(float)((double)v2.y - (double)tickSize), (double)v2.z);
					c.glEnd();
					if (firstRow)
					{
						v2.y = (float)(v2.y - tickSize);
					}
					else
					{
						v2.y -= (float)((double)tickSize + (double)valueHeight);
					}
					c.glTextAlign(1, 0);
					// Continuous values print in full; category values longer than maxChars are
					// cut at Legend.ClippingIndex, or at maxChars when that returns 0.
					if (continuous)
					{
						c.gl2DText(String.instancehelper_trim(formattedValues[i]), (double)v2.x, (double)v2.y, (double)v2.z);
						continue;
					}
					string text = String.instancehelper_trim(formattedValues[i]);
					if (String.instancehelper_length(text) > maxChars)
					{
						int clipIndex = Legend.ClippingIndex(text, maxChars);
						if (clipIndex != 0)
						{
							text = String.instancehelper_substring(text, 0, clipIndex);
						}
						else
						{
							text = String.instancehelper_substring(text, 0, maxChars);
						}
					}
					c.gl2DText(text, (double)v2.x, (double)v2.y, (double)v2.z);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void setColors(Color c1, Color c2)
	{
		// The first color is for the values and the second for the label.
		valueStyle.setColor(c1);
		labelStyle.setColor(c2);
	}

	public virtual void setIntervals(int i)
	{
		// Sets the interval count that addLabel uses to find the middle or end of the axis.
		intervals = i;
	}

	public virtual void setLabel(string str)
	{
		label = str;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void scaleIncrementVector(float f)
	{
		// Keeps the direction and sets the length to f; e.g. (3,4,0) with f 10 becomes (6,8,0).
		incrementVector.normalize();
		incrementVector.scale(f);
	}

	/// <summary>
	/// Takes an untyped argument and casts it to Mapper, so any other type fails at the cast.
	/// </summary>
	[HideFromJava]
	[NameSig("<init>", "(Lcom.garretra.graphics.util.visualize.Mapper;)V")]
	public AxisLegend(object a) : this((Mapper)a)
	{
	}
}
