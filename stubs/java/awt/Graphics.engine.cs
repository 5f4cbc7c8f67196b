// Stand-in for java.awt.Graphics (part added by the chart engine): drawImage from a source
// rectangle of an image into a destination rectangle, both given by corners, as the engine's
// channel copies its buffers. Swapped corners mirror the image, as in AWT.
using SkiaSharp;
using java.awt.image;

namespace java.awt
{
	public partial class Graphics
	{
		public virtual bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, ImageObserver observer)
			=> drawImage(img, dx1, dy1, dx2, dy2, sx1, sy1, sx2, sy2, null, observer);

		public virtual bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, Color bgcolor, ImageObserver observer)
		{
			if (img == null || canvas == null || dx1 == dx2 || dy1 == dy2 || sx1 == sx2 || sy1 == sy2) return true;
			var dst = new SKRect(global::System.Math.Min(dx1, dx2), global::System.Math.Min(dy1, dy2), global::System.Math.Max(dx1, dx2), global::System.Math.Max(dy1, dy2));
			var src = new SKRect(global::System.Math.Min(sx1, sx2), global::System.Math.Min(sy1, sy2), global::System.Math.Max(sx1, sx2), global::System.Math.Max(sy1, sy2));
			// Only the part of the source inside the image is drawn, into the matching part of dst.
			var inside = src;
			if (!inside.IntersectsWith(SKRect.Create(0, 0, img.bitmap.Width, img.bitmap.Height))) return true;
			inside.Intersect(SKRect.Create(0, 0, img.bitmap.Width, img.bitmap.Height));
			float kx = dst.Width / src.Width, ky = dst.Height / src.Height;
			var part = new SKRect(dst.Left + (inside.Left - src.Left) * kx, dst.Top + (inside.Top - src.Top) * ky, dst.Left + (inside.Right - src.Left) * kx, dst.Top + (inside.Bottom - src.Top) * ky);
			canvas.Save();
			if ((dx2 < dx1) != (sx2 < sx1)) canvas.Scale(-1, 1, dst.MidX, dst.MidY);
			if ((dy2 < dy1) != (sy2 < sy1)) canvas.Scale(1, -1, dst.MidX, dst.MidY);
			if (bgcolor != null) using (var bp = new SKPaint { Color = bgcolor.sk() }) canvas.DrawRect(part, bp);
			using (var p = new SKPaint { IsAntialias = false })
			using (var image = SKImage.FromBitmap(img.bitmap))
				canvas.DrawImage(image, inside, part, new SKSamplingOptions(SKFilterMode.Nearest), p);
			canvas.Restore();
			return true;
		}
	}
}
