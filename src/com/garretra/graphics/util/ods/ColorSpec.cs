namespace com.garretra.graphics.util.ods
{
	/// <summary>
	/// Colour names and schemes of the graph applet. A colour is given by name ("red", "darkblue"),
	/// as "#RRGGBB" or as "0xRRGGBB". The schemes are the chart engine's discrete colour schemes.
	/// </summary>
	public class ColorSpec : global::java.lang.Object
	{
		// Sorted by name, so Lookup.binarylookup finds them; the RGB values sit at the same index.
		private static readonly string[] names = { "black", "blue", "brown", "cyan", "darkblue", "darkgray", "darkgreen", "darkred", "gold", "gray", "green", "lightblue", "lightgray", "magenta", "maroon", "navy", "olive", "orange", "pink", "purple", "red", "silver", "teal", "violet", "white", "yellow" };
		private static readonly int[] rgbs = { 0x000000, 0x0000FF, 0xA52A2A, 0x00FFFF, 0x00008B, 0x404040, 0x006400, 0x8B0000, 0xFFD700, 0x808080, 0x00FF00, 0xADD8E6, 0xC0C0C0, 0xFF00FF, 0x800000, 0x000080, 0x808000, 0xFFC800, 0xFFAFAF, 0x800080, 0xFF0000, 0xC0C0C0, 0x008080, 0xEE82EE, 0xFFFFFF, 0xFFFF00 };
		// The names the colour menus offer.
		private static readonly string[] selectNames = { "black", "blue", "cyan", "gray", "green", "magenta", "orange", "pink", "red", "white", "yellow" };
		// Sorted by name; the number is the engine's scheme (DiscreteColorLegendStyle.*_COLOR_SCHEME).
		private static readonly string[] schemeNames = { "Beach", "Commerce", "Fall", "Finance", "Industry", "International", "Java", "Pastel", "Primary", "Southwest", "Spring" };
		private static readonly int[] schemeNumbers = { 0, 1, 2, 3, 5, 6, 4, 7, 8, 10, 11 };
		// Background and backdrop of the schemes that set them; -1 leaves the applet's own.
		private static readonly int[] schemeBackgrounds = { 0xFFF8DC, -1, 0xFFF5E6, -1, -1, -1, -1, 0xFFFFFF, -1, 0xFAEBD7, 0xF0FFF0 };
		private static readonly int[] schemeBackdrops = { 0xE0F0FF, -1, 0xF5DEB3, -1, -1, -1, 0xC0C0C0, 0xF8F8FF, -1, 0xF4E4C8, 0xE0FFE0 };

		public static global::java.awt.Color GetColorFromStrg(string str)
		{
			if (str == null || java.lang.String.instancehelper_length(str) <= 0)
			{
				return null;
			}
			int i = collections.Lookup.binarylookup(str, names, -1, true);
			if (i >= 0)
			{
				return new global::java.awt.Color(rgbs[i]);
			}
			string hex = null;
			if (java.lang.String.instancehelper_startsWith(str, "#"))
			{
				hex = java.lang.String.instancehelper_substring(str, 1);
			}
			else if (java.lang.String.instancehelper_startsWith(str, "0x") || java.lang.String.instancehelper_startsWith(str, "0X"))
			{
				hex = java.lang.String.instancehelper_substring(str, 2);
			}
			if (hex == null || java.lang.String.instancehelper_length(hex) != 6)
			{
				return null;
			}
			try
			{
				return new global::java.awt.Color(java.lang.Integer.parseInt(hex, 16));
			}
			catch (java.lang.NumberFormatException)
			{
				return null;
			}
		}

		/// <summary>
		/// The name of colour c, looked up among the menu's names when b is set and among all names
		/// otherwise; a colour without a name is written "#RRGGBB".
		/// </summary>
		public static string GetColorStrg(global::java.awt.Color c, bool b)
		{
			if (c == null)
			{
				return null;
			}
			int rgb = c.getRGB() & 0xFFFFFF;
			for (int i = 0; i < names.Length; i++)
			{
				if (rgbs[i] == rgb && (!b || collections.Lookup.binarylookup(names[i], selectNames, -1, true) >= 0))
				{
					return names[i];
				}
			}
			return new java.lang.StringBuffer().append("#").append(java.lang.String.instancehelper_substring(java.lang.Integer.toHexString(rgb | 0x1000000), 1).ToUpperInvariant()).toString();
		}

		public static bool ColorMatchesString(global::java.awt.Color c, string str)
		{
			global::java.awt.Color other;
			if (c == null || (other = GetColorFromStrg(str)) == null)
			{
				return false;
			}
			return (c.getRGB() & 0xFFFFFF) == (other.getRGB() & 0xFFFFFF);
		}

		public static string[] GetSelectNamedColors()
		{
			return (string[])selectNames.Clone();
		}

		public static string[] GetSchemeNames()
		{
			return (string[])schemeNames.Clone();
		}

		public static global::java.awt.Color[] GetColorScheme(string str)
		{
			int i = collections.Lookup.binarylookup(str, schemeNames, -1, true);
			if (i < 0)
			{
				return null;
			}
			global::java.util.Vector v = global::com.garretra.graphics.util.visualize.DiscreteColorMapper.getMappedColors(schemeNumbers[i]);
			global::java.awt.Color[] colors = new global::java.awt.Color[v.size()];
			for (int j = 0; j < colors.Length; j++)
			{
				colors[j] = (global::java.awt.Color)v.elementAt(j);
			}
			return colors;
		}

		public static global::java.awt.Color GetSchemeBackgroundColor(string str)
		{
			return SchemeColor(str, schemeBackgrounds);
		}

		public static global::java.awt.Color GetSchemeBackdropColor(string str)
		{
			return SchemeColor(str, schemeBackdrops);
		}

		private static global::java.awt.Color SchemeColor(string str, int[] rgbarr)
		{
			int i = collections.Lookup.binarylookup(str, schemeNames, -1, true);
			if (i < 0 || rgbarr[i] < 0)
			{
				return null;
			}
			return new global::java.awt.Color(rgbarr[i]);
		}
	}
}
