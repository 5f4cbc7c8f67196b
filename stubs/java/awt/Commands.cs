// Stand-in for the person in front of the screen, mouse and keyboard that this machine lacks: the
// display's commands, typed on standard input wherever the display reads a line. They act on the
// front window through the events and painting the headless components have:
//   list                          the front window's showing components and an open popup's items, numbered
//   click N [ROW] [right] [double] [shift]  press a button or menu item, or click component N (at row ROW)
//   mouse N X Y [right] [double] [shift]    a click at a point of component N (shift: with Shift held)
//   move N X Y                     the mouse moved to a point of component N
//   drag N X1 Y1 X2 Y2             press, drag and release
//   type N TEXT                    type TEXT into a text field or text area in place of its text, or a number into a spinner
//   picture FILE                   the front window as it looks, popup and tip on top, to a PNG file
using System.Collections.Generic;
using java.awt.@event;
using javax.swing;
using SkiaSharp;

namespace java.awt
{
	internal static class Commands
	{
		private static Component tipComponent;
		private static Point tipAt;

		/// <summary>Runs the line if it is a command (true); any other line is left to the reader (false).</summary>
		internal static bool run(string line)
		{
			string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0].ToLowerInvariant() : "";
			if (command != "list" && command != "click" && command != "mouse" && command != "move" && command != "drag" && command != "type" && command != "picture") return false;
			var con = DialogConsole.output();
			Window w = Display.front();
			try
			{
				if (w == null) say("no window shows");
				else if (command == "list") lock (w.getTreeLock()) list(w, con);
				else if (command == "picture")
				{
					if (words.Length < 2) say("picture FILE");
					else picture(w, line.Trim().Substring(7).Trim());
				}
				else
				{
					var targets = Commands.targets(w);
					int n = words.Length > 1 && int.TryParse(words[1], out int k) ? k : 0;
					object target = n >= 1 && n <= targets.Count ? targets[n - 1].Key : null;
					if (target == null) say(words.Length < 2 ? command + " N ..." : "no component " + words[1]);
					else if (target is Component c && !c.isEnabled() || target is MenuItem mi && !enabled(mi)) say(n + " is disabled");
					else act(command, words, target, line);
				}
			}
			catch (System.Exception e)
			{
				// As the event thread reports an exception out of a listener; the display goes on.
				java.lang.Thread t = java.lang.Thread.currentThread();
				t.getThreadGroup().uncaughtException(t, ikvm.runtime.Util.mapException(e));
			}
			con.Flush();
			return true;
		}

		private static bool enabled(MenuItem item) => item == null || item.isEnabled() && enabled(item.parent as MenuItem);
		private static void say(string text) => DialogConsole.output().WriteLine(text);

		private static void act(string command, string[] words, object target, string line)
		{
			var flags = new List<string>(words);
			bool right = false, twice = false, shift = false;
			for (string last; flags.Count > 2 && ((last = flags[flags.Count - 1].ToLowerInvariant()) == "right" || last == "double" || last == "shift"); flags.RemoveAt(flags.Count - 1))
			{
				if (last == "right") right = true; else if (last == "double") twice = true; else shift = true;
			}
			if (target is MenuItem item)
			{
				if (command != "click") { say(words[1] + " is a menu item: click it"); return; }
				if (item is Menu) return;
				Display.popup = null;
				if (item is CheckboxMenuItem box) item.dispatchEvent(new ItemEvent(box, ItemEvent.ITEM_STATE_CHANGED, item.getLabel(), box.getState() ? ItemEvent.DESELECTED : ItemEvent.SELECTED));
				else item.dispatchEvent(new ActionEvent(item, ActionEvent.ACTION_PERFORMED, item.getActionCommand()));
				return;
			}
			var c = (Component)target;
			int[] p = new int[4];
			int numbers = command == "drag" ? 4 : command == "mouse" || command == "move" ? 2 : 0;
			for (int i = 0; i < numbers; i++)
				if (flags.Count <= 2 + i || !int.TryParse(flags[2 + i], out p[i])) { say(command + (numbers == 4 ? " N X1 Y1 X2 Y2" : " N X Y")); return; }
			switch (command)
			{
				case "type":
					string text = line.Trim().Substring(4).TrimStart().Substring(words[1].Length);
					if (c is JSpinner spinner && spinner.getModel() is SpinnerNumberModel numberModel) { commit(spinner, numberModel, text.Trim()); return; }
					if (!(c is javax.swing.text.JTextComponent field) || !field.editable) { say(words[1] + " takes no typing"); return; }
					type(field, text.Length > 0 ? text.Substring(1) : "");
					return;
				case "move":
					move(c, p[0], p[1]);
					return;
				case "drag":
					closePopup(c);
					Point from = screen(c, p[0], p[1]), to = screen(c, p[2], p[3]);
					mouse(c, MouseEvent.MOUSE_PRESSED, from, 1, false);
					mouse(c, MouseEvent.MOUSE_DRAGGED, new Point((from.x + to.x) / 2, (from.y + to.y) / 2), 1, false);
					mouse(c, MouseEvent.MOUSE_DRAGGED, to, 1, false);
					mouse(c, MouseEvent.MOUSE_RELEASED, to, 1, false);
					return;
				case "mouse":
					closePopup(c);
					click(c, screen(c, p[0], p[1]), right, twice, shift);
					return;
			}
			// click: a button as a left click presses it, else a click at the centre of the component or of a row
			string row = string.Join(" ", flags.GetRange(2, flags.Count - 2));
			if (c is JMenu) return;
			if (c is AbstractButton b && row.Length == 0 && !right && !shift) { if (!(b is JMenuItem)) closePopup(c); b.doClick(); if (twice) b.doClick(); return; }
			closePopup(c);
			Rectangle r = new Rectangle(0, 0, c.getWidth(), c.getHeight());
			if (row.Length > 0)
			{
				var rows = Commands.rows(c);
				int index = rows.FindIndex(s => s.Equals(row, System.StringComparison.OrdinalIgnoreCase));
				if (index < 0 && int.TryParse(row, out int number)) index = number - 1;
				if (index < 0 || index >= rows.Count) { say("no row " + row + " in " + words[1]); return; }
				if (c is JComboBox combo) { combo.setSelectedIndex(index); return; }
				r = rowBounds(c, index);
				if (c is JComponent jc) jc.scrollRectToVisible(r);
			}
			click(c, screen(c, r.x + r.width / 2, r.y + r.height / 2), right, twice, shift);
		}

		/// <summary>Typing replaces the text: each key is pressed, typed into the field and released, so its listeners hear it.</summary>
		private static void type(javax.swing.text.JTextComponent field, string text)
		{
			field.setText("");
			foreach (char ch in text)
			{
				int code = char.IsLetterOrDigit(ch) && ch < 128 ? char.ToUpperInvariant(ch) : ch == ' ' ? KeyEvent.VK_SPACE : KeyEvent.VK_UNDEFINED;
				field.dispatchEvent(new KeyEvent(field, KeyEvent.KEY_PRESSED, java.lang.System.currentTimeMillis(), 0, code, ch));
				field.dispatchEvent(new KeyEvent(field, KeyEvent.KEY_TYPED, java.lang.System.currentTimeMillis(), 0, KeyEvent.VK_UNDEFINED, ch));
				field.setText(field.getText() + ch);
				field.dispatchEvent(new KeyEvent(field, KeyEvent.KEY_RELEASED, java.lang.System.currentTimeMillis(), 0, code, ch));
			}
		}

		/// <summary>A spinner's editor commits a whole number within the model's bounds; any other text reverts to the value.</summary>
		private static void commit(JSpinner spinner, SpinnerNumberModel model, string text)
		{
			if (int.TryParse(text, out int v) && v >= model.minimum && v <= model.maximum) spinner.setValue(java.lang.Integer.valueOf(v));
			else say("not a number from " + model.minimum + " to " + model.maximum + ": the spinner keeps " + spinner.getValue());
		}

		/// <summary>A point of a component on the screen, so that each event finds it where the component is at that moment.</summary>
		private static Point screen(Component c, int x, int y) { Point o = c.getLocationOnScreen(); return new Point(o.x + x, o.y + y); }

		private static void mouse(Component c, int id, Point at, int clicks, bool right, bool shift = false)
		{
			Point o = c.getLocationOnScreen();
			c.dispatchEvent(new MouseEvent(c, id, java.lang.System.currentTimeMillis(), (right ? InputEvent.BUTTON3_MASK : InputEvent.BUTTON1_MASK) | (shift ? InputEvent.SHIFT_MASK : 0), at.x - o.x, at.y - o.y, clicks,
				right && (id == MouseEvent.MOUSE_PRESSED || id == MouseEvent.MOUSE_RELEASED), right ? MouseEvent.BUTTON3 : MouseEvent.BUTTON1));
		}

		/// <summary>Press, release and click; a double click is two of them, the second with a click count of 2.</summary>
		private static void click(Component c, Point at, bool right, bool twice, bool shift)
		{
			for (int clicks = 1; clicks <= (twice ? 2 : 1); clicks++)
			{
				mouse(c, MouseEvent.MOUSE_PRESSED, at, clicks, right, shift);
				mouse(c, MouseEvent.MOUSE_RELEASED, at, clicks, right, shift);
				mouse(c, MouseEvent.MOUSE_CLICKED, at, clicks, right, shift);
			}
		}

		private static void move(Component c, int x, int y)
		{
			if (tipComponent != c)
			{
				Component old = tipComponent;
				tipComponent = null;
				old?.dispatchEvent(new MouseEvent(old, MouseEvent.MOUSE_EXITED, java.lang.System.currentTimeMillis(), 0, -1, -1, 0, false));
				c.dispatchEvent(new MouseEvent(c, MouseEvent.MOUSE_ENTERED, java.lang.System.currentTimeMillis(), 0, x, y, 0, false));
			}
			tipComponent = c;
			tipAt = new Point(x, y);
			c.dispatchEvent(new MouseEvent(c, MouseEvent.MOUSE_MOVED, java.lang.System.currentTimeMillis(), 0, x, y, 0, false));
		}

		/// <summary>A press outside an open popup menu closes it, as on a screen.</summary>
		private static void closePopup(Component c)
		{
			if (Display.popup is JPopupMenu pm) { for (Component k = c; k != null; k = k.getParent()) if (k == pm) return; pm.setVisible(false); }
			Display.popup = null;
		}

		// what shows: components and popup items, numbered from 1 in this order
		private static List<KeyValuePair<object, int>> targets(Window w)
		{
			var r = new List<KeyValuePair<object, int>>();
			foreach (Component c in w.getComponents()) add(c, 0, r);
			object popup = openPopup(w);
			if (popup is JPopupMenu pm) add(pm, 0, r);
			else if (popup is PopupMenu menu) add(menu, 0, r);
			return r;
		}
		/// <summary>The popup menu open over a component of the window, if any.</summary>
		private static object openPopup(Window w)
		{
			Component invoker = Display.popup is JPopupMenu pm && pm.isVisible() ? pm.getInvoker() : Display.popup is PopupMenu menu ? menu.origin : null;
			for (Component k = invoker; k != null; k = k.getParent()) if (k == w) return Display.popup;
			return null;
		}
		private static void add(Component c, int depth, List<KeyValuePair<object, int>> r)
		{
			if (!c.isVisible() || (c.getWidth() <= 0 || c.getHeight() <= 0) && !(c.getParent() is JPopupMenu)) return;
			r.Add(new KeyValuePair<object, int>(c, depth));
			if (c is Container k) foreach (Component child in k.getComponents()) add(child, depth + 1, r);
			if (c is JMenu m) foreach (Component child in m.popupMenu.getComponents()) add(child, depth + 1, r);
		}
		private static void add(Menu menu, int depth, List<KeyValuePair<object, int>> r)
		{
			foreach (MenuItem item in menu.items.ToArray())
			{
				if (item.getLabel() == "-") continue;
				r.Add(new KeyValuePair<object, int>(item, depth));
				if (item is Menu sub) add(sub, depth + 1, r);
			}
		}

		private static void list(Window w, System.IO.TextWriter con)
		{
			con.WriteLine("[" + Display.title(w) + "] " + w.getWidth() + "x" + w.getHeight());
			var targets = Commands.targets(w);
			for (int i = 0; i < targets.Count; i++)
			{
				string indent = new string(' ', 2 * targets[i].Value + (i + 1).ToString().Length);
				con.WriteLine(new string(' ', 2 * targets[i].Value) + (i + 1) + " " + describe(targets[i].Key));
				Component c = targets[i].Key as Component;
				if (c is JTable t)
				{
					var names = new List<string>();
					for (int col = 0; col < t.getColumnCount(); col++) names.Add(java.lang.String.valueOf(t.getColumnModel().getColumn(col).getHeaderValue()));
					con.WriteLine(indent + "   columns: " + string.Join(" | ", names));
				}
				if (c == null || !(c is JTable || c is JTree || c is JList || c is JComboBox || c is javax.swing.table.JTableHeader)) continue;
				var rows = Commands.rows(c);
				int shown = 0, top = c.getParent() is JViewport ? -c.getY() : 0, bottom = top + (c.getParent() is JViewport vp ? vp.getHeight() : c.getHeight());
				for (int row = 0; row < rows.Count; row++)
				{
					Rectangle r = rowBounds(c, row);
					if (!(c is JComboBox) && (r.y + r.height <= top || r.y >= bottom)) continue;
					string text = rows[row];
					if (c is JTree tree)
					{
						var path = tree.getPathForRow(row);
						text = new string(' ', 2 * (path.getPathCount() - 1)) + (tree.getModel().isLeaf(path.getLastPathComponent()) ? "  " : tree.isExpanded(path) ? "- " : "+ ") + text;
					}
					else if (c is javax.swing.table.JTableHeader h)
					{
						string tip = h.getToolTipText(new MouseEvent(h, MouseEvent.MOUSE_MOVED, 0L, 0, r.x + r.width / 2, r.height / 2, 0, false));
						if (tip != null) text += " (" + tip + ")";
					}
					con.WriteLine(indent + "   " + (row + 1) + (selected(c, row) ? " * " : "   ") + text);
					shown++;
				}
				if (shown < rows.Count) con.WriteLine(indent + "   (" + shown + " of " + rows.Count + " rows show)");
			}
		}

		/// <summary>Kind, text (or tool tip), value and state of a component or menu item.</summary>
		private static string describe(object o)
		{
			if (o is MenuItem mi)
				return (mi is CheckboxMenuItem cb ? (cb.getState() ? "[x] " : "[ ] ") : "") + mi.GetType().Name + " \"" + mi.getLabel() + "\"" + (mi is Menu ? " >" : "") + (mi.isEnabled() ? "" : " disabled");
			var c = (Component)o;
			string text = c is AbstractButton b ? b.getText() : c is JLabel l ? l.getText() : c is Label al ? al.getText() : null;
			if (string.IsNullOrEmpty(text) && c is JComponent jc && !(c is javax.swing.table.JTableHeader))
				text = jc.getToolTipText(new MouseEvent(c, MouseEvent.MOUSE_MOVED, 0L, 0, c.getWidth() / 2, c.getHeight() / 2, 0, false));
			string value = c is JPasswordField pf ? new string(pf.getEchoChar(), pf.getText().Length)
				: c is javax.swing.text.JTextComponent tc ? tc.getText().Replace("\n", "\\n")
				: c is JToggleButton tb ? (tb.isSelected() ? "[x]" : "[ ]")
				: c is JComboBox combo ? (combo.getSelectedItem() == null ? "" : java.lang.String.valueOf(combo.getSelectedItem()))
				: c is JProgressBar bar ? bar.getValue() + "%"
				: c is JSpinner spin ? java.lang.String.valueOf(spin.getValue()) : null;
			return c.GetType().Name + (string.IsNullOrEmpty(text) ? "" : " \"" + text + "\"") + (value == null ? "" : " = " + value)
				+ (c.isEnabled() ? "" : " disabled") + (c is javax.swing.text.JTextComponent ed && !ed.editable ? " read-only" : "") + "  " + c.getWidth() + "x" + c.getHeight();
		}

		// the rows of lists, combo boxes, tables, trees and table headers (a header's rows are its columns), as their text shows
		private static List<string> rows(Component c)
		{
			var r = new List<string>();
			if (c is JTable t)
				for (int row = 0; row < t.getRowCount(); row++)
				{
					var cells = new List<string>();
					for (int col = 0; col < t.getColumnCount(); col++)
						cells.Add(t.prepareRenderer(t.getCellRenderer(row, col), row, col) is JLabel label ? label.getText() : java.lang.String.valueOf(t.getValueAt(row, col)));
					r.Add(string.Join(" | ", cells));
				}
			else if (c is JTree tree)
				for (int row = 0; row < tree.getRowCount(); row++)
				{
					object node = tree.getPathForRow(row).getLastPathComponent();
					r.Add(tree.convertValueToText(node, false, false, tree.getModel().isLeaf(node), row, false));
				}
			else if (c is JList l) for (int i = 0; i < l.getModel().getSize(); i++) r.Add(java.lang.String.valueOf(l.getModel().getElementAt(i)));
			else if (c is JComboBox cb) for (int i = 0; i < cb.getItemCount(); i++) r.Add(java.lang.String.valueOf(cb.dataModel.getElementAt(i)));
			else if (c is javax.swing.table.JTableHeader h)
				for (int i = 0; i < h.getColumnModel().getColumnCount(); i++) r.Add(java.lang.String.valueOf(h.getColumnModel().getColumn(i).getHeaderValue()));
			return r;
		}
		private static Rectangle rowBounds(Component c, int row)
		{
			switch (c)
			{
				case JTable t:
					// the part of the row's cells that shows in the viewport
					Rectangle last = t.getCellRect(row, t.getColumnCount() - 1, false);
					int left = t.getParent() is JViewport ? -t.getX() : 0, right = System.Math.Min(last.x + last.width, left + (t.getParent() is JViewport vp ? vp.getWidth() : t.getWidth()));
					if (right <= left) { left = 0; right = last.x + last.width; }
					return new Rectangle(left, last.y, right - left, last.height);
				case JTree tree: return tree.getRowBounds(row);
				case JList l: int h = l.getFontMetrics(l.getFont() ?? Font.DEFAULT).getHeight(); return new Rectangle(0, row * h, l.getWidth(), h);
				case javax.swing.table.JTableHeader header:
					int x = 0;
					for (int i = 0; i < row; i++) x += header.getColumnModel().getColumn(i).getWidth();
					return new Rectangle(x, 0, header.getColumnModel().getColumn(row).getWidth(), header.getHeight());
			}
			return new Rectangle(0, 0, c.getWidth(), c.getHeight());
		}
		private static bool selected(Component c, int row) => c is JTable t ? t.selectionModel.isSelectedIndex(row) : c is JTree tree ? tree.isPathSelected(tree.getPathForRow(row))
			: c is JList l ? System.Array.IndexOf(l.getSelectedIndices(), row) >= 0 : c is JComboBox cb && cb.getSelectedIndex() == row;

		/// <summary>Paints the front window, its open popup menu and the tip at the mouse on top, and writes a PNG file.</summary>
		private static void picture(Window w, string file)
		{
			var image = new Image(System.Math.Max(1, w.getWidth()), System.Math.Max(1, w.getHeight()), true);
			lock (w.getTreeLock())
			{
				Graphics g = image.getGraphics();
				g.setColor(w.getBackground());
				g.fillRect(0, 0, w.getWidth(), w.getHeight());
				g.setColor(w.getForeground());
				g.setFont(w.getFont());
				w.paint(g);
				Point o = w.getLocationOnScreen();
				object popup = openPopup(w);
				if (popup is JPopupMenu pm)
				{
					Graphics pg = g.create(pm.getX() - o.x, pm.getY() - o.y, pm.getWidth(), pm.getHeight());
					pg.setFont(pm.getFont() ?? Font.DEFAULT);
					pg.setColor(new Color(238, 238, 238));
					pg.fillRect(0, 0, pm.getWidth(), pm.getHeight());
					pg.setColor(Color.black);
					pm.paint(pg);
					pg.setColor(Color.darkGray);
					pg.drawRect(0, 0, pm.getWidth() - 1, pm.getHeight() - 1);
					pg.dispose();
				}
				else if (popup is PopupMenu menu)
				{
					Point at = menu.origin.getLocationOnScreen();
					box(g, at.x + menu.showX - o.x, at.y + menu.showY - o.y, menu.items.ConvertAll(i => (i is CheckboxMenuItem cb && cb.getState() ? "x " : "  ") + i.getLabel() + (i is Menu ? "  >" : "")), new Color(238, 238, 238));
				}
				if (tipComponent is JComponent jc && tipComponent.isShowing())
				{
					string tip = jc.getToolTipText(new MouseEvent(jc, MouseEvent.MOUSE_MOVED, 0L, 0, tipAt.x, tipAt.y, 0, false));
					Point at = jc.getLocationOnScreen();
					if (tip != null) box(g, at.x + tipAt.x - o.x + 10, at.y + tipAt.y - o.y + 20, new List<string> { tip }, new Color(255, 255, 225));
				}
				g.dispose();
			}
			try
			{
				using (var data = image.getBitmap().Encode(SKEncodedImageFormat.Png, 100))
				using (var f = System.IO.File.Create(file)) data.SaveTo(f);
				say("picture " + file + " " + w.getWidth() + "x" + w.getHeight());
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException) { say("cannot write " + file + ": " + e.Message); }
		}
		/// <summary>A box of text lines, as a menu or a tip shows.</summary>
		private static void box(Graphics g, int x, int y, List<string> lines, Color background)
		{
			g.setFont(Font.DEFAULT);
			FontMetrics fm = g.getFontMetrics();
			int w = 0, h = fm.getHeight() + 4;
			foreach (string s in lines) w = System.Math.Max(w, fm.stringWidth(s) + 12);
			g.setColor(background);
			g.fillRect(x, y, w, h * lines.Count);
			g.setColor(Color.darkGray);
			g.drawRect(x, y, w - 1, h * lines.Count - 1);
			for (int i = 0; i < lines.Count; i++)
			{
				if (lines[i].Trim() == "-") { g.drawLine(x + 2, y + i * h + h / 2, x + w - 3, y + i * h + h / 2); continue; }
				g.drawString(lines[i], x + 6, y + i * h + 2 + fm.getAscent());
			}
		}
	}
}
