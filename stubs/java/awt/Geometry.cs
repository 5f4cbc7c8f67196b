// Stand-in for java.awt.Point, Dimension, Insets, Rectangle, Polygon and Shape: integer geometry.
namespace java.awt
{
	public partial interface Shape
	{
		Rectangle getBounds();
		bool contains(double x, double y);
	}

	public partial class Point : java.lang.Object, java.io.Serializable.__Interface
	{
		public int x, y;
		public Point() { }
		public Point(int x, int y) { this.x = x; this.y = y; }
		public Point(Point p) : this(p.x, p.y) { }
		public virtual double getX() => x;
		public virtual double getY() => y;
		public virtual Point getLocation() => new Point(x, y);
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		public virtual void setLocation(Point p) => setLocation(p.x, p.y);
		public virtual void move(int x, int y) => setLocation(x, y);
		public virtual void translate(int dx, int dy) { x += dx; y += dy; }
		public override bool equals(object obj) => obj is Point p && p.x == x && p.y == y;
		public override int hashCode() => x * 31 + y;
		public override string toString() => GetType().FullName + "[x=" + x + ",y=" + y + "]";
	}

	public partial class Dimension : java.lang.Object, java.io.Serializable.__Interface
	{
		public int width, height;
		public Dimension() { }
		public Dimension(int width, int height) { this.width = width; this.height = height; }
		public Dimension(Dimension d) : this(d.width, d.height) { }
		public virtual double getWidth() => width;
		public virtual double getHeight() => height;
		public virtual Dimension getSize() => new Dimension(width, height);
		public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
		public virtual void setSize(Dimension d) => setSize(d.width, d.height);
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

	public partial class Rectangle : java.lang.Object, Shape, java.io.Serializable.__Interface
	{
		public int x, y, width, height;
		public Rectangle() { }
		public Rectangle(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Rectangle(int width, int height) : this(0, 0, width, height) { }
		public Rectangle(Point p, Dimension d) : this(p.x, p.y, d.width, d.height) { }
		public Rectangle(Point p) : this(p.x, p.y, 0, 0) { }
		public Rectangle(Dimension d) : this(0, 0, d.width, d.height) { }
		public Rectangle(Rectangle r) : this(r.x, r.y, r.width, r.height) { }

		public virtual double getX() => x;
		public virtual double getY() => y;
		public virtual double getWidth() => width;
		public virtual double getHeight() => height;
		public virtual Rectangle getBounds() => new Rectangle(x, y, width, height);
		public virtual Point getLocation() => new Point(x, y);
		public virtual Dimension getSize() => new Dimension(width, height);
		public virtual void setBounds(int x, int y, int width, int height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public virtual void setBounds(Rectangle r) => setBounds(r.x, r.y, r.width, r.height);
		public virtual void setLocation(int x, int y) { this.x = x; this.y = y; }
		public virtual void setSize(int width, int height) { this.width = width; this.height = height; }
		public virtual void translate(int dx, int dy) { x += dx; y += dy; }
		public virtual bool isEmpty() => width <= 0 || height <= 0;

		public virtual bool contains(int px, int py) => width > 0 && height > 0 && px >= x && py >= y && px < x + width && py < y + height;
		public virtual bool contains(Point p) => contains(p.x, p.y);
		public virtual bool contains(double px, double py) => width > 0 && height > 0 && px >= x && py >= y && px < x + width && py < y + height;
		public virtual bool contains(Rectangle r) => !isEmpty() && !r.isEmpty() && r.x >= x && r.y >= y && r.x + r.width <= x + width && r.y + r.height <= y + height;
		public virtual bool inside(int px, int py) => contains(px, py);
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

	public partial class Polygon : java.lang.Object, Shape, java.io.Serializable.__Interface
	{
		public int npoints;
		public int[] xpoints, ypoints;
		public Polygon(int[] xpoints, int[] ypoints, int npoints)
		{
			this.npoints = npoints;
			this.xpoints = (int[])xpoints.Clone();
			this.ypoints = (int[])ypoints.Clone();
		}
		public virtual void reset() => npoints = 0;
		public virtual void translate(int dx, int dy)
		{
			for (int i = 0; i < npoints; i++) { xpoints[i] += dx; ypoints[i] += dy; }
		}
		public virtual Rectangle getBounds()
		{
			if (npoints == 0) return new Rectangle();
			int x1 = int.MaxValue, y1 = int.MaxValue, x2 = int.MinValue, y2 = int.MinValue;
			for (int i = 0; i < npoints; i++)
			{
				x1 = System.Math.Min(x1, xpoints[i]); x2 = System.Math.Max(x2, xpoints[i]);
				y1 = System.Math.Min(y1, ypoints[i]); y2 = System.Math.Max(y2, ypoints[i]);
			}
			return new Rectangle(x1, y1, x2 - x1, y2 - y1);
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
		public virtual bool contains(Point p) => contains(p.x, p.y);
		public virtual bool inside(int x, int y) => contains(x, y);
	}
}
