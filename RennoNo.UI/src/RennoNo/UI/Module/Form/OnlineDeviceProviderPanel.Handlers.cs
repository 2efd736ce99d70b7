using System;
using System.Collections.Generic;

namespace RennoNo.UI.Module.Form
{
	public partial class OnlineDeviceProviderPanel
	{
		/// <summary>
		/// A file of a device is being received: the device's row shows the bytes received so far of it.
		/// </summary>
		private void OnFileLoadingProgress(object sender, ServerProtocol.FileLoadingProgressEventArgs args)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action(() => OnFileLoadingProgress(sender, args)));
				return;
			}
			IOnlineDeviceProviderServer server = this[args.Host];
			if (server == null)
				return;
			PDeviceItem device = server[args.SerialNumber];
			if (device == null)
				return;
			device.Received = args.Received;
			device.IsObsolete = false;
		}

		/// <summary>
		/// Takes the shared splitter and column layout from the view settings (what OnSetControlSettings stores there);
		/// server panels made later are laid out by it.
		/// </summary>
		private void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs args)
		{
			RennoNo.Module.Settings.ServerFormSettings serverFormSettings = AGInterfaces.Extenders.Helpers.To<RennoNo.Module.Settings.ViewSettings>(args.SettingsObject).ServerFormSettings;
			splitterPosition = serverFormSettings.SplitterPosition;
			columnsPositions = serverFormSettings.ColumnsPositions ?? new Dictionary<string, int>();
			columnsWidths = serverFormSettings.ColumnsWidths ?? new Dictionary<string, int>();
		}
	}
}
