/*
 * Adapts a Pie visualization to the ods chart interface. The constructor creates the Pie in
 * internalChart, and the setters and getters below cast it back to Pie to read or change sector
 * and weight variables, legends, labels and colors. Setup binds the data's Independent and
 * Dependent roles to the pie's sector and weight variables; variable indices are one-based on the
 * Pie and zero-based on the data side. Several settings are only stored in fields, and some
 * methods report unsupported features by returning false.
 */
#region Imports

using System;

using ImplementsAttribute = IKVM.Attributes.ImplementsAttribute;
using Chart = com.garretra.graphics.util.ods.Chart;
using Integer = java.lang.Integer;

#endregion

namespace org.jfree.chart
{	
	/// <summary> Wrapper Class for com.garretra.graphics.util.visualize.Pie.</summary>
	
	[Implements(new System.String[]{"com.garretra.graphics.util.ods.ISASPieChart"})]
	public class PieChart:Chart, com.garretra.graphics.util.ods.ISASPieChart, com.garretra.graphics.util.ods.ISASChart
	{
		// Slice and value label settings hold positions found in the LabelPositions table;
		// SetSliceLabelPosition and SetLabelPosition combine both to choose the Pie's weight label
		// type.
		protected internal int sliceLabels;
		protected internal int valueLabels;
		protected internal bool JapaneseStyle;
		protected internal bool clockwise;
		// Stored by SetAcross and SetDown; nothing in this class forwards these, StartAngle or
		// HoleSize to the Pie.
		protected internal short Across;
		protected internal short Down;
		protected internal double StartAngle;
		protected internal double HoleSize;
		protected internal java.awt.Color sideColor;
		protected internal com.garretra.graphics.util.ods.Text groupLabels;
		protected internal com.garretra.graphics.util.ods.Fill fill;
		
		override protected internal bool Setup()
		{
			bool otherMode = false;
			
			// The base setup runs before the checks below, so it happens even when this method
			// returns false because the data is not ChartData or there is no Pie.
			base.Setup();
			
			if (data == null || !(data is com.garretra.graphics.util.ods.ChartData) || internalChart == null)
				return false;
			
			com.garretra.graphics.util.ods.ChartData cData = (com.garretra.graphics.util.ods.ChartData) data;
			com.garretra.graphics.util.ods.ISASData garretraData = cData.GetDataObject();
			
			// Resets both label settings on each setup, overwriting any earlier
			// SetSliceLabelPosition or SetLabelPosition choice.
			SetSliceLabelPosition("OUTSIDE");
			SetLabelPosition("HIDE");
			
			// otherMode stays false unless an Independent variable is found and the Category role
			// enables it, and it is pushed to the Pie either way, so a setup without that role
			// clears it.
			Integer indepRoleVariableIndex = (Integer) cData.GetVariableByRole("Independent", 1, true);
			if (indepRoleVariableIndex != null)
			{
				if (cData != null)
				{
					com.garretra.graphics.util.ods.ISASChartDataRole catRole = cData.GetRole("Category");
					if (catRole != null)
						otherMode = catRole.GetOtherEnabled();
				}
				
				System.String varName = garretraData.GetVariableName(indepRoleVariableIndex.intValue());
				com.garretra.graphics.util.visualize.IndependentVariable indepVar = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorVariable();
				// The Pie keeps one-based indices, so data variable 0 is stored as 1;
				// GetIndependentVariable subtracts the one again.
				indepVar.setIndex(indepRoleVariableIndex.intValue() + 1);
				indepVar.setUserLabel(GetVariableDescription(varName));
			}
			((com.garretra.graphics.util.visualize.Pie) internalChart).setOtherMode(otherMode);
			
			Integer depRoleVariableIndex = (Integer) cData.GetVariableByRole("Dependent", 1, true);
			if (depRoleVariableIndex != null)
			{
				// Goes through SetDependentVariable so the weight variable is created if needed
				// and picks up the data variable's statistic.
				SetDependentVariable(GetVariableName(depRoleVariableIndex, true), true);
			}
			
			if (garretraData != null && garretraData is com.garretra.graphics.util.ods.Data)
			{
				com.garretra.graphics.util.visualize.DiscreteColorLegendStyle dtml = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorLegendStyle();
				
				if (dtml != null)
				{
					com.garretra.graphics.util.visualize.TextStyle ts = dtml.getValueStyle();
					
					// Only widens the legend value text to fit the longest data value; a limit
					// already large enough is left alone.
					if (ts != null && ts.getMaxChars() < ((com.garretra.graphics.util.ods.Data) garretraData).GetLongestDataValue())
						ts.setMaxChars(((com.garretra.graphics.util.ods.Data) garretraData).GetLongestDataValue());
				}
			}
			return true;
		}
		override public bool ShowLegend(bool b)
		{
			// The base call runs even when there is no Pie, in which case the result is false.
			base.ShowLegend(b);
			
			if (internalChart == null)
				return false;
			
			com.garretra.graphics.util.visualize.DiscreteColorLegendStyle dtml = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorLegendStyle();
			dtml.setVisible(b);
			return true;
		}
		override public bool SetTextColor(java.awt.Color c)
		{
			textColor = c;
			
			com.garretra.graphics.util.visualize.DiscreteColorLegendStyle dtml = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorLegendStyle();
			if (dtml != null)
			{
				// Both legends get the color, each through two SetAxisTextColor calls, one per
				// flag value.
				SetAxisTextColor(dtml, c, true);
				SetAxisTextColor(dtml, c, false);
			}
			
			com.garretra.graphics.util.visualize.PolarLegendStyle pls = ((com.garretra.graphics.util.visualize.Pie) internalChart).getWeightLegendStyle();
			if (pls != null)
			{
				SetAxisTextColor(pls, c, true);
				SetAxisTextColor(pls, c, false);
			}
			
			return true;
		}
		override public void SetAxisAttributes(com.garretra.graphics.util.ods.ISASAxis axis, com.garretra.graphics.util.ods.ISASText lbl)
		{
			java.awt.Color lblColor = null;
			java.awt.Color valColor = null;
			System.String role;
			
			// A missing axis gives an empty role, which matches neither Category nor Response, so
			// both legends fall back to the label color.
			if (axis == null)
				role = "";
			else
				role = ((com.garretra.graphics.util.ods.Axis) axis).GetRole();
			
			if (lbl != null)
				lblColor = ((com.garretra.graphics.util.ods.Text) lbl).GetJavaForeColor();
			
			if (GetIndependentVariable(false) != null)
			{
				com.garretra.graphics.util.visualize.DiscreteColorLegendStyle dtml = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorLegendStyle();
				
				if (dtml != null)
				{
					if (string.Equals(role, "Category", StringComparison.OrdinalIgnoreCase))
					{
						com.garretra.graphics.util.ods.Text values = (com.garretra.graphics.util.ods.Text) axis.GetValues();
						if (values != null)
							valColor = values.GetJavaForeColor();
					}
					
					// Without a Category-specific value color, the sector legend uses the label's
					// color, which may itself be null.
					if (valColor == null)
						valColor = lblColor;
					
					SetAxisTextColor(dtml, valColor, true);
					SetAxisTextColor(dtml, valColor, false);
					// Cleared so the weight legend below does not inherit the category value color
					// and instead starts from its own Response lookup or the label color.
					valColor = null;
				}
			}
			
			if (GetDependentVariable(false) != null)
			{
				com.garretra.graphics.util.visualize.PolarLegendStyle pls = ((com.garretra.graphics.util.visualize.Pie) internalChart).getWeightLegendStyle();
				
				if (pls != null)
				{
					if (string.Equals(role, "Response", StringComparison.OrdinalIgnoreCase))
					{
						// For the Response role the weight legend takes its color from the axis
						// group values, not its ordinary values.
						com.garretra.graphics.util.ods.Text values = (com.garretra.graphics.util.ods.Text) axis.GetGroupValues();
						
						if (values != null)
							valColor = values.GetJavaForeColor();
					}
					
					if (valColor == null)
						valColor = lblColor;
					
					SetAxisTextColor(pls, valColor, true);
					SetAxisTextColor(pls, valColor, false);
				}
			}
		}
		public virtual bool AppendInvisibleSlice(System.String category)
		{
			// Unsupported here: always returns false and records nothing; AppendExplodeSlice below
			// behaves the same.
			return false;
		}
		public virtual bool AppendExplodeSlice(System.String category)
		{
			return false;
		}
		override public System.Object[] GetIndependentBoundedValues()
		{
			if (internalChart != null)
				return ((com.garretra.graphics.util.visualize.Pie) internalChart).getPickedSectorValues(false);
			
			return null;
		}
		override public System.Object GetIndependentVariableValue(bool state)
		{
			System.Object retObj;
			
			// true asks the Pie for the clicked sector through getClickedSector(true), false for
			// its value through getClickedSectorValue; GetDependentVariableValue mirrors this for
			// weights.
			if (state)
				retObj = ((com.garretra.graphics.util.visualize.Pie) internalChart).getClickedSector(true);
			else
				retObj = ((com.garretra.graphics.util.visualize.Pie) internalChart).getClickedSectorValue();
			
			return retObj;
		}
		override public System.String GetIndependentVariable(bool state)
		{
			com.garretra.graphics.util.visualize.IndependentVariable v;
			int i;
			
			if (internalChart == null)
				return null;
			
			v = (com.garretra.graphics.util.visualize.IndependentVariable) ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorVariable();
			
			if (v == null)
				return null;
			
			// An index of zero or less means no variable is bound; otherwise a stored 3 maps back
			// to data variable 2.
			if ((i = v.getIndex()) <= 0)
				return null;
			return GetVariableName(new Integer(i - 1), state);
		}
		override public bool SetIndependentVariable(System.String name, bool state)
		{
			int i;
			
			if (internalChart == null)
				return false;
			
			i = GetFullNameIndex(name, state);
			
			// A name that GetFullNameIndex cannot resolve clears the sector variable, and the
			// method still returns true.
			if (i < 0)
			{
				((com.garretra.graphics.util.visualize.Pie) internalChart).setSectorVariable(null);
			}
			else
			{
				com.garretra.graphics.util.visualize.IndependentVariable v = (com.garretra.graphics.util.visualize.IndependentVariable) ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorVariable();
				
				// Creates the sector variable when the Pie has none yet, so the index and label
				// below always have a target.
				if (v == null)
					((com.garretra.graphics.util.visualize.Pie) internalChart).setSectorVariable(v = new com.garretra.graphics.util.visualize.IndependentVariable());
				
				if (v != null)
				{
					v.setIndex(i + 1);
					v.setUserLabel(GetVariableDescription(new Integer(i)));
				}
			}
			
			return true;
		}
		override public System.String GetDependentVariable(bool state)
		{
			com.garretra.graphics.util.visualize.DependentVariable v;
			int i;
			
			if (internalChart == null)
				return null;
			
			v = ((com.garretra.graphics.util.visualize.Pie) internalChart).getWeightVariable();
			
			if (v == null)
				return null;
			
			if ((i = v.getIndex()) <= 0)
				return null;
			return GetVariableName(new Integer(i - 1), state);
		}
		override public bool SetDependentVariable(System.String name, bool state)
		{
			int i;
			
			if (internalChart == null)
				return false;
			
			i = GetFullNameIndex(name, state);
			
			if (i < 0)
			{
				((com.garretra.graphics.util.visualize.Pie) internalChart).setWeightVariable(null);
			}
			else
			{
				com.garretra.graphics.util.visualize.DependentVariable v = ((com.garretra.graphics.util.visualize.Pie) internalChart).getWeightVariable();
				
				if (v == null)
					((com.garretra.graphics.util.visualize.Pie) internalChart).setWeightVariable(v = new com.garretra.graphics.util.visualize.DependentVariable());
				
				if (v != null)
				{
					v.setIndex(i + 1);
					v.setUserLabel(GetVariableDescription(new Integer(i)));
					
					// Copies the data variable's statistic onto the weight variable just set up,
					// which SetStatistic requires to exist.
					com.garretra.graphics.util.ods.DataVariable dataVariable = (com.garretra.graphics.util.ods.DataVariable) GetVariableObject(new Integer(i));
					
					if (dataVariable != null)
						SetStatistic(dataVariable.GetStatistic());
				}
			}
			
			return true;
		}
		override public object GetDependentVariableValue(bool state)
		{
			System.Object retObj;
			
			if (state)
				retObj = ((com.garretra.graphics.util.visualize.Pie) internalChart).getClickedWeight(true);
			else
				retObj = ((com.garretra.graphics.util.visualize.Pie) internalChart).getClickedWeightValue();
			
			return retObj;
		}
		override public bool SetStatistic(System.String stat)
		{
			if (internalChart == null)
				return false;
			
			com.garretra.graphics.util.visualize.Pie pie = (com.garretra.graphics.util.visualize.Pie) internalChart;
			com.garretra.graphics.util.visualize.DependentVariable brko;
			
			// Without a weight variable there is nothing to hold the statistic, so the call fails.
			if ((brko = pie.getWeightVariable()) == null)
				return false;
			
			// Five counting names map to the sum statistic, Mean to the mean statistic and null or
			// NoStatistic to none; any other string leaves the statistic unchanged yet still
			// returns true.
			if (stat == null || string.Equals(stat, "NoStatistic", StringComparison.OrdinalIgnoreCase))
				brko.setStatistic(com.garretra.graphics.util.visualize.DependentVariable.NONE_STATISTIC);
			else if (string.Equals(stat, "Sum", StringComparison.OrdinalIgnoreCase) || string.Equals(stat, "Frequency", StringComparison.OrdinalIgnoreCase) || string.Equals(stat, "Percentage", StringComparison.OrdinalIgnoreCase) || string.Equals(stat, "CumulativePercentage", StringComparison.OrdinalIgnoreCase) || string.Equals(stat, "CumulativeFrequency", StringComparison.OrdinalIgnoreCase))
				brko.setStatistic(com.garretra.graphics.util.visualize.DependentVariable.SUM_STATISTIC);
			else if (string.Equals(stat, "Mean", StringComparison.OrdinalIgnoreCase))
				brko.setStatistic(com.garretra.graphics.util.visualize.DependentVariable.MEAN_STATISTIC);
			
			return true;
		}
		override public bool IsLegendVisible()
		{
			if (internalChart == null)
				return false;
			
			com.garretra.graphics.util.visualize.DiscreteColorLegendStyle dtml = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorLegendStyle();
			// A missing Pie or sector legend counts as hidden.
			if (dtml == null)
				return false;
			
			return dtml.getVisible();
		}
		public virtual com.garretra.graphics.util.ods.ISASText GetGroupLabels()
		{
			return groupLabels;
		}
		public virtual bool SetGroupHeading(bool b)
		{
			return false;
		}
		public virtual com.garretra.graphics.util.ods.ISASText GetDonutLabel()
		{
			// Returns a new Text on every call, so changes made to it are not kept by this chart.
			return new com.garretra.graphics.util.ods.Text();
		}
		public virtual bool SetJapaneseStyle(bool b)
		{
			JapaneseStyle = b;
			return true;
		}
		public virtual bool SetDonutLabel(System.String s)
		{
			return false;
		}
		public virtual bool SetSliceLabelPosition(System.String s)
		{
			// A negative lookup result rejects the string and leaves both label fields unchanged.
			int pos = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(s, com.garretra.graphics.util.ods.ISASPieChart.__Fields.LabelPositions, - 1, true);
			com.garretra.graphics.util.visualize.Pie pie = (com.garretra.graphics.util.visualize.Pie) internalChart;
			if (pos < 0)
				return false;
			
			// Stored before the Pie check, so the setting is kept even without a Pie and the
			// method returns true.
			sliceLabels = pos;
			
			if (internalChart == null)
				return true;
			
			// Compares both fields against position 1: with sliceLabels 3 and valueLabels 1, the
			// constructor defaults, the Pie shows sector labels only; with sliceLabels 1 and
			// valueLabels 3 it shows weights only; any other mix shows both.
			if (sliceLabels != 1 && valueLabels == 1)
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_SECTOR_ONLY);
			else if (sliceLabels == 1 && valueLabels != 1)
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_WEIGHT_ONLY);
			else
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_WEIGHT_SECTOR);
			return true;
		}
		override public bool SetLabelPosition(System.String s)
		{
			int pos = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(s, com.garretra.graphics.util.ods.ISASPieChart.__Fields.LabelPositions, - 1, true);
			com.garretra.graphics.util.visualize.Pie pie = (com.garretra.graphics.util.visualize.Pie) internalChart;
			if (pos < 0)
				return false;
			
			valueLabels = pos;
			
			if (internalChart == null)
				return true;
			
			// Same decision as SetSliceLabelPosition but tested against position 2: sliceLabels 3
			// with valueLabels 2 gives sector labels only, sliceLabels 2 with valueLabels 3 gives
			// weights only, otherwise both.
			if (sliceLabels != 2 && valueLabels == 2)
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_SECTOR_ONLY);
			else if (sliceLabels == 2 && valueLabels != 2)
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_WEIGHT_ONLY);
			else
				pie.setWeightLabelType(com.garretra.graphics.util.visualize.Pie.LABEL_WEIGHT_SECTOR);
			
			return true;
		}
		public virtual bool SetPercentLabelPosition(System.String s)
		{
			return false;
		}
		public virtual bool SetSpecular(double d)
		{
			com.garretra.graphics.util.visualize.Pie pie = (com.garretra.graphics.util.visualize.Pie) internalChart;
			// Values outside 0 to 1, or a missing Pie, are rejected without changing anything.
			if (pie == null || d < 0 || d > 1)
				return false;
			
			pie.setSideColorExponent(d);
			return true;
		}
		public virtual bool SetSideColor(java.awt.Color c)
		{
			com.garretra.graphics.util.visualize.Pie pie = (com.garretra.graphics.util.visualize.Pie) internalChart;
			// The field is written before the Pie check, so the color is remembered even when
			// false is returned.
			sideColor = c;
			if (pie == null)
				return false;

            // A null color calls the Pie's boolean form with true; a real color first calls the
            // boolean form with false and then sets the color.
            if (sideColor == null)
            {
                pie.setSideColor(true);
            }
            else
            {
                pie.setSideColor(false);
                pie.setSideColor(c);
            }
			
			return true;
		}
		
		public virtual com.garretra.graphics.util.ods.ISASFill GetFill()
		{
			return fill;
		}

		// Defaults the second base argument to 10.
		public PieChart(java.awt.Component c):this(c, 10)
		{
		}
		
		public PieChart(java.awt.Component c, int i) : base(c, i)
		{
            groupLabels = new com.garretra.graphics.util.ods.Text();

			// The Pie must exist before SetDirection below, which only forwards the direction when
			// internalChart is set.
			internalChart = new com.garretra.graphics.util.visualize.Pie();
			
			chartType = PieType;
			chartTypeString = "Pie";
			
			SetDirection("Counterclockwise");

            this.fill = new com.garretra.graphics.util.ods.Fill();
            this.clockwise = false;
            // Defaults give sliceLabels 3 and valueLabels 1; clockwise is set false again here,
            // matching the Counterclockwise direction already sent to the Pie.
            this.sliceLabels = 3;
            this.valueLabels = 1;
            this.sideColor = null;
            this.JapaneseStyle = false;
            this.Across = 1;
            this.Down = 1;
            this.StartAngle = 0;
            this.HoleSize = 0;
		}
		
		public virtual bool SetStartAngle(double s)
		{
			StartAngle = s;
			return true;
		}

		public virtual bool SetHoleSize(double s)
		{
			HoleSize = s;
			return true;
		}

		public virtual bool SetDirection(System.String str)
		{
			// Names are matched ignoring case; null or any other string returns false without
			// changing the field or the Pie.
			if (str == null)
				return false;
			if (string.Equals(str, "Clockwise", StringComparison.OrdinalIgnoreCase))
			{
				clockwise = true;
			}
			else if (string.Equals(str, "Counterclockwise", StringComparison.OrdinalIgnoreCase))
			{
				clockwise = false;
			}
			else
			{
				return false;
			}
			
			if (internalChart != null)
			{
				((com.garretra.graphics.util.visualize.Pie) internalChart).setClockwise(clockwise);
				
				com.garretra.graphics.util.visualize.IndependentVariable iv;
				// Each successful call also sets ascending sort on the bound sector variable,
				// replacing any other sort it had.
				if ((iv = ((com.garretra.graphics.util.visualize.Pie) internalChart).getSectorVariable()) != null)
					iv.setSort(com.garretra.graphics.util.visualize.IndependentVariable.ASCENDING_SORT);
			}
			return true;
		}
		
		public virtual bool SetAcross(short s)
		{
			Across = s;
			return true;
		}

		public virtual bool SetDown(short s)
		{
			Down = s;
			return true;
		}
	}
}
