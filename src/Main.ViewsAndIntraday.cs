/*
 * Lays out parts of a Swing front end and builds an SQL script. Column widths and header text of a
 * result table are set from the shared dataBase model and ds.width. A script is built that pivots
 * symbol closes per minute. A progress bar is averaged from per-grid reports in vectorDownload,
 * list paging uses page start indexes in vectorList, and tree leaves matching a table code or a
 * field name are gathered into vectorTree as paths.
 */
using System;
using System.Runtime.CompilerServices;

using java.lang;
using java.util;
using java.util.zip;
using java.io;
using java.net;
using java.sql;
using java.text;

using javax.swing;
using javax.swing.tree;
using javax.swing.table;

public partial class Main : java.lang.Object, java.awt.@event.WindowListener, java.awt.@event.WindowStateListener, java.awt.@event.ComponentListener, java.awt.@event.ActionListener, java.awt.@event.MouseListener, javax.swing.@event.ListSelectionListener, java.awt.@event.ItemListener, javax.swing.@event.TreeSelectionListener, java.beans.PropertyChangeListener, javax.swing.@event.ChangeListener, java.util.Observer {
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void  actionView(javax.swing.JTable table)
	{
		// Column i of the view must line up with column i of dataBase, since the loop counts model
		// columns but indexes the view's column model. Columns with empty names keep their
		// renderer, header and width.
		TableColumnModel tcm = table.getColumnModel();
		for (int i = 0; i < dataBase.getColumnCount(); i++)
		{
			java.lang.Class c = dataBase.getColumnClass(i);
			
			string aux = java.lang.String.instancehelper_substring(dataBase.getColumnName(i), 0);
			if (java.lang.String.instancehelper_length(aux) > 0)
			{
				TableColumn tc = tcm.getColumn(i);
				tc.setCellRenderer(colorRenderer);
				// Underscores in the header become dots, so "t_close" shows as "t.close".
				tc.setHeaderValue(java.lang.Object.instancehelper_toString(java.lang.String.instancehelper_replace(java.lang.Object.instancehelper_toString(tc.getHeaderValue()), '_', '.')));
				
				// Widths are fractions of ds.width. With a width of 1000, these function-result
				// columns get 135 and the symbol columns 45. Date, number and object columns get
				// 65, the listed string fields 100, other strings 190 and anything else 75.
				if (java.lang.String.instancehelper_equals(aux, "USER()") || java.lang.String.instancehelper_equals(aux, "DATABASE()") || java.lang.String.instancehelper_equals(aux, "VERSION()") || java.lang.String.instancehelper_equals(aux, "NOW()"))
				{
					tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.135));
				}
				else
				if (java.lang.String.instancehelper_equals(aux, "%") || java.lang.String.instancehelper_equals(aux, "#") || java.lang.String.instancehelper_equals(aux, "&"))
				{
					tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.045));
				}
				else
				{
					if (c == ikvm.@internal.ClassLiteral<java.sql.Date>.Value || c == ikvm.@internal.ClassLiteral<java.math.BigDecimal>.Value || c == ikvm.@internal.ClassLiteral<java.lang.Integer>.Value || c == ikvm.@internal.ClassLiteral<java.lang.Object>.Value)
					{
						tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.065));
					}
					else if (c == ikvm.@internal.ClassLiteral<java.lang.String>.Value)
					{
						if (java.lang.String.instancehelper_equals(aux, "FIELD") || java.lang.String.instancehelper_equals(aux, "TYPE") || java.lang.String.instancehelper_equals(aux, "NULL") || java.lang.String.instancehelper_equals(aux, "KEY") || java.lang.String.instancehelper_equals(aux, "DEFAULT") || java.lang.String.instancehelper_equals(aux, "EXTRA"))
						{
							tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.1));
						}
						else
						{
							tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.19));
						}
					}
					else
					{
						tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.075));
					}
					// This runs after the class-based choice, so a column named DATETIME or
					// TIMESTAMP ends at 0.12 (120 of 1000) whatever its class.
					if (java.lang.String.instancehelper_equals(aux, "DATETIME") || java.lang.String.instancehelper_equals(aux, "TIMESTAMP"))
					{
						tc.setPreferredWidth((int) java.lang.Math.round(ds.width * 0.12));
					}
				}
			}
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual string fetchIntraDay()
	{
		// This only builds the script text. The statements are joined with semicolons, so the
		// caller has to run them as one multi-statement batch.
		string aux = "";
		
		// The generated column list grows with the number of symbols, so the GROUP_CONCAT length
		// limit is raised first; otherwise the list would be cut off.
		aux = java.lang.String.valueOf((object) aux) + "SET group_concat_max_len = 8192;";
		aux = java.lang.String.valueOf((object) aux) + "SET @sql = NULL;";
		// Builds one expression per distinct symbol, such as
		// MAX(IF(symbol='X',round(close,2),NULL)) AS `X`, joined with commas into @sql.
		aux = java.lang.String.valueOf((object) aux) + "SELECT GROUP_CONCAT(DISTINCT CONCAT('MAX(IF(symbol=''',symbol,''',round(close,2),NULL)) AS ',CONCAT('`',symbol, '`'))) INTO @sql FROM `~ti` ORDER BY symbol;";
		// Rows are grouped to the minute, each group showing its latest timestamp. A symbol with
		// no row in that minute gives NULL there.
		aux = java.lang.String.valueOf((object) aux) + "SET @sql = CONCAT('SELECT MAX(timestamp) timestamp,',@sql,' FROM `~ti` GROUP BY YEAR(timestamp),MONTH(timestamp),DAYOFMONTH(timestamp),HOUR(timestamp),MINUTE(timestamp)');";
		aux = java.lang.String.valueOf((object) aux) + "PREPARE stmt FROM @sql;";
		aux = java.lang.String.valueOf((object) aux) + "EXECUTE stmt;";
		aux = java.lang.String.valueOf((object) aux) + "DEALLOCATE PREPARE stmt;";
		
		return aux;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void  updateProgress(JProgressBar progress, int i, double d)
	{
		// Reports for grid i pile up here. vectorDownload[i] must already exist, unlike in the
		// loop below.
		vectorDownload[i].add(java.lang.Double.valueOf(d));
		
		double data = 0;
		for (int j = 0; j < grid.Length; j++)
		{
			// Only each grid's latest value counts, floored; a grid with no reports (or whose vector
			// the starting loop has not made yet) adds 0 and still counts in the divisor.
			data += (vectorDownload[j] != null && !vectorDownload[j].isEmpty())?System.Math.Floor(((java.lang.Double) vectorDownload[j].lastElement()).doubleValue()):0;
		}
		// The cast binds to data before the division, so this is integer division. Latest reports
		// of 50.7 and 20.2 over two grids give (50 + 20) / 2 = 35.
		progress.setValue((int) data / grid.Length);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void  flipPage(int by, bool flag)
	{
		try
		{
			// With flag set the move is absolute: by equal to 1 goes to the first page and any
			// other value to the last. Otherwise by is a step, so page 2 with by -1 gives page 1.
			int p = flag?((by == 1)?0:numPages - 1):currentPage + by;
			// A target outside 0..numPages-1 is ignored and the current page stays.
			if (p >= 0 && p < numPages)
			{
				currentPage = p;
				
				// vectorList holds the first list index of each page, and that row is scrolled
				// into view and selected.
				int start = ((java.lang.Integer) vectorList.elementAt(currentPage)).intValue();
				
				list.ensureIndexIsVisible(start);
				list.setSelectedIndex(start);
			}
		}
		catch (java.util.NoSuchElementException)
		{
			
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public virtual void  findTree(DefaultMutableTreeNode root, string code, string name)
	{
		// Each call replaces the results, so paths from an earlier search are dropped even when
		// nothing matches.
		vectorTree = new java.util.Vector();
		
		java.util.Enumeration e = root.depthFirstEnumeration();
		while (e.hasMoreElements())
		{
			DefaultMutableTreeNode node = (DefaultMutableTreeNode) e.nextElement();
			TreeNode[] nodes = jtreeModel.getPathToRoot(node);
			TreePath path = new TreePath(nodes);
			// Only leaves are matched. A leaf is skipped when its own text, or the text of its
			// top-level branch under the root, equals myNode's text.
			if (node.isLeaf() && !java.lang.String.instancehelper_equals(node.toString(), java.lang.Object.instancehelper_toString(myNode)) && !java.lang.String.instancehelper_equals(java.lang.Object.instancehelper_toString(path.getPathComponent(1)), java.lang.Object.instancehelper_toString(myNode)))
			{
				string aux = node.toString();
				
				// A code with no name searches by table; any other mix searches by field name.
				if (java.lang.String.instancehelper_length(code) > 0 && java.lang.String.instancehelper_length(name) == 0)
				{
					// The table part is the text before the first space, with underscores as dots,
					// lowercased and with carets removed: "ABC_X close" gives "abc.x".
					string tableName = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_replace(java.lang.String.instancehelper_substring(aux, 0, java.lang.String.instancehelper_indexOf(aux, ' ')), '_', '.'));
					tableName = tableName.Replace("^", "");
					// A code without a dot is compared only with the part before the first dot, so
					// "abc.x" is cut to "abc" and matches code "abc". Code itself is not
					// lowercased, so only a lowercase code can match.
					if (java.lang.String.instancehelper_indexOf(code, '.') == - 1)
					{
						int end = (java.lang.String.instancehelper_indexOf(tableName, '.') <= - 1)?java.lang.String.instancehelper_length(tableName):java.lang.String.instancehelper_indexOf(tableName, '.');
						tableName = java.lang.String.instancehelper_substring(tableName, 0, end);
					}
					
					if (java.lang.String.instancehelper_equals(tableName, code))
					{
						vectorTree.add(path);
					}
				}
				else
				{
					// The field part is everything after the first space. With no space it is the
					// whole text, since indexOf gives -1 and the start becomes 0. The match is a
					// substring test, and an empty name matches every leaf.
					string field = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_substring(aux, java.lang.String.instancehelper_indexOf(aux, ' ') + 1));
					field = field.Replace("^", "");
					// name is not lowercased either, so a name with capital letters matches no
					// leaf.
					if (java.lang.String.instancehelper_indexOf(field, name) > - 1)
					{
						vectorTree.add(path);
					}
				}
			}
		}
	}
}
