/*
 * Draws 3D and 2D graphics in software onto an AWT component, through an OpenGL-style call set.
 * Calls that change geometry, colour, lights, text and picking go to a StateLite. Matrix,
 * projection and viewport calls go to a TransInfo; both are built with this channel. Drawing goes
 * into one of up to four offscreen back buffers, created on demand at the largest viewport size
 * seen so far. glEnd and glCallList render into the current buffer. glFinish clears the
 * background, renders the pending state and copies the viewport area to the screen, and the
 * glRefresh overloads copy it again without redrawing.
 */
namespace com.garretra.graphics.util.jxd
{
	using System;
	
	using global::java.awt;
	using global::java.awt.image;
	using global::java.lang;
	using global::java.util;
	
	public class ChannelLite : global::java.lang.Object
	{
		/// <summary>
		/// Places the image unscaled at (i2, i3) when b is false, or stretches it over the viewport
		/// when b is true. The size is read through the component as observer, so AWT can report -1
		/// while the image is still loading; clearBGC reads it again on each clear.
		/// </summary>
		virtual public void  setBackgroundImage(global::java.awt.Image i1, bool b, int i2, int i3)
		{
			backgroundImage = i1;
			imageWidth = i1.getWidth(component);
			imageHeight = i1.getHeight(component);
			scale2Fit = b;
			imagePosX = i2;
			imagePosY = i3;
		}
		/// <summary>
		/// Drops any existing buffers and creates only slot 0, at the largest size allocated so
		/// far; slots 1 to 3 are created later by setBackbuffer. Does nothing when there is no
		/// component.
		/// </summary>
		virtual public void  addNotify()
		{
			if (component != null)
			{
				backbuffer = new global::java.awt.Image[NUMBER_OF_BUFFERS];
				backbuffer[0] = component.createImage(maxwidth, maxheight);
				currentBuffer = 0;
			}
		}
		/// <summary>
		/// width and height become the far corner of the viewport, not its size. For origin (10,
		/// 20) and size 300x200 they are 310 and 220, so the buffer and clearBGC cover everything
		/// from (0, 0) to that corner. The buffers are only rebuilt when missing or too small, so
		/// shrinking keeps the larger images. A rebuild discards slots 1 to 3 and makes slot 0
		/// current again.
		/// </summary>
		virtual public void  glViewport(int i1, int i2, int i3, int i4)
		{
			width = i3 + i1;
			height = i4 + i2;
			if (component != null)
			{
				if (backbuffer == null || maxwidth < width || maxheight < height)
				{
					backbuffer = new global::java.awt.Image[NUMBER_OF_BUFFERS];
					backbuffer[0] = component.createImage(width, height);
					currentBuffer = 0;
					maxwidth = width;
					maxheight = height;
				}
			}
			trans.Viewport(i1, i2, i3, i4);
		}
		/// <summary>
		/// Source and destination rectangles are identical, so the viewport area of the current
		/// buffer is copied 1:1 to the same place on the component, with no scaling.
		/// </summary>
		virtual public void  glRefresh()
		{
			if (component != null)
			{
				global::java.awt.Graphics g = component.getGraphics();
				Viewport v = trans.GetViewport();
				int vxo = v.xo, vyo = v.yo, vfx = vxo + v.width, vfy = vyo + v.height;
				g.drawImage(backbuffer[currentBuffer], vxo, vyo, vfx, vfy, vxo, vyo, vfx, vfy, component);
				g.dispose();
			}
		}
		/// <summary>
		/// Draws through the caller's Graphics and leaves it undisposed, because the caller owns
		/// it.
		/// </summary>
		virtual public void  glRefresh(global::java.awt.Graphics g)
		{
			if (component != null)
			{
				Viewport v = trans.GetViewport();
				int vxo = v.xo, vyo = v.yo, vfx = vxo + v.width, vfy = vyo + v.height;
				g.drawImage(backbuffer[currentBuffer], vxo, vyo, vfx, vfy, vxo, vyo, vfx, vfy, component);
			}
		}
		/// <summary>
		/// Draws only the part of the positioned background image that overlaps r, shifting the
		/// source rectangle by the image position. With the image at (50, 50) sized 100x100 and r =
		/// (0, 0, 80, 80), the overlap is (50, 50, 30, 30). It fills screen 50..80 from image
		/// pixels 0..30.
		/// </summary>
		private void  drawBackgroundImage(global::java.awt.Graphics g, global::java.awt.Rectangle r)
		{
			global::java.awt.Rectangle ri = new global::java.awt.Rectangle(imagePosX, imagePosY, imageWidth, imageHeight);
			global::java.awt.Rectangle r_inter = r.intersection(ri);
			int x = r_inter.x, y = r_inter.y;
			int fx = x + r_inter.width, fy = y + r_inter.height;
			g.drawImage(backgroundImage, x, y, fx, fy, x - imagePosX, y - imagePosY, fx - imagePosX, fy - imagePosY, backgroundColor, component);
		}
		/// <summary>
		/// Clears the whole width x height area of the current buffer, with one of three results.
		/// Without a usable image it fills with the background colour. With scale2Fit it stretches
		/// the image over the viewport. Otherwise it fills with the colour and draws the image at
		/// its natural size and stored position. Transparent image pixels show the background
		/// colour.
		/// </summary>
		virtual public void  clearBGC()
		{
			if (component != null)
			{
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				if (backgroundImage == null)
					imageWidth = imageHeight = ((imageHeight = - 1));
				else
				{
					imageWidth = backgroundImage.getWidth(component);
					imageHeight = backgroundImage.getHeight(component);
				}
				if (backgroundImage == null || imageWidth <= 0 || imageHeight <= 0)
				{
					g.setColor(backgroundColor);
					g.fillRect(0, 0, width, height);
				}
				else if (scale2Fit)
				{
					Viewport v = trans.GetViewport();
					g.drawImage(backgroundImage, v.xo, v.yo, v.width, v.height, backgroundColor, component);
				}
				else
				{
					g.setColor(backgroundColor);
					g.fillRect(0, 0, width, height);
					g.drawImage(backgroundImage, imagePosX, imagePosY, imageWidth, imageHeight, backgroundColor, component);
				}
				g.dispose();
			}
		}
		/// <summary>
		/// Copies the viewport area of buffer i over the same area of the current buffer. Buffer i
		/// must already exist, through setBackbuffer or a viewport allocation for slot 0.
		/// </summary>
		virtual public void  copyBuffer(int i)
		{
			global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
			Viewport v = trans.GetViewport();
			int vxo = v.xo, vyo = v.yo, vfx = vxo + v.width, vfy = vyo + v.height;
			g.drawImage(backbuffer[i], vxo, vyo, vfx, vfy, vxo, vyo, vfx, vfy, backgroundColor, component);
			g.dispose();
		}
		virtual public void  glPushName(object obj)
		{
			state.PushName(obj);
		}
		virtual public void  glLoadName(object obj)
		{
			state.LoadName(obj);
		}
		/// <summary>
		/// Switches to scale-to-fit mode and leaves the stored image size untouched; clearBGC reads
		/// it from the new image at the next clear.
		/// </summary>
		virtual public void  setBackgroundImage(global::java.awt.Image i)
		{
			backgroundImage = i;
			scale2Fit = true;
		}
		virtual public void  glNewList(long l, bool b)
		{
			state.NewList(l, b);
		}
		virtual public void  glEndList()
		{
			state.EndList();
		}
		virtual public void  glNewList(long l)
		{
			state.NewList(l, true);
		}
		
		internal static int count = 0;
		
		internal virtual StateLite getState()
		{
			return state;
		}
		/// <summary>
		/// Passes the state's render mode and current display list to the transform, so TransInfo
		/// can act on them; glRotate, glScale, glLoadMatrix and the push, pop and identity calls do
		/// the same.
		/// </summary>
		virtual public void  glTranslate(double d1, double d2, double d3)
		{
			trans.Translate(d1, d2, d3, state.render_mode, state.displaylist);
		}
		virtual public void  glBegin(int i)
		{
			state.Begin(i);
		}
		/// <summary>
		/// Font metrics need a Graphics, so this borrows one from buffer 0 and disposes it. The
		/// buffer must already be allocated, by addNotify or glViewport with a component present.
		/// </summary>
		virtual public double glGetTextHeight()
		{
			global::java.awt.Graphics g = backbuffer[0].getGraphics();
			double v = RasterText.getHeight(state, g);
			g.dispose();
			return v;
		}
		public virtual global::java.awt.Component getComponent()
		{
			return component;
		}
		virtual public double glGetTextAscent()
		{
			global::java.awt.Graphics g = backbuffer[0].getGraphics();
			double v = RasterText.getAscent(state, g);
			g.dispose();
			return v;
		}
		virtual public void  setBackgroundColor(global::java.awt.Color c)
		{
			backgroundColor = c;
		}
		virtual public global::java.awt.Color getBackgroundColor()
		{
			return backgroundColor;
		}
		virtual public double glGetTextDescent()
		{
			global::java.awt.Graphics g = backbuffer[0].getGraphics();
			double v = RasterText.getDescent(state, g);
			g.dispose();
			return v;
		}
		virtual public void  glEmissiveColor(global::java.awt.Color c)
		{
			state.EmissiveColor(c);
		}
		/// <summary>
		/// The float Color constructor expects components from 0.0 to 1.0, and AWT throws
		/// IllegalArgumentException outside that range; the other double-based colour setters below
		/// behave the same way.
		/// </summary>
		virtual public void  glEmissiveColor(double d1, double d2, double d3)
		{
			state.EmissiveColor(new global::java.awt.Color((float) d1, (float) d2, (float) d3));
		}
		virtual public void  glColor(global::java.awt.Color c)
		{
			state.Color(c);
		}
		virtual public void  glEdgeColor(global::java.awt.Color c)
		{
			state.EdgeColor(c);
		}
		virtual public void  glColor(double d1, double d2, double d3)
		{
			state.Color(new global::java.awt.Color((float) d1, (float) d2, (float) d3));
		}
		virtual public void  glEdgeColor(double d1, double d2, double d3)
		{
			state.EdgeColor(new global::java.awt.Color((float) d1, (float) d2, (float) d3));
		}
		/// <summary>
		/// The 2D form places the vertex at z = 0.
		/// </summary>
		virtual public void  glVertex(double d1, double d2)
		{
			state.Vertex(d1, d2, 0F);
		}
		virtual public void  glVertex(double d1, double d2, double d3)
		{
			state.Vertex(d1, d2, d3);
		}
		virtual public void  glTextHeight(double d)
		{
			state.TextHeight(d);
		}
		virtual public void  glTextHeight(int i)
		{
			state.TextHeight(i);
		}
		virtual public void  gluLookAt(double d1, double d2, double d3, double d4, double d5, double d6, double d7, double d8, double d9)
		{
			trans.LookAt(d1, d2, d3, d4, d5, d6, d7, d8, d9);
		}
		virtual public void  gluLookAt(double d1, double d2, double d3, double d4, double d5, double d6, double d7)
		{
			trans.LookAt(d1, d2, d3, d4, d5, d6, d7);
		}
		/// <summary>
		/// Clips r to the viewport by taking the larger left and top edges and the smaller right
		/// and bottom edges. For viewport (0, 0, 320, 240) and r = (300, 200, 50, 50), it copies
		/// from (300, 200) to (320, 240). A null r refreshes the whole viewport.
		/// </summary>
		virtual public void  glRefresh(global::java.awt.Rectangle r)
		{
			if (r == null)
			{
				glRefresh();
				return ;
			}
			if (component != null)
			{
				global::java.awt.Graphics g = component.getGraphics();
				Viewport v = trans.GetViewport();
				int x = global::java.lang.Math.max(v.xo, r.x), y = global::java.lang.Math.max(v.yo, r.y);
				int fx = global::java.lang.Math.min(v.xo + v.width, r.x + r.width), fy = global::java.lang.Math.min(v.yo + v.height, r.y + r.height);
				g.drawImage(backbuffer[currentBuffer], x, y, fx, fy, x, y, fx, fy, component);
				g.dispose();
			}
		}
		/// <summary>
		/// Same clipping as the overload above, but draws through the caller's Graphics, which
		/// stays open.
		/// </summary>
		virtual public void  glRefresh(global::java.awt.Graphics g, global::java.awt.Rectangle r)
		{
			if (r == null)
			{
				glRefresh(g);
				return ;
			}
			if (component != null)
			{
				Viewport v = trans.GetViewport();
				int x = global::java.lang.Math.max(v.xo, r.x), y = global::java.lang.Math.max(v.yo, r.y);
				int fx = global::java.lang.Math.min(v.xo + v.width, r.x + r.width), fy = global::java.lang.Math.min(v.yo + v.height, r.y + r.height);
				g.drawImage(backbuffer[currentBuffer], x, y, fx, fy, x, y, fx, fy, component);
			}
		}
		virtual public void  gl2DText(string str)
		{
			state.Text2D(str, 0F, 0F, 0F);
		}
		virtual public void  gl2DText(string str, int i)
		{
			state.Text2D(str, 0F, 0F, 0F, i);
		}
		virtual public void  gl2DText(string str, double d1, double d2, double d3)
		{
			state.Text2D(str, d1, d2, d3);
		}
		virtual public void  gl2DText(string str, double d1, double d2, double d3, int i)
		{
			state.Text2D(str, d1, d2, d3, i);
		}
		/// <summary>
		/// true sends the text through the pickable path so it can take part in picking; false
		/// draws it as plain text.
		/// </summary>
		virtual public void  gl2DText(string str, bool b)
		{
			if (b)
				state.PickableText2D(str, 0F, 0F, 0F);
			else
				state.Text2D(str, 0F, 0F, 0F);
		}
		virtual public void  gl2DText(string str, double d1, double d2, double d3, bool b)
		{
			if (b)
				state.PickableText2D(str, d1, d2, d3);
			else
				state.Text2D(str, d1, d2, d3);
		}
		virtual public void  glFrontFace(int i)
		{
			state.FrontFace(i);
		}
		virtual public void  glSelect2DFont(global::java.awt.Font f)
		{
			state.Select2DFont(f);
		}
		virtual public void  glSelect2DFont(string str, int i)
		{
			state.Select2DFont(str, i);
		}
		virtual public void  gluPickMatrix(int i1, int i2, int i3, int i4)
		{
			state.PickMatrix(i1, i2, i3, i4);
		}
		/// <summary>
		/// Renders the display list into the current back buffer; the overload below lets the
		/// caller pick the target Graphics instead.
		/// </summary>
		virtual public void  glCallList(long l)
		{
			global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
			state.CallList(this, g, l);
			g.dispose();
		}
		virtual public void  glCallList(global::java.awt.Graphics g, long l)
		{
			state.CallList(this, g, l);
		}
		virtual public void  glOblique(double d1, double d2, double d3, double d4, double d5, double d6, double d7, double d8)
		{
			trans.Oblique(d1, d2, d3, d4, d5, d6, d7, d8);
		}
		virtual public double glGetTextWidth(string str)
		{
			global::java.awt.Graphics g = backbuffer[0].getGraphics();
			double v = RasterText.getWidth(state, g, str);
			g.dispose();
			return v;
		}
		virtual public global::java.awt.Graphics getGraphics()
		{
			return component.getGraphics();
		}
		virtual public double[] gluGetScreenY()
		{
			return trans.GetScreenY();
		}
		public virtual void  setPickAllHits(bool b)
		{
			state.pickAllHits = b;
		}
		/// <summary>
		/// The point gets w = 1. Only x, y and z are copied back, so both arrays need at least
		/// three entries. The input is read before any output is written, so both arguments may be
		/// the same array; gluUnProject works the same way.
		/// </summary>
		virtual public void  gluProject(double[] darr1, double[] darr2)
		{
			Point4 p = new Point4(darr1[0], darr1[1], darr1[2], 1F);
			trans.Project(p);
			darr2[0] = p.x;
			darr2[1] = p.y;
			darr2[2] = p.z;
		}
		virtual public int getHeight()
		{
			global::java.awt.Dimension d = component.getSize();
			return d.height;
		}
		virtual public void  glTextDirection(bool b)
		{
			state.TextDirection(b);
		}
		/// <summary>
		/// Keeps the intensity here as well, so getLightingIntensity returns it; the five-argument
		/// form stores d4 as the intensity.
		/// </summary>
		virtual public void  glHeadLight(double d)
		{
			lightingIntensity = d;
			state.HeadLight(d);
		}
		virtual public void  glHeadLight(double d1, double d2, double d3, double d4, double d5)
		{
			lightingIntensity = d4;
			state.HeadLight(d1, d2, d3, d4, d5);
		}
		virtual public int glAddDirectionalLight(double d1, double d2, double d3, double d4, double d5, double d6, double d7, double d8)
		{
			return state.DirectionalLight(trans, d1, d2, d3, d4, d5, d6, d7, d8);
		}
		virtual public void  glRemoveDirLight(int i)
		{
			state.RemoveDirLight(i);
		}
		virtual public void  glNormal(double d1, double d2, double d3)
		{
			state.Normal(d1, d2, d3);
		}
		virtual public void  gluUnProject(double[] darr1, double[] darr2)
		{
			Point4 p = new Point4(darr1[0], darr1[1], darr1[2], 1F);
			trans.UnProject(p);
			darr2[0] = p.x;
			darr2[1] = p.y;
			darr2[2] = p.z;
		}
		virtual public void  glSetLightDirection(int i, double d1, double d2, double d3)
		{
			state.SetLightDirection(i, trans, d1, d2, d3);
		}
		/// <summary>
		/// Maps two world-space corners to the screen and truncates them to ints. Corners at (10.7,
		/// 20.2) and (110.9, 70.5) give x = 10, y = 20, w = 100, h = 50. In scale-to-fit mode the
		/// stretched image repaints the whole viewport, whatever the rectangle.
		/// </summary>
		virtual public void  clearBuffer(double d1, double d2, double d3, double d4, double d5, double d6)
		{
			Point4 p1 = new Point4(d1, d2, d3, 1F);
			trans.World2Screen(p1);
			Point4 p2 = new Point4(d4, d5, d6, 1F);
			trans.World2Screen(p2);
			int x = (int) p1.x, y = (int) p1.y;
			int w = (int) (p2.x - p1.x), h = (int) (p2.y - p1.y);
			if (component != null)
			{
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				if (backgroundImage == null || imageWidth <= 0 || imageHeight <= 0)
				{
					g.setColor(backgroundColor);
					g.fillRect(x, y, w, h);
				}
				else if (scale2Fit)
				{
					Viewport v = trans.GetViewport();
					g.drawImage(backgroundImage, v.xo, v.yo, v.width, v.height, backgroundColor, component);
				}
				else
				{
					g.setColor(backgroundColor);
					g.fillRect(x, y, w, h);
					drawBackgroundImage(g, new global::java.awt.Rectangle(x, y, w, h));
				}
				g.dispose();
			}
		}
		/// <summary>
		/// A null rectangle clears everything through clearBGC. Otherwise this uses the image size
		/// stored at the last clearBGC or setBackgroundImage call, and does not read it again.
		/// </summary>
		virtual public void  clearBuffer(global::java.awt.Rectangle r)
		{
			if (component != null)
			{
				if (r == null)
				{
					clearBGC();
					return ;
				}
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				if (backgroundImage == null || imageWidth <= 0 || imageHeight <= 0)
				{
					g.setColor(backgroundColor);
					g.fillRect(r.x, r.y, r.width, r.height);
				}
				else if (scale2Fit)
				{
					Viewport v = trans.GetViewport();
					g.drawImage(backgroundImage, v.xo, v.yo, v.width, v.height, backgroundColor, component);
				}
				else
				{
					g.setColor(backgroundColor);
					g.fillRect(r.x, r.y, r.width, r.height);
					drawBackgroundImage(g, r);
				}
				g.dispose();
			}
		}
		virtual public void  glInitNames()
		{
			state.InitNames();
		}
		virtual public void  glTextAlign(int i1, int i2)
		{
			state.TextAlign(i1, i2);
		}
		virtual public void  glLoadIdentity()
		{
			trans.LoadIdentity(state.render_mode, state.displaylist);
		}
		virtual public double[] gluGetScreenX()
		{
			return trans.GetScreenX();
		}
		/// <summary>
		/// Makes buffer i current, creating it at the size allocated so far if it is missing. An
		/// index of NUMBER_OF_BUFFERS or more prints a warning and keeps the current buffer. Does
		/// nothing when there is no component.
		/// </summary>
		virtual public void  setBackbuffer(int i)
		{
			if (component != null)
			{
				if (i >= NUMBER_OF_BUFFERS)
				{
					global::java.lang.System.@out.println(new global::java.lang.StringBuffer().append("WARNING: Maximum number of allowed buffers is ").append(new global::java.lang.Integer(NUMBER_OF_BUFFERS)).append(".").toString());
					global::java.lang.System.@out.println("ChannelLite: setBackbuffer() call ignored.");
					return ;
				}
				if (backbuffer[i] == null)
				{
					backbuffer[i] = component.createImage(maxwidth, maxheight);
				}
				currentBuffer = i;
			}
		}
		/// <summary>
		/// Returns null until a buffer array exists.
		/// </summary>
		public virtual global::java.awt.Image getBackbuffer()
		{
			if (backbuffer == null)
			{
				return null;
			}
			return backbuffer[currentBuffer];
		}
		virtual public void  glPolygonMode(int i)
		{
			state.PolygonMode(i);
		}
		/// <summary>
		/// Here width and height are the full component size, and the viewport is the area inside
		/// the insets. For 400x300 with insets left 5, top 20, right 5 and bottom 5, the viewport
		/// is (5, 20, 390, 275).
		/// </summary>
		virtual public void  glViewport(int i1, int i2, global::java.awt.Insets i3)
		{
			if (component != null)
			{
				if (backbuffer == null || maxwidth < i1 || maxheight < i2)
				{
					backbuffer = new global::java.awt.Image[NUMBER_OF_BUFFERS];
					backbuffer[0] = component.createImage(i1, i2);
					currentBuffer = 0;
					maxwidth = i1;
					maxheight = i2;
				}
			}
			width = i1;
			height = i2;
			trans.Viewport(i3.left, i3.top, i1 - i3.left - i3.right, i2 - i3.top - i3.bottom);
		}
		virtual public bool glRenderMode(int i)
		{
			return state.RenderMode(i);
		}
		virtual public void  glCullFace(int i)
		{
			state.CullFace(i);
		}
		virtual public void  glRotate(double d1, double d2, double d3, double d4)
		{
			trans.Rotate(d1, d2, d3, d4, state.render_mode, state.displaylist);
		}
		virtual public void  glRotate(double d1, double d2, double d3, double d4, double d5, double d6, double d7)
		{
			trans.Rotate(d1, d2, d3, d4, d5, d6, d7, state.render_mode, state.displaylist);
		}
		virtual public void  glLoadMatrix(double[] darr)
		{
			trans.LoadMatrix(darr, state.render_mode, state.displaylist);
		}
		virtual public void  glGetMatrix(double[] darr)
		{
			trans.GetMatrix(darr);
		}
		virtual public void  glPopMatrix()
		{
			trans.PopMatrix(state.render_mode, state.displaylist);
		}
		virtual public void  gluPerspective(double d1, double d2, double d3, double d4)
		{
			trans.Perspective(d1, d2, d3, d4);
		}
		virtual public void  glPushMatrix()
		{
			trans.PushMatrix(state.render_mode, state.displaylist);
		}
		virtual public void  glDeleteList(long l)
		{
			state.DeleteList(l);
		}
		virtual public void  gluFrustum(double d1, double d2, double d3, double d4, double d5, double d6)
		{
			trans.Frustum(d1, d2, d3, d4, d5, d6);
		}
		virtual public int getWidth()
		{
			global::java.awt.Dimension d = component.getSize();
			return d.width;
		}
		virtual public void  glScale(double d1, double d2, double d3)
		{
			trans.Scale(d1, d2, d3, state.render_mode, state.displaylist);
		}
		virtual public void  glEnable(int i)
		{
			state.Enable(i);
		}
		virtual public double[] gluGetScreenZ()
		{
			return trans.GetScreenZ();
		}
		virtual public void  glBound()
		{
			state.Bound();
		}
		virtual public int getPolygonMode()
		{
			return state.getPolygonMode();
		}
		virtual public void  glOrtho(double d1, double d2, double d3, double d4, double d5, double d6)
		{
			trans.Ortho(d1, d2, d3, d4, d5, d6);
		}
		virtual public void  setLightingIntensity(double d)
		{
			lightingIntensity = d;
		}
		virtual public double getLightingIntensity()
		{
			return lightingIntensity;
		}
		/// <summary>
		/// Synchronized locks on this instance, so two glFinish calls cannot interleave their
		/// clear, render and copy steps.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		virtual public void  glFinish()
		{
			// The order matters: clear the background first, then let the state render into the
			// same buffer, then copy the viewport area to the screen.
			if (component != null)
			{
				clearBGC();
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				state.Finish(g);
				global::java.awt.Graphics g2 = component.getGraphics();
				Viewport v = trans.GetViewport();
				int vxo = v.xo, vyo = v.yo, vfx = vxo + v.width, vfy = vyo + v.height;
				g2.drawImage(backbuffer[currentBuffer], vxo, vyo, vfx, vfy, vxo, vyo, vfx, vfy, component);
				g2.dispose();
				g.dispose();
			}
		}
		virtual public void  glRemoveDirLights()
		{
			state.RemoveDirLights();
		}
		/// <summary>
		/// Reads the capability flag straight from the state's array, so i must be a valid index
		/// into it.
		/// </summary>
		virtual public bool glIsEnabled(int i)
		{
			return state.capabilities[i];
		}
		/// <summary>
		/// Returns a new Graphics for the current buffer; the caller must dispose it.
		/// </summary>
		virtual public global::java.awt.Graphics getBackbufferGC()
		{
			return backbuffer[currentBuffer].getGraphics();
		}
		virtual public void  glPopName()
		{
			state.PopName();
		}
		virtual public void  glSetLightColor(int i, double d1, double d2, double d3)
		{
			state.SetLightColor(i, d1, d2, d3);
		}
		/// <summary>
		/// Checks state for null because the no-argument constructor leaves it unset;
		/// useGlobalLightingMode does the same.
		/// </summary>
		virtual public void  useGlobalRenderMode(bool b)
		{
			if (state != null)
			{
				state.setUseGlobalRenderMode(b);
			}
		}
		virtual public void  useGlobalLightingMode(bool b)
		{
			if (state != null)
			{
				state.setUseGlobalLightingMode(b);
			}
		}
		virtual public void  glDisable(int i)
		{
			state.Disable(i);
		}
		virtual public void  glSelectBuffer(global::java.util.Stack s)
		{
			state.SelectBuffer(s);
		}
		/// <summary>
		/// Copies r from buffer i at the same position without clipping to the viewport. A null r
		/// copies the whole viewport.
		/// </summary>
		virtual public void  copyBuffer(global::java.awt.Rectangle r, int i)
		{
			if (r == null)
			{
				copyBuffer(i);
				return ;
			}
			if (component != null)
			{
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				int x = r.x, y = r.y;
				int fx = r.x + r.width, fy = r.y + r.height;
				g.drawImage(backbuffer[i], x, y, fx, fy, x, y, fx, fy, backgroundColor, component);
				g.dispose();
			}
		}
		/// <summary>
		/// Unlike the other copies, drawImage with a width and height scales all of buffer i into
		/// the mapped rectangle. Truncation and sizing follow the world-coordinate clearBuffer.
		/// </summary>
		virtual public void  copyBuffer(double d1, double d2, double d3, double d4, double d5, double d6, int i)
		{
			if (component != null)
			{
				Point4 p1 = new Point4(d1, d2, d3, 1F);
				trans.World2Screen(p1);
				Point4 p2 = new Point4(d4, d5, d6, 1F);
				trans.World2Screen(p2);
				int x = (int) p1.x, y = (int) p1.y;
				int w = (int) (p2.x - p1.x), h = (int) (p2.y - p1.y);
				global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
				g.drawImage(backbuffer[i], x, y, w, h, component);
				g.dispose();
			}
		}
		virtual public void  glAmbientIntensity(double d)
		{
			state.AmbientIntensity(d);
		}
		virtual public void  glSetLightIntensity(int i, double d1, double d2)
		{
			state.SetLightIntensity(i, d1, d2);
		}
		/// <summary>
		/// Renders the primitive collected since glBegin into the current back buffer.
		/// </summary>
		virtual public void  glEnd()
		{
			global::java.awt.Graphics g = backbuffer[currentBuffer].getGraphics();
			state.End(g);
			g.dispose();
		}
		/// <summary>
		/// Starts at 320x240 with a gray background. No buffer exists until addNotify or glViewport
		/// allocates one. TransInfo and StateLite are both given this channel.
		/// </summary>
		public ChannelLite(global::java.awt.Component c)
		{
			backgroundColor = global::java.awt.Color.gray;
			backgroundImage = null;
			lightingIntensity = 0.3;
			maxwidth = 320;
			maxheight = 240;
			yTextBorder = false;
			width = 320;
			height = 240;
			imageWidth = 0;
			imageHeight = 0;
			imagePosX = 0;
			imagePosY = 0;
			scale2Fit = true;
			component = c;
			trans = new TransInfo(this);
			state = new StateLite(this);
			backbuffer = null;
		}
		/// <summary>
		/// Without a component no buffers are ever allocated, since every allocation checks for
		/// one, and state stays null.
		/// </summary>
		public ChannelLite()
		{
			backgroundColor = global::java.awt.Color.gray;
			backgroundImage = null;
			lightingIntensity = 0.3;
			maxwidth = 320;
			maxheight = 240;
			yTextBorder = false;
			width = 320;
			height = 240;
			imageWidth = 0;
			imageHeight = 0;
			imagePosX = 0;
			imagePosY = 0;
			scale2Fit = true;
			component = null;
			trans = new TransInfo(this);
			state = null;
			backbuffer = null;
		}
		protected internal global::java.awt.Component component;
		private const int NUMBER_OF_BUFFERS = 4;
		/// <summary>
		/// Slots are filled lazily; null entries are buffers that have not been created yet.
		/// </summary>
		private global::java.awt.Image[] backbuffer;
		private int currentBuffer;
		private global::java.awt.Color backgroundColor;
		private global::java.awt.Image backgroundImage;
		private double lightingIntensity;
		/// <summary>
		/// maxwidth and maxheight hold the size of the allocated buffers, and only glViewport
		/// raises them.
		/// </summary>
		private int maxwidth;
		private int maxheight;
		public bool yTextBorder;
		/// <summary>
		/// The area clearBGC fills: the viewport's far corner, or the full component size when the
		/// viewport is set through insets.
		/// </summary>
		public int width;
		public int height;
		internal StateLite state;
		internal TransInfo trans;
		/// <summary>
		/// Cached pixel size of the background image, or -1 when there is none.
		/// </summary>
		private int imageWidth;
		private int imageHeight;
		private int imagePosX;
		private int imagePosY;
		public bool scale2Fit;
	}
}
