/*
 * Draws text labels anchored at 3-D points, and groups polygons into solids that can be picked,
 * depth-sorted and drawn onto an AWT Graphics. Labels copy their drawing settings from the state
 * when they are created, and solids copy theirs when they are ended. render_mode then decides what
 * happens next: at 10 and above the object is queued on sl.displaylist, and at 0 it is projected
 * with computeScreen and drawn at once. render draws at the screen position and obeys the clip
 * flag that the last computeScreen left. The sortable variants report a z range and are added to
 * State.s1list or s2list, RotatableRasterText builds an image of its text once and rearranges its
 * pixels, and Ray finds where a line meets a polygon's plane.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;

namespace com.garretra.graphics.util.jxd
{
	[Implements(new string[] { "com.garretra.graphics.util.jxd.Drawable" })]
	internal class RasterText : java.lang.Object, Drawable
	{
		
		// Returns the font height converted from pixels to world units. The world origin is
		// projected to find its screen depth, two screen points h pixels apart vertically at that
		// depth are mapped back to world space, and their distance is taken. For example, a
		// 15-pixel height whose ends map back to world points 0.3 apart gives 0.3. The shared
		// static scratch points p1 and p2 are overwritten by every call.
		internal static double getHeight(StateLite sl, java.awt.Graphics memgc)
		{
			memgc.setFont(sl.font);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			TransInfo ti = sl.ch.trans;
			double h = fm.getHeight();
			p1.set(0.0f, 0.0f, 0.0f, 1.0f);
			ti.World2Screen(p1);
			// Only the origin's screen depth is kept; x and y are zeroed so the two points differ
			// only in the measured direction.
			p1.x = p1.y = 0.0;
			p2.set(0.0f, h, p1.z, 1.0f);
			ti.Screen2World(p1);
			ti.Screen2World(p2);
			p2.sub(p1);
			h = p2.length();
			return h;
		}
		
		// Same conversion as getHeight, applied to the font ascent.
		internal static double getAscent(StateLite sl, java.awt.Graphics memgc)
		{
			memgc.setFont(sl.font);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			TransInfo ti = sl.ch.trans;
			double h = fm.getAscent();
			p1.set(0.0f, 0.0f, 0.0f, 1.0f);
			ti.World2Screen(p1);
			p1.x = p1.y = 0.0;
			p2.set(0.0f, h, p1.z, 1.0f);
			ti.Screen2World(p1);
			ti.Screen2World(p2);
			p2.sub(p1);
			h = p2.length();
			return h;
		}
		
		// Same conversion as getHeight, applied to the font descent.
		internal static double getDescent(StateLite sl, java.awt.Graphics memgc)
		{
			memgc.setFont(sl.font);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			TransInfo ti = sl.ch.trans;
			double h = fm.getDescent();
			p1.set(0.0f, 0.0f, 0.0f, 1.0f);
			ti.World2Screen(p1);
			p1.x = p1.y = 0.0;
			p2.set(0.0f, h, p1.z, 1.0f);
			ti.Screen2World(p1);
			ti.Screen2World(p2);
			p2.sub(p1);
			h = p2.length();
			return h;
		}
		
		// Converts the pixel width of s to world units as getHeight does, but offsets the second
		// screen point along x, giving the world length of that horizontal span at the depth of
		// the world origin.
		internal static double getWidth(StateLite sl, java.awt.Graphics memgc, System.String s)
		{
			memgc.setFont(sl.font);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			double w = (double) fm.stringWidth(s);
			TransInfo ti = sl.ch.trans;
			p1.set(0.0f, 0.0f, 0.0f, 1.0f);
			ti.World2Screen(p1);
			p1.x = p1.y = 0.0;
			p2.set(w, 0.0f, p1.z, 1.0f);
			ti.Screen2World(p1);
			ti.Screen2World(p2);
			p2.sub(p1);
			w = p2.length();
			return w;
		}
		
		internal java.awt.Color color;
		internal bool light;
		internal java.awt.Font font;
		internal System.String @string;
		// loc is the anchor as stored by the constructor, in the space that optimized selects;
		// dscr receives its projected screen position and is rewritten by each computeScreen.
		internal Point4 loc, dscr;
		// True draws the string as one horizontal run; false stacks its characters downward.
		internal bool dir;
		internal int halign, valign;
		// Set by computeScreen; while true, render draws nothing.
		internal bool clip;
		// True when loc was multiplied by ti.w2m at construction, which makes computeScreen use
		// Model2Screen instead of World2Screen.
		internal bool optimized;
		// Scratch points for the static measuring methods; their contents only matter during one
		// call.
		internal static Point4 p1 = new Point4(0.0f, 0.0f, 0.0f, 1.0f);
		internal static Point4 p2 = new Point4(0.0f, 0.0f, 0.0f, 1.0f);
		[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		internal static Point4 NZDIR = new Point4(0.0f, 0.0f, 1.0f, 1.0f);
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  computeScreen(ChannelLite cl)
		{
			StateLite sl = cl.getState();
			// In render mode 1 the screen position and clip flag are left as they were.
			if (sl.render_mode == 1)
				return ;
			TransInfo ti = cl.trans;
			// Projection works on dscr, so the stored anchor loc is never changed by repeated
			// calls.
			dscr.copy(loc);
			if (optimized)
				ti.Model2Screen(dscr);
			else
				ti.World2Screen(dscr);
			// The label is clipped when its screen depth falls outside the near to far range; a
			// depth equal to either bound still draws.
			clip = dscr.z > ti.getFar() || dscr.z < ti.getNear();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void  render(StateLite sl, java.awt.Graphics memgc)
		{
			if (clip)
				return ;
			memgc.setColor(color);
			memgc.setFont(font);
			// Screen coordinates are truncated to int, and drawString treats y as the baseline.
			int x = ByteCodeHelper.d2i(dscr.x);
			int y = ByteCodeHelper.d2i(dscr.y);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			int ascent = fm.getAscent();
			// valign 0 puts the top of the text at y, 1 centres the line on y, 3 puts the bottom
			// of the descent at y, and any other value keeps the baseline on y. For example, with
			// ascent 12 and height 16, valign 1 moves y down by 12 - 8 = 4.
			switch (valign)
			{
				
				case 0: 
					y += ascent;
					break;
				
				case 1: 
					int h = fm.getHeight();
					y += ascent - h / 2;
					break;
				
				case 3: 
					int descent = fm.getDescent();
					y -= descent;
					break;
				}
			if (dir)
			{
				// halign 0 leaves x as the left edge, 1 centres the string on x, and any other
				// value makes x its right edge.
				if (halign != 0)
				{
					int w = fm.stringWidth(@string);
					if (halign == 1)
						x -= w / 2;
					else
						x -= w;
				}
				memgc.drawString(@string, x, y);
				return ;
			}
			// Vertical text draws one character per line, moving down by the font height after
			// each. halign applies to each character's own width: 0 puts its left edge at x, 1
			// centres it, and any other value puts its right edge at x.
			double vstride = fm.getHeight();
			System.Char[] cs = @string.ToCharArray();
			int len = @string.Length;
			if (halign == 0)
			{
				for (int i = 0; i < len; i++)
				{
					memgc.drawChars(cs, i, 1, x, y);
					y = ByteCodeHelper.d2i(y + vstride);
				}
				return ;
			}
			
			if (halign == 1)
			{
				for (int i = 0; i < len; i++)
				{
					memgc.drawChars(cs, i, 1, x - fm.charWidth(cs[i]) / 2, y);
					y = ByteCodeHelper.d2i(y + vstride);
				}
				return ;
			}
			
			for (int i = 0; i < len; i++)
			{
				memgc.drawChars(cs, i, 1, x - fm.charWidth(cs[i]), y);
				y = ByteCodeHelper.d2i(y + vstride);
			}
		}
		
		// Captures font, colour, alignment and text direction from sl as they are now, so later
		// state changes don't alter this label.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RasterText(StateLite sl, System.String s, double nx, double ny, double nz)
		{
			ChannelLite cl = sl.ch;
			TransInfo ti = cl.trans;
			font = sl.font;
			clip = false;
			loc = new Point4(nx, ny, nz, 1.0);
			// Render mode 11 keeps the anchor in world coordinates; every other mode converts it
			// with ti.w2m and later projects it with Model2Screen.
			optimized = sl.render_mode != 11;
			if (optimized)
				loc.postMultiply(ti.w2m);
			@string = s;
			dir = sl.horizontal_text;
			halign = sl.halign;
			valign = sl.valign;
			light = false;
			color = sl.color;
			dscr = new Point4(0.0f, 0.0f, 0.0f, 1.0f);
			// Modes 10 and above only queue the label on the display list. Mode 0 projects the
			// label, draws it into the back buffer at once, disposes that graphics context and
			// refreshes the channel. Other modes do neither.
			if (sl.render_mode >= 10)
			{
				sl.displaylist.addElement(this);
			}
			else if (sl.render_mode == 0)
			{
				java.awt.Graphics memgc = cl.getBackbufferGC();
				computeScreen(cl);
				render(sl, memgc);
				memgc.dispose();
				cl.glRefresh();
			}
		}

		// Reflects the last computeScreen; before any call it is false.
		public virtual bool isClipped()
		{
			return clip;
		}

    }
	
	/// <summary>
	/// Text label that takes part in depth sorting as a single point whose z range is its screen
	/// depth.
	/// </summary>
	[Implements(new string[] { "com.garretra.graphics.util.jxd.Sortable" })]
    [IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
	internal sealed class RasterTextSort:RasterText, Sortable, DepthInfo
	{
		
		// Returns 0 when the label's screen depth is greater than the midpoint of s's z range, and
		// 1 otherwise. This matches SolidSort.test, where 0 means this object lies at the larger
		// z. For example, with s spanning z 0.2 to 0.6, a label at 0.5 gives 0 and one at 0.4
		// gives 1.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int test(Sortable s)
		{
			if (dscr.z > 0.5 * (s.getZmin() + s.getZmax()))
				return 0;
			return 1;
		}
		
		// Both z bounds equal dscr.z, so the label has no depth extent.
		public double getZmin()
		{
			return dscr.z;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RasterTextSort(State sl, System.String s, double nx, double ny, double nz) : base(sl, s, nx, ny, nz)
		{
		}
		
		public java.util.Vector getPolygonList()
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public  void insertToSortlist(State sl)
		{
			// Unclipped labels go to s2list, while SolidSort uses s1list.
			if (!clip)
				sl.s2list.addElement(this);
		}
		
		public double getZmax()
		{
			return dscr.z;
		}
	}

	/// <summary>
	/// Half-line given by an origin point and a unit direction, used to find where it crosses a
	/// polygon's plane.
	/// </summary>
	internal sealed class Ray : java.lang.Object
	{
		internal Point4 origin;
		internal Point4 direction;
		
		/// <summary>
		/// Copies only x, y and z, leaving origin.t as it is.
		/// </summary>
		internal void  setOrigin(Point4 op)
		{
			origin.x = op.x;
			origin.y = op.y;
			origin.z = op.z;
		}

		/// <summary>
		/// Writes origin + d * direction into loc, where d comes from distance; continuing the
		/// distance example, d = 5 gives (0, 0, -5). A ray parallel to the plane sets only loc.x to
		/// NaN and leaves y and z unchanged, so callers detect that case through loc.x.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void  intersectPoint(J3Polygon p, Point4 loc)
		{
			double d = distance(p);
			
			// parallel
			if (System.Double.IsNaN(d))
			{
				loc.x = System.Double.NaN;
				return ;
			}
			
			loc.x = direction.x;
			loc.y = direction.y;
			loc.z = direction.z;
			loc.scale(d);
			loc.add(origin);
		}

        /// <summary>
        /// Default ray starts at the origin and points along negative z.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Ray()
            : this(new Point4(0.0f, 0.0f, 0.0f, 1.0f), new Point4(0.0f, 0.0f, -1, 0))
        {
        }
        
		/// <summary>
		/// Intersects the ray with the plane through p.center with normal p.getNormal(), where d =
		/// ((center - origin) · n) / (direction · n). For example, origin (0,0,0), direction
		/// (0,0,-1), centre (0,0,-5) and normal (0,0,1) give (-5) / (-1) = 5. A negative d means
		/// the plane lies behind the origin, and it is returned as is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal double distance(J3Polygon p)
		{
			// The centre is copied so the sub below does not move the polygon's own centre.
			Point4 loc = p.center.copy();
			Point4 n = p.getNormal();
			
			double denom = direction.dot(n);
			double d;
			
			// parallel
			if (System.Math.Abs(denom) < java.lang.Float.MIN_VALUE)
			{
				d = System.Double.NaN;
			}
			else
			{
				d = loc.sub(origin).dot(n) / denom;
			}
			
			return d;
		}
		
		/// <summary>
		/// Sets t to 1 on the origin and 0 on the direction, and normalises the direction, so
		/// distance measures along a unit vector.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Ray(Point4 o, Point4 d)
		{
			origin = o;
			origin.t = 1f;
			direction = d;
			direction.t = 0f;
			direction.normalize();
		}
	}

	/// <summary>
	/// Text drawn as an image that is built once, on the first unclipped render, and may be rotated
	/// according to angle.
	/// </summary>
	[IKVM.Attributes.Modifiers(IKVM.Attributes.Modifiers.Super)]
	internal sealed class RotatableRasterText:RasterText
	{
		/// <summary>
		/// Off-screen buffer shared by all instances; imageWidth and imageHeight hold its size.
		/// </summary>
		[System.NonSerialized]
		internal static java.awt.Image textBuffer;
		[System.NonSerialized]
		internal static int imageWidth = 0;
		[System.NonSerialized]
		internal static int imageHeight = 0;
		[System.NonSerialized]
		internal static int textWidth = 0;
		/// <summary>
		/// Per-label cache of the finished image; once it is set, render only draws it.
		/// </summary>
		[System.NonSerialized]
		internal java.awt.Image image = null;
		/// <summary>
		/// 2 and 4 turn the text a quarter turn, 3 mirrors it, and any other value leaves it as
		/// drawn.
		/// </summary>
		internal int angle;
		
		/// <summary>
		/// Returns null when pixels doesn't hold exactly width * height entries. The first pixel
		/// serves as the background key, and each pixel equal to it keeps its colour but gets alpha
		/// 0, making it fully transparent.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int[] rotatePixels(int[] pixels, int width, int height, java.awt.Color backgroundColor)
		{
			if (width * height != pixels.Length)
				return null;
			int[] newPixels = new int[width * height];
			
			int test = pixels[0];
			
			// sameBackground is true when the grabbed pixels match the background colour exactly.
			// Only then are foreground pixels passed through untouched. Otherwise they are repacked.
			bool sameBackground = backgroundColor.getRGB() == test;
			int length = width * height;
			
			// Case 4 turns the block a quarter turn clockwise and case 2 counter-clockwise, each
			// giving a block height wide and width high. Case 3 mirrors each row, and every other
			// angle keeps the pixel order.
			switch (angle)
			{
				
				default: 
					
					// (p,q) -> (p,q)
					if (sameBackground)
					{
						for (int i = 0; i < length; i++)
						{
							int pixel = pixels[i];
							if (pixel == test)
								pixel = pixel & 0xffffff;
							newPixels[i] = pixel;
						}
						break;
					}
					
					for (int i = 0; i < length; i++)
					{
						int pixel = pixels[i];
						if (pixel == test)
						{
							pixel = pixel & 0xffffff;
						}
						else
						{
							// Repacking moves green into the red byte, red into the green byte and
							// the old alpha into the blue byte, then forces alpha to 0xff; for
							// example, 0x80112233 becomes 0xFF221180.
							int alpha = (pixel >> 24)&0xff;
							int red = (pixel >> 16) & 0xff;
							int green = (pixel >> 8) & 0xff;
							
							pixel = (((green << 8) | red) << 8) | alpha;
							pixel = pixel | unchecked((int) (0xff000000));
						}
						
						newPixels[i] = pixel;
					}
					break;

                case 3:

                    if (sameBackground)
                    {
                        for (int i = 0; i < height; i++)
                        {
                            // For row i, p and p2 bound the output range while q walks the same
                            // source row from its last pixel backwards; with width 3 the row A B C
                            // becomes C B A.
                            int p = i * width;
                            int p2 = p + width;
                            int q = p2 - 1;
                            for (int j = p; j < p2; j++)
                            {
                                int pixel = pixels[q--];
                                // This branch mirrors each row. Pixels that match the key are
                                // made transparent, and other pixels are kept or repacked.
                                if (pixel == test)
                                    pixel = pixel & 0xffffff;
                                newPixels[j] = pixel;
                            }
                        }
                        break;
                    }

                    for (int i = 0; i < height; i++)
                    {
                        int p = i * width;
                        int p2 = p + width;
                        int q = p2 - 1;
                        for (int j = p; j < p2; j++)
                        {
                            int pixel = pixels[q--];
                            if (pixel == test)
                            {
                                pixel = pixel & 0xffffff;
                            }
                            else
                            {
                                int alpha = (pixel >> 24) & 0xff;
                                int red = (pixel >> 16) & 0xff;
                                int green = (pixel >> 8) & 0xff;

                                pixel = (((green << 8) | red) << 8) | alpha;
                                pixel = pixel | unchecked((int) (0xff000000));
                            }

                            newPixels[j] = pixel;
                        }
                    }
                    break;

                case 4:

                    // ii is the output index, filled with one output row per source column, each
                    // read bottom to top; a 2 by 1 source A B becomes A above B.
                    int ii = 0;

                    if (sameBackground)
                    {
                        for (int i = 0; i < width; i++)
                        {
                            for (int j = height - 1; j >= 0; j--)
                            {
                                int pixel = pixels[j * width + i];
                                if (pixel == test)
                                    pixel = pixel & 0xffffff;
                                newPixels[ii++] = pixel;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < width; i++)
                        {
                            for (int j = height - 1; j >= 0; j--)
                            {
                                int pixel = pixels[j * width + i];
                                if (pixel == test)
                                {
                                    pixel = pixel & 0xffffff;
                                }
                                else
                                {
                                    int alpha = (pixel >> 24) & 0xff;
                                    int red = (pixel >> 16) & 0xff;
                                    int green = (pixel >> 8) & 0xff;

                                    pixel = (((green << 8) | red) << 8) | alpha;
                                    pixel = pixel | unchecked((int) (0xff000000));
                                }
                                newPixels[ii++] = pixel;
                            }
                        }
                    }
                    break;

                case 2:

                    // Source columns are taken right to left, each read top to bottom; a 2 by 1
                    // source A B becomes B above A.
                    ii = 0;

                    if (sameBackground)
                    {
                        for (int i = width - 1; i >= 0; i--)
                        {
                            for (int j = 0; j < height; j++)
                            {
                                int pixel = pixels[j * width + i];
                                if (pixel == test)
                                    pixel = pixel & 0xffffff;
                                newPixels[ii++] = pixel;
                            }
                        }
                    }
                    else
                    {
                        for (int i = width - 1; i >= 0; i--)
                        {
                            for (int j = 0; j < height; j++)
                            {
                                int pixel = pixels[j * width + i];
                                if (pixel == test)
                                {
                                    pixel = pixel & 0xffffff;
                                }
                                else
                                {
                                    int alpha = (pixel >> 24) & 0xff;
                                    int red = (pixel >> 16) & 0xff;
                                    int green = (pixel >> 8) & 0xff;

                                    pixel = (((green << 8) | red) << 8) | alpha;
                                    pixel = pixel | unchecked((int) (0xff000000));
                                }
                                newPixels[ii++] = pixel;
                            }
                        }
                    }
                    break;
            }
			
			return newPixels;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal RotatableRasterText(StateLite sl, System.String s, double x, double y, double z, int a):base(sl, s, x, y, z)
		{
			angle = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  computeScreen(ChannelLite cl)
		{
			base.computeScreen(cl);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  render(StateLite sl, java.awt.Graphics memgc)
		{
			if (clip)
				return ;
			
			// (x, y) becomes the top-left corner passed to drawImage.
			int x = ByteCodeHelper.d2i(dscr.x);
			int y = ByteCodeHelper.d2i(dscr.y);
			
			memgc.setFont(font);
			java.awt.FontMetrics fm = memgc.getFontMetrics();
			int width = fm.stringWidth(@string);
			int height = fm.getHeight();
			int ascent = fm.getAscent();
			
			// For unrotated and mirrored text, valign 0 puts the top at y, 1 centres on y, 3 puts
			// the bottom at y, and any other value puts the baseline at y. halign 1 centres on x,
			// and values other than 0 and 1 right-align. For example, height 16 with valign 1
			// moves y up by 8.
			if (angle == 0 || angle == 3)
			{
				switch (valign)
				{
					
					case 1:
						y -= height / 2;
						break;
					
					case 3:
						y -= height;
						break;
					case 0:
						break;
					
					default: 
						y -= ascent;
						break;
					}
				
				if (halign != 0)
				{
					if (halign == 1)
						x -= width / 2;
					else
					{
						x -= width;
					}
				}
			}
			else
			{
				// Other angles shift left by the font height and up by half the string width. For
				// angles 2 and 4, whose image is height wide and width high, this ends the image
				// at x and centres it on y.
				x -= height;
				y -= width / 2;
			}
			
			if (image == null)
			{
				
				// create image
				ChannelLite cl = sl.ch;
				
				// The background is the complement of the text colour, so the two differ in every
				// channel; red text (255, 0, 0) gets a (0, 255, 255) background.
				java.awt.Color backgroundColor = new java.awt.Color(255 - color.getRed(), 255 - color.getGreen(), 255 - color.getBlue());
				
				// The shared buffer is recreated at this text's size when it is missing or too
				// small in either dimension; otherwise only its top-left width by height area is
				// used.
				if (textBuffer == null || width > imageWidth || height > imageHeight)
				{
					textBuffer = cl.component.createImage(width, height);
					imageWidth = width;
					imageHeight = height;
				}
				
				java.awt.Graphics gbuff = textBuffer.getGraphics();
				gbuff.setColor(backgroundColor);
				gbuff.fillRect(0, 0, width, height);
				gbuff.setColor(color);
				gbuff.setFont(font);
				// Drawing at y = ascent puts the top of the text at the buffer's top edge.
				gbuff.drawString(@string, 0, ascent);
				gbuff.dispose();
				
				int length = width * height;
				int[] pixels = new int[length];
				// This grabber fills pixels in the default RGB colour model. An interrupted grab
				// only prints the trace and continues with whatever pixels holds.
				java.awt.image.PixelGrabber pg = new java.awt.image.PixelGrabber(textBuffer, 0, 0, width, height, pixels, 0, width);
				try
				{
					pg.grabPixels();
				}
				catch (java.lang.InterruptedException ex)
				{
					ex.printStackTrace();
				}

				// If the first pixel doesn't match the background's RGB, the block is grabbed
				// again without forcing RGB, and those pixels are used instead.
				if(backgroundColor.getRGB() != pixels[0])
				{
					pg = new java.awt.image.PixelGrabber(textBuffer, 0, 0, width, height, false);
					try
					{
						pg.grabPixels();
					}
					catch (java.lang.InterruptedException ex)
					{
						ex.printStackTrace();
					}
					pixels = (int[]) pg.getPixels();
				}

				// The grabbed block is width wide and height high. Angles 2 and 4 give pixel
				// order that is height wide and width high with scan stride height. Angle 3 and
				// the default case keep row order, so they use width by height.
				int[] rotated = rotatePixels(pixels, width, height, backgroundColor);
				image = cl.component.createImage((angle == 2 || angle == 4)
					? new java.awt.image.MemoryImageSource(height, width, rotated, 0, height)
					: new java.awt.image.MemoryImageSource(width, height, rotated, 0, width));
			}
			// The channel's component is passed as the image observer.
			memgc.drawImage(image, x, y, sl.ch.component);
		}

    }
	
	/// <summary>
	/// Set of polygons built vertex by vertex that can be picked and drawn; last is the polygon now
	/// receiving vertices.
	/// </summary>
	[Implements(new string[] { "com.garretra.graphics.util.jxd.Pickable" })]
	internal class Solid:VertexSet, Pickable, Drawable
	{
		
		// Returns true as soon as any polygon intersects r; sgc is not read.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  pick(java.awt.Graphics sgc, java.awt.Rectangle r)
		{
			int ns = polygons.size();
			for (int i = 0; i < ns; i++)
			{
				J3Polygon p = (J3Polygon) polygons.elementAt(i);
				if (p.intersects(r))
					return true;
			}
			return false;
		}
		
		// Draws every polygon in stored order, passing this solid along to each.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void  render(StateLite sl, java.awt.Graphics memgc)
		{
			if (clip)
				return ;
			
			int ns = polygons.size();
			for (int i = 0; i < ns; i++)
			{
				J3Polygon p = (J3Polygon) polygons.elementAt(i);
				p.render(sl, this, memgc);
			}

		}
		
		internal J3Polygon last;
		internal java.util.Stack namelist;
		internal int fillmode;
		internal java.awt.Color emissivecolor;
		internal java.awt.Color edgecolor;
		internal bool light;
		internal double ambient;
		
		// The callback is ignored, so the result is the same as pick(sgc, r).
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool  pick(java.awt.Graphics sgc, java.awt.Rectangle r, Pickable callback)
		{
			return pick(sgc, r);
		}

		// Finishes the solid: the open polygon is ended when its size is above 2 and dropped
		// otherwise. If no polygon remains, nothing else happens. Otherwise drawing settings and
		// the name list are copied from the state, and the solid is queued in mode 10 and above or
		// projected and drawn into the back buffer in mode 0.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void  end(ChannelLite cl)
		{
			StateLite sl = cl.getState();
			if (last.size() > 2)
				last.end(cl);
			else
				polygons.removeElement(last);
			
			int j = polygons.size();
			if (j < 1)
				return ;
			
			last = (J3Polygon) polygons.lastElement();
			
			namelist = sl.namelist;
			
			// Lighting is taken from capabilities[3].
			light = sl.capabilities[3];
			color = sl.color;
			emissivecolor = sl.emissivecolor;
			ambient = sl.ambient;
			edgecolor = sl.edgecolor;
			fillmode = sl.fillmode;
			
			if (sl.render_mode >= 10)
			{
				sl.displaylist.addElement(this);
			}
			else if (sl.render_mode == 0)
			{
				java.awt.Graphics memgc = cl.getBackbufferGC();
				computeScreen(cl);
				render(sl, memgc);
			}
		}
		
		// p chooses J3Polygon or J3NOPolygon for the first polygon; bound makes later ones with
		// newcopy from the current one.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Solid(bool p)
		{
			polygons = new java.util.Vector();
			last = p?new J3Polygon():new J3NOPolygon();
			polygons.addElement(last);
		}
		
		public java.util.Stack getNameList()
		{
			return namelist;
		}

		// Vertices always go to the open polygon last.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal sealed override void  vertex(ChannelLite cl, double x, double y, double z)
		{
			last.vertex(cl, x, y, z);
		}

	    // Closes the open polygon and starts another. An empty one (size below 1) is removed, and
	    // the new one from newcopy is appended and becomes last.
	    [MethodImpl(MethodImplOptions.NoInlining)]
		internal void  bound(ChannelLite cl)
		{
			last.end(cl);
			
			int j = last.size();
			if (j < 1)
				polygons.removeElement(last);
			
			last = last.newcopy();
			polygons.addElement(last);
		}
	}
	
	/// <summary>
	/// Solid whose unclipped polygons are ordered in sortlist for drawing and whose overall z range
	/// is used to sort it against other objects.
	/// </summary>
	[Implements(new string[] { "com.garretra.graphics.util.jxd.Sortable" })]
	internal sealed class SolidSort:Solid, Sortable, DepthInfo
	{
		// Indices into polygons, sized to the polygon count in end. computeScreen fills the first
		// us entries with the unclipped ones.
		internal int[] sortlist;
		// Screen z range over the unclipped polygons, from the last computeScreen.
		internal double zmin;
		internal double zmax;
		internal int us;
		internal SolidSort(bool p) : base(p)
		{
		}
		
		// The first us entries of sortlist are ordered with State.indexSortZmin, and fill mode 2
		// stops there. Otherwise, each pair i < j whose z ranges overlap, whose bounding boxes
		// intersect, and for which f1.test(f2) returns 0 moves entry j to position i, shifting
		// i..j-1 one place right. For example, [a, b, c] with a.test(c) == 0 at i = 0 becomes [c,
		// a, b].
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void  depthSort(int fillmode)
		{
			State.indexSortZmin(polygons, sortlist, us);
			if (fillmode == 2)
				return ;
			for (int i = 0; i < us; i++)
			{
				for (int j = i + 1; j < us; j++)
				{
					// f1 is read again on each pass, so after a move the following pairs at this i
					// compare against the moved polygon.
					J3Polygon f1 = (J3Polygon) polygons.elementAt(sortlist[i]);
					J3Polygon f2 = (J3Polygon) polygons.elementAt(sortlist[j]);
					if (f2.zmin >= f1.zmax || !f1.bbox.intersects(f2.bbox) || f1.test(f2) != 0)
						continue;
					int v = sortlist[j];
					for (int k = j; k > i; k--)
					{
						sortlist[k] = sortlist[k - 1];
					}
					sortlist[i] = v;
				}
			}
		}
		
		// Returns 1 when s lies wholly at or above this solid's zmax, and 0 when this solid lies
		// wholly at or above s's zmax. Otherwise it returns the first result other than 2 from
		// comparing pairs of unclipped polygons whose bounding boxes intersect; 2 means no pair
		// decided. For example, zmin 0.1 and zmax 0.3 against s spanning 0.4 to 0.6 gives 1.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int test(Sortable s)
		{
			if (s.getZmin() >= zmax)
				return 1;
			if (zmin >= s.getZmax())
				return 0;
			
			int ns = polygons.size();
			java.util.Vector vp2 = s.getPolygonList();
			int ns2 = vp2.size();
			
			for (int i = 0; i < ns; i++)
			{
				J3Polygon p1 = (J3Polygon) polygons.elementAt(i);
				if (p1.clip)
					continue;
				for (int j = 0; j < ns2; j++)
				{
					J3Polygon p2 = (J3Polygon) vp2.elementAt(j);
					if (!(p2.clip || !p1.bbox.intersects(p2.bbox)))
					{
						// Within a pair, p2 lying wholly at or above p1's zmax decides 1 without
						// calling p1.test.
						if (p2.getZmin() >= p1.getZmax())
							return 1;
						int r = p1.test(p2);
						if (r != 2)
							return r;
					}
				}
			}
			return 2;
		}

		// Checks polygons by index from 0 up to sortlist.Length - 1, in stored order. On the first
		// hit it returns true, unless the callback is a Sortable whose test against this solid
		// returns 0, in which case it returns false.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool pick(java.awt.Rectangle r, Pickable callback)
		{
			int ns = sortlist.Length;
			for (int i = 0; i < ns; i++)
			{
				J3Polygon p = (J3Polygon) polygons.elementAt(i);
				if (p.intersects(r))
				{
					if (callback == null || !(callback is Sortable))
						return true;
					if (((Sortable) callback).test(this) == 0)
						return false;
					return true;
				}
			}
			return false;
		}
		
		public double getZmin()
		{
			return zmin;
		}
		
		public int size()
		{
			return us;
		}
		
		public java.util.Vector getPolygonList()
		{
			return polygons;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void  insertToSortlist(State sl)
		{
			if (!clip)
				sl.s1list.addElement(this);
		}

		// Projects each polygon, recording the unclipped ones in sortlist along with their
		// combined z range; sortlist must already have been sized by end.
		[MethodImpl(MethodImplOptions.NoInlining)]
        public override void computeScreen(ChannelLite cl)
		{
			StateLite sl = cl.getState();
			int ns = polygons.size();
			// These starting bounds let the first unclipped polygon set both zmin and zmax.
			zmin = System.Double.MaxValue;
			zmax = System.Double.MinValue;
			us = 0;
			clip = true;
			
			for (int i = 0; i < ns; i++)
			{
				J3Polygon p = (J3Polygon) polygons.elementAt(i);
				// clip stays true only if every polygon's computeScreen returns true.
				clip &= p.computeScreen(cl);
				if (p.clip)
					continue;
				zmin = System.Math.Min(zmin, p.getZmin());
				zmax = System.Math.Max(zmax, p.getZmax());
				sortlist[us++] = i;

			}
			
			// A clipped solid, or one with fewer than two visible polygons, skips sorting and
			// leaves last unchanged.
			if (clip || us < 2)
				return ;
			// Depth sorting runs only when capabilities[5] is set, and it uses the state's fill
			// mode rather than this solid's field.
			if (sl.capabilities[5])
			{
				depthSort(sl.fillmode);
			}
			// last becomes the final polygon in drawing order.
			last = (J3Polygon) polygons.elementAt(sortlist[us - 1]);
		}
		
		// After Solid.end, allocates sortlist unless the render mode is 0 or no polygon remains.
		// It starts as a copy of the first ns entries of the shared State.intarray.
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal sealed override void  end(ChannelLite cl)
		{
			base.end(cl);
			
			int ns = polygons.size();
			
			State sl = (State) cl.getState();
			if (sl.render_mode == 0 || ns < 1)
				return ;
			
			sortlist = new int[ns];
			int size = State.intarray.Length;
			// When intarray is too short, it grows to ns + 64, keeping its old entries and setting
			// each new entry to its own index. For example, length 100 and ns 130 give length 194,
			// with entries 100 to 193 holding 100 to 193.
			if (ns > size)
			{
				int[] tp = State.intarray;
				int new_ns = ns + 64;
				State.intarray = new int[new_ns];
				
				ByteCodeHelper.arraycopy_primitive_4(tp, 0, State.intarray, 0, size);
				for (int i = size; i < new_ns; i++)
					State.intarray[i] = i;
			}
			
			ByteCodeHelper.arraycopy_primitive_4(State.intarray, 0, sortlist, 0, ns);
		}
		
		public double getZmax()
		{
			return zmax;
		}

		// Draws only the us unclipped polygons, in sortlist order.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void render(StateLite sl, java.awt.Graphics memgc)
		{
			if (clip)
				return ;
			for (int i = 0; i < us; i++)
			{
				J3Polygon poly = (J3Polygon) polygons.elementAt(sortlist[i]);
				poly.render(sl, this, memgc);
			}
		}

	}
}
