/*
 * Holds the drawing state of one channel and carries out immediate-mode style calls against it:
 * colors, font and text layout, the current normal, lighting, capability flags, a name stack for
 * picking, and display lists stored by id. Geometry flows from Begin through Vertex to End into a
 * primitive buffer that works with the channel. While render_mode is 10 or above, drawing is
 * recorded into displaylist, and CallList either nests a list by reference or computes its screen
 * data and hands it to Finish. Finish then draws every element in order or, in render_mode 1,
 * picks against pickmatrix and fills selectbuffer from the hit's names. The name stack is
 * copy-on-write, guarded by namelist_used.
 */
using IKVM.Runtime;

namespace com.garretra.graphics.util.jxd
{
	using java.awt;
	using Color = java.awt.Color;
	using Font = java.awt.Font;
	using Graphics = java.awt.Graphics;
	using Rectangle = java.awt.Rectangle;
	using System.Runtime.CompilerServices;
	using java.util;

	public class StateLite : java.lang.Object
	{
		/// <summary>
		/// Flags switched by Enable and Disable, indexed 0 to 10; index 2 makes Normal normalize
		/// its input, and index 4 is copied into the light's hflag before CallList draws a list.
		/// </summary>
		protected internal bool[] capabilities;

		protected internal bool useGlobalRenderMode;
		protected internal bool useGlobalLightingMode;
		/// <summary>
		/// Channel whose transformation projects points for TextHeight, and which is passed to the
		/// primitive buffer for each vertex, for Bound and for End.
		/// </summary>
		internal ChannelLite ch;
		internal Color color;
		internal Color emissivecolor;
		internal Color edgecolor;
		internal int cullface;
		internal int winding;
		internal int fillmode;

		/// <summary>
		/// Current normal; the constructor sets it to (0, 0, 1) with w 0.
		/// </summary>
		internal Point4 normal;

		/// <summary>
		/// Primitive buffer created by Begin and finished and cleared by End; null outside a
		/// Begin/End pair.
		/// </summary>
		internal VertexSet pbuffer;
		/// <summary>
		/// Vector that Finish walks: while recording it is the open list's contents, and CallList
		/// points it at the list being drawn.
		/// </summary>
		internal Vector displaylist;
		/// <summary>
		/// Every display list created so far, found by a linear search on id; DeleteList empties
		/// entries but never removes them.
		/// </summary>
		internal Vector list;
		internal bool primitive_mode = false;
		/// <summary>
		/// 0 by default and after EndList, 1 while selecting (Finish picks instead of drawing), 10
		/// or 11 while a display list is being recorded.
		/// </summary>
		internal int render_mode;
		internal Light light;
		internal double ambient;
		protected internal bool pickAllHits;
		internal Stack selectbuffer;
		internal Rectangle pickmatrix;
		internal Stack namelist;
		/// <summary>
		/// Set when Begin(2) or PickableText2D marks the current name stack as shared; PushName,
		/// LoadName and PopName then clone the stack before changing it, and InitNames replaces it,
		/// so the shared stack keeps its contents.
		/// </summary>
		internal bool namelist_used;
		/// <summary>
		/// Result of the last pick in Finish; RenderMode clears it on entering mode 1 and returns
		/// it on leaving.
		/// </summary>
		internal bool hit;
		internal Pickable phit;
		internal Font font;
		internal int halign;
		internal int valign;
		internal bool horizontal_text;
		internal RasterText text;

		/// <summary>
		/// Creates the stack on first use, otherwise copies it first when it is shared, then pushes
		/// a as the new innermost name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void PushName(object a)
		{
			if (namelist == null)
			{
				namelist = new Stack();
			}
			else if (namelist_used)
			{
				namelist = (Stack) namelist.clone();
			}
			namelist.push(a);
			namelist_used = false;
		}

		/// <summary>
		/// Replaces the innermost name with a. On an empty stack pop throws, the message is
		/// printed, and a is still pushed, so the call then acts as PushName.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void LoadName(object a)
		{
			if (namelist_used)
			{
				namelist = (Stack) namelist.clone();
			}
            try
            {
                namelist.pop();
            }
            catch (EmptyStackException)
            {
                java.lang.System.@out.println("Namelist empty. glPushName used instead of glLoadName.");
            }
            namelist.push(a);
			namelist_used = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void NewList(long a, bool b)
		{
			// With b true the list gets mode 10, otherwise mode 11. Any mode of 10 or above counts
			// as "recording a display list" elsewhere in this class.
			// When a list is already open, the mode is left unchanged, but the code below still
			// switches recording to the list with this id.
			if (render_mode >= 10)
			{
				java.lang.System.@out.println("Nested Display lists not allowed. glNewList() ignored.");
			}
			else
			{
			  render_mode = b ? 10 : 11;
			}
			// Linear search by id; when the loop ends without a match, i equals n.
			int n = list.size();
			DisplayList l = null;
			int i = 0;
			for (; i<n;i++)
			{
				l = (DisplayList) list.elementAt(i);
				if (a == l.id)
				{
					break;
				}
			}
			// A new id gets a fresh list appended to list; a known id reuses that list's vector
			// and clears it, so calling NewList(5) twice leaves one list 5 holding only the second
			// recording.
			if ((i == n) || (l == null))
			{
				l = new DisplayList(a);
				displaylist = l.list;
				list.addElement(l);
			}
			else
			{
				displaylist = l.list;
				displaylist.removeAllElements();
			}
		}

		/// <summary>
		/// Closes any open list: render_mode returns to 0 whether it was 10 or 11, and displaylist
		/// is dropped so later calls stop appending to the closed list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void EndList()
		{
			if (render_mode >= 10)
			{
				render_mode = 0;
				displaylist = null;
			}
			else
			{
				java.lang.System.@out.println("No Display list is open. glEndList() ignored.");
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Begin(int a)
		{
			// Only mode 11, a list recorded with b false, builds buffers with fullPolygon false.
			bool fullPolygon = render_mode != 11;
			// 0 starts points, 1 lines, 2 a Solid; any other value keeps the previous pbuffer but
			// still opens primitive mode.
			switch (a)
			{
			case 0 :
				pbuffer = new J3Point(fullPolygon);
				break;
			case 1 :
				pbuffer = new J3Line(fullPolygon);
				break;
			case 2 :
				pbuffer = new Solid(fullPolygon);
				// Marks the current names as shared, so the next name-stack change works on a
				// copy.
				namelist_used = true;
				break;
			}
			primitive_mode = true;
		}

		/// <summary>
		/// new Color(int) ignores the alpha bits of getRGB, so each stored color is fully opaque
		/// whatever the argument's alpha; Color and EdgeColor copy the same way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void EmissiveColor(Color a)
		{
			emissivecolor = new Color(a.getRGB());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Color(Color a)
		{
			color = new Color(a.getRGB());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void EdgeColor(Color a)
		{
			edgecolor = new Color(a.getRGB());
		}

		/// <summary>
		/// Needs an open primitive from Begin, since pbuffer is null otherwise.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Vertex(double a, double b, double c)
		{
			pbuffer.vertex(ch, a, b, c);
		}

		/// <summary>
		/// Sets the font size to the on-screen length of a world-space height a: the points (0, a,
		/// 0) and the origin are projected, subtracted, and the 2D length of the difference is
		/// truncated by d2i. If they land 15.7 pixels apart the font becomes size 15; name and
		/// style stay. RasterText.p1 and p2 are shared static points overwritten here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void TextHeight(double a)
		{
			Point4 point = RasterText.p1;
			point.set(0.0f, a, 0.0f, 1.0f);
			Point4 point2 = RasterText.p2;
			point2.set(0.0f, 0.0f, 0.0f, 1.0f);
			ch.trans.World2Screen(point);
			ch.trans.World2Screen(point2);
			point2.sub(point);
            int size = ByteCodeHelper.d2i(java.lang.Math.sqrt(point2.x * point2.x + point2.y * point2.y));
			font = new Font(this.font.getName(), this.font.getStyle(), size);
		}

		/// <summary>
		/// Sets the size directly, keeping the current name and style.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void TextHeight(int a)
		{
			font = new Font(this.font.getName(), this.font.getStyle(), a);
		}

		/// <summary>
		/// Only the most recently created text object is kept in text, and its constructor receives
		/// this state.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Text2D(string a, double b, double c, double d)
		{
			text = new RasterText(this, a, b, c, d);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Text2D(string a, double b, double c, double d, int e)
		{
			text = new RotatableRasterText(this, a, b, c, d, e);
		}

		/// <summary>
		/// Pickable text marks the name stack as shared, as Begin(2) does.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void PickableText2D(string a, double b, double c, double d)
		{
			text = new PickableRasterText(this, a, b, c, d);
			namelist_used = true;
		}

		internal virtual void FrontFace(int a)
		{
			winding = a;
		}

		internal virtual void Select2DFont(Font a)
		{
			font = a;
		}

		/// <summary>
		/// b is the font style; the current size is kept.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Select2DFont(string a, int b)
		{
			font = new Font(a, b, this.font.getSize());
		}

		/// <summary>
		/// Region passed to each Pickable's pick in Finish.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void PickMatrix(int a, int b, int c, int d)
		{
			pickmatrix = new Rectangle(a, b, c, d);
		}

		/// <summary>
		/// Looks up list c by id. While recording, the list object itself is appended to the open
		/// list, so later changes to list c show when the outer list is replayed. Otherwise an
		/// existing list is prepared for the screen and handed to Finish.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallList(ChannelLite a, Graphics b, long c)
		{
			int n = list.size();
			// With no lists at all, the call is neither recorded nor drawn, even while recording.
			if (n == 0)
			{
				return;
			}
			DisplayList l = null;
			int i = 0;
			for (; i<n;i++)
			{
				l = (DisplayList) list.elementAt(i);
				if (c == l.id)
				{
					break;
				}
			}
			if (render_mode >= 10)
			{
				// An unknown id while recording gets an empty placeholder (DisplayListSort when
				// this is a State) that a later NewList with the same id fills.
				if (i == n)
				{
					if (this is State)
					{
						l = new DisplayListSort(c);
					}
					else
					{
						l = new DisplayList(c);
					}
					list.addElement(l);
				}
				displaylist.addElement(l);
			}
			else if ((i != n) && (l != null))
			{
				// The light takes capability 4 and the channel's transformation before the list's
				// own screen data is computed; displaylist stays pointing at list c after Finish.
				light.hflag = capabilities[4];
				light.computeScreen(a.trans);
				l.computeScreen(a);
				displaylist = l.list;
				Finish(b);
			}
		}

		internal virtual void TextDirection(bool a)
		{
			horizontal_text = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void HeadLight(double a)
		{
			light.headLight(a);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void HeadLight(double a, double b, double c, double d, double e)
		{
			light.headLight(a, b, c, d, e);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual int DirectionalLight(TransInfo a, double b, double c, double d, double e, double f, double g, double h, double i)
		{
			return light.addSource(a, b, c, d, e, f, g, h, i);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RemoveDirLight(int a)
		{
			light.removeSource(a);
		}

		/// <summary>
		/// Stores the normal, normalized only while capability 2 is enabled; w stays 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Normal(double a, double b, double c)
		{
			normal.x = a;
			normal.y = b;
			normal.z = c;
			if (capabilities[2])
			{
				normal.normalize();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetLightDirection(int a, TransInfo b, double c, double d, double e)
		{
			light.setDirection(a, b, c, d, e);
		}

		/// <summary>
		/// Empties the name stack; a shared stack is replaced by a new one rather than cleared, so
		/// whatever holds it keeps its names.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void InitNames()
		{
			if (namelist_used)
			{
				namelist = new Stack();
			}
			else
			{
				namelist.removeAllElements();
			}
			namelist_used = false;
		}

		internal virtual void TextAlign(int a, int b)
		{
			halign = a;
			valign = b;
		}

		internal virtual void PolygonMode(int a)
		{
			fillmode = a;
		}

		/// <summary>
		/// Entering 1 clears hit and phit and returns true; asking for 1 while already in 1 returns
		/// false and changes nothing; leaving 1 drops selectbuffer and returns hit. E.g.
		/// RenderMode(1) gives true, Finish picks something, then RenderMode(0) gives true.
		/// </summary>
		internal virtual bool RenderMode(int a)
		{
			if(render_mode == 1)
			{
				if (a == 1)
				{
					return false;
				}
				selectbuffer = null;
				render_mode = a;
				return hit;
			}
			else if (a == 1)
			{
				hit = false;
				phit = null;
			}
			render_mode = a;
			return true;
		}

		internal virtual void CullFace(int a)
		{
			cullface = a;
		}

		/// <summary>
		/// Empties the list's contents but keeps the entry, so references to it recorded in other
		/// lists remain and draw nothing.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void DeleteList(long a)
		{
			int n = list.size();
			if (n == 0)
			{
				return;
			}
			DisplayList l = null;
			int i = 0;
			for (; i < n; i++)
			{
				l = (DisplayList) list.elementAt(i);
				if (a == l.id)
				{
					break;
				}
			}
			if ((i < n) && (l != null))
			{
				l.list.removeAllElements();
			}
		}

		/// <summary>
		/// a must be 0 to 10, the length of capabilities.
		/// </summary>
		internal virtual void Enable(int a)
		{
			capabilities[a] = true;
		}

		/// <summary>
		/// Works only while a Solid is open, between Begin(2) and End; otherwise only a message is
		/// printed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Bound()
		{
			if (pbuffer is Solid)
			{
				Solid solid = (Solid) pbuffer;
				solid.bound(ch);
				return;
			}
			java.lang.System.@out.println("glBound(): Not in Polygon mode. Call ignored.");
		}

		/// <summary>
		/// Defaults: white color, black emissive and edge colors, a 12-point plain font,
		/// capabilities 1 and 3 on, ambient 0.2 and a 0.3 head light.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal StateLite(ChannelLite a)
		{
			normal = new Point4((double) 0, (double)0, (double)1, (double) 0);
			list = new Vector();
			ch = a;
			this.capabilities = new bool[11];
			capabilities[0] = false;
			capabilities[2] = false;
			capabilities[1] = true;
			capabilities[3] = true;
			capabilities[4] = false;
			cullface = 2;
			winding = 0;
			fillmode = 3;
			color = new Color(1.0f, 1.0f, 1.0f);
			emissivecolor = new Color(0f, 0f, 0f);
			edgecolor = new Color(0f, 0f, 0f);
			render_mode = 0;
			font = new Font("TimesRoman", Font.PLAIN, 12);
			halign = 0;
			valign = 2;
			horizontal_text = true;
			pickAllHits = false;
			namelist = new Stack();
			namelist_used = false;
			light = new Light();
			ambient = 0.2;
			light.headLight(0.3);
			useGlobalRenderMode = false;
			useGlobalLightingMode = false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetLightColor(int a, double b, double c, double d)
		{
			light.setColor(a, b, c, d);
		}

		internal virtual void setUseGlobalRenderMode(bool a)
		{
			useGlobalRenderMode = a;
		}

		internal virtual void setUseGlobalLightingMode(bool a)
		{
			useGlobalLightingMode = a;
		}

		internal virtual void Disable(int a)
		{
			capabilities[a] = false;
		}

		internal virtual void SelectBuffer(Stack a)
		{
			selectbuffer = a;
		}

		internal virtual void AmbientIntensity(double a)
		{
			ambient = a;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetLightIntensity(int a, double b, double c)
		{
			light.setIntensity(a, b, c);
		}

		/// <summary>
		/// Does nothing without an open primitive; otherwise the buffer finishes itself with the
		/// channel and is released, so a second End is a no-op.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void End(Graphics a)
		{
			if (primitive_mode == false)
			{
				return;
			}
			primitive_mode = false;
			pbuffer.end(ch);
			pbuffer = null;
		}

		internal virtual int getPolygonMode()
		{
			return fillmode;
		}

		/// <summary>
		/// Outside mode 1 each element is drawn in order, and every element must be Drawable. In
		/// mode 1 elements are tested from last to first, skipping those that are not Pickable or
		/// are clipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void Finish(Graphics a)
		{
			int n = displaylist.size();
			if (render_mode == 1)
			{
				phit = null;
				// First-hit picking: the search stops at the last-added element whose pick
				// succeeds, and selectbuffer is replaced with its names.
				if (pickAllHits == false)
				{
					int i;
					for (i = n - 1; i >= 0; i--)
					{
						object ob = displaylist.elementAt(i);
						if (ob is Pickable)
						{
							Pickable p = (Pickable) ob;
							if (p.isClipped() == false)
							{
								if (p.pick(a, pickmatrix))
								{
									phit = p;
									break;
								}
							}
						}
					}
					if (phit != null)
					{
						selectbuffer.removeAllElements();
						Stack namelist = phit.getNameList();
						int nl = namelist.size();
						// Names are copied in reverse: a stack [A, B, C] with A pushed first is
						// pushed as C, B, A, so A ends on top of selectbuffer.
						for (int j = 1; j <= nl; j++)
						{
							selectbuffer.push(namelist.elementAt(nl - j));
						}
						hit = true;
					}
					else
					{
						hit = false;
					}
					return;
				}
				// All-hits picking: selectbuffer is cleared once, then each hit's names are
				// appended in the same reversed order, later-added elements first.
				selectbuffer.removeAllElements();
				hit = false;
				{
					for (int i = n - 1; i >= 0; i--)
					{
						object ob = displaylist.elementAt(i);
						if (ob is Pickable)
						{
							Pickable p = (Pickable) ob;
							if (p.isClipped() == false)
							{
								if (p.pick(a, pickmatrix) && (p != null))
								{
									hit = true;
									Stack namelist = p.getNameList();
									int nl = namelist.size();
									for (int j = 1; j <= nl; j++)
									{
										selectbuffer.push(namelist.elementAt(nl - j));
									}
								}
							}
						}
					}
					return;
				}
			}
			{
				for (int i = 0; i<n;i++)
				{
					Drawable d = (Drawable) displaylist.elementAt(i);
					d.render(this, a);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RemoveDirLights()
		{
			light.removeAll();
		}

		/// <summary>
		/// Removes the innermost name, copying first if shared; on an empty stack the message is
		/// printed and the stack stays empty.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void PopName()
		{
			if (namelist_used)
			{
				namelist = (Stack) namelist.clone();
			}
            try
            {
                namelist.pop();
            }
            catch (EmptyStackException)
            {
                java.lang.System.@out.println("Namelist empty. glPushName used instead of glLoadName.");
            }
            namelist_used = false;
		}
	}
}
