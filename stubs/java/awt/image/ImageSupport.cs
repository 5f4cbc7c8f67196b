// Stand-in for java.awt.image.ImageObserver, ImageProducer, ColorModel, MemoryImageSource and
// PixelGrabber: images are made from memory pixels and their pixels are read back for real.
using java.awt;

namespace java.awt.image
{
	public partial interface ImageObserver
	{
		public const int WIDTH = 1, HEIGHT = 2, PROPERTIES = 4, SOMEBITS = 8, FRAMEBITS = 16, ALLBITS = 32, ERROR = 64, ABORT = 128;
		bool imageUpdate(Image img, int infoflags, int x, int y, int width, int height);
	}

	/// <summary>A source of an image's pixels; the images here are made whole from it at once (Toolkit.createImage).</summary>
	public partial interface ImageProducer
	{
	}

	/// <summary>How pixel values hold colour: the default 32-bit ARGB model, or 24-bit RGB of opaque images.</summary>
	public partial class ColorModel : java.lang.Object
	{
		private static readonly ColorModel RGBdefault = new ColorModel(32);
		internal static readonly ColorModel RGB24 = new ColorModel(24);
		private readonly int bits;
		protected internal ColorModel(int bits) { this.bits = bits; }
		public static ColorModel getRGBdefault() => RGBdefault;
		public virtual int getPixelSize() => bits;
		public virtual int getRGB(int pixel) => bits == 24 ? pixel | unchecked((int)0xff000000) : pixel;
	}

	public partial class MemoryImageSource : java.lang.Object, ImageProducer
	{
		private readonly int width, height, offset, scan;
		private readonly int[] pixels;

		public MemoryImageSource(int w, int h, int[] pix, int off, int scan) : this(w, h, ColorModel.getRGBdefault(), pix, off, scan) { }
		public MemoryImageSource(int w, int h, ColorModel cm, int[] pix, int off, int scan)
		{
			width = w; height = h; pixels = pix; offset = off; this.scan = scan;
			model = cm ?? ColorModel.getRGBdefault();
		}
		private readonly ColorModel model;

		/// <summary>Makes the image: each pixel taken through the colour model into ARGB.</summary>
		internal Image produce()
		{
			if (pixels == null) throw new java.lang.NullPointerException();
			var img = new Image(width, height, false);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
					img.setArgbAt(x, y, model.getRGB(pixels[offset + y * scan + x]));
			return img;
		}
	}

	public partial class PixelGrabber : java.lang.Object
	{
		private readonly Image img;
		private readonly int x, y;
		private int w, h, off, scansize, status;
		private readonly bool forceRGB;
		private int[] pixels;
		private ColorModel model;

		public PixelGrabber(Image img, int x, int y, int w, int h, int[] pix, int off, int scansize)
		{
			this.img = img; this.x = x; this.y = y; this.w = w; this.h = h; pixels = pix; this.off = off; this.scansize = scansize;
			forceRGB = true;
		}
		public PixelGrabber(Image img, int x, int y, int w, int h, bool forceRGB)
		{
			this.img = img; this.x = x; this.y = y; this.w = w; this.h = h; this.forceRGB = forceRGB;
		}

		public virtual bool grabPixels() => grabPixels(0);
		/// <summary>Reads the region's pixels out of the image; a region outside the image, or a missing image, aborts.</summary>
		public virtual bool grabPixels(long ms)
		{
			if ((status & (ImageObserver.ALLBITS | ImageObserver.ABORT)) != 0) return (status & ImageObserver.ALLBITS) != 0;
			if (img == null || img.bitmap == null) { status = ImageObserver.ABORT | ImageObserver.ERROR; return false; }
			int iw = img.bitmap.Width, ih = img.bitmap.Height;
			if (w < 0) w = iw - x;
			if (h < 0) h = ih - y;
			if (pixels == null) { pixels = new int[w * h]; off = 0; scansize = w; }
			model = forceRGB ? ColorModel.getRGBdefault() : img.colorModel();
			int x0 = System.Math.Max(0, x), y0 = System.Math.Max(0, y), x1 = System.Math.Min(iw, x + w), y1 = System.Math.Min(ih, y + h);
			if (x1 > x0 && y1 > y0)
			{
				int[] src = img.getRGB(x0, y0, x1 - x0, y1 - y0);
				int sw = x1 - x0;
				for (int j = y0; j < y1; j++)
					for (int i = x0; i < x1; i++)
					{
						int p = src[(j - y0) * sw + (i - x0)];
						pixels[off + (j - y) * scansize + (i - x)] = model.getPixelSize() == 24 ? p & 0xffffff : p;
					}
			}
			status = ImageObserver.WIDTH | ImageObserver.HEIGHT | ImageObserver.SOMEBITS | ImageObserver.ALLBITS;
			return true;
		}
		public virtual object getPixels() => pixels;
		public virtual ColorModel getColorModel() => model;
	}
}
