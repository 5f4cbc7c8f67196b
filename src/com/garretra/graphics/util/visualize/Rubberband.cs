/*
 * Tracks a rubber-band drag on an AWT component. Anchor fixes the start point. Each Stretch
 * records the pointer and uses XOR drawing to erase the previous outline and draw the new one. End
 * erases the final outline and stores the end point. Subclasses supply the shape through drawNext
 * and drawLast, which read Bounds and LastBounds from the shared point fields.
 */
#region Imports

using System;

using Graphics = java.awt.Graphics;
using Point = java.awt.Point;
using Rectangle = java.awt.Rectangle;

#endregion

namespace com.garretra.graphics.util.visualize
{
	public abstract class Rubberband
	{
		virtual public int BottomRightX()
		{
			// Corners come from anchor and end, so they are only meaningful after End; with
			// anchor.x 50 and end.x 20, BottomRightX gives 50 and TopLeftX gives 20.
			int mx = (anchor.x >= end.x)?anchor.x:end.x;
			return mx;
		}
		virtual public int BottomRightY()
		{
			int my = (anchor.y >= end.y)?anchor.y:end.y;
			return my;
		}
		virtual public int TopLeftX()
		{
			int my = (end.x >= anchor.x)?anchor.x:end.x;
			return my;
		}
		virtual public int TopLeftY()
		{
			int my = (end.y >= anchor.y)?anchor.y:end.y;
			return my;
		}
		
		virtual public Point GetAnchor()
		{
			return anchor;
		}
		
		virtual public Point GetStretched()
		{
			return stretched;
		}
		
		virtual public Point GetLast()
		{
			return last;
		}
		
		virtual public Point GetEnd()
		{
			return end;
		}

		protected internal Point anchor;
		protected internal Point stretched;
		protected internal Point last;
		protected internal Point end;
		private java.awt.Component component;
		private bool firstStretch;
		
		public Rubberband(java.awt.Component c)
		{
			stretched = new Point(0, 0);
			last = new Point(0, 0);
			anchor = new Point(0, 0);
			end = new Point(0, 0);
			firstStretch = true;
			component = c;
		}
		
		virtual public void  Anchor(Point p)
		{
			firstStretch = true;
			stretched.x = last.x = anchor.x = p.x;
			stretched.y = last.y = anchor.y = p.y;
		}
		
		virtual public void  Stretch(Point p)
		{
			last.x = stretched.x;
			last.y = stretched.y;
			stretched.x = p.x;
			stretched.y = p.y;
			
			Graphics g = component.getGraphics();
			if (g != null)
			{
				g.setXORMode(component.getBackground());
				// No outline exists after Anchor, so the first stretch skips the XOR erase, which
				// would otherwise draw a stray shape.
				if (firstStretch)
					firstStretch = false;
				else
					drawLast(g);
				drawNext(g);
			}
		}

		virtual public void  End(Point p)
		{
			end.x = last.x = p.x;
			end.y = last.y = p.y;
			Graphics g = component.getGraphics();
			if (g != null)
			{
				g.setXORMode(component.getBackground());
				drawLast(g);
			}
		}

		virtual public Rectangle Bounds()
		{
			// With anchor (10,10) and stretched (4,30) this yields x 4, y 10, width 6, height 20.
			return new Rectangle((stretched.x >= anchor.x)?anchor.x:stretched.x, (stretched.y >= anchor.y)?anchor.y:stretched.y, System.Math.Abs(stretched.x - anchor.x), System.Math.Abs(stretched.y - anchor.y));
		}
		
		virtual public Rectangle LastBounds()
		{
			return new Rectangle((last.x >= anchor.x)?anchor.x:last.x, (last.y >= anchor.y)?anchor.y:last.y, System.Math.Abs(last.x - anchor.x), System.Math.Abs(last.y - anchor.y));
		}
		
		public abstract void  drawNext(Graphics g);

		public abstract void  drawLast(Graphics g);
	}
}
