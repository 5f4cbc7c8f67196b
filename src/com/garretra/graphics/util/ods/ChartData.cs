/*
 * Wraps a Data object and attaches role objects to its variables so chart code can find variables
 * by role. SetRoleVariable creates a ChartDataRole for a named variable and records when a Z role
 * appears. GetVariableByRole and GetRole search the variables in index order by role name or role
 * group. Prebuild reads the roles already set, so it follows the SetRoleVariable calls. It splits
 * Frequency and Error data vectors off into new role-bearing variables and, when data munging is
 * on, rescales Response means and Frequency percentages in place.
 */
namespace com.garretra.graphics.util.ods
{
	public class ChartData
      : global::java.lang.Object
      , ISASChartData
	{
		protected internal bool dataMunging;

		/// <summary>
		/// Set by SetRoleVariable when a Z role is assigned and cleared only by the constructor;
		/// while set, Y moves from the dependent group to the Independent and IndependentY groups
		/// in GetVariableByRole.
		/// </summary>
		protected internal bool zRolePresent;

		protected internal int numColumns;

		protected internal Data rawDataObject;

		public virtual ISASData GetDataObject()
		{
			return this.rawDataObject;
		}

		/// <summary>
		/// Finds the i-th variable, counting from 1, whose role matches str, and returns its index
		/// as an Integer when b is true or its name otherwise; null when too few match. The group
		/// names Independent, IndependentX, IndependentY and Dependent match any role in the list
		/// chosen below; any other str must equal the role, ignoring case. Example: str Dependent,
		/// i 2, no Z role, roles Category, Response, Y at indices 0 to 2 counts 1 then 2, so b true
		/// yields 2.
		/// </summary>
		public virtual object GetVariableByRole(string str, int i, bool b)
		{
			bool matchByGroup = false;
			int matchCount = 0;
			// Each role list is written in alphabetical order; IndependentX uses the same list
			// with or without a Z role.
			string[] dependentRoles = new string[]
			{
				"Color",
				"Error",
				"Frequency",
				"Response",
				"Y"
			};
			string[] dependentRolesWithZ = new string[]
			{
				"Color",
				"Error",
				"Frequency",
				"Response",
				"Z"
			};
			string[] independentRoles = new string[]
			{
				"Category",
				"Series",
				"X"
			};
			string[] independentRolesWithZ = new string[]
			{
				"Category",
				"Series",
				"X",
				"Y"
			};
			string[] independentXRoles = new string[]
			{
				"Category",
				"X"
			};
			string[] independentYRoles = new string[]
			{
				"Series"
			};
			string[] independentYRolesWithZ = new string[]
			{
				"Series",
				"Y"
			};
			string[] groupRoles = null;
			DataVariable dataVariable = null;
			if (this.rawDataObject == null | str == null)
			{
				return null;
			}
			// For any name outside the four group names, matchByGroup stays false and groupRoles
			// null, so the loop compares roles directly.
			if (!java.lang.String.instancehelper_equalsIgnoreCase(str, "Independent"))
			{
				if (!java.lang.String.instancehelper_equalsIgnoreCase(str, "IndependentX"))
				{
					if (!java.lang.String.instancehelper_equalsIgnoreCase(str, "IndependentY"))
					{
						if (java.lang.String.instancehelper_equalsIgnoreCase(str, "Dependent"))
						{
							matchByGroup = true;
							if (this.zRolePresent)
							{
								groupRoles = dependentRolesWithZ;
							}
							else
							{
								groupRoles = dependentRoles;
							}
						}
					}
					else
					{
						matchByGroup = true;
						if (this.zRolePresent)
						{
							groupRoles = independentYRolesWithZ;
						}
						else
						{
							groupRoles = independentYRoles;
						}
					}
				}
				else
				{
					matchByGroup = true;
					groupRoles = independentXRoles;
				}
			}
			else
			{
				matchByGroup = true;
				if (this.zRolePresent)
				{
					groupRoles = independentRolesWithZ;
				}
				else
				{
					groupRoles = independentRoles;
				}
			}
			int variableCount;
			if ((variableCount = this.rawDataObject.GetNumberOfVariables()) <= 0)
			{
				return null;
			}
			int index;
			for (index = 0; index < variableCount; index++)
			{
				if ((dataVariable = (DataVariable)this.rawDataObject.GetVariableByIndex(index)) != null)
				{
					ISASChartDataRole variableRoleObject;
					if ((variableRoleObject = dataVariable.GetVariableRoleObject()) != null)
					{
						string role;
						if ((role = variableRoleObject.GetRole()) != null)
						{
							if (matchByGroup)
							{
								// A result above -1 from the lookup counts as membership in the
								// chosen group.
								if (com.garretra.graphics.util.ods.collections.Lookup.binarylookup(role, groupRoles, -1, true) > -1)
								{
									matchCount++;
								}
							}
							else if (java.lang.String.instancehelper_equalsIgnoreCase(role, str))
							{
								matchCount++;
							}
							// Checked after each variable that has a role, so the loop stops on
							// the i-th match with index still pointing at it; variables lacking a
							// role object are skipped without counting.
							if (matchCount >= i)
							{
								break;
							}
						}
					}
				}
			}
			if (matchCount < i)
			{
				return null;
			}
			if (b)
			{
				return new global::java.lang.Integer(index);
			}
			return dataVariable.GetName();
		}

		private ISASDataVariable GetVariableObject(int index)
		{
			if (this.rawDataObject == null)
			{
				return null;
			}
			return this.rawDataObject.GetVariableByIndex(index);
		}

		/// <summary>
		/// Assigns subrole str1 to the first variable named exactly str2 that has no role yet and
		/// returns the new role; null if str1 is not in SubroleTable, there is no data, or no such
		/// variable exists. The scan ends only when GetVariableByIndex returns null, so it relies
		/// on that call returning null past the last variable.
		/// </summary>
		public virtual ISASChartDataRole SetRoleVariable(string str1, string str2)
		{
			int subroleIndex;
			if ((subroleIndex = com.garretra.graphics.util.ods.collections.Lookup.binarylookup(str1, ISASChartData.__Fields.SubroleTable, -1, true)) < 0)
			{
				return null;
			}
			if (this.rawDataObject == null)
			{
				return null;
			}
			int i = 0;
			DataVariable dataVariable;
			for (;;)
			{
				if ((dataVariable = (DataVariable)this.rawDataObject.GetVariableByIndex(i)) == null)
				{
					return null;
				}
				if (java.lang.String.instancehelper_equals(str2, dataVariable.GetName()) && dataVariable.GetVariableRoleObject() == null)
				{
					break;
				}
				i++;
			}
			if (dataVariable == null || !java.lang.String.instancehelper_equals(str2, dataVariable.GetName()))
			{
				return null;
			}
			ChartDataRole chartDataRole;
			if ((chartDataRole = new ChartDataRole(this, subroleIndex)) == null)
			{
				return null;
			}
			// str1 is compared ignoring case here, and from then on GetVariableByRole uses the
			// Z-aware groups.
			if (java.lang.String.instancehelper_equalsIgnoreCase(str1, "Z"))
			{
				this.zRolePresent = true;
			}
			dataVariable.SetVariableRoleObject(chartDataRole);
			return chartDataRole;
		}

		/// <summary>
		/// Always returns true. The first pass moves non-empty Frequency and Error data vectors
		/// into new numeric variables carrying those roles; the second runs only with data munging
		/// on and rewrites values in place.
		/// </summary>
		public virtual bool Prebuild()
		{
			string statisticName = null;
			DataVariable frequencyVariable = null;
			if (this.rawDataObject == null)
			{
				return true;
			}
			// Read once, so the first pass covers only the indices below the count at entry, even
			// as it adds variables.
			int variableCount = this.rawDataObject.GetNumberOfVariables();
			int totalNumberObservations = this.rawDataObject.GetTotalNumberObservations();
			int i = 0;
			DataVariable variable;
			while (i < variableCount)
			{
				if ((variable = (DataVariable)this.GetVariableObject(i)) != null)
				{
					global::java.util.Vector vector;
					if ((vector = variable.GetDataVector("Frequency")) != null && vector.size() > 0)
					{
						string name;
						// A source already named Frequency in any case, e.g. frequency, yields
						// frequency.Frequency; every other source yields Frequency.
						if ((name = variable.GetName()) != null && java.lang.String.instancehelper_equalsIgnoreCase(name, "Frequency"))
						{
							name = java.lang.String.instancehelper_concat(name, ".Frequency");
						}
						else
						{
							name = "Frequency";
						}
						string text = new global::java.lang.StringBuffer().append(variable.GetDescription()).append(" (Frequency)").toString();
						// The new variable must exist before SetRoleVariable, which finds it by
						// name; the source role's statistic is then copied to the new Frequency
						// role.
						if ((frequencyVariable = (DataVariable)this.rawDataObject.NewVariable("Numeric", name, text)) != null)
						{
							// frequencyVariable keeps the last Frequency variable created; the
							// Response Mean step in the second pass divides by it.
							statisticName = null;
							ISASChartDataRole variableRoleObject;
							if ((variableRoleObject = variable.GetVariableRoleObject()) != null)
							{
								statisticName = variableRoleObject.GetStatistic();
							}
							variableRoleObject = this.SetRoleVariable("Frequency", name);
							frequencyVariable.SetVariableRoleObject(variableRoleObject);
							frequencyVariable.SetDataVector("Data", vector);
							if (variableRoleObject != null)
							{
								variableRoleObject.SetStatistic(statisticName);
							}
						}
						// The source's vector is cleared whether or not a new variable was made.
						variable.SetDataVector("Frequency", null);
					}
					if ((vector = variable.GetDataVector("Error")) != null && vector.size() > 0)
					{
						string name;
						if ((name = variable.GetName()) != null && java.lang.String.instancehelper_equalsIgnoreCase(name, "Error"))
						{
							name = java.lang.String.instancehelper_concat(name, ".Error");
						}
						else
						{
							name = "Error";
						}
						string text = new global::java.lang.StringBuffer().append(variable.GetDescription()).append(" (Error)").toString();
						DataVariable errorVariable;
						if ((errorVariable = (DataVariable)this.rawDataObject.NewVariable("Numeric", name, text)) != null)
						{
							errorVariable.SetVariableRoleObject(this.SetRoleVariable("Error", name));
							errorVariable.SetDataVector("Data", vector);
						}
						variable.SetDataVector("Error", null);
					}
				}
				i++;
			}
			if (!this.dataMunging)
			{
				return true;
			}
			// Re-read so the second pass also visits the variables the first pass created.
			variableCount = this.rawDataObject.GetNumberOfVariables();
			for (i = 0; i < variableCount; i++)
			{
				if ((variable = (DataVariable)this.GetVariableObject(i)) != null)
				{
					string type;
					if ((type = variable.GetType()) != null)
					{
						if (!java.lang.String.instancehelper_equalsIgnoreCase(type, "Text"))
						{
							ISASChartDataRole variableRoleObject;
							if ((variableRoleObject = variable.GetVariableRoleObject()) != null)
							{
								int statisticAsInteger;
								int statistic;
								// A negative index or NoStatistic leaves the values alone, as do
								// Text variables and Category roles.
								if ((statisticAsInteger = ((ChartDataRole)variableRoleObject).GetStatisticAsInteger()) >= 0 && (statistic = statisticAsInteger) != ISASChartDataRole.__Fields.NoStatistic)
								{
									string role;
									if ((role = variableRoleObject.GetRole()) != null && !java.lang.String.instancehelper_equalsIgnoreCase(role, "Category"))
									{
										if (java.lang.String.instancehelper_equalsIgnoreCase(role, "Response"))
										{
											// Divides each Response value by the same
											// observation's frequency, e.g. 30 with frequency 4
											// becomes 7.5; a zero frequency keeps the value, and
											// missing values on either side are skipped. Values
											// are cast to java.lang.Double, so other value types
											// throw.
											if (statistic != ISASChartDataRole.__Fields.Sum && statistic == ISASChartDataRole.__Fields.Mean && frequencyVariable != null)
											{
												for (int j = 0; j < totalNumberObservations; j++)
												{
													object observation;
													if ((observation = variable.GetValue(j)) != null)
													{
														object frequency;
														if ((frequency = frequencyVariable.GetValue(j)) != null && !(observation is MissingValues) && !(frequency is MissingValues))
														{
															double result;
															if (((java.lang.Double)frequency).doubleValue() == 0.0)
															{
																result = ((java.lang.Double)observation).doubleValue();
															}
															else
															{
																result = ((java.lang.Double)observation).doubleValue() / ((java.lang.Double)frequency).doubleValue();
															}
															((NDataVariable)variable).SetValue(j, result);
														}
													}
												}
											}
										}
										else if (java.lang.String.instancehelper_equalsIgnoreCase(role, "Frequency") && statistic != ISASChartDataRole.__Fields.Frequency && statistic != ISASChartDataRole.__Fields.CumulativeFrequency)
										{
											// Replaces each value with its percentage of the
											// column total, e.g. 1 and 3 total 4 and become 25 and
											// 75; a zero total leaves the column unchanged.
											if (statistic == ISASChartDataRole.__Fields.Percentage || statistic == ISASChartDataRole.__Fields.CumulativePercentage)
											{
												double total = 0.0;
												for (int j = 0; j < totalNumberObservations; j++)
												{
													object observation;
													if ((observation = variable.GetValue(j)) != null && !(observation is MissingValues))
													{
														total += ((java.lang.Double)observation).doubleValue();
													}
												}
												if (total != 0.0)
												{
													for (int j = 0; j < totalNumberObservations; j++)
													{
														object observation;
														if ((observation = variable.GetValue(j)) != null && !(observation is MissingValues))
														{
															double result = 100.0 * ((java.lang.Double)observation).doubleValue() / total;
															((NDataVariable)variable).SetValue(j, result);
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			return true;
		}

		public virtual bool GetDataMunging()
		{
			return this.dataMunging;
		}

		public ChartData()
		{
			this.dataMunging = true;
			this.zRolePresent = false;
			this.numColumns = 0;
			this.rawDataObject = null;
		}

		/// <summary>
		/// For null, returns false and keeps the current data; any other object must be a Data or
		/// the cast throws InvalidCastException.
		/// </summary>
		public virtual bool SetDataObject(ISASData isasd)
		{
			if (isasd == null)
			{
				return false;
			}
			this.rawDataObject = (Data)isasd;
			return true;
		}

		public virtual void SetDataMunging(bool b)
		{
			this.dataMunging = b;
		}

		/// <summary>
		/// Returns the role object of the first variable, in index order, whose role equals str
		/// exactly, with case; null if none does.
		/// </summary>
		public virtual ISASChartDataRole GetRole(string str)
		{
			ISASChartDataRole result = null;
			if (this.rawDataObject == null || str == null)
			{
				return null;
			}
			int variableCount = this.rawDataObject.GetNumberOfVariables();
			int i;
			for (i = 0; i < variableCount; i++)
			{
				DataVariable dataVariable;
				if ((dataVariable = (DataVariable)this.rawDataObject.GetVariable(this.rawDataObject.GetVariableName(i))) != null)
				{
					ISASChartDataRole variableRoleObject;
					if ((variableRoleObject = (result = dataVariable.GetVariableRoleObject())) != null && java.lang.String.instancehelper_equals(str, variableRoleObject.GetRole()))
					{
						break;
					}
				}
			}
			if (i >= variableCount)
			{
				return null;
			}
			return result;
		}

		public virtual bool Postbuild()
		{
			return true;
		}
	}
}
