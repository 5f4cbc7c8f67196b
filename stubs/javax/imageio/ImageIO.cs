// Stand-in for javax.imageio.ImageIO: writes an image's pixels to a file as PNG or JPEG, encoded
// by SkiaSharp.
using SkiaSharp;

namespace javax.imageio
{
	public sealed partial class ImageIO : java.lang.Object
	{
		private ImageIO() { }

		/// <summary>Writes the image in the named format; false when there is no writer for that format.</summary>
		public static bool write(java.awt.image.BufferedImage im, string formatName, java.io.File output)
		{
			if (im == null || formatName == null || output == null) throw new java.lang.IllegalArgumentException("argument == null!");
			SKEncodedImageFormat format;
			switch (formatName.ToLowerInvariant())
			{
				case "png": format = SKEncodedImageFormat.Png; break;
				case "jpg": case "jpeg": format = SKEncodedImageFormat.Jpeg; break;
				default: return false;
			}
			using SKData data = im.getBitmap().Encode(format, 100);
			try
			{
				using var stream = System.IO.File.Create(output.getPath());
				data.SaveTo(stream);
			}
			catch (System.Exception e) when (e is System.IO.IOException || e is System.UnauthorizedAccessException)
			{
				throw new java.io.IOException("Can't create an ImageOutputStream! " + e.Message);
			}
			return true;
		}
	}
}
