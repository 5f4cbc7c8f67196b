#region Imports


using Graphics = java.awt.Graphics;

#endregion

namespace com.garretra.graphics.util.visualize
{
	/// <summary>
	/// Rubberband in the shape of a Rectangle.
	/// </summary>
	public class RubberbandRectangle:Rubberband
	{
		
		public RubberbandRectangle(java.awt.Component c) : base(c)
		{
		}
		
		
		/*
		* Draw the next rectangle.
		*/
		override public void  drawNext(Graphics g)
		{
			// The bounds are recomputed for each coordinate from the same points, so all four
			// values agree.
			int left = Bounds().x;
			int top = Bounds().y;
			int width = Bounds().width;
			int height = Bounds().height;
			g.drawRect(left, top, width, height);
		}
		
		/*
		* Erase the last rectangle.  (This looks like a redraw, but in fact
		* it erases it because we're in XOR graphics mode.)
		*/
		override public void  drawLast(Graphics g)
		{
			int left = LastBounds().x;
			int top = LastBounds().y;
			int width = LastBounds().width;
			int height = LastBounds().height;
			g.drawRect(left, top, width, height);
		}
	}
}
