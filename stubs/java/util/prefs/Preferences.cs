// Stand-in for java.util.prefs.Preferences of the Java class library: the user's preference tree,
// kept as a JVM on Linux keeps it, one prefs.xml per node under ~/.java/.userPrefs/<path>/
// (the root taken from the java.util.prefs.userRoot system property, else user.home).
using System.Collections.Generic;
using System.Xml.Linq;

namespace java.util.prefs
{
	public abstract partial class Preferences : java.lang.Object
	{
		private static Preferences userRootNode;

		public static Preferences userRoot()
		{
			lock (typeof(Preferences))
			{
				string home = java.lang.System.getProperty("java.util.prefs.userRoot") ?? java.lang.System.getProperty("user.home");
				string dir = System.IO.Path.Combine(home, ".java", ".userPrefs");
				// The root is rebuilt whenever the property points elsewhere, where Java fixes its
				// user root once.
				if (userRootNode == null || ((FilePreferences)userRootNode).dir != dir) userRootNode = new FilePreferences(null, "", dir);
				return userRootNode;
			}
		}

		public abstract Preferences node(string pathName);
		public abstract string name();
		public abstract string absolutePath();
		public abstract string get(string key, string def);
		public abstract void put(string key, string value);
		public abstract void remove(string key);
		public abstract string[] keys();
		public abstract void flush();
		public abstract void sync();

		public virtual long getLong(string key, long def)
		{
			string v = get(key, null);
			return v != null && long.TryParse(v, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out long l) ? l : def;
		}
		public virtual void putLong(string key, long value) => put(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		public virtual int getInt(string key, int def)
		{
			string v = get(key, null);
			return v != null && int.TryParse(v, System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out int i) ? i : def;
		}
		public virtual void putInt(string key, int value) => put(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		public virtual bool getBoolean(string key, bool def)
		{
			string v = get(key, null);
			if (v != null && v.Equals("true", System.StringComparison.OrdinalIgnoreCase)) return true;
			if (v != null && v.Equals("false", System.StringComparison.OrdinalIgnoreCase)) return false;
			return def;
		}
		public virtual void putBoolean(string key, bool value) => put(key, value ? "true" : "false");
		public override string toString() => "User Preference Node: " + absolutePath();
	}

	public partial class BackingStoreException : java.lang.Exception
	{
		public BackingStoreException(string message) : base(message) { }
	}

	/// <summary>A node kept in its folder's prefs.xml; each change is written through at once.</summary>
	internal sealed class FilePreferences : Preferences
	{
		private readonly FilePreferences parent;
		private readonly string nodeName;
		internal readonly string dir;
		private readonly Dictionary<string, FilePreferences> children = new Dictionary<string, FilePreferences>();
		private SortedDictionary<string, string> entries;

		internal FilePreferences(FilePreferences parent, string name, string dir)
		{
			this.parent = parent; nodeName = name; this.dir = dir;
		}

		private string file => System.IO.Path.Combine(dir, "prefs.xml");

		public override string name() => nodeName;
		public override string absolutePath() => parent == null ? "/" : (parent.parent == null ? "" : parent.absolutePath()) + "/" + nodeName;

		public override Preferences node(string pathName)
		{
			lock (this)
			{
				if (pathName.Length == 0) return this;
				if (pathName.StartsWith("/")) return ((FilePreferences)userRoot()).node(pathName.Substring(1));
				if (pathName.EndsWith("/") || pathName.Contains("//")) throw new java.lang.IllegalArgumentException("Path ends with slash or contains consecutive slashes");
				int slash = pathName.IndexOf('/');
				string first = slash < 0 ? pathName : pathName.Substring(0, slash);
				if (!children.TryGetValue(first, out FilePreferences child))
				{
					// The folder takes the node name as it stands, while Java's file store gives
					// names with dots, underscores or characters outside printable ASCII an
					// encoded folder name.
					child = new FilePreferences(this, first, System.IO.Path.Combine(dir, first));
					children[first] = child;
				}
				return slash < 0 ? child : child.node(pathName.Substring(slash + 1));
			}
		}

		private SortedDictionary<string, string> load()
		{
			if (entries != null) return entries;
			entries = new SortedDictionary<string, string>(System.StringComparer.Ordinal);
			if (System.IO.File.Exists(file))
			{
				try
				{
					foreach (XElement e in XDocument.Load(file).Root.Elements("entry"))
						entries[(string)e.Attribute("key")] = (string)e.Attribute("value");
				}
				catch (System.Xml.XmlException) { }
			}
			return entries;
		}

		public override string get(string key, string def)
		{
			if (key == null) throw new java.lang.NullPointerException("Null key");
			lock (this) return load().TryGetValue(key, out string v) ? v : def;
		}

		public override void put(string key, string value)
		{
			// Java also throws IllegalArgumentException for keys over 80 characters or values over
			// 8192, which are not checked here.
			if (key == null || value == null) throw new java.lang.NullPointerException();
			lock (this) { load()[key] = value; flush(); }
		}

		public override void remove(string key)
		{
			lock (this) { if (load().Remove(key)) flush(); }
		}

		public override string[] keys()
		{
			lock (this) { var keys = new string[load().Count]; load().Keys.CopyTo(keys, 0); return keys; }
		}

		public override void sync()
		{
			lock (this) { entries = null; load(); }
		}

		/// <summary>Writes prefs.xml in the JVM's preferences format.</summary>
		public override void flush()
		{
			lock (this)
			{
				if (entries == null) return;
				try
				{
					System.IO.Directory.CreateDirectory(dir);
					var map = new XElement("map", new XAttribute("MAP_XML_VERSION", "1.0"));
					foreach (var pair in entries) map.Add(new XElement("entry", new XAttribute("key", pair.Key), new XAttribute("value", pair.Value)));
					var doc = new XDocument(new XDeclaration("1.0", "UTF-8", "no"), new XDocumentType("map", null, "http://java.sun.com/dtd/preferences.dtd", null), map);
					string tmp = file + ".tmp";
					using (var writer = new System.IO.StreamWriter(tmp, false, new System.Text.UTF8Encoding(false))) doc.Save(writer);
					System.IO.File.Move(tmp, file, true);
				}
				catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException)
				{
					throw new BackingStoreException(ex.Message);
				}
			}
		}
	}
}
