/*
 * Main's event handlers and list helpers share one properties object (props), a Vector of
 * code/text entries (vector) and the JList showing them, and several input fields. Split-pane
 * divider moves are stored in props and the whole set is written back to file at once. Entries
 * added from the code and text fields are appended to both the in-memory lists and the
 * comma-joined "List" and "Index" properties, and wildcard searches over those entries yield row
 * indices that are handed to flipPage. Observable notifications and progress-bar changes are
 * routed to the type-specific update methods, and a SQL UNION query is built from the rows of
 * grid.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using belvimex.exe;
using jcontroller.application;

public partial class Main : java.lang.Object, java.awt.@event.WindowListener, java.util.EventListener, java.awt.@event.WindowStateListener, java.awt.@event.ComponentListener, java.awt.@event.ActionListener, java.awt.@event.MouseListener, javax.swing.@event.ListSelectionListener, java.awt.@event.ItemListener, javax.swing.@event.TreeSelectionListener, java.beans.PropertyChangeListener, javax.swing.@event.ChangeListener, java.util.Observer
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[] {
		166, 185, 103, 105, 127, 2, 110, 127,
		2, 107, 127, 2, 107, 223, 2, 118,
		114, 127, 3, 98, 129, 145
	})]
	public virtual void propertyChange(java.beans.PropertyChangeEvent evt)
	{
		// Only the four split panes change props; any other source still causes the unchanged
		// properties to be written out.
		object source = evt.getSource();
		if (source == queryPanel)
		{
			props.put("Query", java.lang.String.valueOf(queryPanel.getDividerLocation()));
		}
		else if (source == scrollqueryPanel)
		{
			props.put("Scrollquery", java.lang.String.valueOf(scrollqueryPanel.getDividerLocation()));
		}
		else if (source == calindexPanel)
		{
			props.put("Calindex", java.lang.String.valueOf(calindexPanel.getDividerLocation()));
		}
		else if (source == sqciPanel)
		{
			props.put("Sqci", java.lang.String.valueOf(sqciPanel.getDividerLocation()));
		}
		// Every recognised or unrecognised event rewrites the whole property set, so each divider
		// change costs one file write.
		try
		{
			@out = new java.io.FileOutputStream(@in);
			props.store(@out, null);
			@out.close();
		}
		catch (System.Exception x)
		{
			// MapException yields null when the throwable is not a java.lang.Exception, and then
			// the original is rethrown; ordinary exceptions only put their message in outLabel.
			java.lang.Exception ex = ByteCodeHelper.MapException<java.lang.Exception>(x, ByteCodeHelper.MapFlags.None);
			if (ex == null)
			{
				throw;
			}
			outLabel.setText(java.lang.Throwable.instancehelper_getMessage(ex));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[] {
		166, 208, 103, 104, 103, 106, 103, 167
	})]
	public virtual void stateChanged(javax.swing.@event.ChangeEvent changeEvent)
	{
		object source = changeEvent.getSource();
		if (source is javax.swing.JProgressBar)
		{
			javax.swing.JProgressBar jProgressBar = (javax.swing.JProgressBar)source;
			// The test is against the literal 100, so it fires only when the bar's value reaches
			// exactly that number.
			if (jProgressBar.getValue() == 100)
			{
				updateComponent(true);
				flagDownload = false;
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[] {
		166, 219, 104, 103, 99, 167, 104, 103,
		99, 167, 104, 103, 99, 169
	})]
	public virtual void update(java.util.Observable o, object arg)
	{
		// The checks are separate ifs rather than else-ifs, so an object matching more than one
		// type would reach each matching updater in this order.
		if (o is Download)
		{
			Download download = (Download)o;
			if (download != null)
			{
				updateDownload(download);
			}
		}
		if (o is Datafile)
		{
			Datafile datafile = (Datafile)o;
			if (datafile != null)
			{
				updateDatafile(datafile);
			}
		}
		if (o is BaseTable)
		{
			BaseTable baseTable = (BaseTable)o;
			if (baseTable != null)
			{
				updateBaseTable(baseTable);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			167, 193, 118, 113, 152, 102, 112, 103, 108, 127,
			12, 108, 113, 108, 114, 115, 119, 119, 137, 114,
			114, 162, 127, 19, 191, 19, 112, 112, 113, 110
		})]
	public virtual void buttonList()
	{
		// The code is trimmed and upper-cased and the text only trimmed; both must be non-empty
		// for anything to be added.
		string code = java.lang.String.instancehelper_trim(java.lang.String.instancehelper_toUpperCase(codeList.getText()));
		string text = java.lang.String.instancehelper_trim(textList.getText());
		if (java.lang.String.instancehelper_length(code) > 0 && java.lang.String.instancehelper_length(text) > 0)
		{
			java.util.Vector entry = new java.util.Vector();
			// Only the stored entry has dots turned into underscores; the list row and the
			// properties keep the dotted form, e.g. input "ab.c" stores "AB_C" but shows "AB.C"
			// followed by the text.
			entry.addElement(java.lang.String.instancehelper_replace(code, '.', '_'));
			entry.addElement(text);
			vector.addElement(entry);
			model.addElement(new java.lang.StringBuilder().append(code).append(" ").append(text).toString());
			// The selection is saved before setModel and reapplied after, because JList.setModel
			// clears it; the new last row is then added to the selection as well.
			int[] selected = list.getSelectedIndices();
			list.setModel(model);
			list.setSelectedIndices(selected);
			int size = list.getModel().getSize();
			list.addSelectionInterval(size - 1, size - 1);
			// "List" and "Index" are parallel comma-separated strings, so the n-th code pairs with
			// the n-th text; e.g. List "AAA" plus code "BBB" becomes "AAA,BBB". Props are changed
			// here but not saved to file.
			string codes = props.getProperty("List", "");
			string names = props.getProperty("Index", "");
			if (codes == "")
			{
				props.put("List", code);
				props.put("Index", text);
			}
			else
			{
				props.put("List", new java.lang.StringBuilder().append(codes).append(",")
					.append(code)
					.toString());
				props.put("Index", new java.lang.StringBuilder().append(names).append(",")
					.append(text)
					.toString());
			}
		}
		// These steps run even when nothing was added, clearing the inputs and copying the code
		// and text, possibly empty, into indexList and stringList.
		codeList.setText("");
		textList.setText("");
		indexList.setText(java.lang.String.instancehelper_toUpperCase(code));
		stringList.setText(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[] { 167, 246, 115 })]
	public virtual void oldList()
	{
		list.setSelectedIndices(ask);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			168, 14, 118, 182, 137, 98, 98, 112, 162, 98,
			130, 107, 103, 99, 154, 99, 120, 101, 154, 99,
			122, 101, 154, 99, 122, 98, 154, 99, 140, 136,
			116, 116, 143, 132, 142, 146, 101, 133, 142, 146,
			101, 133, 114, 101, 133, 131, 159, 11, 146, 98,
			132, 242, 29, 248, 104, 103, 113, 111
		})]
	public virtual void selectList()
	{
		// Both inputs are lower-cased and each stored value is lower-cased before comparing, so
		// matching ignores case.
		string code = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_trim(codeList.getText()));
		string text = java.lang.String.instancehelper_toLowerCase(java.lang.String.instancehelper_trim(textList.getText()));
		string pattern;
		int column;
		// A non-empty text takes precedence: the text column (1) is searched and the code field is
		// cleared; otherwise the code column (0) is searched.
		if (java.lang.String.instancehelper_length(text) > 0)
		{
			pattern = text;
			column = 1;
			codeList.setText("");
		}
		else
		{
			pattern = code;
			column = 0;
		}
		vectorList = new java.util.Vector();
		string search = "";
		int mode = 0;
		// Asterisks choose the mode: leading only gives 0 (suffix), trailing only 1 (prefix), both
		// 2 (contains), none 3. Dots become underscores to match stored codes, e.g. "*x.y" gives
		// mode 0 with search "x_y".
		if (java.lang.String.instancehelper_startsWith(pattern, "*") && !java.lang.String.instancehelper_endsWith(pattern, "*"))
		{
			mode = 0;
			search = java.lang.String.instancehelper_substring(java.lang.String.instancehelper_replace(pattern, '.', '_'), 1, java.lang.String.instancehelper_length(pattern));
		}
		else if (java.lang.String.instancehelper_endsWith(pattern, "*") && !java.lang.String.instancehelper_startsWith(pattern, "*"))
		{
			mode = 1;
			search = java.lang.String.instancehelper_substring(java.lang.String.instancehelper_replace(pattern, '.', '_'), 0, java.lang.String.instancehelper_length(pattern) - 1);
		}
		else if (java.lang.String.instancehelper_startsWith(pattern, "*") && java.lang.String.instancehelper_endsWith(pattern, "*"))
		{
			mode = 2;
			// The max keeps the end index at least 1, so a lone "*" yields substring(1,1), an
			// empty search that every value contains.
			search = java.lang.String.instancehelper_substring(java.lang.String.instancehelper_replace(pattern, '.', '_'), 1, java.lang.Math.max(1, java.lang.String.instancehelper_length(pattern) - 1));
		}
		else if (!java.lang.String.instancehelper_startsWith(pattern, "*") && !java.lang.String.instancehelper_endsWith(pattern, "*"))
		{
			mode = 3;
			search = java.lang.String.instancehelper_replace(pattern, '.', '_');
		}
		for (int i = 0; i < vector.size(); i++)
		{
			java.util.Vector entry = (java.util.Vector)vector.elementAt(i);
			string value = java.lang.String.instancehelper_toLowerCase(java.lang.Object.instancehelper_toString(entry.elementAt(column)));
			// Containment is required in every mode; modes 0, 1 and 3 on codes then narrow it
			// further.
			if (java.lang.String.instancehelper_indexOf(value, search) != -1)
			{
				if (mode == 0)
				{
					if (java.lang.String.instancehelper_endsWith(value, search))
					{
						vectorList.addElement(new java.lang.Integer(i));
					}
				}
				else if (mode == 1)
				{
					if (java.lang.String.instancehelper_startsWith(value, search))
					{
						vectorList.addElement(new java.lang.Integer(i));
					}
				}
				else if (mode == 2)
				{
					vectorList.addElement(new java.lang.Integer(i));
				}
				else if (mode == 3)
				{
					if (column == 0)
					{
						// An exact code match also accepts a stored code with a leading "^", so
						// searching "abc" finds "^abc"; for the text column mode 3 needs only
						// containment.
						if (java.lang.String.instancehelper_equals(value, search) || java.lang.String.instancehelper_equals(value, new java.lang.StringBuilder().append("^").append(search).toString()))
						{
							vectorList.addElement(new java.lang.Integer(i));
						}
					}
					else if (column == 1)
					{
						vectorList.addElement(new java.lang.Integer(i));
					}
				}
			}
		}
		// vectorList holds the indices of matching rows in vector, and numPages is set to the
		// match count before the display restarts at page 0.
		currentPage = 0;
		numPages = vectorList.size();
		flipPage(currentPage, false);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[global::IKVM.Attributes.LineNumberTable(new byte[]
		{
			169, 65, 104, 129, 127, 23, 102, 135, 123, 127,
			1, 123, 99, 155, 123, 99, 155, 123, 99, 155,
			123, 99, 155, 123, 99, 155, 123, 127, 1, 123,
			127, 1, 123, 108, 155, 108, 251, 31, 241, 101,
			142
		})]
	public virtual void defaultSelect()
	{
		// No query is produced when num is 0 or either firstField or lastField is blank after
		// trimming.
		if (num == 0)
		{
			return;
		}
		if (java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(firstField.getText())) <= 0 || java.lang.String.instancehelper_length(java.lang.String.instancehelper_trim(lastField.getText())) <= 0)
		{
			return;
		}
		// One SELECT is built per grid row, using grid[i][0] both as a quoted literal and as a
		// backtick-quoted table name, and taking the row with that table's highest ID. Aliases
		// appear only in the first SELECT, since a UNION takes its column names from the first
		// query. For rows A and B: "select 'A' SYMBOL, DATE, round(OPEN,2) OPEN … from `A` where
		// ID = (select max(ID) from `A`)" then "union" then the same for B without aliases, ending
		// in ";". An empty grid leaves the text area empty.
		string text = "";
		for (int i = 0; i < grid.Length; i++)
		{
			text = java.lang.String.instancehelper_concat(text, "select '");
			text = java.lang.String.instancehelper_concat(text, grid[i][0]);
			text = java.lang.String.instancehelper_concat(text, "'");
			if (i == 0)
			{
				text = java.lang.String.instancehelper_concat(text, " SYMBOL");
			}
			text = java.lang.String.instancehelper_concat(text, ", DATE, round(OPEN,2)");
			if (i == 0)
			{
				text = java.lang.String.instancehelper_concat(text, " OPEN");
			}
			text = java.lang.String.instancehelper_concat(text, ", round(HIGH,2)");
			if (i == 0)
			{
				text = java.lang.String.instancehelper_concat(text, " HIGH");
			}
			text = java.lang.String.instancehelper_concat(text, ", round(LOW,2)");
			if (i == 0)
			{
				text = java.lang.String.instancehelper_concat(text, " LOW");
			}
			text = java.lang.String.instancehelper_concat(text, ",\nround(CLOSE,2)");
			if (i == 0)
			{
				text = java.lang.String.instancehelper_concat(text, " CLOSE");
			}
			text = java.lang.String.instancehelper_concat(text, ", VOLUME\nfrom `");
			text = java.lang.String.instancehelper_concat(text, grid[i][0]);
			text = java.lang.String.instancehelper_concat(text, "` where ID = (select max(ID) from `");
			text = java.lang.String.instancehelper_concat(text, grid[i][0]);
			text = java.lang.String.instancehelper_concat(text, "`)");
			if (i < grid.Length - 1)
			{
				text = java.lang.String.instancehelper_concat(text, "\nunion\n");
			}
			if (i == grid.Length - 1)
			{
				text = java.lang.String.instancehelper_concat(text, ";");
			}
		}
		queryTextArea.setText(text);
	}
}
