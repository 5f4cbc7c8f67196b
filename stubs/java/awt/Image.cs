// Stand-in for java.awt.Image and java.awt.image.BufferedImage: images held as Skia bitmaps
// (32-bit BGRA, premultiplied; opaque for TYPE_INT_RGB), drawn into through Graphics.
using SkiaSharp;
using java.awt.image;

namespace java.awt
{
	public partial class Image : java.lang.Object
	{
		internal SKBitmap bitmap;
		internal Component owner;

		protected internal Image(int width, int height, bool opaque)
		{
			bitmap = new SKBitmap(new SKImageInfo(width, height, SKColorType.Bgra8888, opaque ? SKAlphaType.Opaque : SKAlphaType.Premul));
			bitmap.Erase(opaque ? SKColors.Black : SKColors.Transparent);
		}
		internal Image(SKBitmap bitmap) { this.bitmap = bitmap; }

		/// <summary>The pixels of the image, for code that saves or compares them (not part of the Java API).</summary>
		public virtual SKBitmap getBitmap() => bitmap;

		public virtual int getWidth(ImageObserver observer) => bitmap.Width;
		public virtual int getHeight(ImageObserver observer) => bitmap.Height;
		/// <summary>
		/// A Graphics onto the image. An offscreen image of a component starts it with the component's
		/// colours and font; a BufferedImage of its own draws in white.
		/// </summary>
		public virtual Graphics getGraphics()
		{
			var g = new Graphics2D(this);
			if (owner != null)
			{
				g.setColor(owner.getForeground() ?? Color.black);
				g.setFont(owner.getFont() ?? Font.DEFAULT);
			}
			else if (this is BufferedImage) g.setColor(Color.white);
			return g;
		}
		internal bool opaque => bitmap.AlphaType == SKAlphaType.Opaque;
		internal virtual ColorModel colorModel() => opaque ? ColorModel.RGB24 : ColorModel.getRGBdefault();

		/// <summary>The pixels of a region as default-model ARGB ints, row by row (BGRA in memory is ARGB read as a little-endian int).</summary>
		internal int[] getRGB(int x, int y, int w, int h)
		{
			var px = new int[w * h];
			var span = System.Runtime.InteropServices.MemoryMarshal.Cast<byte, int>(bitmap.GetPixelSpan());
			int stride = bitmap.RowBytes / 4;
			for (int j = 0; j < h; j++)
				for (int i = 0; i < w; i++)
					px[j * w + i] = unpremul(span[(y + j) * stride + x + i]);
			return px;
		}
		internal int argbAt(int x, int y) => getRGB(x, y, 1, 1)[0];
		internal void setArgbAt(int x, int y, int argb)
		{
			var span = System.Runtime.InteropServices.MemoryMarshal.Cast<byte, int>(bitmap.GetPixelSpan());
			span[y * (bitmap.RowBytes / 4) + x] = opaque ? argb | unchecked((int)0xff000000) : premul(argb);
			bitmap.NotifyPixelsChanged();
		}
		private static int unpremul(int p)
		{
			int a = (p >> 24) & 0xff;
			if (a == 255) return p;
			if (a == 0) return 0;
			int r = System.Math.Min(255, ((p >> 16) & 0xff) * 255 / a), g = System.Math.Min(255, ((p >> 8) & 0xff) * 255 / a), b = System.Math.Min(255, (p & 0xff) * 255 / a);
			return (a << 24) | (r << 16) | (g << 8) | b;
		}
		private static int premul(int p)
		{
			int a = (p >> 24) & 0xff;
			if (a == 255) return p;
			int r = ((p >> 16) & 0xff) * a / 255, g = ((p >> 8) & 0xff) * a / 255, b = (p & 0xff) * a / 255;
			return (a << 24) | (r << 16) | (g << 8) | b;
		}
	}
}

namespace java.awt.image
{
	public partial class BufferedImage : Image
	{
		public const int TYPE_CUSTOM = 0, TYPE_INT_RGB = 1, TYPE_INT_ARGB = 2;
		private readonly int type;

		public BufferedImage(int width, int height, int imageType) : base(check(width, height), height, imageType == TYPE_INT_RGB)
		{
			if (imageType != TYPE_INT_RGB && imageType != TYPE_INT_ARGB) throw new java.lang.IllegalArgumentException("Unknown image type " + imageType);
			type = imageType;
		}
		private static int check(int width, int height)
		{
			if (width <= 0 || height <= 0) throw new java.lang.IllegalArgumentException("Width (" + width + ") and height (" + height + ") cannot be <= 0");
			return width;
		}

		public virtual int getWidth() => bitmap.Width;
		public virtual int getHeight() => bitmap.Height;
		public virtual Graphics2D createGraphics() => (Graphics2D)getGraphics();
		public virtual int getRGB(int x, int y) => argbAt(x, y);
	}
}
