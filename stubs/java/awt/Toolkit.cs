// Stand-in for java.awt.Toolkit and java.awt.PrintJob. The toolkit is headless: its screen is a
// virtual one, images come from producers, files and URLs through Skia, and a print job asks on
// standard input, as the print dialog would, for the file that the page goes to (a PNG image).
using SkiaSharp;
using java.awt.image;

namespace java.awt
{
	public abstract partial class Toolkit : java.lang.Object
	{
		private static readonly Toolkit instance = new HeadlessToolkit();
		public static Toolkit getDefaultToolkit() => instance;

		/// <summary>The size of the virtual screen that the headless windows stand on.</summary>
		public virtual Dimension getScreenSize() => new Dimension(1024, 768);
		public virtual Image createImage(ImageProducer producer)
		{
			if (producer is MemoryImageSource m) return m.produce();
			throw new java.lang.IllegalArgumentException("unknown image producer " + producer);
		}
		/// <summary>Reads an image file (PNG, JPEG, GIF, BMP...); a file that can't be read gives an empty image, as a broken image does.</summary>
		public virtual Image getImage(string filename) => imageOf(System.IO.File.Exists(filename) ? SKBitmap.Decode(filename) : null);
		/// <summary>An image from the bytes of an image file (PNG, GIF, JPEG), as javax.swing.ImageIcon reads them.</summary>
		public virtual Image createImage(byte[] imagedata) => imageOf(imagedata == null ? null : SKBitmap.Decode(imagedata));
		internal static Image imageOf(SKBitmap bm)
		{
			if (bm == null) return new Image(new SKBitmap(new SKImageInfo(0, 0, SKColorType.Bgra8888, SKAlphaType.Premul)));
			if (bm.ColorType != SKColorType.Bgra8888 || (bm.AlphaType != SKAlphaType.Premul && bm.AlphaType != SKAlphaType.Opaque))
			{
				var conv = new SKBitmap(new SKImageInfo(bm.Width, bm.Height, SKColorType.Bgra8888, bm.AlphaType == SKAlphaType.Opaque ? SKAlphaType.Opaque : SKAlphaType.Premul));
				using (var c = new SKCanvas(conv)) c.DrawBitmap(bm, 0, 0);
				bm = conv;
			}
			return new Image(bm);
		}

		/// <summary>
		/// Asks, as the print dialog does, where to print: one line on standard input naming the PNG
		/// file that the page goes to; an empty line or end of input cancels (null).
		/// </summary>
		public virtual PrintJob getPrintJob(Frame frame, string jobtitle, java.util.Properties props)
		{
			var con = DialogConsole.output();
			con.WriteLine("[" + jobtitle + "]");
			con.WriteLine("Print to file (PNG):");
			con.Flush();
			string line = DialogConsole.readLine();
			if (line == null || line.Trim().Length == 0) return null;
			return new PrintJob(jobtitle, line.Trim());
		}

		private sealed class HeadlessToolkit : Toolkit { }
	}

	/// <summary>A print job whose printer is a file: one A4 page at 72 dpi, written as PNG when the page or job ends.</summary>
	public partial class PrintJob : java.lang.Object
	{
		private readonly string title, path;
		private Image page;
		private int pages;

		internal PrintJob(string title, string path) { this.title = title; this.path = path; }

		public virtual Dimension getPageDimension() => new Dimension(595, 842);
		public virtual Graphics getGraphics()
		{
			flushPage();
			Dimension d = getPageDimension();
			page = new Image(d.width, d.height, true);
			page.bitmap.Erase(SKColors.White);
			Graphics g = page.getGraphics();
			g.setColor(Color.black);
			g.setFont(Font.DEFAULT);
			return g;
		}
		private void flushPage()
		{
			if (page == null) return;
			pages++;
			string file = pages == 1 ? path : System.IO.Path.ChangeExtension(path, null) + "-" + pages + (System.IO.Path.GetExtension(path) is string e && e.Length > 0 ? e : ".png");
			using (var data = page.bitmap.Encode(SKEncodedImageFormat.Png, 100))
			using (var f = System.IO.File.Create(file)) data.SaveTo(f);
			page = null;
		}
		public virtual void end() => flushPage();
	}
}
