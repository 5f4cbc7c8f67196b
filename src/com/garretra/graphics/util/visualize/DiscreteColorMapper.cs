/*
 * Turns string category values into colors. An internal DiscreteMapper numbers each distinct value
 * 0, 1, 2, … in the order it is first added, and getMappedRGBColor picks a palette entry by that
 * number modulo the palette size. The palette is either a Vector the caller supplies or a list
 * built for a named scheme. It is built lazily: setColorScheme only records the scheme and clears
 * colorsMade, and the next getMappedColors or getMappedRGBColor call runs makeColors to fill
 * mappedColors and ncolors. Labels, interval counts and mapped numbers are passed straight through
 * to the DiscreteMapper.
 */
using System;
using global::java.lang;

namespace com.garretra.graphics.util.visualize
{
	internal class DiscreteColorMapper : ColorMapper
	{
		/// <summary>
		/// Numbers each distinct added value from 0 in steps of 1, as both constructors set it up;
		/// a value's number is its palette index before wrapping.
		/// </summary>
		protected internal global::com.garretra.graphics.util.visualize.Mapper dMapper;

		/// <summary>
		/// Palette read by getMappedRGBColor. For user-supplied colors this is the caller's Vector
		/// itself, not a copy, so later changes by the caller show up here while ncolors keeps the
		/// size taken at assignment.
		/// </summary>
		private global::java.util.Vector mappedColors;

		/// <summary>
		/// True once mappedColors and ncolors match colorScheme; setColorScheme clears it so the
		/// palette is rebuilt on the next color request.
		/// </summary>
		private bool colorsMade;

		/// <summary>
		/// Current scheme constant; USER_SUPPLIED_COLORS marks a palette that came from the caller.
		/// </summary>
		private int colorScheme;

		/// <summary>
		/// Modulus for palette indexes, set together with mappedColors. It must not exceed the
		/// palette's size, or elementAt is asked for a missing slot, and zero makes the modulo
		/// throw.
		/// </summary>
		private int ncolors;

		/// <summary>
		/// Labels come from the DiscreteMapper's Hashtable keys, so their order need not be the
		/// order in which values were added.
		/// </summary>
		protected internal override global::System.String[] getValueLabels() 
		{
			return dMapper.getValueLabels();
		}

		protected internal override int getIntervalCount() 
		{
			return dMapper.getIntervalCount();
		}

		/// <summary>
		/// Builds a fresh Vector on every call, so no two callers share a palette. Scheme values
		/// with no case of their own fall to the 24-color default list. The named schemes return 16
		/// colors each, except FINANCE with 20 and JAVA with 11.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Protected | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		protected internal static global::java.util.Vector getMappedColors(int scheme) 
		{
			global::java.util.Vector colors = new global::java.util.Vector();
			switch (scheme)
			{
			default:
				colors.addElement(new global::java.awt.Color(0f, 0f, 0.7f));
				colors.addElement(new global::java.awt.Color(0.98f, 0.98f, 0f));
				colors.addElement(new global::java.awt.Color(0.98f, 0f, 0f));
				colors.addElement(new global::java.awt.Color(0.302f, 0.992f, 0.267f));
				colors.addElement(new global::java.awt.Color(0.663f, 0.2f, 0.761f));
				colors.addElement(new global::java.awt.Color(0.953f, 0.782f, 0.782f));
				colors.addElement(new global::java.awt.Color(0.98f, 0.002f, 0.5f));
				colors.addElement(new global::java.awt.Color(0.992f, 0.71f, 0.263f));
				colors.addElement(new global::java.awt.Color(0.094f, 0.459f, 0.212f));
				colors.addElement(new global::java.awt.Color(0.977f, 1f, 0.722f));
				colors.addElement(new global::java.awt.Color(0.463f, 0f, 0.463f));
				colors.addElement(new global::java.awt.Color(0.678f, 0.712f, 0.998f));
				colors.addElement(new global::java.awt.Color(0.998f, 0.533f, 0.333f));
				colors.addElement(new global::java.awt.Color(0.004f, 0.659f, 0.061f));
				colors.addElement(new global::java.awt.Color(0.934f, 0.587f, 0.992f));
				colors.addElement(new global::java.awt.Color(0.49f, 0f, 0.25f));
				colors.addElement(new global::java.awt.Color(0.659f, 0.996f, 0.659f));
				colors.addElement(new global::java.awt.Color(0.014f, 0.014f, 0.431f));
				colors.addElement(new global::java.awt.Color(0.843f, 0.377f, 0.031f));
				colors.addElement(new global::java.awt.Color(0.263f, 0.863f, 0.988f));
				colors.addElement(new global::java.awt.Color(0.992f, 0.71f, 0.263f));
				colors.addElement(new global::java.awt.Color(0.992f, 0.882f, 0.882f));
				colors.addElement(new global::java.awt.Color(0.996f, 0.847f, 0.004f));
				colors.addElement(new global::java.awt.Color(0.961f, 0.851f, 0.722f));
				break;
			case DiscreteColorLegendStyle.INTERNATIONAL_COLOR_SCHEME:
				// java.awt.Color(int) takes the low 24 bits as RGB and sets alpha to 255.
				colors.addElement(new global::java.awt.Color(-15493510));
				colors.addElement(new global::java.awt.Color(-12487248));
				colors.addElement(new global::java.awt.Color(-6997));
				colors.addElement(new global::java.awt.Color(-35984));
				colors.addElement(new global::java.awt.Color(-14661770));
				colors.addElement(new global::java.awt.Color(-2254037));
				colors.addElement(new global::java.awt.Color(-1683893));
				colors.addElement(new global::java.awt.Color(-5921371));
				colors.addElement(new global::java.awt.Color(-9090267));
				colors.addElement(new global::java.awt.Color(-2737604));
				colors.addElement(new global::java.awt.Color(-9925418));
				colors.addElement(new global::java.awt.Color(-1052689));
				colors.addElement(new global::java.awt.Color(-12303292));
				colors.addElement(new global::java.awt.Color(-4641748));
				colors.addElement(new global::java.awt.Color(-16744448));
				colors.addElement(new global::java.awt.Color(-139949));
				break;
			case DiscreteColorLegendStyle.BEACH_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-32125));
				colors.addElement(new global::java.awt.Color(-16728657));
				colors.addElement(new global::java.awt.Color(-5404319));
				colors.addElement(new global::java.awt.Color(-3341463));
				colors.addElement(new global::java.awt.Color(-16739437));
				colors.addElement(new global::java.awt.Color(-1052689));
				colors.addElement(new global::java.awt.Color(-10783091));
				colors.addElement(new global::java.awt.Color(-16711681));
				colors.addElement(new global::java.awt.Color(-1281125));
				colors.addElement(new global::java.awt.Color(-13412992));
				colors.addElement(new global::java.awt.Color(-19387));
				colors.addElement(new global::java.awt.Color(-6908266));
				colors.addElement(new global::java.awt.Color(-16744320));
				colors.addElement(new global::java.awt.Color(-19276));
				colors.addElement(new global::java.awt.Color(-13733041));
				colors.addElement(new global::java.awt.Color(-23808));
				break;
			case DiscreteColorLegendStyle.PRIMARY_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-65536));
				colors.addElement(new global::java.awt.Color(-11447809));
				colors.addElement(new global::java.awt.Color(-4882616));
				colors.addElement(new global::java.awt.Color(-10236061));
				colors.addElement(new global::java.awt.Color(-16776961));
				colors.addElement(new global::java.awt.Color(-6908266));
				colors.addElement(new global::java.awt.Color(-6422627));
				colors.addElement(new global::java.awt.Color(-33411));
				colors.addElement(new global::java.awt.Color(-8816129));
				colors.addElement(new global::java.awt.Color(-16777216));
				colors.addElement(new global::java.awt.Color(-256));
				colors.addElement(new global::java.awt.Color(-3407925));
				colors.addElement(new global::java.awt.Color(-2228224));
				colors.addElement(new global::java.awt.Color(-5460737));
				colors.addElement(new global::java.awt.Color(-16749056));
				colors.addElement(new global::java.awt.Color(-19276));
				break;
			case DiscreteColorLegendStyle.FALL_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-3195648));
				colors.addElement(new global::java.awt.Color(-8355840));
				colors.addElement(new global::java.awt.Color(-4408693));
				colors.addElement(new global::java.awt.Color(-13876447));
				colors.addElement(new global::java.awt.Color(-7424));
				colors.addElement(new global::java.awt.Color(-11488172));
				colors.addElement(new global::java.awt.Color(-5888977));
				colors.addElement(new global::java.awt.Color(-9862244));
				colors.addElement(new global::java.awt.Color(-16752896));
				colors.addElement(new global::java.awt.Color(-4098816));
				colors.addElement(new global::java.awt.Color(-11508090));
				colors.addElement(new global::java.awt.Color(-2105129));
				colors.addElement(new global::java.awt.Color(-10000793));
				colors.addElement(new global::java.awt.Color(-3418648));
				colors.addElement(new global::java.awt.Color(-3727305));
				colors.addElement(new global::java.awt.Color(-12544));
				break;
			case DiscreteColorLegendStyle.INDUSTRY_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-2434342));
				colors.addElement(new global::java.awt.Color(-12347447));
				colors.addElement(new global::java.awt.Color(-2899594));
				colors.addElement(new global::java.awt.Color(-14530427));
				colors.addElement(new global::java.awt.Color(-8355840));
				colors.addElement(new global::java.awt.Color(-5871309));
				colors.addElement(new global::java.awt.Color(-8073851));
				colors.addElement(new global::java.awt.Color(-7846645));
				colors.addElement(new global::java.awt.Color(-14188123));
				colors.addElement(new global::java.awt.Color(-1266496));
				colors.addElement(new global::java.awt.Color(-13934495));
				colors.addElement(new global::java.awt.Color(-798578));
				colors.addElement(new global::java.awt.Color(-4174729));
				colors.addElement(new global::java.awt.Color(-11365888));
				colors.addElement(new global::java.awt.Color(-12500671));
				colors.addElement(new global::java.awt.Color(-12544));
				break;
			case DiscreteColorLegendStyle.SOUTHWEST_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-13210516));
				colors.addElement(new global::java.awt.Color(-2723981));
				colors.addElement(new global::java.awt.Color(-7594674));
				colors.addElement(new global::java.awt.Color(-5061232));
				colors.addElement(new global::java.awt.Color(-2730410));
				colors.addElement(new global::java.awt.Color(-8497617));
				colors.addElement(new global::java.awt.Color(-7558281));
				colors.addElement(new global::java.awt.Color(-14392991));
				colors.addElement(new global::java.awt.Color(-2713963));
				colors.addElement(new global::java.awt.Color(-2179440));
				colors.addElement(new global::java.awt.Color(-7380682));
				colors.addElement(new global::java.awt.Color(-6832778));
				colors.addElement(new global::java.awt.Color(-9921637));
				colors.addElement(new global::java.awt.Color(-1986641));
				colors.addElement(new global::java.awt.Color(-13480429));
				colors.addElement(new global::java.awt.Color(-8214103));
				break;
			case DiscreteColorLegendStyle.SPRING_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-5896065));
				colors.addElement(new global::java.awt.Color(-10494077));
				colors.addElement(new global::java.awt.Color(-861543));
				colors.addElement(new global::java.awt.Color(-12231015));
				colors.addElement(new global::java.awt.Color(-256));
				colors.addElement(new global::java.awt.Color(-13313));
				colors.addElement(new global::java.awt.Color(-12030936));
				colors.addElement(new global::java.awt.Color(-1056769));
				colors.addElement(new global::java.awt.Color(-1245125));
				colors.addElement(new global::java.awt.Color(-5779457));
				colors.addElement(new global::java.awt.Color(-2859008));
				colors.addElement(new global::java.awt.Color(-49));
				colors.addElement(new global::java.awt.Color(-38504));
				colors.addElement(new global::java.awt.Color(-14408193));
				colors.addElement(new global::java.awt.Color(-5378636));
				colors.addElement(new global::java.awt.Color(-2059777));
				break;
			case DiscreteColorLegendStyle.COMMERCE_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-14201675));
				colors.addElement(new global::java.awt.Color(-601600));
				colors.addElement(new global::java.awt.Color(-3727305));
				colors.addElement(new global::java.awt.Color(-13857247));
				colors.addElement(new global::java.awt.Color(-3446));
				colors.addElement(new global::java.awt.Color(-10323027));
				colors.addElement(new global::java.awt.Color(-1281125));
				colors.addElement(new global::java.awt.Color(-7680622));
				colors.addElement(new global::java.awt.Color(-3515267));
				colors.addElement(new global::java.awt.Color(-344765));
				colors.addElement(new global::java.awt.Color(-10830514));
				colors.addElement(new global::java.awt.Color(-4723457));
				colors.addElement(new global::java.awt.Color(-16453528));
				colors.addElement(new global::java.awt.Color(-6504476));
				colors.addElement(new global::java.awt.Color(-36096));
				colors.addElement(new global::java.awt.Color(-19754));
				break;
			case DiscreteColorLegendStyle.FINANCE_COLOR_SCHEME:
				colors.addElement(new global::java.awt.Color(-15778157));
				colors.addElement(new global::java.awt.Color(-256));
				colors.addElement(new global::java.awt.Color(-1214801));
				colors.addElement(new global::java.awt.Color(-2996356));
				colors.addElement(new global::java.awt.Color(-15313369));
				colors.addElement(new global::java.awt.Color(-7552));
				colors.addElement(new global::java.awt.Color(-6866431));
				colors.addElement(new global::java.awt.Color(-12738448));
				colors.addElement(new global::java.awt.Color(-7402828));
				colors.addElement(new global::java.awt.Color(-10418896));
				colors.addElement(new global::java.awt.Color(-277144));
				colors.addElement(new global::java.awt.Color(-3092272));
				colors.addElement(new global::java.awt.Color(-16294297));
				colors.addElement(new global::java.awt.Color(-2252466));
				colors.addElement(new global::java.awt.Color(-4842407));
				colors.addElement(new global::java.awt.Color(-11565691));
				colors.addElement(new global::java.awt.Color(-16760752));
				colors.addElement(new global::java.awt.Color(-8278635));
				colors.addElement(new global::java.awt.Color(-3747919));
				colors.addElement(new global::java.awt.Color(-2576460));
				break;
			case DiscreteColorLegendStyle.JAVA_COLOR_SCHEME:
				// Adds the shared java.awt.Color constants rather than new instances.
				colors.addElement(global::java.awt.Color.blue);
				colors.addElement(global::java.awt.Color.yellow);
				colors.addElement(global::java.awt.Color.red);
				colors.addElement(global::java.awt.Color.gray);
				colors.addElement(global::java.awt.Color.magenta);
				colors.addElement(global::java.awt.Color.green);
				colors.addElement(global::java.awt.Color.lightGray);
				colors.addElement(global::java.awt.Color.cyan);
				colors.addElement(global::java.awt.Color.orange);
				colors.addElement(global::java.awt.Color.darkGray);
				colors.addElement(global::java.awt.Color.pink);
				break;
			// Both get an empty Vector: user colors come from the caller, and random ones are
			// generated in makeColors, which never calls this method for either scheme.
			case DiscreteColorLegendStyle.USER_SUPPLIED_COLORS:
			case DiscreteColorLegendStyle.RANDOM_COLOR_SCHEME:
				break;
			}
			return colors;
		}

		/// <summary>
		/// Starts with no values and the COMMERCE scheme. mappedColors stays null and ncolors stays
		/// 0 until makeColors first runs.
		/// </summary>
		protected internal DiscreteColorMapper() 
		{
			dMapper = new global::com.garretra.graphics.util.visualize.DiscreteMapper(0f, 1f);
			colorScheme = DiscreteColorLegendStyle.COMMERCE_COLOR_SCHEME;
			colorsMade = false;
		}

		/// <summary>
		/// Builds the palette for the current scheme if needed, then returns the live palette
		/// Vector, not a copy.
		/// </summary>
		protected internal virtual global::java.util.Vector getMappedColors() 
		{
			if (!colorsMade)
			{
				makeColors();
			}
			return mappedColors;
		}

		/// <summary>
		/// Only records the scheme. Clearing colorsMade defers the rebuild to the next color
		/// request, so repeated calls cost nothing. Passing USER_SUPPLIED_COLORS keeps whatever
		/// palette is currently held.
		/// </summary>
		protected internal virtual void setColorScheme(int scheme) 
		{
			colorScheme = scheme;
			colorsMade = false;
		}

		/// <summary>
		/// Adopts the caller's Vector as the palette and marks it built, so makeColors does not
		/// replace it unless setColorScheme is called later. A null Vector fails at size().
		/// </summary>
		protected internal DiscreteColorMapper(global::java.util.Vector colors) 
		{
			dMapper = new global::com.garretra.graphics.util.visualize.DiscreteMapper(0f, 1f);
			mappedColors = colors;
			ncolors = mappedColors.size();
			colorScheme = DiscreteColorLegendStyle.USER_SUPPLIED_COLORS;
			colorsMade = true;
		}

		/// <summary>
		/// The DiscreteMapper ignores duplicates, so a value keeps the palette slot it first
		/// received.
		/// </summary>
		protected internal override void addValue(string value) 
		{
			dMapper.addValue(value);
		}

		/// <summary>
		/// Sets colorsMade before filling the palette, so it is marked built whichever branch runs.
		/// Each named scheme takes its list from the static getMappedColors and sets ncolors to a
		/// per-scheme constant.
		/// </summary>
		private void makeColors() 
		{
			colorsMade = true;
			switch (colorScheme)
			{
			// Leaves the caller's palette and ncolors untouched.
			case DiscreteColorLegendStyle.USER_SUPPLIED_COLORS:
				break;
			case DiscreteColorLegendStyle.BEACH_COLOR_SCHEME:
			case DiscreteColorLegendStyle.COMMERCE_COLOR_SCHEME:
			case DiscreteColorLegendStyle.FALL_COLOR_SCHEME:
			case DiscreteColorLegendStyle.INDUSTRY_COLOR_SCHEME:
			case DiscreteColorLegendStyle.INTERNATIONAL_COLOR_SCHEME:
			case DiscreteColorLegendStyle.PRIMARY_COLOR_SCHEME:
			case DiscreteColorLegendStyle.SOUTHWEST_COLOR_SCHEME:
			case DiscreteColorLegendStyle.SPRING_COLOR_SCHEME:
				mappedColors = getMappedColors(colorScheme);
				// 16 matches the list length each of these schemes returns.
				ncolors = 16;
				break;
			case DiscreteColorLegendStyle.FINANCE_COLOR_SCHEME:
				mappedColors = getMappedColors(colorScheme);
				ncolors = 20;
				break;
			case DiscreteColorLegendStyle.JAVA_COLOR_SCHEME:
				mappedColors = getMappedColors(colorScheme);
				ncolors = 10;
				break;
			case DiscreteColorLegendStyle.RANDOM_COLOR_SCHEME:
			{
				// One random color per value added so far. Values added after this rebuild wrap by
				// modulo onto these colors, and with no values yet ncolors becomes 0.
				int count = dMapper.getIntervalCount();
				mappedColors = new global::java.util.Vector();
				ncolors = count;
				// Unseeded, so each rebuild gives different colors.
				global::java.util.Random random = new global::java.util.Random();
				for (int i = 0; i < count; i++)
				{
					// Math.abs leaves Integer.MIN_VALUE negative, but that value is a multiple of
					// 256, so its remainder is 0. Each channel therefore stays within 0–255, the
					// range the Color(int, int, int) constructor accepts.
					int r = global::java.lang.Math.abs(random.nextInt()) % 256;
					int g = global::java.lang.Math.abs(random.nextInt()) % 256;
					int b = global::java.lang.Math.abs(random.nextInt()) % 256;
					mappedColors.addElement(new global::java.awt.Color(r, g, b));
				}
				break;
			}
			// Any scheme constant not listed above gets the 24-color default list, and 24 matches
			// that list's length.
			default:
				mappedColors = getMappedColors(colorScheme);
				ncolors = 24;
				break;
			}
		}

		/// <summary>
		/// Returns the value's ordinal as a float, for example 2.0 for the third distinct value
		/// added.
		/// </summary>
		protected internal override float getMappedValue(string value) 
		{
			return dMapper.getMappedValue(value);
		}

		protected internal virtual int getColorScheme() 
		{
			return colorScheme;
		}

		/// <summary>
		/// Same effect as the Vector constructor: it takes the caller's Vector by reference, sizes
		/// ncolors from it now, and switches to USER_SUPPLIED_COLORS so that a later makeColors
		/// keeps it.
		/// </summary>
		protected internal void setMappedColors(global::java.util.Vector colors) 
		{
			mappedColors = colors;
			ncolors = mappedColors.size();
			colorScheme = DiscreteColorLegendStyle.USER_SUPPLIED_COLORS;
			colorsMade = true;
		}

		/// <summary>
		/// Builds the palette if needed, then wraps the value's ordinal onto it. For example, under
		/// a 16-color scheme the 18th distinct value has ordinal 17, and 17 % 16 = 1 picks the
		/// second color. A value never passed to addValue has no entry in the DiscreteMapper, so
		/// the lookup fails there.
		/// </summary>
		protected internal override global::java.awt.Color getMappedRGBColor(string value) 
		{
			if (!colorsMade)
			{
				makeColors();
			}
			// The cast binds before %, so the float ordinal is truncated to an int and then
			// wrapped.
			int index = (int)dMapper.getMappedValue(value) % ncolors;
			return (global::java.awt.Color)mappedColors.elementAt(index);
		}
	}
}
