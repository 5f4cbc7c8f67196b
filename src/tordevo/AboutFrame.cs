namespace tordevo
{
	/// <summary>
	/// The window of the popup menu's About / Applet item: names the applet and closes on request.
	/// GraphApplet keeps it and shows it again on the next request.
	/// </summary>
	public class AboutFrame : java.awt.Frame, java.awt.@event.WindowListener
	{
		public AboutFrame() : base("About")
		{
			setSize(300, 100);
			addWindowListener(this);
			add("Center", new java.awt.Label("GARRETRA Graph Applet", java.awt.Label.CENTER));
		}

		public virtual void windowClosing(java.awt.@event.WindowEvent we)
		{
			setVisible(false);
		}

		public virtual void windowOpened(java.awt.@event.WindowEvent we) { }

		public virtual void windowClosed(java.awt.@event.WindowEvent we) { }

		public virtual void windowIconified(java.awt.@event.WindowEvent we) { }

		public virtual void windowDeiconified(java.awt.@event.WindowEvent we) { }

		public virtual void windowActivated(java.awt.@event.WindowEvent we) { }

		public virtual void windowDeactivated(java.awt.@event.WindowEvent we) { }
	}
}
