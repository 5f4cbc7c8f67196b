// Stand-in for java.awt.Cursor: the predefined cursors by type (a headless display shows none).
namespace java.awt
{
	public partial class Cursor : java.lang.Object, java.io.Serializable.__Interface
	{
		public const int DEFAULT_CURSOR = 0, CROSSHAIR_CURSOR = 1, TEXT_CURSOR = 2, WAIT_CURSOR = 3, SW_RESIZE_CURSOR = 4,
			SE_RESIZE_CURSOR = 5, NW_RESIZE_CURSOR = 6, NE_RESIZE_CURSOR = 7, N_RESIZE_CURSOR = 8, S_RESIZE_CURSOR = 9,
			W_RESIZE_CURSOR = 10, E_RESIZE_CURSOR = 11, HAND_CURSOR = 12, MOVE_CURSOR = 13;
		private static readonly string[] names = { "Default Cursor", "Crosshair Cursor", "Text Cursor", "Wait Cursor",
			"Southwest Resize Cursor", "Southeast Resize Cursor", "Northwest Resize Cursor", "Northeast Resize Cursor",
			"North Resize Cursor", "South Resize Cursor", "West Resize Cursor", "East Resize Cursor", "Hand Cursor", "Move Cursor" };
		private static readonly Cursor[] predefined = new Cursor[names.Length];
		private readonly int type;

		public Cursor(int type)
		{
			if (type < 0 || type >= names.Length) throw new java.lang.IllegalArgumentException("illegal cursor type");
			this.type = type;
		}
		public static Cursor getPredefinedCursor(int type)
		{
			if (type < 0 || type >= names.Length) throw new java.lang.IllegalArgumentException("illegal cursor type");
			lock (predefined) return predefined[type] ?? (predefined[type] = new Cursor(type));
		}
		public static Cursor getDefaultCursor() => getPredefinedCursor(DEFAULT_CURSOR);
		public virtual int getType() => type;
		public virtual string getName() => names[type];
		public override string toString() => GetType().FullName + "[" + getName() + "]";
	}
}
