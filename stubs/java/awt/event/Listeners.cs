// Stand-in for the listener interfaces of java.awt.event and MouseAdapter.
using java.util;

namespace java.awt.@event
{
	public partial interface ActionListener : EventListener { void actionPerformed(ActionEvent e); }
	public partial interface ItemListener : EventListener { void itemStateChanged(ItemEvent e); }
	public partial interface MouseListener : EventListener
	{
		void mouseClicked(MouseEvent e);
		void mousePressed(MouseEvent e);
		void mouseReleased(MouseEvent e);
		void mouseEntered(MouseEvent e);
		void mouseExited(MouseEvent e);
	}
	public partial interface MouseMotionListener : EventListener
	{
		void mouseDragged(MouseEvent e);
		void mouseMoved(MouseEvent e);
	}
	public partial interface KeyListener : EventListener
	{
		void keyTyped(KeyEvent e);
		void keyPressed(KeyEvent e);
		void keyReleased(KeyEvent e);
	}
	public partial interface ComponentListener : EventListener
	{
		void componentResized(ComponentEvent e);
		void componentMoved(ComponentEvent e);
		void componentShown(ComponentEvent e);
		void componentHidden(ComponentEvent e);
	}
	public partial interface WindowListener : EventListener
	{
		void windowOpened(WindowEvent e);
		void windowClosing(WindowEvent e);
		void windowClosed(WindowEvent e);
		void windowIconified(WindowEvent e);
		void windowDeiconified(WindowEvent e);
		void windowActivated(WindowEvent e);
		void windowDeactivated(WindowEvent e);
	}
	public partial interface WindowStateListener : EventListener { void windowStateChanged(WindowEvent e); }

	public abstract partial class MouseAdapter : java.lang.Object, MouseListener, MouseMotionListener
	{
		/// <summary>
		/// Java's MouseAdapter also implements MouseWheelListener with an empty mouseWheelMoved;
		/// this one covers only the mouse and motion events.
		/// </summary>
		public virtual void mouseClicked(MouseEvent e) { }
		public virtual void mousePressed(MouseEvent e) { }
		public virtual void mouseReleased(MouseEvent e) { }
		public virtual void mouseEntered(MouseEvent e) { }
		public virtual void mouseExited(MouseEvent e) { }
		public virtual void mouseDragged(MouseEvent e) { }
		public virtual void mouseMoved(MouseEvent e) { }
	}
}
