// Stand-in for javax.swing.JOptionPane and JFileChooser, with javax.swing.filechooser
// (FileFilter, FileNameExtensionFilter, FileSystemView): the modal dialogs are answered on
// standard input. The title, the message and the numbered choices are printed and one line is
// read (a choice's number or text, or a path); end of input is the same as closing the dialog.
using System.Collections.Generic;
using java.awt;

namespace javax.swing
{
	public partial class JOptionPane : JComponent
	{
		public const int ERROR_MESSAGE = 0, INFORMATION_MESSAGE = 1, WARNING_MESSAGE = 2, QUESTION_MESSAGE = 3, PLAIN_MESSAGE = -1;
		public const int DEFAULT_OPTION = -1, YES_NO_OPTION = 0, YES_NO_CANCEL_OPTION = 1, OK_CANCEL_OPTION = 2;
		public const int YES_OPTION = 0, NO_OPTION = 1, CANCEL_OPTION = 2, OK_OPTION = 0, CLOSED_OPTION = -1;
		public static readonly object UNINITIALIZED_VALUE = "uninitializedValue";

		protected internal object message, initialValue, value = UNINITIALIZED_VALUE, inputValue = UNINITIALIZED_VALUE, initialSelectionValue;
		protected internal object[] options, selectionValues;
		protected internal int messageType, optionType;
		protected internal Icon icon;
		protected internal bool wantsInput;

		public JOptionPane() : this("JOptionPane message") { }
		public JOptionPane(object message) : this(message, PLAIN_MESSAGE) { }
		public JOptionPane(object message, int messageType) : this(message, messageType, DEFAULT_OPTION) { }
		public JOptionPane(object message, int messageType, int optionType) : this(message, messageType, optionType, null, null, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon) : this(message, messageType, optionType, icon, null, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options) : this(message, messageType, optionType, icon, options, null) { }
		public JOptionPane(object message, int messageType, int optionType, Icon icon, object[] options, object initialValue)
		{
			this.message = message; this.messageType = messageType; this.optionType = optionType;
			this.icon = icon; this.options = options; this.initialValue = initialValue;
			setLayout(new BorderLayout());
		}

		public virtual object getMessage() => message;
		public virtual void setMessage(object message) { object old = this.message; this.message = message; firePropertyChange("message", old, message); }
		public virtual object[] getOptions() => options == null ? null : (object[])options.Clone();
		public virtual void setOptions(object[] options) { object old = this.options; this.options = options; firePropertyChange("options", old, options); }
		public virtual object getInitialValue() => initialValue;
		public virtual void setInitialValue(object initialValue) { this.initialValue = initialValue; }
		public virtual object getValue() => value;
		public virtual void setValue(object newValue) { object old = value; value = newValue; firePropertyChange("value", old, newValue); }
		public virtual int getMessageType() => messageType;
		public virtual void setMessageType(int type) { messageType = type; }
		public virtual int getOptionType() => optionType;
		public virtual void setOptionType(int type) { optionType = type; }
		public virtual Icon getIcon() => icon;
		public virtual void setIcon(Icon icon) { this.icon = icon; }
		public virtual void setWantsInput(bool b) { wantsInput = b; }
		public virtual bool getWantsInput() => wantsInput;
		public virtual object getInputValue() => inputValue;
		public virtual void setInputValue(object v) { inputValue = v; }
		public virtual void setSelectionValues(object[] values) { selectionValues = values; if (values != null) wantsInput = true; }
		public virtual void setInitialSelectionValue(object v) { initialSelectionValue = v; }

		/// <summary>A modal dialog that holds this pane, owned by the window of the parent component.</summary>
		public virtual JDialog createDialog(Component parentComponent, string title)
		{
			Window w = parentComponent as Window ?? SwingUtilities.getWindowAncestor(parentComponent);
			JDialog dialog = w is Dialog d ? new JDialog(d, title, true) : new JDialog(w as Frame, title, true);
			dialog.getContentPane().add(this, BorderLayout.CENTER);
			dialog.optionPane = this;
			dialog.pack();
			dialog.setLocationRelativeTo(parentComponent);
			value = UNINITIALIZED_VALUE;
			inputValue = UNINITIALIZED_VALUE;
			return dialog;
		}
		public virtual JDialog createDialog(string title) => createDialog(null, title);

		private List<object> choices()
		{
			if (options != null) return new List<object>(options);
			switch (optionType)
			{
				case YES_NO_OPTION: return new List<object> { "Yes", "No" };
				case YES_NO_CANCEL_OPTION: return new List<object> { "Yes", "No", "Cancel" };
				case OK_CANCEL_OPTION: return new List<object> { "OK", "Cancel" };
				default: return new List<object> { "OK" };
			}
		}
		private object valueOf(List<object> choices, int k)
		{
			if (options != null) return options[k];
			int code = optionType == OK_CANCEL_OPTION && k == 1 ? CANCEL_OPTION : k;
			return java.lang.Integer.valueOf(code);
		}

		/// <summary>The part of the person in front of the dialog: reads the answer, sets the value (and the input), hides the dialog.</summary>
		internal void answer(JDialog dialog)
		{
			List<object> choices = this.choices();
			var con = DialogConsole.output();
			con.WriteLine("[" + dialog.getTitle() + "]");
			foreach (string t in ModalText.texts(message, null)) con.WriteLine(t);
			if (wantsInput && selectionValues != null)
				for (int i = 0; i < selectionValues.Length; i++) con.WriteLine("  " + (i + 1) + ") " + java.lang.String.valueOf(selectionValues[i]));
			else if (wantsInput) con.WriteLine("(type the value" + (initialSelectionValue != null ? ", empty for " + initialSelectionValue : "") + ")");
			else for (int i = 0; i < choices.Count; i++) con.WriteLine("  " + (i + 1) + ") " + java.lang.String.valueOf(choices[i]));
			con.Flush();
			while (true)
			{
				string line = DialogConsole.readLine();
				if (line == null) { setValue(null); break; }
				if (wantsInput)
				{
					int s = selectionValues == null ? -1 : ModalText.choose(line, new List<object>(selectionValues));
					if (selectionValues != null && s < 0 && line.Trim().Length > 0) { con.WriteLine("? " + line); con.Flush(); continue; }
					inputValue = s >= 0 ? selectionValues[s] : line.Length == 0 && initialSelectionValue != null ? initialSelectionValue : line;
					setValue(valueOf(choices, 0));
					break;
				}
				int k = line.Trim().Length == 0 ? System.Math.Max(0, initialValue == null ? 0 : choices.IndexOf(initialValue)) : ModalText.choose(line, choices);
				if (k >= 0) { setValue(valueOf(choices, k)); break; }
				con.WriteLine("? " + line);
				con.Flush();
			}
			dialog.setVisible(false);
		}

		private static object show(Component parent, object message, string title, int optionType, int messageType, Icon icon, object[] options, object initialValue)
		{
			var pane = new JOptionPane(message, messageType, optionType, icon, options, initialValue);
			JDialog dialog = pane.createDialog(parent, title);
			dialog.setVisible(true);
			dialog.dispose();
			return pane.getValue();
		}
		private static int code(JOptionPane pane, object selected)
		{
			if (selected == null) return CLOSED_OPTION;
			if (pane.options == null) return selected is java.lang.Integer i ? i.intValue() : CLOSED_OPTION;
			return System.Array.IndexOf(pane.options, selected);
		}

		public static void showMessageDialog(Component parentComponent, object message) => showMessageDialog(parentComponent, message, "Message", INFORMATION_MESSAGE);
		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType) => show(parentComponent, message, title, DEFAULT_OPTION, messageType, null, null, null);
		public static void showMessageDialog(Component parentComponent, object message, string title, int messageType, Icon icon) => show(parentComponent, message, title, DEFAULT_OPTION, messageType, icon, null, null);
		public static int showConfirmDialog(Component parentComponent, object message) => showConfirmDialog(parentComponent, message, "Select an Option", YES_NO_CANCEL_OPTION, QUESTION_MESSAGE);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType) => showConfirmDialog(parentComponent, message, title, optionType, QUESTION_MESSAGE);
		public static int showConfirmDialog(Component parentComponent, object message, string title, int optionType, int messageType)
		{
			object v = show(parentComponent, message, title, optionType, messageType, null, null, null);
			return v is java.lang.Integer i ? i.intValue() : CLOSED_OPTION;
		}
		public static int showOptionDialog(Component parentComponent, object message, string title, int optionType, int messageType, Icon icon, object[] options, object initialValue)
		{
			var pane = new JOptionPane(message, messageType, optionType, icon, options, initialValue);
			JDialog dialog = pane.createDialog(parentComponent, title);
			dialog.setVisible(true);
			dialog.dispose();
			return code(pane, pane.getValue());
		}
		public static string showInputDialog(object message) => showInputDialog(null, message);
		public static string showInputDialog(Component parentComponent, object message) => showInputDialog(parentComponent, message, "Input", QUESTION_MESSAGE);
		public static string showInputDialog(Component parentComponent, object message, object initialSelectionValue) =>
			(string)showInputDialog(parentComponent, message, "Input", QUESTION_MESSAGE, null, null, initialSelectionValue);
		public static string showInputDialog(Component parentComponent, object message, string title, int messageType) =>
			(string)showInputDialog(parentComponent, message, title, messageType, null, null, null);
		/// <summary>Reads the input: a typed text, or one of the selection values by number or text; null when the dialog is closed.</summary>
		public static object showInputDialog(Component parentComponent, object message, string title, int messageType, Icon icon, object[] selectionValues, object initialSelectionValue)
		{
			var pane = new JOptionPane(message, messageType, OK_CANCEL_OPTION, icon, null, null);
			pane.setWantsInput(true);
			pane.setSelectionValues(selectionValues);
			pane.setInitialSelectionValue(initialSelectionValue);
			JDialog dialog = pane.createDialog(parentComponent, title);
			dialog.setVisible(true);
			dialog.dispose();
			object v = pane.getInputValue();
			return v == UNINITIALIZED_VALUE ? null : v;
		}
	}

	/// <summary>A file chooser: showing it prints what is asked for and reads a path (relative paths count from the current directory); an empty line or end of input cancels.</summary>
	public partial class JFileChooser : JComponent
	{
		public const int OPEN_DIALOG = 0, SAVE_DIALOG = 1, CUSTOM_DIALOG = 2;
		public const int CANCEL_OPTION = 1, APPROVE_OPTION = 0, ERROR_OPTION = -1;
		public const int FILES_ONLY = 0, DIRECTORIES_ONLY = 1, FILES_AND_DIRECTORIES = 2;
		private java.io.File currentDirectory, selectedFile;
		private javax.swing.filechooser.FileFilter fileFilter;
		private readonly List<javax.swing.filechooser.FileFilter> filters = new List<javax.swing.filechooser.FileFilter>();
		private int dialogType = OPEN_DIALOG, fileSelectionMode = FILES_ONLY;
		private string dialogTitle, approveButtonText;

		public JFileChooser() : this((java.io.File)null) { }
		public JFileChooser(string currentDirectoryPath) : this(currentDirectoryPath == null ? null : new java.io.File(currentDirectoryPath)) { }
		public JFileChooser(java.io.File currentDirectory) { setCurrentDirectory(currentDirectory); }

		public virtual java.io.File getCurrentDirectory() => currentDirectory;
		public virtual void setCurrentDirectory(java.io.File dir)
		{
			if (dir == null) dir = javax.swing.filechooser.FileSystemView.getFileSystemView().getDefaultDirectory();
			while (dir != null && !dir.isDirectory()) dir = dir.getParentFile();
			currentDirectory = dir ?? javax.swing.filechooser.FileSystemView.getFileSystemView().getDefaultDirectory();
		}
		public virtual java.io.File getSelectedFile() => selectedFile;
		public virtual void setSelectedFile(java.io.File file)
		{
			selectedFile = file;
			if (file != null && file.getParentFile() != null && file.isAbsolute()) setCurrentDirectory(file.getParentFile());
		}
		public virtual void setFileFilter(javax.swing.filechooser.FileFilter filter) { if (filter != null && !filters.Contains(filter)) filters.Add(filter); fileFilter = filter; }
		public virtual javax.swing.filechooser.FileFilter getFileFilter() => fileFilter;
		public virtual void addChoosableFileFilter(javax.swing.filechooser.FileFilter filter) { if (filter != null && !filters.Contains(filter)) filters.Add(filter); setFileFilter(filter); }
		public virtual javax.swing.filechooser.FileFilter[] getChoosableFileFilters() => filters.ToArray();
		public virtual void setAcceptAllFileFilterUsed(bool b) { }
		public virtual bool accept(java.io.File f) => fileFilter == null || fileFilter.accept(f);
		public virtual int getFileSelectionMode() => fileSelectionMode;
		public virtual void setFileSelectionMode(int mode) { fileSelectionMode = mode; }
		public virtual int getDialogType() => dialogType;
		public virtual void setDialogType(int type) { dialogType = type; }
		public virtual string getDialogTitle() => dialogTitle;
		public virtual void setDialogTitle(string title) { dialogTitle = title; }
		public virtual void setApproveButtonText(string text) { approveButtonText = text; }

		public virtual int showOpenDialog(Component parent) { setDialogType(OPEN_DIALOG); return showDialog(parent, null); }
		public virtual int showSaveDialog(Component parent) { setDialogType(SAVE_DIALOG); return showDialog(parent, null); }
		public virtual int showDialog(Component parent, string approveButtonText)
		{
			if (approveButtonText != null) { this.approveButtonText = approveButtonText; dialogType = CUSTOM_DIALOG; }
			string title = dialogTitle ?? (dialogType == SAVE_DIALOG ? "Save" : dialogType == OPEN_DIALOG ? "Open" : this.approveButtonText);
			var con = DialogConsole.output();
			con.WriteLine("[" + title + "]");
			con.WriteLine((fileSelectionMode == DIRECTORIES_ONLY ? "Folder" : "File") + " in " + currentDirectory.getPath()
				+ (fileFilter != null ? " (" + fileFilter.getDescription() + ")" : "") + (selectedFile != null ? " [" + selectedFile.getName() + "]" : "") + ":");
			con.Flush();
			string line = DialogConsole.readLine();
			if (line == null || line.Trim().Length == 0) return CANCEL_OPTION;
			java.io.File f = new java.io.File(line.Trim());
			if (!f.isAbsolute()) f = new java.io.File(currentDirectory, line.Trim());
			setSelectedFile(f);
			return APPROVE_OPTION;
		}
	}
}

namespace javax.swing.filechooser
{
	public abstract partial class FileFilter : java.lang.Object
	{
		public abstract bool accept(java.io.File f);
		public abstract string getDescription();
	}

	/// <summary>Accepts folders and the files whose name ends in one of the extensions (case ignored).</summary>
	public sealed partial class FileNameExtensionFilter : FileFilter
	{
		private readonly string description;
		private readonly string[] extensions;
		public FileNameExtensionFilter(string description, params string[] extensions)
		{
			if (extensions == null || extensions.Length == 0) throw new java.lang.IllegalArgumentException("Extensions must be non-null and not empty");
			this.description = description;
			this.extensions = System.Array.ConvertAll(extensions, e => e.ToLowerInvariant());
		}
		public override bool accept(java.io.File f)
		{
			if (f == null) return false;
			if (f.isDirectory()) return true;
			string name = f.getName();
			int dot = name.LastIndexOf('.');
			return dot > 0 && dot < name.Length - 1 && System.Array.IndexOf(extensions, name.Substring(dot + 1).ToLowerInvariant()) >= 0;
		}
		public override string getDescription() => description;
		public string[] getExtensions() => (string[])extensions.Clone();
	}

	/// <summary>The file system as the file chooser sees it; on this system the default folder is the user's home, as a JVM on Linux has it.</summary>
	public abstract partial class FileSystemView : java.lang.Object
	{
		private static readonly FileSystemView instance = new UnixView();
		public static FileSystemView getFileSystemView() => instance;
		public virtual java.io.File getDefaultDirectory() => new java.io.File(java.lang.System.getProperty("user.home"));
		public virtual java.io.File getHomeDirectory() => new java.io.File(java.lang.System.getProperty("user.home"));
		private sealed class UnixView : FileSystemView { }
	}
}
