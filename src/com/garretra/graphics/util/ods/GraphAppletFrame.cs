/*
 * Runs the graph applet as a standalone window. The frame builds a GraphApplet, gives it an
 * application stub in place of a browser, places it in its center and initialises it. LoadFromFile
 * then fills the applet with a fixed demonstration bar chart. The frame listens to its own window
 * events, and only closing does any work: it stops and destroys the applet, then ends the process.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

namespace com.garretra.graphics.util.ods
{
	[Implements(new string[] { "java.awt.event.WindowListener" })]
	[SourceFile("GraphApplet.java")]
	[Modifiers(Modifiers.Super)]
	[Serializable]
	internal sealed class GraphAppletFrame : java.awt.Frame, java.awt.@event.WindowListener
	{
		// The hosted applet, created in the constructor and used by both LoadFromFile and
		// windowClosing.
		public GraphApplet applet;

		// Deserialization constructor; it restores the base frame state only and leaves applet
		// unset.
		[HideFromJava]
		protected GraphAppletFrame(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public GraphAppletFrame(string title)
			: base(title)
		{
			// The listener is registered before the applet exists, which is why windowClosing
			// checks for a null applet.
			base.addWindowListener((java.awt.@event.WindowListener)this);
			GraphApplet graphApplet = new GraphApplet();
			GraphApplet graphApplet2;
			applet = (graphApplet2 = graphApplet);
			if (graphApplet2 != null)
			{
				// The flag and the stub are both set before init, so both are in place when init
				// runs.
				applet.asApplication = true;
				applet.setStub(new ApplicationStub());
				// Frame's default layout is BorderLayout, so the "Center" constraint lets the
				// applet take all free space.
				add("Center", applet);
				applet.init();
			}
		}

		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool LoadFromFile(string fileName)
		{
			// Each step returns false at the first factory or variable call that yields null, and
			// objects built before that point are left as they are.
			ISASData iGARRETRAData = applet.NewData();
			if (iGARRETRAData == null)
			{
				return false;
			}
			ISASChartData iGARRETRAChartData = applet.NewChartData();
			if (iGARRETRAChartData == null)
			{
				return false;
			}
			iGARRETRAChartData.SetDataObject(iGARRETRAData);
			// SetRoleVariable refers to variables by the identifiers given to NewVariable: "X"
			// takes the Category role and "Y" the Response role.
			DataVariable dataVariable = (DataVariable)iGARRETRAData.NewVariable("Numeric", "X", "X");
			if (dataVariable == null)
			{
				return false;
			}
			iGARRETRAChartData.SetRoleVariable("Category", "X");
			DataVariable dataVariable2 = (DataVariable)iGARRETRAData.NewVariable("Numeric", "Y", "Y");
			if (dataVariable2 == null)
			{
				return false;
			}
			iGARRETRAChartData.SetRoleVariable("Response", "Y");
			// Eleven points: X runs from -5 to 5 and Y is X squared, so i = -3 appends X -3 and Y
			// 9.
			for (int i = -5; i <= 5; i++)
			{
				java.lang.Double @double = new java.lang.Double(i);
				((NDataVariable)dataVariable).Append(@double.doubleValue());
				@double = new java.lang.Double(i * i);
				((NDataVariable)dataVariable2).Append(@double.doubleValue());
			}
			ISASChart iGARRETRAChart = applet.NewChart("Bar");
			if (iGARRETRAChart == null)
			{
				return false;
			}
			iGARRETRAChart.SetChartData(iGARRETRAChartData);
			// Called only after the chart has its data, as the last step before reporting success.
			applet.SetHoldDisplay(false);
			return true;
		}

		// These empty callbacks, like the others below, exist only to satisfy WindowListener.
		[Modifiers(Modifiers.Public)]
		public void windowDeactivated(java.awt.@event.WindowEvent e)
		{
		}

		[Modifiers(Modifiers.Public)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void windowClosing(java.awt.@event.WindowEvent e)
		{
			if (applet != null)
			{
				applet.stop();
				applet.destroy();
			}
			// Ends the whole JVM with status 0 once the applet has been stopped and destroyed.
			java.lang.System.exit(0);
		}

		[Modifiers(Modifiers.Public)]
		public void windowOpened(java.awt.@event.WindowEvent e)
		{
		}

		[Modifiers(Modifiers.Public)]
		public void windowClosed(java.awt.@event.WindowEvent e)
		{
		}

		[Modifiers(Modifiers.Public)]
		public void windowDeiconified(java.awt.@event.WindowEvent e)
		{
		}

		[Modifiers(Modifiers.Public)]
		public void windowActivated(java.awt.@event.WindowEvent e)
		{
		}

		[Modifiers(Modifiers.Public)]
		public void windowIconified(java.awt.@event.WindowEvent e)
		{
		}

		// The application has no page: no parameters, no document base and no browser context.
		private sealed class ApplicationStub : java.lang.Object, java.applet.AppletStub
		{
			/// <summary>
			/// isActive always answers true, and resize requests from the applet are ignored.
			/// </summary>
			public bool isActive() => true;
			public java.net.URL getDocumentBase() => null;
			public java.net.URL getCodeBase() => null;
			public string getParameter(string name) => null;
			public java.applet.AppletContext getAppletContext() => null;
			public void appletResize(int width, int height) { }
		}
	}
}
