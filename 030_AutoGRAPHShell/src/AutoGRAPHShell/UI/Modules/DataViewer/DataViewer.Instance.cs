/*
 * Forwards refresh, file-load and source-list requests to the module's first panel when it is a
 * DataViewerPanel, and does nothing otherwise; RefreshView also returns quietly when the shell
 * gives a null panel array.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	//  Partial часть DataViewer, содержащая обращения к панели модуля.
	partial class DataViewer
	{
		private static void RefreshView(IAutoGRAPHShell shellProvider)
		{
			var panels = shellProvider.GetMyPanels();

			if (panels == null)
				return;

			if (panels[0] is DataViewerPanel panel)
			{
				panel.RefreshView(shellProvider);
			}
		}

		private static void LoadFiles(IAutoGRAPHShell shellProvider)
		{
			var panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.LoadFiles(shellProvider);
			}
		}

		private static void RefreshSourceItems(IAutoGRAPHShell shellProvider)
		{
			var panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.RefreshSourceItems(shellProvider);
			}
		}
	}
}
