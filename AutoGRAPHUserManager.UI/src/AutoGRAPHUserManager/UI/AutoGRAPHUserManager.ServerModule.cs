/*
 * Plugs the user manager panel into the AutoGRAPH shell's server settings. GetModuleControls
 * builds a panel and fills it with the VersionAir hosts of the first module that implements
 * IServerInfo. When server settings of the Application element change, FireChanges rebuilds each
 * open panel's host tabs from that same source, and it passes all other changes to the base class.
 * ServerLog forwards a finished FTP test to every panel, and settings import does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DataLoader;

namespace AutoGRAPHUserManager.UI
{
	public class BugReporterModule : AutoGRAPHUserManager.BugReporterModule, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
	{
		/// <summary>
		/// Returns null for every settings type except Server, so the panel is offered only on
		/// server settings. A null shell leaves guidArray null, and the panel then gets no hosts.
		/// </summary>
		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
															object devComSettingsObject)
		{
			if (type != SettingsType.Server)
				return null;

			UserManagerPanel panel = new UserManagerPanel { ShellHost = baseShellProvider };
			Guid[] guidArray = baseShellProvider?.GetModulesGuidArray(m => m is IServerInfo);
			if (guidArray != null && guidArray.Any())
			{
				IServerInfo serverInfo = baseShellProvider.GetModuleInfo(guidArray.First()).module as IServerInfo;
				// Only the first IServerInfo module is asked, and only hosts whose Version is
				// VersionAir are kept.
				panel.HostSettings.AddRange(serverInfo.GetServers().Where(s => s.Version == AGInterfaces.ServerVersion.VersionAir));
			}
			
			return new UserManagerPanel[] { panel };
		}

		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			// Changes without the Server flag go to the base class. Server changes are handled
			// here and are not passed on.
			if (!types.HasFlag(SettingsType.Server))
			{
				base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
				return;
			}

			if (element != ElementType.Application)
				return;
			// The shell passed in must also implement the UI shell interface, or this cast throws.
			ModuleControl[] guys = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
			if (guys == null)
				return;
			Guid[] guidArray = shellProvider.GetModulesGuidArray(m => m is IServerInfo).ToArray();
			if (!guidArray.Any())
				return;
			IServerInfo serverInfo = shellProvider.GetModuleInfo(guidArray.First()).module as IServerInfo;
			foreach (UserManagerPanel panel in guys.OfType<UserManagerPanel>())
			{
				// Clearing before re-adding makes a host that was dropped from the server list
				// vanish from the panel, and keeps any host from being listed twice.
				panel.ClearTabs();
				foreach (HostSetting server in serverInfo.GetServers().Where(s => s.Version == AGInterfaces.ServerVersion.VersionAir))
					panel.AddHostTab(server);
			}
		}

		public void ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
		{
			switch (serverLog)
			{
				// Only FtpTestDone is handled. Every other log event falls through and is ignored.
				case AGInterfaces.UI.ServerLog.FtpTestDone:
					ModuleControl[] guys = shellProvider.GetMyPanels();
					if (guys == null)
						return;

					foreach (UserManagerPanel panel in guys.OfType<UserManagerPanel>())
						panel.FillComboProcess(hostSetting);
					break;
			}
		}

		/// <summary>
		/// Explicit and empty, so importing settings leaves every ref argument as it was passed.
		/// </summary>
		void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType element, string mainKey, Dictionary<string, string> elements, object modComSettingsObject, object modIndSettingsObject, ref object grpComSettingsObject, ref object devComSettingsObject,
		                                     ref object onlgrpComSettingsObject, ref object onldevComSettingsObject, int AGLibMajorVersion)
		{ }
	}
}
