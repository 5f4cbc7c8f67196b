/*
 * Event handlers for the main window. A modal registration dialog checks the name, e-mail and
 * serial before storing them and calling callFrame, and exits the program when it is cancelled.
 * initList builds the grid of up to 30 symbol rows from the list's selection and saves the
 * selected indices under "Titles". The window, component, item and list-selection listeners then
 * work on that grid and on the frame layout. grid must be built by initList before
 * itemStateChanged can use it.
 */
using java.awt;
using java.awt.@event;
using java.beans;
using java.lang;
using java.util;
using javax.swing;
using javax.swing.@event;

public partial class Main : Object, ActionListener, ChangeListener, ComponentListener, ItemListener, ListSelectionListener, MouseListener, Observer, PropertyChangeListener, TreeSelectionListener, WindowListener, WindowStateListener
{
	/// <summary>
	/// Any choice other than OK, including closing the dialog, ends the program. After OK,
	/// callFrame runs whether or not the serial was accepted.
	/// </summary>
	public virtual void initRegistration()
	{
		JPanel jPanel10 = new JPanel(false);
		jPanel10.setLayout(new GridLayout(6, 1));
		JLabel jLabel23 = new JLabel("Registered To:");
		JLabel jLabel24 = new JLabel("E-mail:");
		JLabel jLabel25 = new JLabel("Serial No.:");
		tf1 = new JTextField(props.getProperty("RegisteredTo", label1));
		tf2 = new JTextField(props.getProperty("Location", label2));
		JPanel jPanel11 = new JPanel(false);
		jPanel11.setLayout(new BorderLayout());
		tf3 = new JTextField("200", 3);
		tf3.setEditable(false);
		tf4 = new JTextField(props.getProperty("SerialNo", props.getProperty("SerialNo", String.format("%016d", new object[] { Integer.valueOf(0) }))));
		jPanel11.add(tf4, "Center");
		jPanel10.add(jLabel23);
		jPanel10.add(tf1);
		jPanel10.add(jLabel24);
		jPanel10.add(tf2);
		jPanel10.add(jLabel25);
		jPanel10.add(jPanel11);
		object[] array = new object[] { "OK", "CANCEL" };
		JOptionPane jOptionPane4 = new JOptionPane(jPanel10);
		jOptionPane4.setOptions(array);
		dialogField = jOptionPane4.createDialog(frame, "Registration");
		dialogField.setIconImage(imageIcon);
		dialogField.setModal(true);
		dialogField.setVisible(true);
		object value = jOptionPane4.getValue();
		// The serial is checked against the digest of the name and e-mail joined with no
		// separator.
		string @string = "" + tf1.getText() + tf2.getText();
		if (Object.instancehelper_equals(array[0], value))
		{
			// All four conditions must hold: the digest bytes match the typed serial, the serial
			// differs from the stored one, and both text fields are non-blank after trimming.
			if (Arrays.equals(hexString.digest(@string), String.instancehelper_getBytes(tf4.getText())) && !String.instancehelper_equals(props.getProperty("SerialNo", ""), tf4.getText()) && String.instancehelper_length(String.instancehelper_trim(tf1.getText())) > 0 && String.instancehelper_length(String.instancehelper_trim(tf2.getText())) > 0)
			{
				props.put("RegisteredTo", tf1.getText());
				props.put("Location", tf2.getText());
				props.put("SerialNo", tf4.getText());
				labelRegisteredTo.setText("Registered To: " + tf1.getText());
				labelLocation.setText("E-mail: " + tf2.getText());
				labelSerialNo.setText("Serial No.: " + tf4.getText());
				// Labels are centred (0) unless both the name and the e-mail are 32 characters or
				// longer, in which case they are left-aligned (2).
				int horizontalAlignment = ((String.instancehelper_length(tf1.getText()) < 32 || String.instancehelper_length(tf2.getText()) < 32) ? 0 : 2);
				labelRegisteredTo.setHorizontalAlignment(horizontalAlignment);
				labelLocation.setHorizontalAlignment(horizontalAlignment);
				labelSerialNo.setHorizontalAlignment(horizontalAlignment);
				// stringSerial must have at least 30 characters, or substring throws.
				title = String.instancehelper_substring(stringSerial, 0, 30);
				booleanSerial = false;
				booleanVerify = true;
				JOptionPane jOptionPane5 = new JOptionPane("Thank-you!", 1);
				JDialog jDialog3 = jOptionPane5.createDialog(frame, "Information");
				jDialog3.setIconImage(imageIcon);
				jDialog3.setVisible(true);
			}
			callFrame();
		}
		else
		{
			java.lang.System.exit(0);
		}
	}

	public virtual void initList()
	{
		sel = list.getSelectedIndices();
		if (sel.Length < 1)
		{
			JOptionPane pane = new JOptionPane("Please select or insert at least one symbol from list!", JOptionPane.INFORMATION_MESSAGE);
			JDialog dialog = pane.createDialog(frame, "Information");
			dialog.setIconImage(imageIcon);
			dialog.setVisible(true);
			java.lang.System.exit(0);
		}
		string titles = "";
		Hashtable labelBySymbol = new Hashtable();
		Hashtable rowBySymbol = new Hashtable();
		Hashtable symbolByRow = new Hashtable();
		// Each vector row is checked against each selected index, so the order of sel does not
		// matter. Rows are keyed by the symbol in column 0, so if two selected rows share a
		// symbol, only the later row is kept.
		for (int i = 0; i < vector.size(); i++)
		{
			for (int j = 0; j < sel.Length; j++)
			{
				if (i != sel[j])
				{
					continue;
				}
				titles = titles + i + ",";
				Vector vector = (Vector)this.vector.elementAt(i);
				labelBySymbol.put(Object.instancehelper_toString(vector.elementAt(0)), "" + String.instancehelper_replace(Object.instancehelper_toString(vector.elementAt(0)), '_', '.') + " " + Object.instancehelper_toString(vector.elementAt(1)));
				rowBySymbol.put(Object.instancehelper_toString(vector.elementAt(0)), "" + i);
			}
		}
		// The array has one slot per distinct symbol, which can be fewer than sel.Length.
		int[] indexes = new int[labelBySymbol.size()];
		int last = -1;
		Enumeration enumeration = labelBySymbol.keys();
		while (enumeration.hasMoreElements())
		{
			object key = enumeration.nextElement();
			indexes[++last] = new Integer(Object.instancehelper_toString(rowBySymbol.get(key))).intValue();
			// Row numbers are stored as strings here, so the lookup in the grid loop converts each
			// int back with + "".
			symbolByRow.put(rowBySymbol.get(key), key);
		}
		bubbleSort(indexes);
		int maxRows = 30;
		grid = new string[indexes.Length <= maxRows ? indexes.Length : maxRows][];
		for (int row = 0; row < grid.Length; row++)
		{
			grid[row] = new string[2];
		}
		int filled = -1;
		// Only the 30 highest row indexes are kept. For example, with 45 indexes, k starts at 15
		// and fills grid rows 0 to 29.
		for (int k = ((indexes.Length > maxRows) ? (indexes.Length - maxRows) : 0); k < indexes.Length; k++)
		{
			string symbol = Object.instancehelper_toString(symbolByRow.get(indexes[k] + ""));
			string display = Object.instancehelper_toString(labelBySymbol.get(symbol));
			grid[++filled][0] = symbol;
			grid[filled][1] = display;
		}
		// gs holds the two rows passed to fetchCompare by itemStateChanged.
		gs = new string[][] { new string[2], new string[2] };
		// Saves every selected index, not just the 30 kept. sel is never empty here, so titles
		// always ends in a comma, and dropping the last character is safe.
		props.put("Titles", String.instancehelper_substring(titles, 0, String.instancehelper_length(titles) - 1));
	}

	public virtual void windowOpened(WindowEvent windowEvent1)
	{
	}

	public virtual void windowClosing(WindowEvent windowEvent1)
	{
		// The warning blocks until the user dismisses it, and then the program exits anyway.
		if (flagDownload)
		{
			JOptionPane pane = new JOptionPane("Wait a moment!", JOptionPane.WARNING_MESSAGE);
			JDialog dialog = pane.createDialog(frame, "Warning");
			dialog.setIconImage(imageIcon);
			dialog.setVisible(true);
		}
		java.lang.System.exit(0);
	}

	public virtual void windowClosed(WindowEvent windowEvent1)
	{
	}

	public virtual void windowIconified(WindowEvent windowEvent1)
	{
	}

	public virtual void windowDeiconified(WindowEvent windowEvent1)
	{
	}

	public virtual void windowActivated(WindowEvent windowEvent1)
	{
	}

	public virtual void windowDeactivated(WindowEvent windowEvent1)
	{
	}

	public virtual void windowStateChanged(WindowEvent windowEvent1)
	{
		int newState = windowEvent1.getNewState();
		// The mask 6 covers MAXIMIZED_HORIZ (2) and MAXIMIZED_VERT (4), so any maximise or a
		// return to NORMAL (0) reworks the layout. Iconifying alone does not.
		if ((6 & newState) != 0 || newState == Frame.NORMAL)
		{
			removeApplet(true);
			frame.invalidate();
			frame.validate();
		}
	}

	public virtual void componentResized(ComponentEvent componentEvent1)
	{
		// Reapplies the divider setting for the new size, then revalidates so the frame lays
		// itself out again.
		removeDivider(checkBox.isSelected());
		frame.invalidate();
		frame.validate();
	}

	public virtual void componentMoved(ComponentEvent componentEvent1)
	{
	}

	public virtual void componentShown(ComponentEvent componentEvent1)
	{
	}

	public virtual void componentHidden(ComponentEvent componentEvent1)
	{
	}

	public virtual void itemStateChanged(ItemEvent e)
	{
		// An empty grid means no symbol rows exist, so the combo and checkbox events are ignored.
		if (grid.Length == 0)
		{
			return;
		}
		try
		{
			object source = e.getSource();
			if (source == indexBox)
			{
				offset = indexBox.getSelectedIndex();
				// Only the DESELECTED half of a combo change is handled, so each switch triggers
				// one fetch. Index 0 is skipped because grid rows are indexed by offset - 1.
				if (offset > 0 && e.getStateChange() == ItemEvent.DESELECTED)
				{
					object item = e.getItem();
					offset2 = ((ComboItem)item).getKey();
					// A key of 0 means the item had no second row, so the newly selected row is
					// compared with itself.
					offset2 = ((offset2 != 0) ? offset2 : offset);
					gs[0][0] = grid[offset - 1][0];
					gs[0][1] = grid[offset - 1][1];
					gs[1][0] = grid[offset2 - 1][0];
					gs[1][1] = grid[offset2 - 1][1];
					progressDownload.setValue(0);
					updateComponent(false);
					fetchCompare(gs, true, isDate(firstField), isDate(lastField));
				}
			}
			if (source == checkBox)
			{
				removeDivider(checkBox.isSelected());
				removeAll(true);
			}
		}
		catch (System.Exception ex) when (ikvm.runtime.Util.mapException(ex) is ArrayIndexOutOfBoundsException)
		{
		}
	}

	public virtual void valueChanged(ListSelectionEvent e)
	{
		try
		{
			// With no selection the lead index is -1, and elementAt throws. The catch below
			// absorbs that.
			Vector vector = (Vector)this.vector.elementAt(list.getLeadSelectionIndex());
			string text = String.instancehelper_replace((string)vector.elementAt(0), '_', '.');
			string text2 = (string)vector.elementAt(1);
			string text3 = (string)vector.elementAt(2);
			string text4 = (string)vector.elementAt(3);
			indexList.setText(text);
			// Shows column 3 followed by column 2, separated by a space.
			stringList.setText(text4 + " " + text3);
		}
		catch (System.Exception ex) when (ikvm.runtime.Util.mapException(ex) is ArrayIndexOutOfBoundsException)
		{
		}
		catch (System.Exception ex2) when (ikvm.runtime.Util.mapException(ex2) is NullPointerException)
		{
		}
	}
}
