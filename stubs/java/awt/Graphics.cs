// Stand-in for java.awt.Graphics and java.awt.Graphics2D: drawing onto an Image's Skia bitmap with
// AWT's pixel rules (aliased 1-pixel outlines that cover width+1 by height+1, fills that cover
// width by height), its translation and clip, and its XOR mode (each pixel drawn is XORed with
// the drawing colour XOR the alternation colour, so drawing the same shape twice restores the image).
using System;
using SkiaSharp;
using java.awt.image;

namespace java.awt
{
	public partial class Graphics : java.lang.Object
	{
		internal readonly Image target;
		private SKCanvas canvas;
		private int tx, ty;
		private SKRectI? clip;      // device coordinates
		private Color color = Color.black;
		private Font font = Font.DEFAULT;
		private Color xorColor;     // null: paint mode

		protected internal Graphics(Image target)
		{
			this.target = target;
			canvas = new SKCanvas(target.bitmap);
		}

		public virtual Graphics create()
		{
			var g = new Graphics2D(target) { tx = tx, ty = ty, clip = clip, color = color, font = font, xorColor = xorColor };
			g.apply();
			return g;
		}
		public virtual Graphics create(int x, int y, int width, int height)
		{
			Graphics g = create();
			g.translate(x, y);
			g.clipRect(0, 0, width, height);
			return g;
		}
		public virtual void dispose()
		{
			canvas?.Dispose();
			canvas = null;
		}

		/// <summary>
		/// After dispose the canvas is null, so translate, clipRect and setClip then throw
		/// NullReferenceException here, while Java accepts calls on a disposed Graphics and draws
		/// nothing.
		/// </summary>
		private void apply()
		{
			canvas.RestoreToCount(1);
			canvas.Save();
			if (clip.HasValue) canvas.ClipRect(SKRect.Create(clip.Value.Left, clip.Value.Top, clip.Value.Width, clip.Value.Height));
			canvas.Translate(tx, ty);
		}

		public virtual void translate(int x, int y) { tx += x; ty += y; apply(); }
		public virtual Color getColor() => color;
		public virtual void setColor(Color c) { if (c != null) color = c; }
		public virtual Font getFont() => font;
		public virtual void setFont(Font f) { if (f != null) font = f; }
		public virtual FontMetrics getFontMetrics() => new FontMetrics(font);
		public virtual FontMetrics getFontMetrics(Font f) => new FontMetrics(f);
		public virtual void setPaintMode() { xorColor = null; }
		public virtual void setXORMode(Color c)
		{
			if (c == null) throw new java.lang.IllegalArgumentException("null XORColor");
			xorColor = c;
		}

		// clip
		public virtual void clipRect(int x, int y, int width, int height)
		{
			var r = new SKRectI(x + tx, y + ty, x + tx + Math.Max(0, width), y + ty + Math.Max(0, height));
			if (clip.HasValue) r = SKRectI.Intersect(clip.Value, r);
			clip = r.Width > 0 && r.Height > 0 ? r : new SKRectI(0, 0, 0, 0);
			apply();
		}
		public virtual void setClip(int x, int y, int width, int height)
		{
			clip = new SKRectI(x + tx, y + ty, x + tx + Math.Max(0, width), y + ty + Math.Max(0, height));
			apply();
		}

		// the one place that paints: in paint mode straight onto the canvas, in XOR mode through a mask
		private void paint(Action<SKCanvas, SKPaint> draw, bool stroke)
		{
			if (canvas == null) return;
			using var p = new SKPaint { IsAntialias = false, Style = stroke ? SKPaintStyle.Stroke : SKPaintStyle.Fill, StrokeWidth = 0 };
			if (xorColor == null)
			{
				p.Color = color.sk();
				draw(canvas, p);
				return;
			}
			int w = target.bitmap.Width, h = target.bitmap.Height;
			using var mask = new SKBitmap(new SKImageInfo(w, h, SKColorType.Alpha8, SKAlphaType.Premul));
			mask.Erase(SKColors.Transparent);
			using (var mc = new SKCanvas(mask))
			{
				if (clip.HasValue) mc.ClipRect(SKRect.Create(clip.Value.Left, clip.Value.Top, clip.Value.Width, clip.Value.Height));
				mc.Translate(tx, ty);
				p.Color = SKColors.Black;
				draw(mc, p);
			}
			int xor = (color.getRGB() ^ xorColor.getRGB()) & 0xffffff;
			var m = mask.GetPixelSpan();
			var px = System.Runtime.InteropServices.MemoryMarshal.Cast<byte, int>(target.bitmap.GetPixelSpan());
			int stride = target.bitmap.RowBytes / 4, mstride = mask.RowBytes;
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
					if (m[y * mstride + x] >= 128) px[y * stride + x] ^= xor;
			target.bitmap.NotifyPixelsChanged();
		}

		private static SKPath poly(int[] xs, int[] ys, int n, bool close, float d)
		{
			var path = new SKPath();
			if (n <= 0) return path;
			path.MoveTo(xs[0] + d, ys[0] + d);
			for (int i = 1; i < n; i++) path.LineTo(xs[i] + d, ys[i] + d);
			if (close) path.Close();
			return path;
		}

		// lines and shapes
		public virtual void drawLine(int x1, int y1, int x2, int y2) => paint((c, p) =>
		{
			if (x1 == x2 && y1 == y2) { c.DrawRect(x1, y1, 1, 1, fill(p)); return; }
			c.DrawLine(x1 + 0.5f, y1 + 0.5f, x2 + 0.5f, y2 + 0.5f, p);
			c.DrawRect(x2, y2, 1, 1, fill(p));
		}, true);
		private static SKPaint fill(SKPaint p) { var f = p.Clone(); f.Style = SKPaintStyle.Fill; return f; }

		public virtual void fillRect(int x, int y, int width, int height)
		{
			if (width > 0 && height > 0) paint((c, p) => c.DrawRect(x, y, width, height, p), false);
		}
		public virtual void drawRect(int x, int y, int width, int height)
		{
			if (width < 0 || height < 0) return;
			if (width == 0 || height == 0) { fillRect(x, y, width + 1, height + 1); return; }
			paint((c, p) => c.DrawRect(x + 0.5f, y + 0.5f, width, height, p), true);
		}
		public virtual void drawOval(int x, int y, int width, int height)
		{
			if (width >= 0 && height >= 0) paint((c, p) => c.DrawOval(SKRect.Create(x + 0.5f, y + 0.5f, width, height), p), true);
		}
		public virtual void fillOval(int x, int y, int width, int height)
		{
			if (width > 0 && height > 0) paint((c, p) => c.DrawOval(SKRect.Create(x, y, width, height), p), false);
		}
		public virtual void drawPolygon(int[] xPoints, int[] yPoints, int nPoints)
		{
			if (nPoints <= 0) return;
			paint((c, p) => { using var path = poly(xPoints, yPoints, nPoints, true, 0.5f); c.DrawPath(path, p); }, true);
		}
		public virtual void drawPolygon(Polygon p) => drawPolygon(p.xpoints, p.ypoints, p.npoints);
		/// <summary>Even-odd fill, as AWT fills polygons.</summary>
		public virtual void fillPolygon(int[] xPoints, int[] yPoints, int nPoints)
		{
			if (nPoints <= 0) return;
			paint((c, p) => { using var path = poly(xPoints, yPoints, nPoints, true, 0f); path.FillType = SKPathFillType.EvenOdd; c.DrawPath(path, p); }, false);
		}
		public virtual void fillPolygon(Polygon p) => fillPolygon(p.xpoints, p.ypoints, p.npoints);

		// text: baseline at y, aliased as AWT draws it by default
		public virtual void drawString(string str, int x, int y)
		{
			if (str == null) throw new java.lang.NullPointerException("String is null");
			if (str.Length == 0) return;
			paint((c, p) =>
			{
				using var f = font.skFont();
				f.Edging = SKFontEdging.Alias;
				p.Style = SKPaintStyle.Fill;
				c.DrawText(str, x, y, SKTextAlign.Left, f, p);
			}, false);
		}
		public virtual void drawChars(char[] data, int offset, int length, int x, int y) => drawString(new string(data, offset, length), x, y);

		// images
		public virtual bool drawImage(Image img, int x, int y, ImageObserver observer) => drawImage(img, x, y, null, observer);
		public virtual bool drawImage(Image img, int x, int y, Color bgcolor, ImageObserver observer)
		{
			if (img == null) return true;
			return drawImage(img, x, y, img.getWidth(null), img.getHeight(null), bgcolor, observer);
		}
		public virtual bool drawImage(Image img, int x, int y, int width, int height, ImageObserver observer) => drawImage(img, x, y, width, height, null, observer);
		public virtual bool drawImage(Image img, int x, int y, int width, int height, Color bgcolor, ImageObserver observer)
		{
			// Images are drawn straight onto the canvas even in XOR mode, where Java XORs the
			// image's pixels as well.
			if (img == null || canvas == null || width <= 0 || height <= 0) return true;
			var dst = SKRect.Create(x, y, width, height);
			if (bgcolor != null) using (var bp = new SKPaint { Color = bgcolor.sk() }) canvas.DrawRect(dst, bp);
			using var p = new SKPaint { IsAntialias = false };
			using var image = SKImage.FromBitmap(img.bitmap);
			canvas.DrawImage(image, SKRect.Create(0, 0, img.bitmap.Width, img.bitmap.Height), dst, new SKSamplingOptions(SKFilterMode.Nearest), p);
			// Always reports the image as fully drawn and never calls the observer; Java returns
			// false and notifies the observer while an image is still loading.
			return true;
		}

		public virtual bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, ImageObserver observer) =>
			drawImage(img, dx1, dy1, dx2, dy2, sx1, sy1, sx2, sy2, null, observer);
		/// <summary>
		/// Scales the source corners onto the destination corners (corners swapped on one side mirror
		/// the image); only the part of the source inside the image is drawn, into the matching part.
		/// </summary>
		public virtual bool drawImage(Image img, int dx1, int dy1, int dx2, int dy2, int sx1, int sy1, int sx2, int sy2, Color bgcolor, ImageObserver observer)
		{
			if (img == null || canvas == null || dx1 == dx2 || dy1 == dy2 || sx1 == sx2 || sy1 == sy2) return true;
			var dst = new SKRect(Math.Min(dx1, dx2), Math.Min(dy1, dy2), Math.Max(dx1, dx2), Math.Max(dy1, dy2));
			var src = new SKRect(Math.Min(sx1, sx2), Math.Min(sy1, sy2), Math.Max(sx1, sx2), Math.Max(sy1, sy2));
			var bounds = SKRect.Create(0, 0, img.bitmap.Width, img.bitmap.Height);
			if (!src.IntersectsWith(bounds)) return true;
			var inside = SKRect.Intersect(src, bounds);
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

		public override string toString() => GetType().FullName + "[font=" + font + ",color=" + color + "]";
	}

	public partial class Graphics2D : Graphics
	{
		/// <summary>
		/// Adds nothing to Graphics in this stub, unlike Java's Graphics2D, which adds transforms,
		/// strokes and rendering hints.
		/// </summary>
		protected internal Graphics2D(Image target) : base(target) { }
	}
}
