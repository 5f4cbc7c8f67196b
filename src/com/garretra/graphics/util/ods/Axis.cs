/*
 * Implements ISASAxis as a store of axis settings. It keeps a role taken from the constructor
 * string, a reverse flag, tick counts, minimum and maximum, and Line and Text parts created once
 * in the constructor. Setters that store a value return true; the others store nothing and return
 * false. Getters for stored parts return the same objects each time, so callers can edit them in
 * place. Several other getters build a new object on every call, and the axis keeps no reference
 * to it.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using com.garretra.graphics.util.ods;
using com.garretra.graphics.util.ods.collections;
using java.beans;

namespace com.garretra.graphics.util.ods
{
	[Implements(new string[]
	{
		"com.garretra.graphics.util.ods.ISASAxis"
	})]
	public class Axis : java.lang.Object, ISASAxis
	{
		// Holds the result of Lookup.binarylookup on the constructor string against
		// ISASChartData's subrole table; GetRole names only the values 0 and 5.
		protected internal int subrole;

		protected internal bool reverseAxis;

		protected internal short MajorTickCount;

		protected internal short MinorTickCount;

		protected internal double Minimum;

		protected internal double Maximum;

		protected internal Line line;

		protected internal Line majorTick;

		protected internal Line minorTick;

		protected internal Text label;

		protected internal Text majorTickValues;

		protected internal Text groupValues;

		protected internal Text groupLabel;

		// Values other than 0 and 5 give an empty string.
		public virtual string GetRole()
		{
			string result;
			switch (this.subrole)
			{
			case 0:
				result = "Category";
				break;
			case 5:
				result = "Response";
				break;
			default:
				result = "";
				break;
			}
			return result;
		}

		public virtual ISASText GetValues()
		{
			return this.majorTickValues;
		}

		public virtual bool SetReverseAxis(bool b)
		{
			this.reverseAxis = b;
			return true;
		}

		public virtual ISASText GetGroupValues()
		{
			return this.groupValues;
		}

		public virtual bool AutoFillReferenceLines()
		{
			return false;
		}

		public virtual bool SetTicksBeginAtZero(bool b)
		{
			return false;
		}

		public virtual bool SetLogarithmicBase(double d)
		{
			return false;
		}

		public virtual bool SetMajorTickCount(short s)
		{
			this.MajorTickCount = s;
			return true;
		}

		// Returns a fresh Text on each call whatever i is, so changes to it are not kept by the
		// axis.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASText GetValue(int i)
		{
			return new Text();
		}

		public virtual bool SetMinimum(double d)
		{
			this.Minimum = d;
			return true;
		}

		public virtual ISASLine GetLine()
		{
			return this.line;
		}

		// Also new on each call, unlike GetLine, which returns the stored line.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASLine GetGrid()
		{
			return new Line();
		}

		// Returns majorTickValues, the same object GetValues returns.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASText GetMajorTickLabels()
		{
			return this.GetValues();
		}

		public virtual bool SetVisible(bool b)
		{
			return false;
		}

		public virtual bool SetBracketGroupValues(bool b)
		{
			return false;
		}

		public virtual ISASText GetGroupLabel()
		{
			return this.groupLabel;
		}

		public virtual bool SetAxisScale(string str)
		{
			return false;
		}

		public virtual bool SetGridPosition(string str)
		{
			return false;
		}

		public virtual bool LabelOrientation(string str)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Axis(string str)
		{
			this.subrole = Lookup.binarylookup(str, ISASChartData.__Fields.SubroleTable, -1, true);
			this.reverseAxis = false;
			this.MinorTickCount = 0;
			this.MajorTickCount = 0;
			// The axis starts with range 0 to 1 and no ticks.
			this.Minimum = 0f;
			this.Maximum = 1f;
			this.line = new Line();
			this.majorTick = new Line();
			this.minorTick = new Line();
			this.label = new Text();
			this.majorTickValues = new Text();
			this.groupValues = new Text();
			this.groupLabel = new Text();
		}

		public virtual bool GetReverseAxis()
		{
			return this.reverseAxis;
		}

		public virtual bool SetAllLines(ISASLine isasl)
		{
			return false;
		}

		public virtual ISASLine GetMajorTick()
		{
			return this.majorTick;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASUnit GetAxisMargin()
		{
			return new Unit();
		}

		public virtual ISASText GetLabel()
		{
			return this.label;
		}

		public virtual bool SetMaximum(double d)
		{
			this.Maximum = d;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASUnit GetGroupSpacing()
		{
			return new Unit();
		}

		public virtual bool SetAutoFillReferenceLines()
		{
			return false;
		}

		public virtual ISASLine GetMinorTick()
		{
			return this.minorTick;
		}

		public virtual bool SetMinorTickCount(short s)
		{
			this.MinorTickCount = s;
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASText GetGroupValue(int i)
		{
			return new Text();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASReferenceLine NewReferenceLine(int i, string str)
		{
			return new ReferenceLine();
		}

		public virtual bool SetLogarithmicPowerVisible(bool b)
		{
			return false;
		}
	}
}
