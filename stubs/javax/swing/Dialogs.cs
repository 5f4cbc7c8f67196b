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

		protected internal object message, value = UNINITIALIZED_VALUE;
		protected internal object[] options;
		protected internal int messageType, optionType;

		public JOptionPane(object message) : this(message, PLAIN_MESSAGE) { }
		public JOptionPane(object message, int messageType) : this(message, messageType, DEFAULT_OPTION) { }
		public JOptionPane(object message, int messageType, int optionType)
		{
			this.message = message; this.messageType = messageType; this.optionType = optionType;
			setLayout(new BorderLayout());
		}

		public virtual object getMessage() => message;
		public virtual void setOptions(object[] options) { object old = this.options; this.options = options; firePropertyChange("options", old, options); }
		/// <summary>The option chosen: one of the options set, else the Integer code of the button (OK_OPTION...); null when the dialog was closed.</summary>
		public virtual object getValue() => value;
		public virtual void setValue(object newValue) { object old = value; value = newValue; firePropertyChange("value", old, newValue); }

		/// <summary>A modal dialog that holds this pane, owned by the window of the parent component.</summary>
		public virtual JDialog createDialog(Component parentComponent, string title)
		{
			Window w = null;
			for (Component c = parentComponent; c != null && w == null; c = c.getParent()) w = c as Window;
			JDialog dialog = w is Dialog d ? new JDialog(d, title, true) : new JDialog(w as Frame, title, true);
			if (message is Component shown && shown.getParent() != this) add(shown, BorderLayout.CENTER);
			dialog.getContentPane().add(this, BorderLayout.CENTER);
			dialog.optionPane = this;
			dialog.pack();
			dialog.setLocationRelativeTo(parentComponent);
			value = UNINITIALIZED_VALUE;
			return dialog;
		}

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

		/// <summary>
		/// The part of the person in front of the dialog: prints the title, the message and the
		/// numbered choices, reads a line that names a choice by number or text (an empty line takes
		/// the first, as Enter presses the default button) and sets the value; end of input closes the
		/// dialog (value null). Then the dialog is hidden.
		/// </summary>
		internal void answer(JDialog dialog)
		{
			List<object> choices = this.choices();
			var con = DialogConsole.output();
			con.WriteLine("[" + dialog.getTitle() + "]");
			foreach (string t in ModalText.texts(message)) con.WriteLine(t);
			for (int i = 0; i < choices.Count; i++) con.WriteLine("  " + (i + 1) + ") " + java.lang.String.valueOf(choices[i]));
			con.Flush();
			while (true)
			{
				string line = DialogConsole.readLine();
				if (line == null) { setValue(null); break; }
				int k = line.Trim().Length == 0 ? 0 : ModalText.choose(line, choices);
				if (k >= 0)
				{
					setValue(options != null ? options[k] : java.lang.Integer.valueOf(optionType == OK_CANCEL_OPTION && k == 1 ? CANCEL_OPTION : k));
					break;
				}
				con.WriteLine("? " + line);
				con.Flush();
			}
			dialog.setVisible(false);
		}
	}

	/// <summary>A file chooser: showing it prints what is asked for and reads a path (relative paths count from the current folder); an empty line or end of input cancels.</summary>
	public partial class JFileChooser : JComponent
	{
		public const int CANCEL_OPTION = 1, APPROVE_OPTION = 0, ERROR_OPTION = -1;
		private java.io.File currentDirectory, selectedFile;
		private javax.swing.filechooser.FileFilter fileFilter;

		/// <summary>A chooser that opens in the default folder (the user's home).</summary>
		public JFileChooser() : this(null) { }
		public JFileChooser(string currentDirectoryPath)
		{
			java.io.File dir = currentDirectoryPath == null ? null : new java.io.File(currentDirectoryPath);
			while (dir != null && !dir.isDirectory()) dir = dir.getParentFile();
			currentDirectory = dir ?? javax.swing.filechooser.FileSystemView.getFileSystemView().getDefaultDirectory();
		}

		public virtual java.io.File getSelectedFile() => selectedFile;
		public virtual void setFileFilter(javax.swing.filechooser.FileFilter filter) { fileFilter = filter; }

		public virtual int showOpenDialog(Component parent)
		{
			var con = DialogConsole.output();
			con.WriteLine("[Open]");
			con.WriteLine("Open file in " + currentDirectory.getPath() + (fileFilter != null ? " (" + fileFilter.getDescription() + ")" : "")
				+ (selectedFile != null ? " [" + selectedFile.getName() + "]" : "") + ":");
			con.Flush();
			string line = DialogConsole.readLine();
			if (line == null || line.Trim().Length == 0) return CANCEL_OPTION;
			java.io.File f = new java.io.File(line.Trim());
			if (!f.isAbsolute()) f = new java.io.File(currentDirectory, line.Trim());
			selectedFile = f;
			if (f.getParentFile() != null && f.getParentFile().isDirectory()) currentDirectory = f.getParentFile();
			return APPROVE_OPTION;
		}
	}
}

namespace javax.swing.filechooser
{
	public abstract partial class FileFilter : java.lang.Object
	{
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
		public override string getDescription() => description;
	}

	/// <summary>The file system as the file chooser sees it; on this system the default folder is the user's home, as a JVM on Linux has it.</summary>
	public abstract partial class FileSystemView : java.lang.Object
	{
		private static readonly FileSystemView instance = new UnixView();
		public static FileSystemView getFileSystemView() => instance;
		public virtual java.io.File getDefaultDirectory() => new java.io.File(java.lang.System.getProperty("user.home"));
		private sealed class UnixView : FileSystemView { }
	}
}
