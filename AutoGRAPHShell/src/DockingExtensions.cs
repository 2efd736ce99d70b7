/*
 * Right-to-left and layout helpers for WinForms containers and DevExpress dock panels.
 * ApplyRightToLeftToToolStrips finds a form's private component container by reflection and
 * updates every ToolStrip registered there. ApplyRightToLeftToControls and RefreshDockPanelLayout
 * recurse through nested dock panels. GetFloatingPosition scans the main window's docking area row
 * by row for a spot where a floating panel does not overlap other floating panels, reading dock
 * state from AppState.MainWindow.
 */
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking;

#region RightToLeftExtenders

internal static class DockingExtensions
{
	internal static void ApplyRightToLeftToToolStrips(this ContainerControl e, RightToLeft rightToLeft)
	{
		// Takes the first non-public instance field declared exactly as IContainer, and acts only
		// if its value is a Container.
		var field = e.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(d => d.FieldType == typeof(IContainer));
		if (field != null && field.GetValue(e) is System.ComponentModel.Container container)
		{
			RightToLeft oppositeRightToLeft = rightToLeft == RightToLeft.No ? RightToLeft.Yes : RightToLeft.No;
			// Each strip is set to the opposite value and then the requested one, so a change is
			// raised even if the strip already had that value.
			foreach (Component component in container.Components)
				if (component is ToolStrip)
				{
					((ToolStrip)component).RightToLeft = oppositeRightToLeft;
					((ToolStrip)component).RightToLeft = rightToLeft;
				}
		}
	}

	internal static void ApplyRightToLeftToControls(this DockPanel e, RightToLeft rightToLeft)
	{
		// A panel with no child dock panels is a leaf, and the setting goes to the children of its
		// direct controls, not to the panel itself.
		if (e.Count == 0)
		{
			foreach (Control control in e.Controls)
			{
				foreach (Control child in control.Controls)
				{
					child.RightToLeft = rightToLeft;
				}
			}
			return;
		}

		for (int panelIndex = 0; panelIndex < e.Count; panelIndex++)
		{
			e[panelIndex].ApplyRightToLeftToControls(rightToLeft);
		}
	}

	internal static void RefreshDockPanelLayout(this DockPanel e)
	{
		if (e.Count != 0)
		{
			if (e.FloatVertical || e.Tabbed)
			{
				e.SuspendLayout();
				int frontIndex;
				// The loop walks inward from both ends. With 4 children, the first pass sets
				// e[0].Index=3 and e[2].Index=0, and the second sets e[1].Index=2 and
				// e[1].Index=1.
				int backIndex = (frontIndex = 0) + e.Count - 1;
				while (frontIndex < backIndex)
				{
					e[frontIndex].Index = backIndex--;
					e[backIndex].Index = frontIndex++;
				}
				e.ResumeLayout();
			}
			// Recursion reaches every child, whether or not this level was reordered.
			for (int panelIndex = 0; panelIndex < e.Count; panelIndex++)
			{
				e[panelIndex].RefreshDockPanelLayout();
			}
		}
	}

	internal static Point GetFloatingPosition(this DockPanel e)
	{
		// The search area is the docking bounds clipped to the working area of the screen showing
		// the main window.
		Rectangle rectangle = AppState.MainWindow.dockManager.GetScreenDockingBounds();
		rectangle.Intersect(Screen.GetWorkingArea(AppState.MainWindow));
		Size floatSize = e.FloatSize;
		int width = floatSize.Width;
		floatSize = e.FloatSize;
		int height = floatSize.Height;
		int top = rectangle.Top;
		int maxTop = rectangle.Bottom - height;

		while (top < maxTop)
		{
			// The next row starts at the lowest bottom edge among obstacles hit in this row. For
			// example, hits ending at 300 and 500 move the next row to 300.
			int nextTop = maxTop;
			int left = rectangle.Left;
			int maxLeft = rectangle.Right - width;

			while (left < maxLeft)
			{
				Rectangle rect = new Rectangle(left, top, width, height);
				bool overlaps = false;
				foreach (DockPanel rootPanel in AppState.MainWindow.dockManager.RootPanels)
				{
					// The panel itself, docked panels and floating panels hosted as tabbed
					// documents are not treated as obstacles.
					if (rootPanel.Dock == DockingStyle.Float && rootPanel != e && !AppState.MainWindow.tabbedView.Documents.Any(f => f.Control == rootPanel.FloatForm))
					{
						Rectangle bounds = rootPanel.FloatForm.Bounds;
						if (rect.IntersectsWith(bounds))
						{
							// The next candidate in the row starts just past the obstacle's right
							// edge.
							left = bounds.Right;
							if (nextTop > bounds.Bottom)
							{
								nextTop = bounds.Bottom;
							}
							overlaps = true;
							break;
						}
					}
				}
				if (!overlaps)
				{
					return rect.Location;
				}
			}

			top = nextTop;
		}

		// This fallback is used when no free spot is found, including when the panel is not
		// strictly smaller than the area.
		return rectangle.Location;
	}
}

#endregion
