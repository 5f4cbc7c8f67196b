// Stand-in for java.awt.Point, Dimension, Insets, Rectangle and Polygon: integer geometry.
namespace java.awt
{

	public partial class Point : java.lang.Object, java.io.Serializable.__Interface
	{
		public int x, y;
		public Point() { }
		public Point(int x, int y) { this.x = x; this.y = y; }
		public virtual double getX() => x;
		public virtual double getY() => y;
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		public virtual void move(int x, int y) => setLocation(x, y);
		public override bool equals(object obj) => obj is Point p && p.x == x && p.y == y;
		/// <summary>
		/// Java's Point hashes the double bits of x and y, so this hash differs from Java's, as do
		/// those of Dimension, Insets and Rectangle below.
		/// </summary>
		public override int hashCode() => x * 31 + y;
		public override string toString() => GetType().FullName + "[x=" + x + ",y=" + y + "]";
	}

	public partial class Dimension : java.lang.Object, java.io.Serializable.__Interface
	{
		public int width, height;
		public Dimension(int width, int height) { this.width = width; this.height = height; }
		public Dimension(Dimension d) : this(d.width, d.height) { }
		public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
		public override bool equals(object obj) => obj is Dimension d && d.width == width && d.height == height;
		public override int hashCode() => width * 31 + height;
		public override string toString() => GetType().FullName + "[width=" + width + ",height=" + height + "]";
	}

	public partial class Insets : java.lang.Object, java.io.Serializable.__Interface
	{
		public int top, left, bottom, right;
		public Insets(int top, int left, int bottom, int right) { this.top = top; this.left = left; this.bottom = bottom; this.right = right; }
		public override bool equals(object obj) => obj is Insets i && i.top == top && i.left == left && i.bottom == bottom && i.right == right;
		public override int hashCode() => ((top * 31 + left) * 31 + bottom) * 31 + right;
		public override string toString() => GetType().FullName + "[top=" + top + ",left=" + left + ",bottom=" + bottom + ",right=" + right + "]";
	}

	public partial class Rectangle : java.lang.Object, java.io.Serializable.__Interface
	{
		public int x, y, width, height;
		public Rectangle() { }
		public Rectangle(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rectangle(Point p, Dimension d) : this(p.x, p.y, d.width, d.height) { }

		public virtual Rectangle getBounds() => new Rectangle(x, y, width, height);
		public virtual Dimension getSize() => new Dimension(width, height);
		public virtual void setBounds(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public virtual bool isEmpty() => width <= 0 || height <= 0;

		public virtual bool contains(int px, int py) => width > 0 && height > 0 && px >= x && py >= y && px < x + width && py < y + height;
		public virtual bool intersects(Rectangle r) =>
			!isEmpty() && !r.isEmpty() && r.x < x + width && r.y < y + height && x < r.x + r.width && y < r.y + r.height;
		public virtual Rectangle intersection(Rectangle r)
		{
			int x1 = System.Math.Max(x, r.x), y1 = System.Math.Max(y, r.y);
			int x2 = System.Math.Min(x + width, r.x + r.width), y2 = System.Math.Min(y + height, r.y + r.height);
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
		}

		public override bool equals(object obj) => obj is Rectangle r && r.x == x && r.y == y && r.width == width && r.height == height;
		public override int hashCode() => ((x * 31 + y) * 31 + width) * 31 + height;
		public override string toString() => GetType().FullName + "[x=" + x + ",y=" + y + ",width=" + width + ",height=" + height + "]";
	}

	public partial class Polygon : java.lang.Object, java.io.Serializable.__Interface
	{
		public int npoints;
		public int[] xpoints, ypoints;
		/// <summary>
		/// Clones the whole arrays without checks; Java copies only the first npoints, throwing
		/// NegativeArraySizeException for a negative count and IndexOutOfBoundsException when an
		/// array is shorter.
		/// </summary>
		public Polygon(int[] xpoints, int[] ypoints, int npoints)
		{
			this.npoints = npoints;
			this.xpoints = (int[])xpoints.Clone();
			this.ypoints = (int[])ypoints.Clone();
		}
		/// <summary>Even-odd rule, as the class defines insideness.</summary>
		public virtual bool contains(double x, double y)
		{
			bool inside = false;
			for (int i = 0, j = npoints - 1; i < npoints; j = i++)
			{
				if ((ypoints[i] > y) != (ypoints[j] > y) &&
					x < (double)(xpoints[j] - xpoints[i]) * (y - ypoints[i]) / (ypoints[j] - ypoints[i]) + xpoints[i])
					inside = !inside;
			}
			return inside;
		}
		public virtual bool contains(int x, int y) => contains((double)x, (double)y);
	}
}
