/*
 * Collapses a DataModel's rows into one row per distinct combination of the classifier columns,
 * which fill four cell dimensions, and replaces each response column with a statistic (sum, mean,
 * frequency, percentage or cumulative forms) computed over the rows in that combination. process
 * first decides whether summarizing is needed at all and otherwise returns the input model
 * unchanged. It then calls hashClassifiers to code each distinct classifier value, makeCells to
 * accumulate responses per code combination, getClassifierValues to invert the codes,
 * makeNamesAndTypes to define output columns, and createObservation for each occupied cell. These
 * steps share state through fields and must run in that order, since each reads arrays the
 * previous one filled. process also rewrites the index and statistic fields of the variables
 * passed in, so they point at columns of the returned table.
 */
namespace com.garretra.graphics.util.visualize
{
	public class DataModelProcessor : global::java.lang.Object
	{
		/// <summary>
		/// Statistic codes, compared against the statistic field of each DependentVariable and
		/// stored per response in respStatistics.
		/// </summary>
		private const int NONE = 0;
		private const int INDEX = 1;
		private const int MEAN = 2;
		private const int FREQ = 3;
		private const int PERC_FREQ = 4;
		private const int CUM_FREQ = 5;
		private const int CUM_PERC_FREQ = 6;
		private const int SUM = 7;
		private const int PERC_SUM = 8;
		private const int CUM_SUM = 9;
		private const int CUM_PERC_SUM = 10;

		/// <summary>
		/// Input model and its table; rdIn is read with 1-based row and column numbers, so 0-based
		/// indexes are always passed as index + 1.
		/// </summary>
		private global::com.garretra.graphics.util.visualize.DataModel dmIn = null;
		private global::com.garretra.table.StaticRowTemplateTableInterface rdIn = null;
		/// <summary>
		/// Starts as the input model and is replaced by a new model only when process goes on to
		/// summarize.
		/// </summary>
		private global::com.garretra.graphics.util.visualize.DataModel dmOut = null;
		private global::com.garretra.graphics.util.visualize.SimpleDataTable sdtOut = null;
		/// <summary>
		/// Number of active classifiers and their 0-based input column indexes, in the order they
		/// appear in the IndependentVariable array.
		/// </summary>
		private int classCount = 0;
		private int[] classVars = null;
		/// <summary>
		/// One table per classifier mapping each distinct cell value to its Integer code; codes run
		/// from 0 in first-seen row order.
		/// </summary>
		private global::java.util.Hashtable[] classHash = null;
		/// <summary>
		/// Inverse of classHash: classValues[c][code] is the original value, used to write
		/// classifier columns of output rows.
		/// </summary>
		private object[][] classValues = null;
		private int respCount = 0;
		private int[] respVars = null;
		/// <summary>
		/// Statistic code per response; INDEX is stored here as SUM, so output cells hold the
		/// per-group sum.
		/// </summary>
		private int[] respStatistics = null;
		/// <summary>
		/// respTotals holds each response's totals over all accepted rows and is the denominator of
		/// every percentage; cumTotals grows as createResponseValue visits cells in output order.
		/// </summary>
		private global::com.garretra.graphics.util.visualize.DataCell[] respTotals = null;
		private global::com.garretra.graphics.util.visualize.DataCell[] cumTotals = null;
		/// <summary>
		/// Indexed [code0][code1][code2][code3][response]; a non-null entry at response 0 marks a
		/// classifier combination that received at least one row.
		/// </summary>
		private global::com.garretra.graphics.util.visualize.DataCell[][][][][] cells = null;
		private bool processingNeeded = false;
		/// <summary>
		/// When true, a row with a missing value in any response is dropped, not just the missing
		/// value; missingRetained overrides this and all other missing-value skips.
		/// </summary>
		protected internal bool ignoreEntireRow = true;
		protected internal bool showStatistic = true;
		protected internal bool noSummarization = false;
		/// <summary>
		/// With missingRetained, missing classifier values are grouped under missingSymbol as if it
		/// were an ordinary value.
		/// </summary>
		protected internal bool missingRetained = false;
		protected internal string missingSymbol = "Missing";
		/// <summary>
		/// Lazily filled caches for the Java classes compared against column classes; see the
		/// get...Class methods.
		/// </summary>
		private static global::java.lang.Class integerClass;
		private static global::java.lang.Class doubleClass;
		private static global::java.lang.Class stringClass;

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected internal DataModelProcessor(global::com.garretra.graphics.util.visualize.DataModel dm)
		{unchecked
		{
			this.dmIn = dm;
			this.dmOut = dm;
			// The rectangular data is cast here, so a model whose data does not implement
			// StaticRowTemplateTableInterface fails at construction.
			this.rdIn = (global::com.garretra.table.StaticRowTemplateTableInterface)dmIn.getRectangularData();
			this.classCount = 0;
			this.respCount = 0;
			this.processingNeeded = false;
			this.ignoreEntireRow = true;
			this.showStatistic = true;
			this.noSummarization = false;
			this.missingRetained = false;
			this.missingSymbol = "Missing";
		}}
		/// <summary>
		/// Returns either the input model, when no summarizing is required, or a new model with one
		/// row per occupied classifier combination; the variable arrays are updated in place to
		/// index the new columns.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::com.garretra.graphics.util.visualize.DataModel process(global::com.garretra.graphics.util.visualize.IndependentVariable[] ivarr, global::com.garretra.graphics.util.visualize.DependentVariable[] dvarr)
		{unchecked
		{
			int[] dcn = new int[4];
			int requirePercTotals = 0;
			// noSummarization alone does not stop processing: with missingRetained set, the rows
			// are still regrouped so missing values get their symbol.
			if ((this.noSummarization) && (!this.missingRetained))
			{
				return this.dmIn;
			}
			for (int i = 0; (i < ivarr.Length); i += 1)
			{
				if ((ivarr[i] != null) && (ivarr[i].index != -1))
				{
					// A classifier whose values repeat means several rows share a group, which
					// makes summarizing meaningful even for plain sums.
					if (!this.dmIn.isOccurancesUnique(ivarr[i]))
						requirePercTotals = 1;
					this.classCount += 1;
				}
			}
			// With no active classifier there is nothing to group by, so the input is returned as
			// is.
			if ((this.classCount == 0))
			{
				return this.dmIn;
			}
			for (int i = 0; (i < dvarr.Length); i += 1)
			{
				if ((dvarr[i] != null) && (dvarr[i].index != -1))
				{
					this.respCount += 1;
					if (dvarr[i].statistic != NONE)
						this.processingNeeded = true;
					// Frequency, percentage and cumulative statistics always need totals over the
					// data, so they force summarizing even when every classifier is unique.
					if ((dvarr[i].statistic == FREQ) || (dvarr[i].statistic == PERC_FREQ) || (dvarr[i].statistic == PERC_SUM) || (dvarr[i].statistic == CUM_FREQ) || (dvarr[i].statistic == CUM_PERC_SUM) || (dvarr[i].statistic == CUM_SUM) || (dvarr[i].statistic == CUM_PERC_FREQ))
					{
						requirePercTotals = 1;
					}
				}
			}
			// Without retained missing values, the input is returned unless some statistic is
			// requested and either grouping merges rows or a total-based statistic is asked for.
			if (!this.missingRetained)
			{
				if ((!this.processingNeeded) || (requirePercTotals == 0))
				{
					return this.dmIn;
				}
			}
			// Second pass over the same condition as the counting loop, so classCount ends at the
			// same value and classVars is filled exactly.
			this.classVars = new int[this.classCount];
			int[] classVarsPos = new int[this.classCount];
			this.classCount = 0;
			for (int i = 0; (i < ivarr.Length); i += 1)
			{
				if ((ivarr[i] != null) && (ivarr[i].index != -1))
				{
					this.classVars[this.classCount] = ivarr[i].indexIn;
					classVarsPos[this.classCount] = i;
					this.classCount += 1;
				}
			}
			// Each active classifier's index now names its output column: the first active one is
			// column 0, the next column 1, and so on.
			for (int i = 0; (i < this.classCount); i += 1)
			{
				(ivarr[classVarsPos[i]]).index = i;
			}
			// Every non-null response, with or without a column, gets INDEX in place of NONE,
			// which the next loop stores as SUM; this also lets the column-less search below match
			// responses that were NONE.
			for (int i = 0; (i < dvarr.Length); i += 1)
			{
				if ((dvarr[i] != null) && (dvarr[i].statistic == NONE))
				{
					dvarr[i].statistic = INDEX;
				}
			}
			this.respVars = new int[this.respCount];
			int[] respVarsPos = new int[this.respCount];
			this.respStatistics = new int[this.respCount];
			this.respCount = 0;
			for (int i = 0; (i < dvarr.Length); i += 1)
			{
				if (((dvarr[i] != null) && (dvarr[i].statistic != NONE)) && (dvarr[i].index != -1))
				{
					this.respVars[this.respCount] = dvarr[i].indexIn;
					if (dvarr[i].statistic == INDEX)
					{
						this.respStatistics[this.respCount] = SUM;
					}
					else
					{
						this.respStatistics[this.respCount] = dvarr[i].statistic;
					}
					respVarsPos[this.respCount] = i;
					this.respCount += 1;
				}
			}
			// When no response has a column, the first response with INDEX and index -1 becomes a
			// row count: respVars -1 makes makeCells add 1 per row and FREQ reports the count. If
			// none matches, respCount stays 0.
			if (this.respCount == 0)
			{
				this.respVars = new int[1];
				respVarsPos = new int[1];
				this.respStatistics = new int[1];
				int found = 0;
				for (int i = 0; ((i < dvarr.Length) && (found == 0)); i += 1)
				{
					if ((dvarr[i] != null) && (dvarr[i].statistic == INDEX) && (dvarr[i].index == -1))
					{
						found = 1;
						this.respVars[this.respCount] = -1;
						this.respStatistics[this.respCount] = FREQ;
						respVarsPos[this.respCount] = i;
						this.respCount += 1;
					}
				}
			}
			// Response output columns follow the classifier columns; e.g. with 2 classifiers,
			// responses get indexes 2, 3 and so on.
			for (int i = 0; (i < this.respCount); i += 1)
			{
				(dvarr[respVarsPos[i]]).index = this.classCount + i;
			}
			this.hashClassifiers();
			// Dimensions beyond classCount are fixed at size 1 with code 0, so the four nested
			// loops below visit each used dimension fully and the unused ones once.
			for (int i = 0; (i < 4); i += 1)
				dcn[i] = (((i < this.classCount)) ? (this.classHash[i].size()) : (1));
			// makeCells returns how many distinct combinations received rows; this sizes the
			// output table before any row is written.
			int numObs = this.makeCells(dcn);
			this.getClassifierValues();
			this.dmOut = new global::com.garretra.graphics.util.visualize.DataModel();
			this.sdtOut = new global::com.garretra.graphics.util.visualize.SimpleDataTable(numObs, this.classCount + this.respCount);
			this.dmOut.setMaxObservations(numObs);
			this.dmOut.setRectangularData(this.sdtOut);
			// If every input row fell into its own group, responses are unchanged values, so
			// labels are built without the statistic suffix and the flag is restored after.
			bool saveShowStatistic = this.showStatistic;
			if (numObs == this.dmIn.getRowCount())
				this.showStatistic = false;
			this.makeNamesAndTypes();
			this.showStatistic = saveShowStatistic;
			int obsNum = 0;
			// Cells are visited with the first classifier varying slowest; cumulative statistics
			// depend on this order, since createResponseValue adds each cell to cumTotals as it is
			// visited.
			for (int i = 0; (i < dcn[0]); i += 1)
				for (int j = 0; (j < dcn[1]); j += 1)
					for (int k = 0; (k < dcn[2]); k += 1)
						for (int l = 0; (l < dcn[3]); l += 1)
							if ((this.cells[i][j][k][l][0] != null))
							{
								this.createObservation(obsNum, i, j, k, l);
								obsNum += 1;
							}
			return this.dmOut;
		}}
		/// <summary>
		/// Assigns each distinct value of each classifier a consecutive code. Example: values A, B,
		/// A, C give A=0, B=1, C=2, so that classifier's dimension has size 3.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void hashClassifiers()
		{unchecked
		{
			int[] nextCode = new int[this.classCount];
			this.classHash = new global::java.util.Hashtable[this.classCount];
			int j = 0;
			for (; (j < this.classCount); j += 1)
			{
				this.classHash[j] = new global::java.util.Hashtable();
			}
			try
			{
				// Only the first min(rowCount, maxObservations) rows are read; makeCells uses the
				// same bound so every value it looks up has a code.
				for (int i = 0; ((i < global::System.Math.Min(this.dmIn.getRowCount(), this.dmIn.getMaxObservations()))); i += 1)
				{
					for (j = 0; (j < this.classCount); j += 1)
					{
						object value = rdIn.getCell(i + 1, this.classVars[j] + 1);
						// Missing values are coded under missingSymbol only when retained;
						// otherwise that classifier is skipped for the row while the others are
						// still coded.
						if ((value is global::com.garretra.MissingValues) || (value == null))
						{
							if (this.missingRetained)
								value = this.missingSymbol;
							else
								continue;
						}
						// Existing keys keep their first code, so duplicates never advance
						// nextCode and codes stay dense from 0 to size - 1.
						if (!this.classHash[j].containsKey(value))
							this.classHash[j].put(value, new global::java.lang.Integer(nextCode[j]++));
					}
				}
			}
			catch (global::com.garretra.table.TableException)
			{
			}
		}}
		/// <summary>
		/// Routes each accepted input row to its cell by classifier codes and accumulates every
		/// response value there and in respTotals; returns the number of cells that received a row,
		/// or 0 if the table throws.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int makeCells(int[] dcn)
		{unchecked
		{
			int[] addr = new int[4];
			int obs = 0;
			// Allocates the full five-level array at once, so every combination has a slot whether
			// or not any row reaches it.
			this.cells = (global::com.garretra.graphics.util.visualize.DataCell[][][][][])IKVM.Runtime.ByteCodeHelper.multianewarray(typeof(global::com.garretra.graphics.util.visualize.DataCell[][][][][]).TypeHandle, new int[]{dcn[0], dcn[1], dcn[2], dcn[3], this.respCount});
			this.respTotals = new global::com.garretra.graphics.util.visualize.DataCell[this.respCount];
			this.cumTotals = new global::com.garretra.graphics.util.visualize.DataCell[this.respCount];
			int j = 0;
			for (; (j < this.respCount); j += 1)
			{
				this.respTotals[j] = new global::com.garretra.graphics.util.visualize.DataCell();
				this.cumTotals[j] = new global::com.garretra.graphics.util.visualize.DataCell();
			}
			try
			{
				for (int i = 0; ((i < global::System.Math.Min(this.dmIn.getRowCount(), this.dmIn.getMaxObservations()))); i += 1)
				{
					// Positions the model on row i so the isValueMissing calls below test this
					// row.
					this.dmIn.setRow(i);
					bool missing = false;
					// Only the first four classifiers are checked, matching the four cell
					// dimensions.
					for (j = 0; (j < 4); j += 1)
					{
						if ((j < this.classCount) && (this.dmIn.isValueMissing(this.classVars[j])))
						{
							missing = true;
							break;
						}
					}
					if (((missing == false) || (missingRetained == true)))
					{
						// Response values are only checked for missing when the whole row is to be
						// dropped on a missing response; otherwise missing responses become NaN
						// and are skipped per value below.
						if ((this.ignoreEntireRow))
						{
							for (j = 0; (j < this.respCount); j += 1)
							{
								if (this.dmIn.isValueMissing(this.respVars[j]))
								{
									missing = true;
									break;
								}
							}
							if (((missing == true) && (missingRetained == false)))
								continue;
						}
						// addr is reused across rows; dimensions at or beyond classCount keep code
						// 0.
						for (j = 0; (j < 4); j += 1)
						{
							if ((j < this.classCount))
							{
								global::System.Object value = this.rdIn.getCell(i + 1, this.classVars[j] + 1);
								if ((value is global::com.garretra.MissingValues) || (value == null))
								{
									if ((missingRetained == true))
									{
										addr[j] = ((global::java.lang.Integer)this.classHash[j].get(this.missingSymbol)).intValue();
									}
								}
								else
									addr[j] = ((global::java.lang.Integer)this.classHash[j].get(value)).intValue();
							}
						}
						// The first row into a combination creates its cells and counts one more
						// output observation; later rows accumulate into the existing cells.
						bool initializeNeeded = this.cells[addr[0]][addr[1]][addr[2]][addr[3]][0] == null;
						if (initializeNeeded)
							obs += 1;
						for (j = 0; (j < this.respCount); j += 1)
						{
							double val = default(double);
							// A column-less response contributes 1 per row, so its count and sum
							// equal the number of rows in the group.
							if (((this.respVars[j] == -1)))
							{
								val = (double)1;
							}
							else
							{
								global::java.lang.Class T = this.rdIn.getColumnClass(this.respVars[j] + 1);
								if ((T == global::com.garretra.graphics.util.visualize.DataModelProcessor.getStringClass()))
								{
									// String responses contribute their Java hash code as a
									// number.
									val = (double)global::java.lang.String.instancehelper_hashCode((string)this.rdIn.getCell(i + 1, this.respVars[j] + 1));
								}
								else if ((T == global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass()))
								{
									if ((((this.rdIn.getCell(i + 1, this.respVars[j] + 1) is global::com.garretra.MissingValues) || (this.rdIn.getCell(i + 1, this.respVars[j] + 1) == null))))
										val = global::System.Double.NaN;
									else
										val = ((global::java.lang.Double)this.rdIn.getCell(i + 1, this.respVars[j] + 1)).doubleValue();
								}
								else if ((T == global::com.garretra.graphics.util.visualize.DataModelProcessor.getIntegerClass()))
								{
									if ((((this.rdIn.getCell(i + 1, this.respVars[j] + 1) is global::com.garretra.MissingValues) || (this.rdIn.getCell(i + 1, this.respVars[j] + 1) == null))))
										val = global::System.Double.NaN;
									else
										val = ((global::java.lang.Integer)this.rdIn.getCell(i + 1, this.respVars[j] + 1)).doubleValue();
								}
								else
								{
									// Any column class other than String, Double or Integer aborts
									// processing with a VisualizationException; the fallback
									// message is used when the resource lookup throws
									// MissingResourceException.
									string ex = null;
									global::java.text.MessageFormat format = new global::java.text.MessageFormat("");
									try
									{
										ex = RB.getStringResource("DataModel.dataType.ex.2.txt");
										format.applyPattern(RB.getStringResource(ex));
										object[] args = new object[] { T.toString(), new global::java.lang.Integer(this.respVars[j] + 1) };
										ex = (string)((global::java.text.Format)format).format((object)args);
									}
									catch (global::java.util.MissingResourceException)
									{
										int col = this.respVars[j] + 1;
										ex = new global::java.lang.StringBuffer().append("Unsupported data type ").append(T.toString()).append(" in variable mapped to column ").append(col).append(".").toString();
									}
									string message = ex;
									throw new global::com.garretra.graphics.util.visualize.VisualizationException(message);
								}
							}
							// NaN marks a missing value: it adds nothing to totals, but on a
							// combination's first row an empty cell is still created so the
							// combination is marked occupied and later rows can accumulate into
							// it.
							if (!global::java.lang.Double.isNaN(val))
							{
								this.respTotals[j].accumulate(val);
								if (initializeNeeded)
								{
									this.cells[addr[0]][addr[1]][addr[2]][addr[3]][j] = new global::com.garretra.graphics.util.visualize.DataCell(val);
								}
								else
								{
									this.cells[addr[0]][addr[1]][addr[2]][addr[3]][j].accumulate(val);
								}
							}
							else if (initializeNeeded)
							{
								this.cells[addr[0]][addr[1]][addr[2]][addr[3]][j] = new global::com.garretra.graphics.util.visualize.DataCell();
							}
						}
					}
				}
			}
			catch (global::com.garretra.table.TableException)
			{
				// A table read failure reports zero observations, so the output table is created
				// with no rows.
				return 0;
			}
			return obs;
		}}
		/// <summary>
		/// Builds classValues by inverting classHash; because codes are dense, every slot 0 to size
		/// - 1 is filled exactly once.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void getClassifierValues()
		{unchecked
		{
			this.classValues = new object[this.classCount][];
			for (int i = 0; (i < this.classCount); i += 1)
			{
				this.classValues[i] = new object[this.classHash[i].size()];
				global::java.util.Enumeration e = this.classHash[i].keys();
				while (e.hasMoreElements())
				{
					global::System.Object key = e.nextElement();
					this.classValues[i][(((global::java.lang.Integer)this.classHash[i].get(key)).intValue())] = key;
				}
			}
		}}
		/// <summary>
		/// Sets name, label and column class for each output column: classifiers in columns 1 to
		/// classCount, responses after them.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void makeNamesAndTypes()
		{unchecked
		{
			try
			{
				for (int i = 0; (i < this.classCount); i += 1)
				{
					string colName = null;
					// Column names come from the first column-info attribute when the table
					// provides column info, otherwise from its column labels.
					if (((this.rdIn is global::com.garretra.table.StaticColumnInfoInterface)))
					{
						global::com.garretra.table.StaticColumnInfoInterface info = (global::com.garretra.table.StaticColumnInfoInterface)this.rdIn;
						string[] namesarr = info.getColumnInfoNames();
						colName = (string)info.getColumnInfo(this.classVars[i] + 1, namesarr[0]);
					}
					else
					{
						colName = (string)((global::com.garretra.table.StaticColumnLabelInterface)this.rdIn).getColumnLabel(this.classVars[i] + 1);
					}
					string label = this.dmIn.getName(this.classVars[i]);
					this.sdtOut.setColumnName(i + 1, colName);
					this.sdtOut.setColumnLabel(i + 1, label);
					this.sdtOut.setColumnClass(i + 1, this.rdIn.getColumnClass(this.classVars[i] + 1));
				}
			}
			catch (global::com.garretra.table.TableException)
			{
				// A table failure while naming classifier columns returns at once, leaving all
				// response columns without names.
				return;
			}
			try
			{
				for (int i = 0, col = this.classCount + 1; (i < this.respCount); i += 1, col += 1)
				{
					string colName = null;
					string label = null;
					if (this.respVars[i] >= 0)
					{
						if (((this.rdIn is global::com.garretra.table.StaticColumnInfoInterface)))
						{
							global::com.garretra.table.StaticColumnInfoInterface info = (global::com.garretra.table.StaticColumnInfoInterface)this.rdIn;
							string[] namesarr = info.getColumnInfoNames();
							colName = (string)info.getColumnInfo(this.respVars[i] + 1, namesarr[0]);
						}
						else
						{
							colName = (string)((global::com.garretra.table.StaticColumnLabelInterface)this.rdIn).getColumnLabel(this.respVars[i] + 1);
						}
						label = this.dmIn.getName(this.respVars[i]);
					}
					else
					{
						// A column-less count response has no source column, so its name and base
						// label are empty.
						colName = string.Empty;
						label = string.Empty;
					}
					this.sdtOut.setColumnName(col, colName);
					// The column class follows the statistic: frequencies and cumulative
					// frequencies are Integer, every other statistic listed is Double, and any
					// other code copies the input column's class.
					switch (this.respStatistics[i])
					{
					case NONE:
					case INDEX:
					default:
					{
						this.sdtOut.setColumnLabel(col, label);
						this.sdtOut.setColumnClass(col, this.rdIn.getColumnClass(this.respVars[i] + 1));
						break;
					}
					
					case FREQ:
					{
						try
						{
							this.sdtOut.setColumnLabel(col, RB.getStringResource("Statistic.FREQ.txt"));
						}
						catch (global::java.util.MissingResourceException)
						{
							this.sdtOut.setColumnLabel(col, "Frequency");
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getIntegerClass());
						break;
					}
					
					case PERC_FREQ:
					{
						try
						{
							this.sdtOut.setColumnLabel(col, RB.getStringResource("Statistic.PERCENTAGE_FREQ.txt"));
						}
						catch (global::java.util.MissingResourceException)
						{
							this.sdtOut.setColumnLabel(col, "Percentage Frequency");
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case CUM_FREQ:
					{
						try
						{
							this.sdtOut.setColumnLabel(col, RB.getStringResource("Statistic.CUMULATIVE_FREQ.txt"));
						}
						catch (global::java.util.MissingResourceException)
						{
							this.sdtOut.setColumnLabel(col, "Cumulative Frequency");
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getIntegerClass());
						break;
					}
					
					case CUM_PERC_FREQ:
					{
						try
						{
							this.sdtOut.setColumnLabel(col, RB.getStringResource("Statistic.CUMULATIVE_PERCENTAGE_FREQ.txt"));
						}
						catch (global::java.util.MissingResourceException)
						{
							this.sdtOut.setColumnLabel(col, "Cumulative Percantage Frequency");
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case PERC_SUM:
					{
						// With showStatistic the label gets the statistic's name in parentheses,
						// for example "Price(Sum)" when the resource lookup throws; otherwise the
						// plain variable label is used.
						if ((this.showStatistic))
						{
							try
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append((object)"(").append(RB.getStringResource("Statistic.PERCENTAGE_SUM.txt")).append((object)")").toString());
							}
							catch (global::java.util.MissingResourceException)
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append("(Percentage Sum)").toString());
							}
						}
						else
						{
							this.sdtOut.setColumnLabel(col, label);
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case CUM_SUM:
					{
						if ((this.showStatistic))
						{
							try
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append((object)"(").append(RB.getStringResource("Statistic.CUMULATIVE_SUM.txt")).append((object)")").toString());
							}
							catch (global::java.util.MissingResourceException)
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append("(Cumulative Sum)").toString());
							}
						}
						else
						{
							this.sdtOut.setColumnLabel(col, label);
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case CUM_PERC_SUM:
					{
						if ((this.showStatistic))
						{
							try
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append((object)"(").append(RB.getStringResource("Statistic.CUMULATIVE_PERCENTAGE_SUM.txt")).append((object)")").toString());
							}
							catch (global::java.util.MissingResourceException)
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append("(Cumulative % Sum)").toString());
							}
						}
						else
						{
							this.sdtOut.setColumnLabel(col, label);
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case SUM:
					{
						if ((this.showStatistic))
						{
							try
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append((object)"(").append(RB.getStringResource("Statistic.SUM.txt")).append((object)")").toString());
							}
							catch (global::java.util.MissingResourceException)
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append("(Sum)").toString());
							}
						}
						else
						{
							this.sdtOut.setColumnLabel(col, label);
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					
					case MEAN:
					{
						if ((this.showStatistic))
						{
							try
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append((object)"(").append(RB.getStringResource("Statistic.MEAN.txt")).append((object)")").toString());
							}
							catch (global::java.util.MissingResourceException)
							{
								this.sdtOut.setColumnLabel(col, new global::java.lang.StringBuffer().append(label).append("(Mean)").toString());
							}
						}
						else
						{
							this.sdtOut.setColumnLabel(col, label);
						}
						this.sdtOut.setColumnClass(col, global::com.garretra.graphics.util.visualize.DataModelProcessor.getDoubleClass());
						break;
					}
					}
				}
			}
			catch (global::com.garretra.table.TableException)
			{
			}
		}}
		/// <summary>
		/// Writes one output row: classifier values fill the first classCount columns, then one
		/// computed value per response.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void createObservation(int dmOutObsNum, int cat0, int cat1, int cat2, int cat3)
		{unchecked
		{
			int col = 1;
			// Output rows are 1-based while the observation counter in process is 0-based.
			int dmOutObsNumReal = dmOutObsNum + 1;
			if ((this.classCount > 0))
				this.sdtOut.setCell(dmOutObsNumReal, (col++), this.classValues[0][cat0]);
			if ((this.classCount > 1))
				this.sdtOut.setCell(dmOutObsNumReal, (col++), this.classValues[1][cat1]);
			if ((this.classCount > 2))
				this.sdtOut.setCell(dmOutObsNumReal, (col++), this.classValues[2][cat2]);
			if ((this.classCount > 3))
				this.sdtOut.setCell(dmOutObsNumReal, (col++), this.classValues[3][cat3]);
			for (int i = 0; (i < this.respCount); i += 1)
			{
				this.sdtOut.setCell(dmOutObsNumReal, col + i, this.createResponseValue(cat0, cat1, cat2, cat3, i));
			}
		}}
		/// <summary>
		/// Converts a missing class into NoClassDefFoundError, an Error, so callers need not handle
		/// a checked exception.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static global::java.lang.Class classForName(string name)
		{
			try
			{
				return global::java.lang.Class.forName(name);
			}
			catch (global::java.lang.ClassNotFoundException e)
			{
				throw new global::java.lang.NoClassDefFoundError(e.getMessage());
			}
		}
		/// <summary>
		/// Each getter loads its class on first use and returns the cached instance afterwards, so
		/// the == comparisons in makeCells compare against one object.
		/// </summary>
		private static global::java.lang.Class getIntegerClass()
		{
			if ((integerClass == null))
				integerClass = classForName("java.lang.Integer");
			return integerClass;
		}
		private static global::java.lang.Class getDoubleClass()
		{
			if ((doubleClass == null))
				doubleClass = classForName("java.lang.Double");
			return doubleClass;
		}
		private static global::java.lang.Class getStringClass()
		{
			if ((stringClass == null))
				stringClass = classForName("java.lang.String");
			return stringClass;
		}
		/// <summary>
		/// Turns one cell's accumulated values into the output value for its statistic. It must be
		/// called once per cell in output order, because each call adds the cell into cumTotals.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object createResponseValue(int cat0, int cat1, int cat2, int cat3, int respNum)
		{unchecked
		{
			global::com.garretra.graphics.util.visualize.DataCell cell = this.cells[cat0][cat1][cat2][cat3][respNum];
			// The current cell is added before the switch, so cumulative results include it.
			// Example: counts 2, 3, 5 in output order give CUM_FREQ 2, 5, 10 and CUM_PERC_FREQ 20,
			// 50, 100.
			this.cumTotals[respNum].accumulate(cell);
			switch (this.respStatistics[respNum])
			{
			case NONE:
			case INDEX:
				return "0";
			case FREQ:
			{
				return global::java.lang.Integer.valueOf(cell.count);
			}
			
			case CUM_FREQ:
			{
				return global::java.lang.Integer.valueOf(this.cumTotals[respNum].count);
			}
			
			case PERC_SUM:
			{
				// Share of the response's grand total; a cell sum of 30 out of 120 gives 25.0.
				double result = cell.sum * 100 / this.respTotals[respNum].sum;
				return global::java.lang.Double.valueOf(result);
			}
			
			case PERC_FREQ:
			{
				double result = (double)cell.count * 100 / this.respTotals[respNum].count;
				return global::java.lang.Double.valueOf(result);
			}
			
			case CUM_PERC_FREQ:
			{
				double result = (double)this.cumTotals[respNum].count * 100 / this.respTotals[respNum].count;
				return global::java.lang.Double.valueOf(result);
			}
			
			case CUM_PERC_SUM:
			{
				double result = this.cumTotals[respNum].sum * 100 / this.respTotals[respNum].sum;
				return global::java.lang.Double.valueOf(result);
			}
			
			case CUM_SUM:
			{
				return global::java.lang.Double.valueOf(this.cumTotals[respNum].sum);
			}
			
			case SUM:
			{
				// A cell with count 0 received only missing values, so it yields null for SUM and
				// MEAN.
				if (cell.count > 0)
				{
					return global::java.lang.Double.valueOf(cell.sum);
				}
				else
				{
					return null;
				}
			}
			
			case MEAN:
			{
				if (cell.count > 0)
				{
					return global::java.lang.Double.valueOf(cell.sum / cell.count);
				}
				else
				{
					return null;
				}
			}
			}
			// Reached only for a statistic code not listed in the switch.
			return "0";
		}}
	}
}
