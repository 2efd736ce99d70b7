/*
 * Server entries are keyed by host string. The indexer yields an IOnlineDeviceProviderServer,
 * CreateOrGetServerPanel yields an OnlineDeviceProviderServer, and RemoveServer and ClearPanels
 * remove entries. The other members cover view mode, role and version display, and authentication.
 */
using System.Collections.Generic;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Form;

namespace RennoNo.UI.Module
{
	/// <summary>
	/// Интерфейс доступа к функциональности панели, отображающей текущий список устройств серверов
	/// </summary>
	public interface IOnlineInfoProgress
	{
		IOnlineDeviceProviderServer this[string host] { get; }
		bool InAuthenticate { get; set; }
		ModIndSettings.ViewMode ViewMode { get; set; }
		bool DisplayRole { get; set; }
		bool DisplayServerVersion { get; set; }
		IEnumerable<OnlineDeviceProviderServer> CurrentServers { get; }
		void Stop();
		void UpdateState();
		OnlineDeviceProviderServer CreateOrGetServerPanel(string host);
		void ClearPanels();
		void RemoveServer(string host);
	}
}
