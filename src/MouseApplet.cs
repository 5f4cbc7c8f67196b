/*
 * Provides a right-click popup for GraphApplet components. The constructor builds the menu items
 * and registers itself as their listener. On a popup-trigger release the menu is attached to the
 * graph and shown. When an item is chosen, the graph is found again through the menu's parent, and
 * the handler then either renders it to a PNG file and reports this in a label of the enclosing
 * window, or removes it from its panel.
 */
using System.Runtime.CompilerServices;
using java.awt;
using java.awt.@event;
using java.awt.image;
using java.io;
using java.lang;
using java.util;
using javax.imageio;
using javax.swing;
using javax.swing.filechooser;
using IKVM.Attributes;
using IKVM.Runtime;

[ImplementsAttribute(new string[1] { "java.awt.event.ActionListener" })]
public class MouseApplet : MouseAdapter, ActionListener, EventListener
{
	private PopupMenu popup;

	private MenuItem item1;

	private MenuItem item2;

	// Rebuilt on each export from the enclosing window; its last label receives the export
	// message.
	[Signature("Ljava/util/List<Ljavax/swing/JLabel;>;")]
	private java.util.List jLabels;

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[] { 159, 172, 104, 107, 112, 108, 112, 108, 146 })]
	public MouseApplet()
	{
		popup = new PopupMenu();
		item1 = new MenuItem("Export Image");
		item1.addActionListener(this);
		item2 = new MenuItem("Remove Image");
		item2.addActionListener(this);
		popup.add(item1);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[Signature("(Ljava/awt/Container;Ljava/util/List<Ljavax/swing/JLabel;>;)V")]
	[LineNumberTable(new byte[]
		{
			159, 183, 103, 110, 105, 110, 107, 238, 60, 232,
			71
		})]
	public virtual void harvestJLabels(Container c, java.util.List l)
	{
		// The walk is depth-first in component order. JLabel is itself a Container, so testing it
		// first keeps labels from being searched inside.
		Component[] components = c.getComponents();
		int count = components.Length;
		int index = 0;
		while (index < count)
		{
			Component component = components[index];
			if (component is JLabel)
			{
				l.add((JLabel)component);
			}
			else if (component is Container)
			{
				harvestJLabels((Container)component, l);
			}
			index++;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[] { 2, 136, 103, 104, 103, 108, 191, 0 })]
	public override void mouseReleased(MouseEvent @event)
	{
		// Only the release event is checked, so popups on platforms that signal the trigger on
		// press are not shown.
		if (@event.isPopupTrigger())
		{
			object source = @event.getSource();
			if (source is GraphApplet)
			{
				GraphApplet graphApplet = (GraphApplet)source;
				// Adding the popup to the graph makes the graph its parent, which actionPerformed
				// relies on to find which graph was clicked.
				graphApplet.add(popup);
				popup.show(@event.getComponent(), @event.getX(), @event.getY());
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[LineNumberTable(new byte[]
		{
			14, 103, 107, 103, 103, 107, 108, 107, 104, 117,
			107, 105, 107, 238, 61, 237, 70, 105, 105, 112,
			108, 105, 105, 135, 127, 72, 104, 159, 32, 100,
			167, 116, 110, 233, 69
		})]
	public virtual void actionPerformed(ActionEvent @event)
	{
		object source = @event.getSource();
		if (source is MenuItem)
		{
			MenuItem menuItem = (MenuItem)source;
			MenuContainer menuParent = menuItem.getParent();
			if (menuParent is PopupMenu)
			{
				MenuContainer owner = ((PopupMenu)menuParent).getParent();
				if (owner is GraphApplet)
				{
					GraphApplet graphApplet = (GraphApplet)owner;
					// Items are told apart by label text, not by object identity.
					if (String.instancehelper_equals(menuItem.getLabel(), item1.getLabel()))
					{
						// Every ancestor is visited, and each Window found replaces jLabels, so
						// the outermost window's labels are the ones kept.
						for (Container container = graphApplet.getParent(); container != null; container = container.getParent())
						{
							if (container is Window)
							{
								jLabels = new ArrayList();
								harvestJLabels(container, jLabels);
							}
						}
						int width = graphApplet.getWidth();
						int height = graphApplet.getHeight();
						// A zero-sized graph is skipped because BufferedImage rejects zero width
						// or height.
						if (width > 0 && height > 0)
						{
							BufferedImage bufferedImage = new BufferedImage(width, height, BufferedImage.TYPE_INT_ARGB);
							Graphics2D graphics2D = bufferedImage.createGraphics();
							graphApplet.paint(graphics2D);
							graphics2D.dispose();
							try
							{
								// Each export overwrites the same file, BelviMex/graph.png, under
								// the user's default directory. The BelviMex folder is created
								// first if it is missing.
								File file = new File(new java.lang.StringBuilder().append(String.valueOf(FileSystemView.getFileSystemView().getDefaultDirectory().getPath())).append(File.separator).append("BelviMex")
									.append(File.separator)
									.append("graph")
									.append(".png")
									.toString());
								file.getParentFile().mkdirs();
								ImageIO.write(bufferedImage, "png", file);
								if (jLabels != null)
								{
									((JLabel)jLabels.get(jLabels.size() - 1)).setText("Exported Image file in your Documents folder.");
								}
							}
							catch (IOException ex)
							{
								// A write failure is only printed; no label message is set.
								IOException ex2 = ByteCodeHelper.MapException<IOException>(ex, ByteCodeHelper.MapFlags.NoRemapping);
								Throwable.instancehelper_printStackTrace(ex2);
							}
						}
					}
					else if (String.instancehelper_equals(menuItem.getLabel(), item2.getLabel()))
					{
						// The graph's parent must be a JPanel for this cast to succeed.
						JPanel jPanel = (JPanel)graphApplet.getParent();
						jPanel.remove(graphApplet);
					}
				}
			}
		}
	}
}
