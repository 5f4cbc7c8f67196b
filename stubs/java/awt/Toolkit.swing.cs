// Stand-in for java.awt.Toolkit.createImage(byte[]), as javax.swing.ImageIcon reads image bytes
// (PNG, GIF, JPEG) through it.
using SkiaSharp;

namespace java.awt
{
	public abstract partial class Toolkit
	{
		/// <summary>Reads image bytes; bytes that are no image give an empty image, as a broken image does.</summary>
		public virtual Image createImage(byte[] imagedata)
		{
			SKBitmap bm = null;
			try { if (imagedata != null) bm = SKBitmap.Decode(imagedata); }
			catch (System.ArgumentException) { }
			return imageOf(bm);
		}
	}
}
