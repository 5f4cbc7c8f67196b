// Stand-in for java.awt.Window.setIconImage/getIconImage (Java 6), as the project's code calls them
// on the dialogs that javax.swing.JOptionPane makes (cast to Window). A Frame keeps the icon in its
// own field, so both ways of setting it agree.
namespace java.awt
{
	public partial class Window
	{
		private Image windowIconImage;
		public virtual void setIconImage(Image image) { if (this is Frame f) f.iconImage = image; else windowIconImage = image; }
		public virtual Image getIconImage() => this is Frame f ? f.iconImage : windowIconImage;
	}
}
