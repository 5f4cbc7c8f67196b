/*
 * Defines two small AWT types. DrillLevel holds a subset string plus a cookie that starts out
 * null. ErrorDialog is a non-modal dialog that shows one message in a centred label and disposes
 * itself when its window is closed. ErrorDialog registers itself as its own window listener, and
 * only windowClosing does anything.
 */
using System;
using System.Runtime.Serialization;
namespace tordevo
{
	using IKVM.Attributes;
	
	using System.Runtime.CompilerServices;
	
	
	#pragma warning disable 109, 628, 1591
	
	[SourceFile("GraphApplet.java"), Modifiers(Modifiers.Super)]
	sealed internal class DrillLevel : java.lang.Object
	{
		
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public DrillLevel(string a) : base()
		{
			// Only the subset string comes from the caller; cookie stays null until something
			// assigns it.
			subsetStrg = a;
			cookie = null;
		}
		public string cookie;
		public string subsetStrg;
	}
	
	[Implements(new string[]{"java.awt.event.WindowListener"}), System.SerializableAttribute()]
	public class ErrorDialog : java.awt.Dialog, java.awt.@event.WindowListener, java.util.EventListener
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void adb()
		{
		}
		
		
		protected internal java.awt.Label label;
		// Passing false makes the dialog non-modal, so it does not block input to the owner frame
		// f. The window size is set to 400 by 100 pixels.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorDialog(string str, java.awt.Frame f) : base(f, "Error", false)
		{
			label = null;
			((java.awt.Component)this).setSize(400, 100);
			((java.awt.Window)this).addWindowListener((java.awt.@event.WindowListener)this);
			label = new java.awt.Label(str, java.awt.Label.CENTER);
			if (label != null)
			{
				((java.awt.Container)this).add("Center", (java.awt.Component)label);
				// The message uses a 10-point plain Dialog font and sits in the BorderLayout
				// Center region.
				java.awt.Font font = new java.awt.Font("Dialog", java.awt.Font.PLAIN, 10);
				((java.awt.Component)label).setFont(font);
				((java.awt.Component)label).setSize(380, 20);
			}
		}

		// This form creates a new Frame titled Error as the owner. A new Frame is not shown until
		// it is made visible.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ErrorDialog(string str) : this(str, new java.awt.Frame("Error"))
		{
		}
		
		// AWT dialogs do not close on their own, so without this handler the close button would do
		// nothing. dispose releases the native window.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void windowClosing(java.awt.@event.WindowEvent we)
		{
			((java.awt.Window)this).dispose();
		}
		
		public virtual void windowOpened(java.awt.@event.WindowEvent we)
		{
		}
		
		public virtual void windowClosed(java.awt.@event.WindowEvent we)
		{
		}
		
		public virtual void windowDeiconified(java.awt.@event.WindowEvent we)
		{
		}
		
		public virtual void windowDeactivated(java.awt.@event.WindowEvent we)
		{
		}
		
		public virtual void windowActivated(java.awt.@event.WindowEvent we)
		{
		}
		
		public virtual void windowIconified(java.awt.@event.WindowEvent we)
		{
		}

		[HideFromJava]
		static ErrorDialog()
		{
			java.awt.Dialog.__n3f1040d18b54b1c2cd1e4b5e();
		}

		// The serialization constructor passes the stored state straight to the base Dialog.
		[HideFromJava]
		protected ErrorDialog(SerializationInfo A_1, StreamingContext A_2) : base(A_1, A_2)
		{
		}
	}
	#pragma warning restore 109, 628, 1591
}
