/*
 * Wraps one JDBC connection and a single reusable Statement as a read-only Swing table model. The
 * query methods run SQL on that statement, copy the column labels into columnNames and every
 * result row into rows, and then may notify table listeners. The TableModel methods read from
 * those cached copies, while getColumnClass and dbRepresentation ask the metadata of the most
 * recent query. SQL errors are not thrown to callers: their message is appended to the text area
 * shown in panel and the exception is printed to standard error. The constructor exits the process
 * if the driver cannot be loaded or the connection fails.
 */
namespace Global
{
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;

	using IKVM.Attributes;
	using ikvm.@internal;
	using java.awt;
	using java.lang;
	using java.math;
	using java.sql;
	using java.text;
	using java.util;
	using javax.swing;
	using javax.swing.@event;
	using javax.swing.table;
	using javax.swing.text;

	[global::System.Serializable]
	public class JDBCAdapter : AbstractTableModel
	{
		internal Connection connection;

		/// <summary>
		/// Created once in the constructor and reused by every query method, so each new query
		/// replaces the result set and metadata of the one before.
		/// </summary>
		internal Statement statement;

		internal ResultSet resultSet;

		internal string[] columnNames;

		internal global::java.lang.Class[] columnTpyes;

		/// <summary>
		/// One Vector per result row, holding that row's values in column order; getRowCount and
		/// getValueAt index into it.
		/// </summary>
		internal Vector rows;

		internal ResultSetMetaData metaData;

		/// <summary>
		/// US-locale format without grouping and with at least two fraction digits, used by
		/// getValueAt to normalise floating-point cells.
		/// </summary>
		internal NumberFormat nf;

		internal JComponent panel;

		/// <summary>
		/// Read-only, line-wrapping text area inside panel that collects the message of each
		/// SQLException raised by a query or update.
		/// </summary>
		internal JTextArea @out;

		private static CallerID callerID;

		[LineNumberTable(new byte[]
		{
			62, 112, 111, 161, 109, 102, 113, 145, 108, 108,
			100, 54, 200, 107, 101, 102, 101, 111, 134, 115,
			162, 243, 56, 240, 75, 236, 51, 240, 79, 159,
			0, 98, 98, 105, 127, 7, 140
		})]
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual void callQuery(string query)
		{
			// Both are set only when the constructor connects successfully.
			if (connection == null || statement == null)
			{
				global::java.lang.System.err.println("There is no database to execute the query.");
			}
			else
			{
				try
				{
					// execute returns true only when the first result is a ResultSet; for an
					// update or DDL statement the model and its listeners are left untouched.
					if (this.statement.execute(query))
					{
						this.resultSet = this.statement.getResultSet();
						this.metaData = this.resultSet.getMetaData();
						int columnCount = this.metaData.getColumnCount();
						this.columnNames = new string[columnCount];
						int i = 0;
						while (i < columnCount)
						{
							// JDBC columns are numbered from 1, so label i+1 fills array slot i.
							this.columnNames[i] = this.metaData.getColumnLabel(i + 1);
							i++;
						}
						this.rows = new Vector();
						while (this.resultSet.next())
						{
							Vector vector = new Vector();
							int j = 1;
							// getColumnCount reads columnNames, which was just resized to this
							// query's column count, so j runs from 1 to that count.
							while (j <= this.getColumnCount())
							{
								// VARBINARY values are stored as strings; every other type keeps
								// whatever object the driver returns.
								if (this.metaData.getColumnType(j) == Types.VARBINARY)
								{
									vector.add(this.resultSet.getString(j));
								}
								else
								{
									vector.add(this.resultSet.getObject(j));
								}
								j++;
							}
							this.rows.add(vector);
						}
						// A null event goes to every listener instead of a specific row range, so
						// the table treats the whole model as changed.
						this.fireTableChanged(null);
					}
				}
				catch (SQLException ex)
				{
					string message = ex.getMessage();
					@out.append(new StringBuilder().append(message).append("\n").toString());
					global::java.lang.System.err.println(ex);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 77, 144, 111, 193, 127, 0, 98, 129, 103,
			127, 6, 139
		})]
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual void dataQuery(string query)
		{
			if (connection == null || statement == null)
			{
				global::java.lang.System.err.println("There is no database to execute the query.");
			}
			else
			{
				try
				{
					// Runs an INSERT, UPDATE, DELETE or DDL statement; the row count it returns is
					// discarded and the cached rows are not refreshed.
					this.statement.executeUpdate(query);
				}
				catch (SQLException ex)
				{
					string message = ex.getMessage();
					@out.append(new StringBuilder().append(message).append("\n").toString());
					global::java.lang.System.err.println(ex);
				}
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 126, 162, 112, 111, 162, 114, 145, 108, 108,
			100, 54, 200, 107, 101, 102, 101, 111, 134, 115,
			162, 243, 56, 240, 75, 236, 51, 240, 79, 131,
			155, 130, 98, 105, 127, 7, 108
		})]
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual bool executeQuery(string query, bool flag)
		{
			// Returns false when there is no connection or the query fails, and true once every
			// row has been copied.
			if (connection == null || statement == null)
			{
				global::java.lang.System.err.println("There is no database to execute the query.");
				return false;
			}
			try
			{
				// Unlike callQuery, executeQuery requires the SQL to produce a result set;
				// anything else fails with an SQLException and goes to the catch block.
				this.resultSet = this.statement.executeQuery(query);
				this.metaData = this.resultSet.getMetaData();
				int columnCount = this.metaData.getColumnCount();
				this.columnNames = new string[columnCount];
				int i = 0;
				while (i < columnCount)
				{
					this.columnNames[i] = this.metaData.getColumnLabel(i + 1);
					i++;
				}
				this.rows = new Vector();
				while (this.resultSet.next())
				{
					Vector vector = new Vector();
					int j = 1;
					while (j <= this.getColumnCount())
					{
						if (this.metaData.getColumnType(j) == Types.VARBINARY)
						{
							vector.add(this.resultSet.getString(j));
						}
						else
						{
							vector.add(this.resultSet.getObject(j));
						}
						j++;
					}
					this.rows.add(vector);
				}
				// When flag is false the model holds the new rows, but listeners are not told
				// until something else fires an event.
				if (flag)
				{
					this.fireTableChanged(null);
				}
			}
			catch (SQLException ex)
			{
				string message = ex.getMessage();
				@out.append(new StringBuilder().append(message).append("\n").toString());
				global::java.lang.System.err.println(ex);
				return false;
			}
			return true;
		}

		[LineNumberTable(234)]
		public override int getColumnCount()
		{
			return this.columnNames.Length;
		}

		[LineNumberTable(new byte[]
		{
			160, 95, 111, 107, 107, 109
		})]
		[Throws(new string[]
		{
			"java.sql.SQLException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void close()
		{
			global::java.lang.System.@out.println("Closing db connection");
			this.resultSet.close();
			this.statement.close();
			this.connection.close();
		}

		/// <summary>
		/// Maps the column's SQL type to the Java class a JTable uses to choose a renderer; REAL,
		/// NUMERIC, DECIMAL, TIMESTAMP and other unlisted types fall to Object.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			160, 130, 122, 98, 97, 168, 223, 64, 166, 230,
			69, 166, 198, 166, 166
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override global::java.lang.Class getColumnClass(int column)
		{
			int columnType;
			try
			{
				columnType = this.metaData.getColumnType(column + 1);
			}
			catch (SQLException)
			{
				// AbstractTableModel's own answer, Object, is used when the driver cannot report
				// the type.
				return base.getColumnClass(column);
			}
			switch (columnType)
			{
			case Types.BIT:
				return ClassLiteral<Boolean>.Value;
			case Types.LONGVARCHAR:
			case Types.CHAR:
			case Types.VARCHAR:
				return ClassLiteral<String>.Value;
			case Types.TINYINT:
			case Types.INTEGER:
			case Types.SMALLINT:
				return ClassLiteral<Integer>.Value;
			case Types.BIGINT:
				return ClassLiteral<Long>.Value;
			case Types.FLOAT:
			case Types.DOUBLE:
				// FLOAT and DOUBLE are reported as BigDecimal, and getValueAt converts those cells
				// to BigDecimal to match.
				return ClassLiteral<BigDecimal>.Value;
			case Types.DATE:
				return ClassLiteral<global::java.sql.Date>.Value;
			default:
				return ClassLiteral<Object>.Value;
			}
		}

		[LineNumberTable(new byte[]
		{
			159, 175, 232, 56, 108, 108, 203, 235, 69, 108,
			111, 116, 113, 112, 108, 108, 118, 108, 108, 127,
			11, 101, 97, 111, 107, 139, 98, 111, 108, 105,
			122, 106, 111, 127, 1, 104, 134
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public JDBCAdapter(string url, string driverName, string user, string passwd, string msg) : base()
		{
			// These empty defaults give zero columns and zero rows until the first query replaces
			// them.
			this.columnNames = new string[0];
			this.columnTpyes = new global::java.lang.Class[0];
			this.rows = new Vector();
			this.@out = new JTextArea();
			try
			{
				try
				{
					// Loads the driver class by name so that it can register itself with
					// DriverManager before getConnection is called.
					Class.forName(driverName, getCallerID());
					global::java.lang.System.@out.println("Opening db connection");
					this.connection = DriverManager.getConnection(url, user, passwd, getCallerID());
					this.statement = this.connection.createStatement();
					this.nf = NumberFormat.getInstance(Locale.US);
					this.nf.setGroupingUsed(false);
					this.nf.setMinimumFractionDigits(2);
					this.panel = new JScrollPane(this.@out);
					this.@out.setLineWrap(true);
					this.@out.setEditable(false);
					this.@out.setOpaque(false);
				}
				catch (ClassNotFoundException ex)
				{
					global::java.lang.System.err.println("Cannot find the database driver classes.");
					global::java.lang.System.err.println(ex);
					global::java.lang.System.exit(0);
				}
			}
			catch (SQLException ex2)
			{
				global::java.lang.System.err.println("Cannot connect to this database.");
				global::java.lang.System.err.println(ex2);
				// The dialog text is the exception followed directly by the caller's msg.
				string message = new StringBuilder().append(ex2.toString()).append(msg).toString();
				JOptionPane dialog = new JOptionPane(message, JOptionPane.WARNING_MESSAGE);
				JDialog jDialog = dialog.createDialog(null, "Warning");
				TableIcon tableIcon = new TableIcon();
				jDialog.setIconImage(new ImageIcon(tableIcon.getBytes()).getImage());
				// The dialog from createDialog is modal, so the exit that follows runs only after
				// the user closes it.
				jDialog.setVisible(true);
				global::java.lang.System.exit(0);
			}
		}

		/// <summary>
		/// Returns a flat array of strings instead of filling the table model. With flag true,
		/// every column of each row is added in row order, so two rows of three columns give six
		/// strings; with flag false only the first column of each row is taken.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 104, 162, 103, 112, 111, 162, 102, 114, 113,
			108, 108, 98, 99, 101, 51, 176, 98, 242, 58,
			237, 73, 104, 104, 101, 49, 191, 1, 98, 98,
			105, 127, 7, 140
		})]
		[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
		public virtual string[] executeSelect(string query, bool flag)
		{
			if (connection == null || statement == null)
			{
				global::java.lang.System.err.println("There is no database to execute the query.");
				return new string[0];
			}
			try
			{
				Vector vector = new Vector();
				this.resultSet = this.statement.executeQuery(query);
				this.metaData = this.resultSet.getMetaData();
				int num = this.metaData.getColumnCount();
				// The array is resized but its entries stay null, so afterwards getColumnCount
				// reports this query's column count and getColumnName returns "" for each column,
				// while rows still holds the previous data.
				this.columnNames = new string[num];
				while (this.resultSet.next())
				{
					if (flag)
					{
						int i = 1;
						while (i <= this.getColumnCount())
						{
							vector.add(this.resultSet.getString(i));
							i++;
						}
					}
					else
					{
						vector.add(this.resultSet.getString(1));
					}
				}
				num = vector.size();
				string[] array = new string[num];
				int j = 0;
				while (j < num)
				{
					array[j] = (string)vector.get(j);
					j++;
				}
				return array;
			}
			catch (SQLException ex)
			{
				string message = ex.getMessage();
				@out.append(new StringBuilder().append(message).append("\n").toString());
				global::java.lang.System.err.println(ex);
			}
			// Reached only after an SQLException; a failed query and a query with no rows both
			// return an empty array.
			return new string[0];
		}

		[LineNumberTable(new byte[]
		{
			160, 102, 102, 104
		})]
		[Throws(new string[]
		{
			"java.lang.Throwable"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void finalize()
		{
			// The result set, statement and connection are closed in that order when the collector
			// finalizes the adapter.
			this.close();
			base.finalize();
		}

		[LineNumberTable(new byte[]
		{
			160, 107, 106, 144
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string getColumnName(int column)
		{
			// Column labels are shown in upper case; a null label, as left by executeSelect, shows
			// as an empty header.
			if (this.columnNames[column] != null)
			{
				return String.instancehelper_toUpperCase(this.columnNames[column]);
			}
			return "";
		}

		public override bool isCellEditable(int row, int column)
		{
			// Returning false stops JTable from starting cell editors, so setValueAt is reached
			// only through direct calls.
			return false;
		}

		[LineNumberTable(238)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int getRowCount()
		{
			return this.rows.size();
		}

		[LineNumberTable(new byte[]
		{
			160, 168, 114, 104, 136, 127, 8, 141, 159, 1,
			129
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override object getValueAt(int aRow, int aColumn)
		{
			try
			{
				Vector element = (Vector)this.rows.get(aRow);
				global::java.lang.Class columnClass = this.getColumnClass(aColumn);
				if (columnClass == ClassLiteral<BigDecimal>.Value)
				{
					// The stored value is turned to text, parsed as a double and formatted with
					// nf; for example 3.5 becomes "3.50" and then BigDecimal 3.50. The converted
					// value replaces the original in the row, so later reads parse the same text
					// again and get the same result.
					double dbl = Double.parseDouble(String.valueOf(element.get(aColumn)));
					string fractionStr = this.nf.format(dbl);
					element.set(aColumn, new BigDecimal(fractionStr));
				}
				return element.get(aColumn);
			}
			catch (global::System.Exception ex)
			{
				// Any exception that maps to java.lang.Exception (a bad index, or a null cell that
				// cannot be parsed) yields a null cell; other throwables, such as Java Errors, are
				// rethrown.
				if (!(global::ikvm.runtime.Util.mapException(ex) is global::java.lang.Exception))
				{
					throw;
				}
				return null;
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 186, 99, 198, 122, 98, 97, 167, 223, 10,
			135, 154, 135
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual string dbRepresentation(int column, object value)
		{
			if (value == null)
			{
				return "null";
			}
			int columnType;
			try
			{
				columnType = this.metaData.getColumnType(column + 1);
			}
			catch (SQLException)
			{
				// If the type cannot be read, the value's own text is used without quotes.
				return Object.instancehelper_toString(value);
			}
			switch (columnType)
			{
			case Types.BIT:
				return ((Boolean)value).booleanValue() ? "1" : "0";
			case Types.INTEGER:
			case Types.FLOAT:
			case Types.DOUBLE:
			case Types.DATE:
				return Object.instancehelper_toString(value);
			default:
				return new StringBuilder().append("\"").append(Object.instancehelper_toString(value)).append("\"").toString();
			}
		}

		[LineNumberTable(new byte[]
		{
			160, 213, 111, 99, 159, 6, 98, 97, 103, 127,
			6, 139, 115, 105
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void setValueAt(object value, int row, int column)
		{
			try
			{
				// The table name is looked up only so that a null name can be reported; it has no
				// effect on the update below.
				string tableName = this.metaData.getTableName(column + 1);
				if (tableName == null)
				{
					global::java.lang.System.@out.println("Table name returned null.");
				}
			}
			catch (SQLException ex)
			{
				string message = ex.getMessage();
				@out.append(new StringBuilder().append(message).append("\n").toString());
				global::java.lang.System.err.println(ex);
			}
			((Vector)this.rows.get(row)).set(column, value);
		}

		public virtual Vector getRows()
		{
			// Returns the model's own Vector, not a copy, so changes made through it alter the
			// table without notifying listeners.
			return this.rows;
		}

		[LineNumberTable(new byte[]
		{
			160, 232, 108, 104
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void removeRow(int row)
		{
			this.rows.remove(row);
			// Listeners are told that the data has changed, so the table reloads every row after
			// the removal.
			this.fireTableDataChanged();
		}

		/// <summary>
		/// Creates the shared CallerID on first use and returns the same instance afterwards; the
		/// constructor passes it to both the driver load and getConnection.
		/// </summary>
		private static CallerID getCallerID()
		{
			if (JDBCAdapter.callerID == null)
			{
				JDBCAdapter.callerID = new JDBCAdapter.CallerIDImpl();
			}
			return JDBCAdapter.callerID;
		}

		/// <summary>
		/// Constructor used by .NET serialization; it passes the stored data to the base model and
		/// sets no fields itself.
		/// </summary>
		[HideFromJava]
		protected JDBCAdapter(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// Empty subclass whose single cached instance is handed out by getCallerID.
		/// </summary>
		private sealed class CallerIDImpl : CallerID
		{
			internal CallerIDImpl()
			{
			}
		}
	}
}
