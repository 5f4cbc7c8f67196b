/*
 * Adapts a 1-based row-and-column table to the 0-based column and row indexes that visualization
 * Variables use, so callers can read cells as strings, look up column names and labels, check for
 * missing values and find column minimums and maximums. The table is set through the constructor
 * or setRectangularData. Variables are then resolved against it: findIndex matches a variable to a
 * column by index, name or label, and chooseVariable claims a column in the shared varReference
 * flags so that automatic variables take the first column not yet claimed. Most per-row reads use
 * the currentRow cursor, which setRow moves and which getUniqueObservations and isOccurancesUnique
 * leave on the last row they visit. Table errors mostly turn into null, 0, "0" or sentinel
 * results, while bad variable definitions or unsupported column types throw
 * VisualizationException.
 */
using System;
using IKVM.Attributes;


namespace com.garretra.graphics.util.visualize
{
	/// <summary>
	/// Keeps only maxObservations as instance state through serialization; every other instance
	/// field is marked NonSerialized, so a deserialized model must have its table set again with
	/// setRectangularData before use.
	/// </summary>
	[Implements(new string[] {
		"java.io.Serializable"
	})]
	[System.Serializable()]
	public class DataModel : java.lang.Object, java.io.Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		internal const long serialVersionUID = 7426364612704410397L;
		
		// Backing table; all access adds 1 to the 0-based indexes used here, so model column 0 is
		// table column 1 and model row 0 is table row 1.
		[NonSerialized()]
		private com.garretra.table.StaticRowTemplateTableInterface rectangularData;
		
		// 0-based row read by the single-argument getString and isValueMissing overloads; only
		// setRow, the constructor and setRectangularData change it.
		[NonSerialized()]
		private int currentRow;
		
		// One flag per column, set when a variable claims that column; its length is the column
		// count at the last resetReferences call, and the constructors leave it unallocated.
		[NonSerialized()]
		private bool[] varReference;
		
		// Cached row count for tables that report no positive row count; 0 means not yet computed,
		// so a computed result of 0 is recomputed on the next call.
		[NonSerialized()]
		protected internal int unknownRowCount;
		
		// Lazily recreated where it is used, because the deserializing constructor does not run
		// the setup in the other constructor and leaves this null.
		[NonSerialized()]
		private java.text.NumberFormat nf;
		
		// Percent formatter for percentage statistics; like nf, it is rebuilt on demand when null.
		[NonSerialized()]
		private java.text.NumberFormat pf;
		
		// Upper bound on rows reported by getRowCount and on the probing in getUnknownRowCount;
		// the constructor sets it to 1024.
		internal int maxObservations;
		
		// Replaces the table and resets all derived state; resetReferences must run after the
		// assignment because it sizes varReference from the new table's column count.
		internal virtual void  setRectangularData(com.garretra.table.StaticTableInterface t)
		{
			rectangularData = (com.garretra.table.StaticRowTemplateTableInterface) t;
			unknownRowCount = 0;
			resetReferences();
			currentRow = 0;
		}
		internal virtual com.garretra.table.StaticTableInterface getRectangularData()
		{
			return rectangularData;
		}
		// Formats a batch of value strings for display; a null result tells the caller that no
		// special formatting applies. Percentage statistics are handled here; everything else is
		// delegated to the table when it implements FormatInterface.
		internal virtual string[] format(Variable vv, string[] str)
		{
			DependentVariable dv;
			string[] display;
			int i;
			double val;
			com.garretra.table.FormatInterface fi;
			object[] cast;
			
			if (vv == null)
			{
				return null;
			}
			if (vv is DependentVariable)
			{
				dv = (DependentVariable) vv;
				// Plain and cumulative frequency counts get no formatting, so null is returned for
				// them.
				if (dv.getStatistic() == DependentVariable.FREQ_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_FREQ_STATISTIC)
				{
					return null;
				}
				else if (dv.getStatistic() == DependentVariable.PERCENTAGE_FREQ_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_PERCENTAGE_FREQ_STATISTIC || dv.getStatistic() == DependentVariable.PERCENTAGE_SUM_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_PERCENTAGE_SUM_STATISTIC)
				{
					// Values arrive as percentages on a 0 to 100 scale and are divided by 100 for
					// the percent formatter, for example "25" becomes 0.25, which is shown as 25
					// percent.
					display = new string[str.Length];
					if (pf == null)
					{
						pf = java.text.NumberFormat.getPercentInstance(java.util.Locale.getDefault());
					}
					for (i = 0; i < str.Length; i++)
					{
						val = (double) DoubleData.valueOf(str[i]);
						display[i] = pf.format(val / 100.0);
					}
					return display;
				}
			}
			// Without FormatInterface on the table there is nothing to delegate to, so
			// non-percentage values stay unformatted.
			if (!(rectangularData is com.garretra.table.FormatInterface))
			{
				return null;
			}
			fi = (com.garretra.table.FormatInterface) rectangularData;
			
			try
			{
				// The strings are converted to the boxed type of the variable's column so that
				// formatValues receives values of the column's own type; a column of any other
				// type, or a variable with no column, yields null.
				if (vv.indexIn >= 0)
				{
					java.lang.Class tp = getType(vv.indexIn);
					if (tp == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
					{
						cast = new java.lang.Double[str.Length];
						for (i = 0; i < str.Length; i++)
						{
							((java.lang.Double[]) cast)[i] = new java.lang.Double(DoubleData.valueOf(str[i]));
						}
					}
					else if (tp == (floatClass == null ? (floatClass = classForName("java.lang.Float")) : floatClass))
					{
						cast = new java.lang.Float[str.Length];
						for (i = 0; i < str.Length; i++)
						{
							((java.lang.Float[]) cast)[i] = new java.lang.Float(FloatData.valueOf(str[i]));
						}
					}
					else if (tp == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
					{
						cast = new java.lang.Integer[str.Length];
						for (i = 0; i < str.Length; i++)
						{
							((java.lang.Integer[]) cast)[i] = java.lang.Integer.valueOf(str[i]);
						}
					}
					else if (tp == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
					{
						cast = str;
					}
					else
					{
						return null;
					}
					// An empty input gives no values to format, so null is returned instead of an
					// empty display array.
					if (cast == null || cast.Length < 1)
					{
						return null;
					}
					// formatValues takes a 1-based column number, hence indexIn + 1.
					display = fi.formatValues(vv.indexIn + 1, cast);
				}
				else
				{
					return null;
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
				return null;
			}
			return display;
		}
		// Returns the class of the given 0-based column, or null when the index is -1, no table is
		// set, or the table fails.
		internal virtual java.lang.Class getType(int index)
		{
			if (index == - 1 || rectangularData == null)
			{
				return null;
			}
			
			try
			{
				return rectangularData.getColumnClass(index + 1);
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Changes the row cap but does not clear unknownRowCount, so an already cached count keeps
		// its value.
		public virtual void  setMaxObservations(int i)
		{
			maxObservations = i;
		}
		// Creates a model with no table; reads return empty or default values until
		// setRectangularData is called.
		protected internal DataModel():this((com.garretra.table.StaticTableInterface) null)
		{
		}
		// Returns 0 both when no table is set and when the table fails, so callers cannot tell
		// those cases from an empty table.
		internal virtual int getColumnCount()
		{
			try
			{
				if (rectangularData == null)
				{
					return 0;
				}
				return rectangularData.getColumnCount();
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return 0;
		}
		// Returns the number of rows visible to the model, capped at maxObservations, or 0 on no
		// table or a table error.
		internal virtual int getRowCount()
		{
			
			try
			{
				if (rectangularData == null)
				{
					return 0;
				}
				int tmp = rectangularData.getRowCount();
				// A positive reported count is clamped, for example 5000 rows with the default cap
				// of 1024 gives 1024.
				if (tmp > 0)
				{
					return java.lang.Math.min(tmp, maxObservations);
				}
				// A table reporting 0 or a negative count is probed once through
				// getUnknownRowCount and the result is cached.
				if (unknownRowCount == 0)
				{
					unknownRowCount = getUnknownRowCount();
				}
				return unknownRowCount;
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return 0;
		}
		// Discards all column claims and allocates one cleared flag per current column.
		internal virtual void  resetReferences()
		{
			varReference = new bool[getColumnCount()];
		}
		// Any column type other than String counts as continuous, including a null type from
		// getType for an unset variable.
		protected internal virtual bool isContinuous(Variable v)
		{
			java.lang.Class tp = getType(v);
			if (tp == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		// Counts the distinct string values of X over all rows where X is present and, when Y is
		// set, Y is also present. It moves the current row on each step and leaves it on the last
		// row; the Vector lookup makes this quadratic in the number of distinct values.
		internal virtual int getUniqueObservations(Variable X, Variable Y)
		{
			java.util.Vector obs = new java.util.Vector();
			int i;
			if (Y == null || Y.index == - 1)
			{
				for (i = 0; i < getRowCount(); i++)
				{
					setRow(i);
					if (!isValueMissing(X.index) && !obs.contains(getString(X.index)))
					{
						obs.addElement(getString(X.index));
					}
				}
			}
			else
			{
				for (i = 0; i < getRowCount(); i++)
				{
					setRow(i);
					if (!isValueMissing(X.index) && !isValueMissing(Y.index) && !obs.contains(getString(X.index)))
					{
						obs.addElement(getString(X.index));
					}
				}
			}
			return obs.size();
		}
		// Resolves a variable to a column and fills in its index, name and label through
		// isVariableMatched. It returns true when there is nothing to resolve or a match was
		// found. For continuous use an unmatched variable with a name or label throws; for
		// non-continuous use the match also claims the column in varReference.
		internal virtual bool findIndex(Variable v, bool continuous)
		{
			if (v == null || v.isAutomatic())
			{
				return true;
			}
			if (v.indexIn == - 1 && v.index == - 1)
			{
				return true;
			}
			// A variable with neither name nor label can only be resolved by its indexIn.
			if (v.name == null && v.label == null)
			{
				// For non-continuous use such a variable is reset to unset and accepted rather
				// than treated as an error.
				if (!continuous)
				{
					v.index = - 1;
					v.indexIn = - 1;
					return true;
				}
				// A continuous variable whose indexIn is past the last column is rejected; the
				// message shows the index 1-based.
				if (v.indexIn >= getColumnCount())
				{
					java.text.MessageFormat mf = new java.text.MessageFormat("");
					string msg;
					object[] args;
					try
					{
						msg = RB.getStringResource("DataModel.variableDef.ex.3.txt");
						mf.applyPattern(RB.getStringResource(msg));
						args = new object[]{new java.lang.Integer(v.indexIn + 1)};
						msg = mf.format(args);
					}
					catch (java.util.MissingResourceException e)
					{
						int index = v.indexIn + 1;
						msg = (new java.lang.StringBuffer()).append("Invalid variable index").append(index).append(".").ToString();
					}
					throw new VisualizationException(msg);
				}
			}
			int cnt = getColumnCount();
			if (!continuous)
			{
				// A half-set variable is cleared so matching falls back to name or label instead
				// of a stale index.
				if (v.indexIn < 0 || v.index < 0)
				{
					v.indexIn = - 1;
					v.index = - 1;
				}
				bool find = false;
				// The scan stops at the first matching column, so duplicate names or labels
				// resolve to the leftmost column.
				for (int i = 0; find == false && i < cnt; i++)
				{
					if (isVariableMatched(v, i))
					{
						varReference[i] = true;
						find = true;
					}
				}
				return find;
			}
			else
			{
				// Continuous matches are not claimed here; chooseVariable claims them after
				// checking the column type.
				bool find = false;
				for (int i = 0; find == false && i < cnt; i++)
				{
					if (isVariableMatched(v, i))
					{
						find = true;
					}
				}
				// The name-based message takes priority over the label-based one when both are
				// set.
				if (find == false)
				{
					java.text.MessageFormat mf = new java.text.MessageFormat("");
					string msg;
					object[] args;
					if (v.name != null)
					{
						try
						{
							msg = RB.getStringResource("DataModel.variableDef.ex.1.txt");
							mf.applyPattern(RB.getStringResource(msg));
							args = new object[]{v.name};
							msg = mf.format(args);
						}
						catch (java.util.MissingResourceException e)
						{
							msg = (new java.lang.StringBuffer()).append("Invalid variable name ").append(v.name).append(".").ToString();
						}
						throw new VisualizationException(msg);
					}
					if (v.label != null)
					{
						try
						{
							msg = RB.getStringResource("DataModel.variableDef.ex.2.txt");
							mf.applyPattern(RB.getStringResource(msg));
							args = new object[]{v.label};
							msg = mf.format(args);
						}
						catch (java.util.MissingResourceException e)
						{
							msg = (new java.lang.StringBuffer()).append("Invalid variable label ").append(v.label).append(".").ToString();
						}
						throw new VisualizationException(msg);
					}
				}
				return find;
			}
		}
		// Assigns a column to a variable and marks it claimed in varReference; varReference must
		// already be allocated. Automatic variables get the first unclaimed suitable column;
		// explicit ones keep their column and, for continuous use, must not be String columns.
		internal virtual void  chooseVariable(Variable v, bool continuous)
		{
			if (v == null)
			{
				return ;
			}
			if (v.isAutomatic())
			{
				int cnt = getColumnCount();
				bool find = false;
				// The index is written on every step, so on a match it already holds the chosen
				// column. Example: with columns String, Double, Double and column 1 claimed, a
				// continuous automatic variable gets column 2.
				for (int i = 0; find == false && i < cnt; i++)
				{
					v.index = i;
					v.indexIn = i;
					if (!varReference[i])
					{
						if (!continuous)
						{
							find = varReference[i] = true;
						}
						else if (continuous && isContinuous(i))
						{
							find = varReference[i] = true;
						}
					}
				}
				// No unclaimed suitable column leaves the variable unset instead of throwing.
				if (find == false)
				{
					v.index = - 1;
					v.indexIn = - 1;
					return ;
				}
			}
			else
			{
				// An unresolved explicit variable is left unset and claims nothing.
				if (v.index == - 1)
				{
					v.index = - 1;
					v.indexIn = - 1;
					return ;
				}
				if (!continuous)
				{
					varReference[v.indexIn] = true;
				}
				else
				{
					// A String column cannot back a continuous variable, so this path throws
					// rather than claiming it.
					if (continuous && isContinuous(v.indexIn))
					{
						varReference[v.indexIn] = true;
					}
					else
					{
						java.text.MessageFormat mf = new java.text.MessageFormat("");
						string msg;
						object[] args;
						try
						{
							mf = new java.text.MessageFormat("");
							mf.applyPattern(RB.getStringResource("DataModel.variableType.ex.txt"));
							args = new object[]{v.name};
							msg = mf.format(args);
						}
						catch (java.util.MissingResourceException e)
						{
							msg = (new java.lang.StringBuffer()).append(v.name).append(" is not numerical and can not serve as a response variable.").ToString();
						}
						throw new VisualizationException(msg);
					}
				}
			}
		}
		// Like getLabel, but returns null when the variable asks for its label to be hidden.
		internal virtual string getDisplayLabel(Variable v)
		{
			if (v == null || v.hideLabel)
			{
				return null;
			}
			// A blank user label, after trimming, counts as absent and falls back to the column
			// name.
			if (v.userLabel == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(v.userLabel), ""))
			{
				return getName(v);
			}
			else
			{
				return v.userLabel;
			}
		}
		// Out-of-range rows are ignored silently and the previous current row stays in effect.
		internal virtual void  setRow(int r)
		{
			if (r >= 0 && r < getRowCount())
			{
				currentRow = r;
			}
		}
		// Checks the current row's cell for the variable. An unset variable or missing table
		// counts as not missing, while a table error counts as missing.
		internal virtual bool isValueMissing(Variable v)
		{
			
			try
			{
				if (v == null || v.index == - 1 || rectangularData == null)
				{
					return false;
				}
				object val = rectangularData.getCell(currentRow + 1, v.index + 1);
				// Null cells and MissingValues markers are both missing; a Double NaN is missing
				// too.
				if (val == null || val is MissingValues)
				{
					return true;
				}
				if (val is java.lang.Double)
				{
					if (((java.lang.Double) val).isNaN())
					{
						return true;
					}
					else if (val is java.lang.Float && ((java.lang.Float) val).isNaN())
					{
						return true;
					}
				}
				return false;
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return true;
		}
		// Returns the current row's value for the variable as text. Missing cells and NaN doubles
		// read as "0", and a table error gives null.
		internal virtual string getString(Variable v)
		{
			
			try
			{
				if (v == null || v.index == - 1 || rectangularData == null)
				{
					return "0";
				}
				object obj = rectangularData.getCell(currentRow + 1, v.index + 1);
				if (obj == null || obj is MissingValues)
				{
					return "0";
				}
				java.lang.Class type = rectangularData.getColumnClass(v.index + 1);
				// String cells are returned unchanged.
				if (type == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
				{
					return (string) obj;
				}
				// Doubles use the default-locale number format with grouping off, so large values
				// have no thousands separators.
				if (type == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
				{
					if (((java.lang.Double) obj).isNaN())
					{
						return "0";
					}
					if (nf == null)
					{
						nf = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
						nf.setGroupingUsed(false);
					}
					return nf.format(((java.lang.Double) obj).doubleValue());
				}
				else if (type == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
				{
					java.lang.Integer intt = (java.lang.Integer) obj;
					return intt.toString();
				}
				else
				{
					// Column types other than String, Double and Integer, Float included, raise a
					// VisualizationException naming the type and variable.
					java.text.MessageFormat mf = new java.text.MessageFormat("");
					string msg;
					try
					{
						mf.applyPattern(RB.getStringResource("DataModel.dataType.ex.1.txt"));
						object[] args = new object[]{type.ToString(), v.name};
						msg = mf.format(args);
					}
					catch (java.util.MissingResourceException e)
					{
						msg = (new java.lang.StringBuffer()).append("Unsupported data type ").append(type.ToString()).append(" in variable ").append(v.name).append(".").ToString();
					}
					throw new VisualizationException(msg);
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Same as getType(int) but keyed by the variable's resolved index rather than indexIn.
		internal virtual java.lang.Class getType(Variable v)
		{
			if (v == null || v.index == - 1 || rectangularData == null)
			{
				return null;
			}
			
			try
			{
				return rectangularData.getColumnClass(v.index + 1);
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Returns the user label when it is non-blank, otherwise the column name from getName.
		internal virtual string getLabel(Variable v)
		{
			if (v == null)
			{
				return null;
			}
			if (v.userLabel == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(v.userLabel), ""))
			{
				return getName(v);
			}
			else
			{
				return v.userLabel;
			}
		}
		// Formats one value string. Unlike the array version, most cases where no formatting
		// applies return the input unchanged rather than null; null is returned for an unresolved
		// variable or a table error.
		internal virtual string format(Variable v, string str)
		{
			DependentVariable dv;
			double val;
			com.garretra.table.FormatInterface fi;
			object[] cast;
			if (v == null || v.index == - 1 || v.indexIn < 0)
			{
				return null;
			}
			if (v is DependentVariable)
			{
				dv = (DependentVariable) v;
				// Plain frequency counts are already display text.
				if (dv.getStatistic() == DependentVariable.FREQ_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_FREQ_STATISTIC)
				{
					return str;
				}
				else if (dv.getStatistic() == DependentVariable.PERCENTAGE_FREQ_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_PERCENTAGE_FREQ_STATISTIC || dv.getStatistic() == DependentVariable.PERCENTAGE_SUM_STATISTIC || dv.getStatistic() == DependentVariable.CUMULATIVE_PERCENTAGE_SUM_STATISTIC)
				{
					val = (double) DoubleData.valueOf(str);
					if (pf == null)
					{
						pf = java.text.NumberFormat.getPercentInstance(java.util.Locale.getDefault());
					}
					return pf.format(val / 100.0);
				}
			}
			// Without a FormatInterface table the raw string is shown.
			if (!(rectangularData is com.garretra.table.FormatInterface))
			{
				return str;
			}
			// The value is boxed according to the column type; any other type, including String or
			// an unknown type, is passed through as the original string.
			cast = new object[1];
			java.lang.Class tp = getType(v.indexIn);
			if (tp == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
			{
				cast[0] = new java.lang.Double(DoubleData.valueOf(str));
			}
			else if (tp == (floatClass == null ? (floatClass = classForName("java.lang.Float")) : floatClass))
			{
				cast[0] = new java.lang.Float(FloatData.valueOf(str));
			}
			else if (tp == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
			{
				cast[0] = java.lang.Integer.valueOf(str);
			}
			else
			{
				cast[0] = str;
			}
			fi = (com.garretra.table.FormatInterface) rectangularData;
			try
			{
				// Only the first formatted value is needed because one value was passed in.
				string[] display = fi.formatValues(v.indexIn + 1, cast);
				return display[0];
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Returns the column's name: the first column-info entry when the table supplies column
		// info, otherwise its column label.
		internal virtual string getDataColumnName(int index)
		{
			try
			{
				if (rectangularData is com.garretra.table.StaticColumnInfoInterface)
				{
					com.garretra.table.StaticColumnInfoInterface sci = (com.garretra.table.StaticColumnInfoInterface) rectangularData;
					string[] infos = sci.getColumnInfoNames();
					return(string) sci.getColumnInfo(index + 1, infos[0]);
				}
				// Without column info the table is cast to StaticColumnLabelInterface, so it must
				// implement one of the two interfaces.
				return(string) ((com.garretra.table.StaticColumnLabelInterface) rectangularData).getColumnLabel(index + 1);
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Returns the second column-info entry as the label; tables with fewer info entries or no
		// column info, and blank labels, give null.
		internal virtual string getDataColumnLabel(int index)
		{
			try
			{
				if (rectangularData is com.garretra.table.StaticColumnInfoInterface)
				{
					com.garretra.table.StaticColumnInfoInterface sci = (com.garretra.table.StaticColumnInfoInterface) rectangularData;
					string[] infos = sci.getColumnInfoNames();
					if (infos.Length > 1)
					{
						string label = (string) sci.getColumnInfo(index + 1, infos[1]);
						if (label == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(label), ""))
						{
							return null;
						}
						return label;
					}
					else
					{
						return null;
					}
				}
				else
				{
					
					return null;
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Index-based twin of isValueMissing(Variable) for the current row; it reads the table
		// without a null check.
		internal virtual bool isValueMissing(int xIndex)
		{
			
			try
			{
				object val = rectangularData.getCell(currentRow + 1, xIndex + 1);
				if (val == null || val is MissingValues)
				{
					return true;
				}
				if (val is java.lang.Double)
				{
					if (((java.lang.Double) val).isNaN())
					{
						return true;
					}
					else if (val is java.lang.Float && ((java.lang.Float) val).isNaN())
					{
						return true;
					}
				}
				return false;
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return true;
		}
		// Index-based variant of getString(Variable); only a null cell maps to "0" here, and the
		// error message reports the 1-based column.
		internal virtual string getString(int xIndex)
		{
			
			try
			{
				object obj = rectangularData.getCell(currentRow + 1, xIndex + 1);
				if (obj == null)
				{
					return "0";
				}
				java.lang.Class type = rectangularData.getColumnClass(xIndex + 1);
				if (type == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
				{
					return(string) obj;
				}
				if (type == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
				{
					if (((java.lang.Double) obj).isNaN())
					{
						return "0";
					}
					if (nf == null)
					{
						nf = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
						nf.setGroupingUsed(false);
					}
					return nf.format(((java.lang.Double) obj).doubleValue());
				}
				else if (type == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
				{
					java.lang.Integer intt = (java.lang.Integer) obj;
					return intt.toString();
				}
				else
				{
					java.text.MessageFormat mf = new java.text.MessageFormat("");
					string msg;
					try
					{
						mf.applyPattern(RB.getStringResource("DataModel.dataType.ex.2.txt"));
						object[] args = new object[]{type.ToString(), new java.lang.Integer(xIndex + 1)};
						msg = mf.format(args);
					}
					catch (java.util.MissingResourceException e)
					{
						int tmp1 = xIndex + 1;
						msg = (new java.lang.StringBuffer()).append("Unsupported data type ").append(type.ToString()).append(" in variable mapped to column ").append(tmp1).append(".").ToString();
					}
					throw new VisualizationException(msg);
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Index-based continuity test; a table error counts as not continuous, unlike the Variable
		// overload.
		protected internal virtual bool isContinuous(int i)
		{
			try
			{
				java.lang.Class tp = rectangularData.getColumnClass(i + 1);
				if (tp == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return false;
		}
		// Estimates the row count of a table that does not report one by calling countRows with
		// growing probe values 1, 2, 3 and so on below maxObservations. The loop stops once a
		// probe exceeds the returned count and returns that count; for example if countRows(4)
		// returns 3, the result is 3. A table error gives 0, and a cap of 1 or less skips the loop
		// and gives 0.
		internal virtual int getUnknownRowCount()
		{
			int retcnt = 0;
			for (int i = 1; i < maxObservations; i++)
			{
				try
				{
					retcnt = rectangularData.countRows(i);
				}
				catch (com.garretra.table.TableException tableException)
				{
					return 0;
				}
				if (i > retcnt)
				{
					break;
				}
			}
			return retcnt;
		}
		// Sets up default state for the given table; varReference stays unallocated until
		// setRectangularData or resetReferences is called.
		protected internal DataModel(com.garretra.table.StaticTableInterface sti)
		{
			rectangularData = (com.garretra.table.StaticRowTemplateTableInterface) sti;
			currentRow = 0;
			maxObservations = 1024;
			unknownRowCount = 0;
			nf = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
			nf.setGroupingUsed(false);
			pf = java.text.NumberFormat.getPercentInstance(java.util.Locale.getDefault());
		}
		// Tests one 0-based column against the variable and, on a match, fills in the variable's
		// missing index, name or label from that column. A set indexIn matches by position only;
		// otherwise the name is compared ignoring case, or the label when there is no name.
		internal virtual bool isVariableMatched(Variable v, int index)
		{
			string label;
			if (v.indexIn >= 0)
			{
				if (v.indexIn == index)
				{
					v.index = index;
					v.name = getDataColumnName(index);
					v.label = getDataColumnLabel(index);
					return true;
				}
				return false;
			}
			else
			{
				if (v.name != null)
				{
					label = getDataColumnName(index);
					if (label != null && java.lang.String.instancehelper_equalsIgnoreCase(label, v.name))
					{
						v.index = index;
						v.indexIn = index;
						v.label = getDataColumnLabel(index);
						return true;
					}
					return false;
				}
				else
				{
					label = getDataColumnLabel(index);
					if (label != null && java.lang.String.instancehelper_equalsIgnoreCase(label, v.label))
					{
						v.index = index;
						v.indexIn = index;
						v.name = getDataColumnName(index);
						return true;
					}
					return false;
				}
			}
		}
		// Returns a display name for the variable's column: the second column-info entry when
		// non-blank, otherwise the first, otherwise the column label. An unset variable or missing
		// table gives "" and a table error gives null.
		internal virtual string getName(Variable v)
		{
			
			try
			{
				if (v == null || v.index == - 1 || rectangularData == null)
				{
					return "";
				}
				else if (rectangularData is com.garretra.table.StaticColumnInfoInterface)
				{
					com.garretra.table.StaticColumnInfoInterface sci = (com.garretra.table.StaticColumnInfoInterface) rectangularData;
					string[] infos = sci.getColumnInfoNames();
					if (infos.Length > 1)
					{
						string name = (string) sci.getColumnInfo(v.index + 1, infos[1]);
						if (name == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(name), ""))
						{
							name = (string) sci.getColumnInfo(v.index + 1, infos[0]);
						}
						return name;
					}
					else
					{
						return(string) sci.getColumnInfo(v.index + 1, infos[0]);
					}
				}
				return(string) ((com.garretra.table.StaticColumnLabelInterface) rectangularData).getColumnLabel(v.index + 1);
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Reads a given 0-based row without touching currentRow, with the same conversions as
		// getString(Variable).
		internal virtual string getString(Variable v, int row)
		{
			
			try
			{
				if (v == null || v.index == - 1 || rectangularData == null)
				{
					return "0";
				}
				object obj = rectangularData.getCell(row + 1, v.index + 1);
				if (obj == null || obj is MissingValues)
				{
					return "0";
				}
				java.lang.Class type = rectangularData.getColumnClass(v.index + 1);
				if (type == (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
				{
					return(string) obj;
				}
				if (type == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
				{
					if (((java.lang.Double) obj).isNaN())
					{
						return "0";
					}
					if (nf == null)
					{
						nf = java.text.NumberFormat.getNumberInstance(java.util.Locale.getDefault());
						nf.setGroupingUsed(false);
					}
					return nf.format(((java.lang.Double) obj).doubleValue());
				}
				else if (type == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
				{
					java.lang.Integer intt = (java.lang.Integer) obj;
					return intt.toString();
				}
				else
				{
					java.text.MessageFormat mf = new java.text.MessageFormat("");
					string msg;
					try
					{
						mf.applyPattern(RB.getStringResource("DataModel.dataType.ex.1.txt"));
						object[] args = new object[]{type.ToString(), v.name};
						msg = mf.format(args);
					}
					catch (java.util.MissingResourceException e)
					{
						msg = (new java.lang.StringBuffer()).append("Unsupported data type ").append(type.ToString()).append(" in variable ").append(v.name).append(".").ToString();
					}
					throw new VisualizationException(msg);
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		// Prefixes the variable's current-row value with the header, or gives "" when the variable
		// has no column.
		internal virtual string appendString(string header, Variable v)
		{
			if (v != null && v.index != - 1)
			{
				return (new java.lang.StringBuffer()).append(header).append(getString(v)).ToString();
			}
			return "";
		}
		// Prefixes non-null data with the header, or gives "" for null data.
		internal virtual string appendString(string header, string data)
		{
			if (data != null)
			{
				return (new java.lang.StringBuffer()).append(header).append(data).ToString();
			}
			return "";
		}
		// True only when every row has a non-missing value in the variable's column and no value
		// repeats; a table with no rows gives true. It moves the current row and stops at the
		// first missing or repeated value.
		protected internal virtual bool isOccurancesUnique(Variable v)
		{
			int cnt = getRowCount();
			java.util.Vector observations = new java.util.Vector();
			for (int row = 0; row < cnt; row++)
			{
				setRow(row);
				if (!isValueMissing(v.indexIn))
				{
					if (observations.contains(getString(v.indexIn)))
					{
						return false;
					}
					observations.addElement(getString(v.indexIn));
				}
				else
				{
					return false;
				}
			}
			return true;
		}
		// Counts non-String columns; -1 signals a table error, which callers must tell apart from
		// a count of 0.
		internal virtual int getContinuousColumnCount()
		{
			int cnt = 0;
			for (int i = 0; i < getColumnCount(); i++)
			{
				try
				{
					java.lang.Class type = rectangularData.getColumnClass(i + 1);
					if (type != (stringClass == null ? (stringClass = classForName("java.lang.String")) : stringClass))
					{
						cnt++;
					}
					else
					{
						continue;
					}
				}
				catch (com.garretra.table.TableException tableException)
				{
					return - 1;
				}
				continue;
			}
			return cnt;
		}
		// Scans all visible rows of a 0-based column for its largest Double, Float or Integer
		// value, skipping missing cells.
		internal virtual double getMaxValue(int index)
		{
			// System.Double.MinValue is the most negative finite double, so it is returned when no
			// value is present, when the column type is unsupported, or when the table fails.
			double tmp = System.Double.MinValue;
			
			try
			{
				java.lang.Class type = rectangularData.getColumnClass(index + 1);
				for (int i = 1; i <= getRowCount(); i++)
				{
					object val = rectangularData.getCell(i, index + 1);
					if (val == null || val is MissingValues)
					{
						continue;
					}
					double data;
					if (type == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
					{
						java.lang.Double doubleObj = (java.lang.Double) val;
						data = (double) doubleObj.doubleValue();
					}
					else if (type == (floatClass == null ? (floatClass = classForName("java.lang.Float")) : floatClass))
					{
						java.lang.Float floatObj = (java.lang.Float) val;
						data = floatObj.floatValue();
					}
					else if (type == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
					{
						java.lang.Integer intObj = (java.lang.Integer) val;
						data = intObj.intValue();
					}
					else
					{
						return System.Double.MinValue;
					}
					if (data > tmp)
					{
						tmp = data;
					}
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
				return System.Double.MinValue;
			}
			return tmp;
		}
		// Index-based name lookup with the same precedence as getName(Variable); a negative index
		// gives "".
		internal virtual string getName(int index)
		{
			if (index < 0)
			{
				return "";
			}
			
			try
			{
				if (rectangularData is com.garretra.table.StaticColumnInfoInterface)
				{
					com.garretra.table.StaticColumnInfoInterface sci = (com.garretra.table.StaticColumnInfoInterface) rectangularData;
					string[] infos = sci.getColumnInfoNames();
					if (infos.Length > 1)
					{
						string name = (string) sci.getColumnInfo(index + 1, infos[1]);
						if (name == null || java.lang.String.instancehelper_equals(java.lang.String.instancehelper_trim(name), ""))
						{
							name = (string) sci.getColumnInfo(index + 1, infos[0]);
						}
						return name;
					}
					else
					{
						return(string) sci.getColumnInfo(index + 1, infos[0]);
					}
				}
				return(string) ((com.garretra.table.StaticColumnLabelInterface) rectangularData).getColumnLabel(index + 1);
			}
			catch (com.garretra.table.TableException tableException)
			{
			}
			return null;
		}
		public virtual int getMaxObservations()
		{
			return maxObservations;
		}
		// Mirror of getMaxValue; System.Double.MaxValue stands for no value, an unsupported type,
		// or a table error.
		internal virtual double getMinValue(int index)
		{
			double tmp = System.Double.MaxValue;
			
			try
			{
				java.lang.Class type = rectangularData.getColumnClass(index + 1);
				for (int i = 1; i <= getRowCount(); i++)
				{
					object val = rectangularData.getCell(i, index + 1);
					if (val == null || val is MissingValues)
					{
						continue;
					}
					double data;
					if (type == (doubleClass == null ? (doubleClass = classForName("java.lang.Double")) : doubleClass))
					{
						java.lang.Double doubleObj = (java.lang.Double) val;
						data = (double) doubleObj.doubleValue();
					}
					else if (type == (floatClass == null ? (floatClass = classForName("java.lang.Float")) : floatClass))
					{
						java.lang.Float floatObj = (java.lang.Float) val;
						data = floatObj.floatValue();
					}
					else if (type == (integerClass == null ? (integerClass = classForName("java.lang.Integer")) : integerClass))
					{
						java.lang.Integer intObj = (java.lang.Integer) val;
						data = intObj.intValue();
					}
					else
					{
						return System.Double.MaxValue;
					}
					if (data < tmp)
					{
						tmp = data;
					}
				}
			}
			catch (com.garretra.table.TableException tableException)
			{
				return System.Double.MaxValue;
			}
			return tmp;
		}

		// Delegates .NET serialization to the IKVM serialization helper, which writes the fields
		// not marked NonSerialized.
		[HideFromJava, System.Security.SecurityCritical]
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo p0, System.Runtime.Serialization.StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		// Restores serialized state without running the other constructors, so nf, pf and the
		// table are left unset.
		[HideFromJava]
		protected DataModel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}

		// Caller identity object handed to Class.forName by classForName.
		private sealed class CallerIDImpl : ikvm.@internal.CallerID
		{
			public CallerIDImpl()
			  : base( )
			{
			}
		}

		// Creates the shared caller identity on first use and reuses it afterwards.
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID getCallerID()
		{
			if (com.garretra.graphics.util.visualize.DataModel.callerID == null)
				com.garretra.graphics.util.visualize.DataModel.callerID = new CallerIDImpl();
			return com.garretra.graphics.util.visualize.DataModel.callerID;
		}


		// Resolves a class by name; a missing class is rethrown as NoClassDefFoundError.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static java.lang.Class classForName(string className)
		{
			try
			{
				return (java.lang.Class)java.lang.Class.forName(className, getCallerID());
			}
			catch (java.lang.ClassNotFoundException classNotFound)
			{
				throw new java.lang.NoClassDefFoundError(classNotFound.getMessage());
			}
		}

		
		// Lazily resolved class objects that the code compares by reference against column
		// classes; each is looked up on first use and then reused.
		private static java.lang.Class stringClass;
		
		private static java.lang.Class doubleClass;
		
		private static java.lang.Class integerClass;
		
		private static java.lang.Class floatClass;

		// Shared caller identity, created by getCallerID on first use.
		[System.Runtime.CompilerServices.SpecialName]
		private static ikvm.@internal.CallerID callerID;
	}
}
