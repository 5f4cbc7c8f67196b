// Stand-in for java.awt.Color and java.awt.SystemColor: sRGB colours with alpha, held as one ARGB int.
namespace java.awt
{
	public partial class Color : java.lang.Object, java.io.Serializable.__Interface
	{
		public static readonly Color white = new Color(255, 255, 255), WHITE = white;
		public static readonly Color lightGray = new Color(192, 192, 192), LIGHT_GRAY = lightGray;
		public static readonly Color gray = new Color(128, 128, 128), GRAY = gray;
		public static readonly Color darkGray = new Color(64, 64, 64), DARK_GRAY = darkGray;
		public static readonly Color black = new Color(0, 0, 0), BLACK = black;
		public static readonly Color red = new Color(255, 0, 0), RED = red;
		public static readonly Color pink = new Color(255, 175, 175), PINK = pink;
		public static readonly Color orange = new Color(255, 200, 0), ORANGE = orange;
		public static readonly Color yellow = new Color(255, 255, 0), YELLOW = yellow;
		public static readonly Color green = new Color(0, 255, 0), GREEN = green;
		public static readonly Color magenta = new Color(255, 0, 255), MAGENTA = magenta;
		public static readonly Color cyan = new Color(0, 255, 255), CYAN = cyan;
		public static readonly Color blue = new Color(0, 0, 255), BLUE = blue;

		private const double FACTOR = 0.7;
		internal int value;

		public Color(int r, int g, int b) : this(r, g, b, 255) { }
		public Color(int r, int g, int b, int a)
		{
			check(r, "Red"); check(g, "Green"); check(b, "Blue"); check(a, "Alpha");
			value = (a << 24) | (r << 16) | (g << 8) | b;
		}
		public Color(int rgb) { value = unchecked((int)0xff000000) | rgb; }
		public Color(int rgba, bool hasalpha) { value = hasalpha ? rgba : unchecked((int)0xff000000) | rgba; }
		/// <summary>
		/// Components above 1.0 are not rejected in this stub if they round to 255 or below, so
		/// 1.001 gives 255; Java's float constructors throw IllegalArgumentException for any
		/// component outside 0.0 to 1.0.
		/// </summary>
		public Color(float r, float g, float b) : this((int)(r * 255 + 0.5), (int)(g * 255 + 0.5), (int)(b * 255 + 0.5)) { }
		public Color(float r, float g, float b, float a) : this((int)(r * 255 + 0.5), (int)(g * 255 + 0.5), (int)(b * 255 + 0.5), (int)(a * 255 + 0.5)) { }

		private static void check(int v, string what)
		{
			// Unlike Java, which names every component out of range in one message, this stub
			// throws at the first bad one, so only that name appears.
			if (v < 0 || v > 255) throw new java.lang.IllegalArgumentException("Color parameter outside of expected range: " + what);
		}

		public virtual int getRed() => (getRGB() >> 16) & 0xff;
		public virtual int getGreen() => (getRGB() >> 8) & 0xff;
		public virtual int getBlue() => getRGB() & 0xff;
		public virtual int getAlpha() => (getRGB() >> 24) & 0xff;
		public virtual int getRGB() => value;

		public virtual Color brighter()
		{
			int r = getRed(), g = getGreen(), b = getBlue(), a = getAlpha();
			int i = (int)(1.0 / (1.0 - FACTOR));
			if (r == 0 && g == 0 && b == 0) return new Color(i, i, i, a);
			if (r > 0 && r < i) r = i;
			if (g > 0 && g < i) g = i;
			if (b > 0 && b < i) b = i;
			return new Color(System.Math.Min((int)(r / FACTOR), 255), System.Math.Min((int)(g / FACTOR), 255), System.Math.Min((int)(b / FACTOR), 255), a);
		}

		internal SkiaSharp.SKColor sk() => new SkiaSharp.SKColor((uint)getRGB());

		public override bool equals(object obj) => obj is Color c && c.getRGB() == getRGB();
		public override int hashCode() => value;
		public override string toString() => GetType().FullName + "[r=" + getRed() + ",g=" + getGreen() + ",b=" + getBlue() + "]";
	}

	/// <summary>The desktop's colours: a headless display has no desktop theme, so these are the plain defaults.</summary>
	public sealed partial class SystemColor : Color
	{
		public static readonly SystemColor window = new SystemColor(unchecked((int)0xffffffff));
		public static readonly SystemColor windowText = new SystemColor(unchecked((int)0xff000000));
		public static readonly SystemColor control = new SystemColor(unchecked((int)0xffeeeeee));
		public static readonly SystemColor controlText = new SystemColor(unchecked((int)0xff000000));
		private SystemColor(int argb) : base(argb, true) { }
	}
}
