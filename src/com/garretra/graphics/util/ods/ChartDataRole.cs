/*
 * Represents one chart role as an index into ISASChartData's SubroleTable and an index into
 * ISASChartDataRole's StatisticTable, tied to the ChartData that created it. The role stores no
 * variable: GetVariable, GetFormat and SetFormat scan the owner's Data for the variable whose role
 * object is this very instance, compared by reference. Most categorization, sort-order and
 * other-value methods do nothing and return false, null or zero; SetNoCategorization and
 * SetOtherEnabled return true.
 */
namespace com.garretra.graphics.util.ods
{
	public class ChartDataRole
      : global::java.lang.Object
      , ISASChartDataRole
	{
		protected internal bool isOtherEnabled;

		/// <summary>
		/// Index into SubroleTable; a negative value makes GetRole return null.
		/// </summary>
		protected internal int role;

		/// <summary>
		/// Index into StatisticTable, read by ChartData.Prebuild through GetStatisticAsInteger;
		/// GetStatistic returns null only when it is negative.
		/// </summary>
		protected internal int statistic;

		protected internal ChartData dataObject;

		public virtual int GetStatisticAsInteger()
		{
			return this.statistic;
		}

		public ChartDataRole(ChartData cd, int i)
		{
			this.isOtherEnabled = false;
			this.role = -1;
			this.statistic = 11;
			this.dataObject = null;
			this.dataObject = cd;
			this.role = i;
		}

		/// <summary>
		/// Returns the name of the variable holding this role, or null when there is no owner, no
		/// data or no holder.
		/// </summary>
		public virtual string GetVariable()
		{
			DataVariable dataVariable = null;
			Data data;
			if (this.dataObject == null || (data = (Data)this.dataObject.GetDataObject()) == null)
			{
				return null;
			}
			int variableCount = data.GetNumberOfVariables();
			int i;
			for (i = 0; i < variableCount; i++)
			{
				DataVariable candidate;
				if ((candidate = (DataVariable)data.GetVariable(data.GetVariableName(i))) != null)
				{
					// dataVariable is assigned for every candidate, so the i >= variableCount
					// check below, not dataVariable, tells whether a holder was found.
					if ((dataVariable = candidate).GetVariableRoleObject() == this)
					{
						break;
					}
				}
			}
			if (i >= variableCount)
			{
				return null;
			}
			return dataVariable.GetName();
		}

		public virtual string GetSortOrder()
		{
			return null;
		}

		public virtual bool SetIntervalRangeCategorization(double d1, double d2, double d3)
		{
			return false;
		}

		public virtual bool SetNumberOfLevelsCategorization(int i)
		{
			return false;
		}

		public virtual bool SetDefaultCategorization()
		{
			return false;
		}

		public virtual bool SetListCategorization(int i, string str)
		{
			return false;
		}

		public virtual bool SetIntervalCategorization(double d)
		{
			return false;
		}

		public virtual bool SetVariable(string str)
		{
			return false;
		}

		public virtual bool GetOtherEnabled()
		{
			return this.isOtherEnabled;
		}

		public virtual string GetOtherLabel()
		{
			return null;
		}

		/// <summary>
		/// A name not in StatisticTable leaves the current statistic unchanged and returns false.
		/// </summary>
		public virtual bool SetStatistic(string str)
		{
			int statisticIndex;
			if ((statisticIndex = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str, ISASChartDataRole.__Fields.StatisticTable, -1, true)) < 0)
			{
				return false;
			}
			this.statistic = statisticIndex;
			return true;
		}

		public virtual bool SetOtherMode(string str, double d)
		{
			return false;
		}

		public virtual string GetCategorization()
		{
			return global::java.lang.String.newhelper("None");
		}

		public virtual object GetListCategorization(int i)
		{
			return null;
		}

		public virtual bool SetDiscreteCategorization()
		{
			return false;
		}

		public virtual bool RemoveAllListCategorization()
		{
			return false;
		}

		public virtual string GetStatistic()
		{
			if (this.statistic < 0)
			{
				return null;
			}
			return global::java.lang.String.newhelper(ISASChartDataRole.__Fields.StatisticTable[this.statistic]);
		}

		public virtual object GetOtherValue()
		{
			return null;
		}

		/// <summary>
		/// Forwards the format to the variable holding this role; false when no variable holds it.
		/// </summary>
		public virtual bool SetFormat(string str)
		{
			DataVariable dataVariable = null;
			Data data;
			if (this.dataObject == null || (data = (Data)this.dataObject.GetDataObject()) == null)
			{
				return false;
			}
			int variableCount = data.GetNumberOfVariables();
			int i;
			for (i = 0; i < variableCount; i++)
			{
				DataVariable candidate;
				if ((candidate = (DataVariable)data.GetVariable(data.GetVariableName(i))) != null)
				{
					if ((dataVariable = candidate).GetVariableRoleObject() == this)
					{
						break;
					}
				}
			}
			if (i >= variableCount)
			{
				return false;
			}
			return dataVariable.SetFormat(str);
		}

		public virtual string GetOtherMode()
		{
			return null;
		}

		public virtual bool SetNoCategorization()
		{
			return true;
		}

		public virtual bool SetSortOrder(string str)
		{
			return false;
		}

		public virtual string GetFormat()
		{
			DataVariable dataVariable = null;
			Data data;
			if (this.dataObject == null || (data = (Data)this.dataObject.GetDataObject()) == null)
			{
				return null;
			}
			int variableCount = data.GetNumberOfVariables();
			int i;
			for (i = 0; i < variableCount; i++)
			{
				DataVariable candidate;
				if ((candidate = (DataVariable)data.GetVariable(data.GetVariableName(i))) != null)
				{
					if ((dataVariable = candidate).GetVariableRoleObject() == this)
					{
						break;
					}
				}
			}
			if (i >= variableCount)
			{
				return null;
			}
			return dataVariable.GetVariableFormat();
		}

		public virtual bool SetOtherEnabled(bool b)
		{
			this.isOtherEnabled = b;
			return true;
		}

		public virtual int GetListCategorizationLength()
		{
			return 0;
		}

		public virtual bool SetOtherLabel(string str)
		{
			return false;
		}

		public virtual string GetRole()
		{
			if (this.role < 0)
			{
				return null;
			}
			return global::java.lang.String.newhelper(ISASChartData.__Fields.SubroleTable[this.role]);
		}

		public virtual bool AppendListCategorization(string str)
		{
			return false;
		}
	}
}
