/*
 * Keeps directional lights in three parallel vectors that share one slot index: the direction
 * transformed by w2m, its view-space copy, and the color and intensity record. Removed slots are
 * zeroed and pushed on a stack for addSource to reuse, so indices already handed out stay valid.
 * computeScreen must run after the view changes and before computeColor. computeColor shades a
 * color from the view-space directions, a normal, and the headlight when hflag is set.
 */
using System;
using System.Collections.Generic;

namespace com.garretra.graphics.util.jxd
{
    using global::java.awt;
    using global::java.lang;
    using global::IKVM.Attributes;

    
	sealed class Light : java.lang.Object
	{
	    internal Light()
		{
			direction = new java.util.Vector();
			screen = new java.util.Vector();
			data = new java.util.Vector();
			emptySlots = new java.util.Stack();
			headlight = null;
			hflag = false;
		}
		
		/// <summary>
		/// Clears every source and free slot, but leaves headlight and hflag as they are.
		/// </summary>
		internal void  removeAll()
		{
			direction.removeAllElements();
			screen.removeAllElements();
			data.removeAllElements();
			emptySlots.removeAllElements();
		}
		
		/// <summary>
		/// The slot stays in all vectors with intensity and ambient zeroed, so it adds nothing in
		/// computeColor until addSource reuses it.
		/// </summary>
		internal void  removeSource(int i)
		{
			lightdata tldt = (lightdata) data.elementAt(i);
			tldt.intensity = 0.0f;
			tldt.ambient = 0.0f;
			emptySlots.push(new java.lang.Integer(i));
		}
		
		internal void  setColor(int i, double r, double g, double b)
		{
			lightdata tldt = (lightdata) data.elementAt(i);
			tldt.red = r;
			tldt.green = g;
			tldt.blue = b;
		}
		
		/// <summary>
		/// The direction is stored negated with t = 0, so w2m applies no translation to it. A new
		/// slot returns indexOf of the new record, which is its last position. A reused slot keeps
		/// its old view-space entry until computeScreen refreshes it.
		/// </summary>
		internal int addSource(TransInfo tr, double x, double y, double z, double r, double g, double b, double i, double a)
		{
			Point4 tp4 = new Point4(- x, - y, - z, 0.0f);
			tp4.postMultiply(tr.w2m);
			if (emptySlots.isEmpty())
			{
				lightdata tldt = new lightdata(r, g, b, i, a);
				direction.addElement(tp4);
				screen.addElement(new Point4(0.0f, 0.0f, 0.0f, 0.0f));
				data.addElement(tldt);
				return data.indexOf(tldt);
			}
			else
			{
				int i_dataslot = ((java.lang.Integer) emptySlots.pop()).intValue();
				lightdata tldt = (lightdata) data.elementAt(i_dataslot);
				tldt.red = r;
				tldt.green = g;
				tldt.blue = b;
				tldt.intensity = i;
				tldt.ambient = a;
				direction.setElementAt(tp4, i_dataslot);
				return i_dataslot;
			}
		}
		
		internal void  setIntensity(int i, double intensity, double a)
		{
			lightdata tldt = (lightdata) data.elementAt(i);
			tldt.intensity = intensity;
			tldt.ambient = a;
		}
		
		/// <summary>
		/// Overwrites each view-space entry with the stored direction rotated by tr.view and
		/// normalized.
		/// </summary>
		internal void  computeScreen(TransInfo tr)
		{
			int l = direction.size();
			for (int i = 0; i < l; i++)
			{
				Point4 tp = (Point4) direction.elementAt(i);
				Point4 sp = (Point4) screen.elementAt(i);
				sp.copy(tp);
				sp.postMultiply(tr.view);
				sp.normalize();
			}
		}
		
	    internal java.util.Vector direction;
		internal java.util.Vector screen;
		internal java.util.Vector data;
		internal java.util.Stack emptySlots;

        internal lightdata headlight;
        internal bool hflag;

		/// <summary>
		/// Like addSource, it negates the direction and transforms it by w2m; the view-space copy
		/// stays stale until computeScreen.
		/// </summary>
		internal void  setDirection(int i, TransInfo tr, double x, double y, double z)
		{
			Point4 tp4 = new Point4(- x, - y, - z, 0.0f);
			tp4.postMultiply(tr.w2m);
			direction.setElementAt(tp4, i);
		}
		
		/// <summary>
		/// White headlight with intensity a and no ambient; it has effect only while hflag is true.
		/// </summary>
		internal void  headLight(double a)
		{
			headlight = new lightdata(1.0f, 1.0f, 1.0f, a, 0.0f);
		}
		
        internal void  headLight(double r, double g, double b, double i, double a)
		{
			headlight = new lightdata(r, g, b, i, a);
		}
		
		/// <summary>
		/// For each channel the result is min(1, (0.25 + ambient + diffuse) × base + emissive).
		/// Ambient sums ambient × amb × color², and diffuse sums intensity × cosine × color for
		/// lights whose direction has a positive dot product with normal. Example: one white light
		/// with intensity 1 and ambient 0, dot 1, base red 128/255 ≈ 0.5 and no emission gives red
		/// ≈ 1.25 × 0.5 = 0.63.
		/// </summary>
		internal Color computeColor(Point4 normal, Color wcolor, Color emcolor, double amb)
		{
			int len = direction.size();
			double R = wcolor.getRed() / 255.0;
			double G = wcolor.getGreen() / 255.0;
			double B = wcolor.getBlue() / 255.0;
			double erS = emcolor.getRed() / 255.0;
			double egS = emcolor.getGreen() / 255.0;
			double ebS = emcolor.getBlue() / 255.0;
			
			double ambientLightRed = 0.0f, ambientLightBlue = 0.0f, ambientLightGreen = 0.0f;
			double diffuseLightRed = 0.0f, diffuseLightGreen = 0.0f, diffuseLightBlue = 0.0f;
			
			for (int i = 0; i < len; i++)
			{
				lightdata tldt = (lightdata) data.elementAt(i);
				double ambiLight = tldt.ambient * amb;
				ambientLightRed += ambiLight * tldt.red * tldt.red;
				ambientLightGreen += ambiLight * tldt.green * tldt.green;
				ambientLightBlue += ambiLight * tldt.blue * tldt.blue;
				
				Point4 screenDir = (Point4) screen.elementAt(i);
				double diff = screenDir.dot(normal);
				
				if (diff > 0.0f)
				{
					double diffLight = tldt.intensity * diff;
					diffuseLightRed += diffLight * tldt.red;
					diffuseLightGreen += diffLight * tldt.green;
					diffuseLightBlue += diffLight * tldt.blue;
				}
			}
			
			if (hflag)
			{
				double ambiLight1;
				ambiLight1 = headlight.ambient * amb;
				ambientLightRed += ambiLight1 * headlight.red * headlight.red;
				ambientLightGreen += ambiLight1 * headlight.green * headlight.green;
				ambientLightBlue += ambiLight1 * headlight.blue * headlight.blue;
				
				// The headlight uses normal.z as its cosine, so it shines along view z.
				if (normal.z > 0.0f)
				{
					double diffLight1;
					diffLight1 = headlight.intensity * normal.z;
					diffuseLightRed += diffLight1 * headlight.red;
					diffuseLightGreen += diffLight1 * headlight.green;
					diffuseLightBlue += diffLight1 * headlight.blue;
				}
			}
			
			float tr_ = (float) java.lang.Math.min(1.0, (0.25 + ambientLightRed + diffuseLightRed) * R + erS);
			float tg_ = (float) java.lang.Math.min(1.0, (0.25 + ambientLightGreen + diffuseLightGreen) * G + egS);
			float tb_ = (float) java.lang.Math.min(1.0, (0.25 + ambientLightBlue + diffuseLightBlue) * B + ebS);

			return new Color(tr_, tg_, tb_);
		}
	}
}
