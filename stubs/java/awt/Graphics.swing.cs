// Stand-in for java.awt.Graphics.getClipBounds, as javax.swing.JTable paints only the rows inside
// the clip.
namespace java.awt
{
	public partial class Graphics
	{
		/// <summary>The clip in this graphics' own coordinates; null when nothing clips.</summary>
		public virtual Rectangle getClipBounds() =>
			clip.HasValue ? new Rectangle(clip.Value.Left - tx, clip.Value.Top - ty, clip.Value.Width, clip.Value.Height) : null;
	}
}
