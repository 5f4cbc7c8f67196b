// Stand-in for java.awt.Toolkit.createImage(byte[]), as javax.swing.ImageIcon reads image bytes
// (PNG, GIF, JPEG) through it.
using SkiaSharp;

namespace java.awt
{
	public abstract partial class Toolkit
	{
		public virtual Image createImage(byte[] imagedata) => imageOf(imagedata == null ? null : SKBitmap.Decode(imagedata));
	}
}
