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
		var field = e.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(d => d.FieldType == typeof(IContainer));
		if (field != null && field.GetValue(e) is System.ComponentModel.Container service)
		{
			RightToLeft value = rightToLeft == RightToLeft.No ? RightToLeft.Yes : RightToLeft.No;
			foreach (Component component in service.Components)
				if (component is ToolStrip)
				{
					((ToolStrip)component).RightToLeft = value;
					((ToolStrip)component).RightToLeft = rightToLeft;
				}
		}
	}

	internal static void ApplyRightToLeftToControls(this DockPanel e, RightToLeft rightToLeft)
	{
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

		for (int ppi = 0; ppi < e.Count; ppi++)
		{
			e[ppi].ApplyRightToLeftToControls(rightToLeft);
		}
	}

	internal static void RefreshDockPanelLayout(this DockPanel e)
	{
		if (e.Count != 0)
		{
			if (e.FloatVertical || e.Tabbed)
			{
				e.SuspendLayout();
				int y;
				int num = (y = 0) + e.Count - 1;
				while (y < num)
				{
					e[y].Index = num--;
					e[num].Index = y++;
				}
				e.ResumeLayout();
			}
			for (int num = 0; num < e.Count; num++)
			{
				e[num].RefreshDockPanelLayout();
			}
		}
	}

	internal static Point GetFloatingPosition(this DockPanel e)
	{
		Rectangle rectangle = AppState.MainWindow.dockManager.GetScreenDockingBounds();
		rectangle.Intersect(Screen.GetWorkingArea(AppState.MainWindow));
		Size floatSize = e.FloatSize;
		int width = floatSize.Width;
		floatSize = e.FloatSize;
		int height = floatSize.Height;
		int num3 = rectangle.Top;
		int num2 = rectangle.Bottom - height;

		while (num3 < num2)
		{
			int num5 = num2;
			int num4 = rectangle.Left;
			int num = rectangle.Right - width;

			while (num4 < num)
			{
				Rectangle rect = new Rectangle(num4, num3, width, height);
				bool flag = false;
				foreach (DockPanel rootPanel in AppState.MainWindow.dockManager.RootPanels)
				{
					if (rootPanel.Dock == DockingStyle.Float && rootPanel != e && !AppState.MainWindow.tabbedView.Documents.Any(f => f.Control == rootPanel.FloatForm))
					{
						Rectangle bounds = rootPanel.FloatForm.Bounds;
						if (rect.IntersectsWith(bounds))
						{
							num4 = bounds.Right;
							if (num5 > bounds.Bottom)
							{
								num5 = bounds.Bottom;
							}
							flag = true;
							break;
						}
					}
				}
				if (!flag)
				{
					return rect.Location;
				}
			}

			num3 = num5;
		}

		return rectangle.Location;
	}
}

#endregion
