/*
 * Keeps an ordered set of named data variables and serves them as table columns through 1-based
 * row and column accessors. Table column n maps to variable n-1, and the row count comes from the
 * first variable alone. Numbered subset levels are stored lists of raw row indices, built by
 * DefineSubset or CopySubsetLevel. At most one level is current, and SetVariableSubsets pushes
 * that level's row list, or null for none, into every variable whenever the current level or its
 * contents change. Table accessors throw TableException for bad columns, while the ISASData-style
 * getters return null or 0 instead.
 */
using System;
using System.Runtime.CompilerServices;
using com.garretra.graphics.util.ods;
using com.garretra.graphics.util.ods.collections;
using com.garretra.table;
using IKVM.Attributes;
using IKVM.Runtime;
using java.applet;
using java.awt;
using java.beans;
using java.lang;
using java.util;

namespace com.garretra.graphics.util.ods
{
	[Implements(new string[]
	{
		"com.garretra.graphics.util.ods.ISASData",
		"com.garretra.table.StaticRowTemplateTableInterface",
		"com.garretra.table.StaticColumnLabelInterface",
		"com.garretra.table.FormatInterface",
		"com.garretra.graphics.util.ods.IDataOptional"
	})]
	public class Data : java.lang.Object, ISASData, StaticRowTemplateTableInterface, StaticTableInterface, StaticColumnLabelInterface, FormatInterface, IDataOptional
	{
		// Counts observations from the first variable alone via GetActualNumberValues, returning 0
		// when no variable exists; unlike GetNumberObservations it never goes through the table
		// row count.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetTotalNumberObservations()
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(0);
			if (dataVariable == null)
			{
				return 0;
			}
			return dataVariable.GetActualNumberValues();
		}

		// Linear search by exact, case-sensitive name where the first match wins when names
		// repeat; the loop ends with null once GetVariableByIndex runs past the last column, so an
		// unknown name returns null.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASDataVariable GetVariable(string name)
		{
			if (name == null || name.Length <= 0)
			{
				return null;
			}
			int index = 0;
			DataVariable dataVariable;
			while ((dataVariable = (DataVariable)GetVariableByIndex(index)) != null)
			{
				if (name.Equals(dataVariable.GetName()))
				{
					break;
				}
				index++;
			}
			return dataVariable;
		}

		// Wraps getRowCount, turning its TableException for an empty variable list into 0.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetNumberObservations()
		{
			int result;
			try
			{
				result = getRowCount();
			}
			catch (TableException)
			{
				return 0;
			}
			return result;
		}

		public virtual bool GetReverseDataOrder()
		{
			return this.reverseOrder;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetNumberOfVariables()
		{
			if (this.columns == null)
			{
				return 0;
			}
			return this.columns.size();
		}

		// The type string is resolved to its position in ISASData's DataTypeTable: position 1
		// builds an SDataVariable, position 0 an NDataVariable, and anything else returns null
		// without adding a column. The new variable is appended, so its index is the previous
		// variable count and its table column is that count plus one.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASDataVariable NewVariable(string type, string name, string label)
		{
			int typeIndex = Lookup.binarylookup(type, ISASData.__Fields.DataTypeTable, -1, true);
			if (typeIndex != 1)
			{
				if (typeIndex != 0)
				{
					return null;
				}
				NDataVariable ndataVariable = new NDataVariable(this.owner, name, label);
				this.columns.addElement(ndataVariable);
				return ndataVariable;
			}
			else
			{
				SDataVariable sdataVariable = new SDataVariable(this.owner, name, label);
				this.columns.addElement(sdataVariable);
				return sdataVariable;
			}
		}

		// Bounds-checked lookup by 0-based index; negative or out-of-range indexes give null
		// rather than throwing, and the table methods turn that null into TableException.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual ISASDataVariable GetVariableByIndex(int index)
		{
			if (this.columns == null || index < 0 || index >= this.columns.size())
			{
				return null;
			}
			return (DataVariable)this.columns.elementAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string GetVariableName(int index)
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(index);
			if (dataVariable == null)
			{
				return null;
			}
			return dataVariable.GetName();
		}

		// Hands the same row list, or null, to every variable, so all columns share one subset at
		// a time.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetVariableSubsets(Vector subset)
		{
			if (this.columns == null)
			{
				return;
			}
			for (int i = 0; i < this.columns.size(); i++)
			{
				DataVariable dataVariable;
				if ((dataVariable = (DataVariable)this.columns.elementAt(i)) != null)
				{
					dataVariable.SetSubsetVector(subset);
				}
			}
		}

		// Column numbers are 1-based, so column 1 yields the name of variable 0.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object getColumnLabel(int column)
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(column - 1);
			if (dataVariable == null)
			{
				throw new TableException();
			}
			return dataVariable.GetName();
		}

		// Ensures slot level exists in subsetLists; setSize pads new slots with null, so size 2
		// and level 4 gives size 5 with slots 2 to 4 null, meaning no subset there. Returns false
		// when subsetLists is null or did not reach the needed size.
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CreateNewSubsetLevel(int level)
		{
			if (this.subsetLists == null)
			{
				return false;
			}
			if (this.subsetLists.size() > level)
			{
				return true;
			}
			this.subsetLists.setSize(level + 1);
			return this.subsetLists.size() >= level + 1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual Class getCellClass(int row, int column)
		{
			return getColumnClass(column);
		}

		// The table row count is the first variable's GetNumberValues; an empty variable list
		// throws TableException rather than reporting zero rows.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual int getRowCount()
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(0);
			if (dataVariable == null)
			{
				throw new TableException();
			}
			return dataVariable.GetNumberValues();
		}

		// Starts with no variables, no subset levels and currentSubsetListIndex -1, meaning no
		// level is current; the applet is passed to every variable NewVariable creates.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Data(Applet applet)
		{
			this.reverseOrder = false;
			this.owner = null;
			this.currentSubsetListIndex = -1;
			this.columns = new Vector();
			this.subsetLists = new Vector();
			this.owner = applet;
			this.id = 0;
		}

		// Row and column are both 1-based, so getCell(1, 1) reads value 0 of variable 0; range
		// checks on the row are left to the variable's GetValue.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object getCell(int row, int column)
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(column - 1);
			if (dataVariable == null)
			{
				throw new TableException("Column Access Error");
			}
			int rowIndex = row - 1;
			return dataVariable.GetValue(rowIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual int getColumnCount()
		{
			if (this.columns == null)
			{
				return 0;
			}
			return this.columns.size();
		}

		// The class comes from the variable, so getCellClass returns the same class for every row
		// of a column.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual Class getColumnClass(int column)
		{
			DataVariable dataVariable = (DataVariable)GetVariableByIndex(column - 1);
			if (dataVariable == null)
			{
				throw new TableException("Invalid Column Subscript");
			}
			return dataVariable.GetVariableObjectClass();
		}

		// Detaches every variable's row list before dropping all levels, leaving no current level.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ClearAllSubsets()
		{
			this.SetVariableSubsets(null);
			if (this.subsetLists != null)
			{
				this.subsetLists.removeAllElements();
			}
			this.currentSubsetListIndex = -1;
		}

		// A negative level switches subsetting off and always succeeds; a level beyond the defined
		// ones returns false and leaves the current level unchanged, while a defined level whose
		// slot is null hands null to the variables.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool SetCurrentSubsetLevel(int level)
		{
			if (level < 0)
			{
				this.currentSubsetListIndex = -1;
				this.SetVariableSubsets(null);
				return true;
			}
			if (this.subsetLists == null)
			{
				return false;
			}
			if (this.subsetLists.size() <= level)
			{
				return false;
			}
			this.currentSubsetListIndex = level;
			this.SetVariableSubsets((Vector)this.subsetLists.elementAt(level));
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetNumberSubsetLevels()
		{
			if (this.subsetLists == null)
			{
				return 0;
			}
			return this.subsetLists.size();
		}

		// Largest GetLongestValue over all variables, or -1 when there are none.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int GetLongestDataValue()
		{
			int longest = -1;
			for (int i = 0; i < this.GetNumberOfVariables(); i++)
			{
				DataVariable dataVariable = (DataVariable)GetVariableByIndex(i);
				if (dataVariable != null && dataVariable.GetLongestValue() > longest)
				{
					longest = dataVariable.GetLongestValue();
				}
			}
			return longest;
		}

		// True only when two or more variables carry this name; a name used once, or not at all,
		// gives false.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool IsDuplicateName(string name)
		{
			int matches = 0;
			if (name == null)
			{
				return false;
			}
			for (int i = 0; i < this.GetNumberOfVariables(); i++)
			{
				DataVariable dataVariable = (DataVariable)GetVariableByIndex(i);
				if (dataVariable != null && name.Equals(dataVariable.GetName()))
				{
					matches++;
				}
			}
			return matches > 1;
		}

		// Labels are variable names from the 1-based startColumn on; count 0 gives an empty array,
		// and any column past the end throws through getColumnLabel.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object[] getColumnLabels(int startColumn, int count)
		{
			if (count < 0)
			{
				throw new TableException("Invalid Arguments");
			}
			object[] labels = new object[count];
			for (int i = 0; i < count; i++)
			{
				labels[i] = this.getColumnLabel(i + startColumn);
			}
			return labels;
		}

		// Both levels are created first, padding with null slots as needed, and a null source slot
		// makes the target null too via ClearSubset. Otherwise the row indices go into a new
		// Vector so later changes to either level leave the other alone, and the variables are
		// refreshed when the target is current.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool CopySubsetLevel(int targetLevel, int sourceLevel)
		{
			if (!this.CreateNewSubsetLevel(sourceLevel) || !this.CreateNewSubsetLevel(targetLevel))
			{
				return false;
			}
			Vector source = (Vector)this.subsetLists.elementAt(sourceLevel);
			if (source == null)
			{
				return this.ClearSubset(targetLevel);
			}
			int count = source.size();
			Vector copy = new Vector(count);
			for (int i = 0; i < count; i++)
			{
				Integer index;
				// A null entry aborts the copy with false before the target slot is touched.
				if ((index = (Integer)source.elementAt(i)) == null)
				{
					return false;
				}
				copy.addElement(new Integer(index.intValue()));
			}
			if (copy.size() != count)
			{
				return false;
			}
			this.subsetLists.setElementAt(copy, targetLevel);
			if (targetLevel == this.currentSubsetListIndex)
			{
				this.SetVariableSubsets(copy);
			}
			return true;
		}

		// The result is indexed [row][column] and filled column by column; each entry is the
		// column's class, since getCellClass ignores the row.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual Class[][] getCellClasses(int startRow, int startColumn, int rowCount, int columnCount)
		{
			int[] dimensions = new int[]
			{
				rowCount,
				columnCount
			};
			Class[][] classes = (Class[][])ByteCodeHelper.multianewarray(typeof(Class[][]).TypeHandle, dimensions);
			for (int i = 0; i < columnCount; i++)
			{
				for (int j = 0; j < rowCount; j++)
				{
					classes[j][i] = this.getCellClass(j + startRow, i + startColumn);
				}
			}
			return classes;
		}

		// Nulls the slot but keeps the level, so higher level numbers keep their place; if it was
		// current, the variables lose their row list while currentSubsetListIndex still names the
		// level.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool ClearSubset(int level)
		{
			if (this.subsetLists == null || level < 0 || this.subsetLists.size() <= level)
			{
				return false;
			}
			this.subsetLists.setElementAt(null, level);
			if (this.currentSubsetListIndex == level)
			{
				this.SetVariableSubsets(null);
			}
			return true;
		}

		// Builds the level's row list from rows whose value in the named variable equals one of
		// values. If the level already holds a list, only those rows are scanned, narrowing it;
		// otherwise rows 0 to GetActualNumberValues minus 1 are scanned. Returns -1 on bad input
		// or a type mismatch, the match count when some row did not match, and the negative match
		// count when all matched and allowFullMatch is set; 3 of 5 rows matching returns 3, all 5
		// returns -5.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int DefineSubset(int level, string name, object[] values, bool useFormattedValues, bool makeCurrent, bool allowFullMatch)
		{
			bool foundUnmatched = false;
			Vector matches = new Vector();
			DataVariable dataVariable;
			if ((dataVariable = (DataVariable)GetVariable(name)) == null || values == null || (values.Length <= 0 || !this.CreateNewSubsetLevel(level)))
			{
				return -1;
			}
			int count;
			Vector levelRows;
			if ((levelRows = (Vector)this.subsetLists.elementAt(level)) != null)
			{
				count = levelRows.size();
			}
			else
			{
				count = dataVariable.GetActualNumberValues();
			}
			// The current row list is taken off the variables while values are read by stored row
			// index; each later return puts it back.
			if (this.currentSubsetListIndex >= 0)
			{
				this.SetVariableSubsets(null);
			}
			for (int i = 0; i < count; i++)
			{
				int rowIndex;
				if (levelRows != null)
				{
					rowIndex = ((Integer)levelRows.elementAt(i)).intValue();
				}
				else
				{
					rowIndex = i;
				}
				object value;
				// The formatted form is trimmed, so candidates must be trimmed strings to match.
				if (useFormattedValues)
				{
					string formatted = dataVariable.GetFormattedValue(dataVariable.GetValue(rowIndex));
					value = formatted.Trim();
				}
				else
				{
					value = dataVariable.GetValue(rowIndex);
				}
				// Values of type MissingValues are skipped and count neither as a match nor as a
				// miss.
				if (!(value is MissingValues))
				{
					bool matched = false;
					for (int j = 0; j < values.Length; j++)
					{
						// Each candidate tried before a match must share the value's runtime type;
						// one that differs aborts the whole definition with -1 after restoring the
						// current row list, and nothing is stored.
						if (values[j].GetType() != value.GetType())
						{
							if (this.currentSubsetListIndex >= 0)
							{
								this.SetVariableSubsets((Vector)this.subsetLists.elementAt(this.currentSubsetListIndex));
							}
							return -1;
						}
						if (value.Equals(values[j]))
						{
							matches.addElement(new Integer(rowIndex));
							matched = true;
							break;
						}
					}
					if (!matched)
					{
						foundUnmatched = true;
					}
				}
			}
			// When every row matched, no subset is stored and the filter of the current level, if
			// any, is restored.
			if (!foundUnmatched && !allowFullMatch)
			{
				if (this.currentSubsetListIndex >= 0)
				{
					this.SetVariableSubsets((Vector)this.subsetLists.elementAt(this.currentSubsetListIndex));
				}
				return -1;
			}
			// Matching row indices are stored in scan order; makeCurrent switches to this level,
			// and whichever level is current afterwards is pushed to the variables.
			this.subsetLists.setElementAt(matches, level);
			if (makeCurrent)
			{
				this.currentSubsetListIndex = level;
			}
			if (this.currentSubsetListIndex >= 0)
			{
				this.SetVariableSubsets((Vector)this.subsetLists.elementAt(this.currentSubsetListIndex));
			}
			if (!foundUnmatched)
			{
				return -matches.size();
			}
			return matches.size();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Data() : this(null)
		{
		}

		// Removes the first element that is the same object as variable, compared by reference;
		// later columns shift down one, changing their 1-based column numbers.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool RemoveVariable(ISASDataVariable variable)
		{
			if (this.columns == null)
			{
				return false;
			}
			for (int i = 0; i < this.columns.size(); i++)
			{
				if (variable == this.columns.elementAt(i))
				{
					this.columns.removeElementAt(i);
					break;
				}
			}
			return true;
		}

		public virtual bool SetId(int newId)
		{
			this.id = newId;
			return true;
		}

		// Formats each value through the 1-based column's variable; a null or empty array and an
		// unknown column both throw.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual string[] formatValues(int column, object[] values)
		{
			if (values == null || values.Length <= 0)
			{
				throw new TableException("Bad input parameters");
			}
			string[] formatted = new string[values.Length];
			DataVariable dataVariable;
			if ((dataVariable = (DataVariable)GetVariableByIndex(column - 1)) == null)
			{
				throw new TableException("Index error");
			}
			for (int i = 0; i < values.Length; i++)
			{
				formatted[i] = dataVariable.GetFormattedValue(values[i]);
			}
			return formatted;
		}

		// Same [row][column] layout and 1-based start indexes as getCellClasses, but non-positive
		// counts are rejected up front, and any out-of-range cell throws from getCell.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object[][] getCells(int startRow, int startColumn, int rowCount, int columnCount)
		{
			if (rowCount <= 0 || columnCount <= 0)
			{
				throw new TableException("Invalid Arguments");
			}
			int[] dimensions = new int[]
			{
				rowCount,
				columnCount
			};
			object[][] cells = (object[][])ByteCodeHelper.multianewarray(typeof(object[][]).TypeHandle, dimensions);
			for (int i = 0; i < columnCount; i++)
			{
				for (int j = 0; j < rowCount; j++)
				{
					cells[j][i] = this.getCell(j + startRow, i + startColumn);
				}
			}
			return cells;
		}

		// Every column reports the same count, taken from the first variable.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual int countRows(int column)
		{
			return this.getRowCount();
		}

		public virtual int GetId()
		{
			return this.id;
		}

		// Every row reports the full column count.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual int countColumns(int row)
		{
			return this.getColumnCount();
		}

		public virtual void SetReverseDataOrder(bool reverse)
		{
			this.reverseOrder = reverse;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual Class[] getColumnClasses(int startColumn, int count)
		{
			if (count < 0)
			{
				throw new TableException("Invalid Arguments");
			}
			Class[] classes = new Class[count];
			for (int i = 0; i < count; i++)
			{
				classes[i] = this.getColumnClass(i + startColumn);
			}
			return classes;
		}

		// One cell per column for the given 1-based row; null when there are no variables.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object[] getRow(int row)
		{
			int count;
			if ((count = this.getColumnCount()) <= 0)
			{
				return null;
			}
			object[] cells = new object[count];
			for (int i = 0; i < count; i++)
			{
				cells[i] = this.getCell(row, i + 1);
			}
			return cells;
		}

		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual bool isColumnLabelsSupported()
		{
			return true;
		}

		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual bool isColumnsLabelSupported()
		{
			return false;
		}

		// One cell per row for the given 1-based column; with no variables, getRowCount throws
		// before the null check is reached.
		[MethodImpl(MethodImplOptions.NoInlining)]
		[ThrowsAttribute(new string[]
		{
			"com.garretra.table.TableException"
		})]
		public virtual object[] getColumn(int column)
		{
			int count;
			if ((count = this.getRowCount()) <= 0)
			{
				return null;
			}
			object[] cells = new object[count];
			for (int i = 0; i < count; i++)
			{
				cells[i] = this.getCell(i + 1, column);
			}
			return cells;
		}

		// Only stored and returned here; nothing in this class reads it.
		protected internal bool reverseOrder;

		protected internal int id;

		// Passed to each variable created by NewVariable.
		protected internal Applet owner;

		// Level whose row list the variables currently hold, or -1 for none.
		protected internal int currentSubsetListIndex;

		// DataVariable objects in insertion order; element i is table column i + 1.
		protected internal Vector columns;

		// Indexed by subset level; each slot is null or a Vector of Integer raw row indices.
		protected internal Vector subsetLists;
	}
}
