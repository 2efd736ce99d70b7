/*
 * Builds the worker's parameter object from the source the first panel resolves (module info,
 * source type and entries limit) plus the caller's online info, modified flag and current TS/DS
 * selections. Returns null when the first panel is not a DataViewerPanel; RunDataHandler then
 * shows an empty view and RecreateThread cancels.
 */
using System;
using AGInterfaces;
using AGInterfaces.UI;
using IAutoGRAPHShell = AGInterfaces.UI.IAutoGRAPHShell;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	//  Partial-часть класса, содержащая подготовку параметров потока обработки.
	partial class DataViewer
	{
		private static HandlerThreadPrms CreateHandlerThreadPrms(IAutoGRAPHShell baseShellProvider, IAutoGRAPHShell shellProvider,
			OnlineInfo currOnlineInfo, bool modified, Guid currTSGroupOrDeviceGuid, SourceInfo currTSDeviceInfo, Guid currDSGroupOrDeviceGuid)
		{
			ModuleControl[] panels = shellProvider.GetMyPanels();

			if (panels[0] is DataViewerPanel panel)
			{
				panel.ResolveSource(shellProvider, out var sourceModuleInfo, out var sourceType, out var entriesLimit);

				return new HandlerThreadPrms(baseShellProvider, sourceModuleInfo, currOnlineInfo, modified, currTSGroupOrDeviceGuid,
					currTSDeviceInfo, currDSGroupOrDeviceGuid, sourceType, entriesLimit);
			}

			return null;
		}
	}
}
