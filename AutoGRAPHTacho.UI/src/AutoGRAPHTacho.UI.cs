/*
 * Exposes the tachograph viewer to the AutoGRAPH shell by extending the base TachoViewer and
 * implementing its UI and module interfaces. The shell gets a MainPanel only when it asks for
 * Program settings controls. Close and InvalidSources run the base handling first and then visit
 * every MainPanel that GetMyPanels returns. Most of the explicitly implemented interface members
 * return null or Guid.Empty.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;
namespace AutoGRAPHTacho.UI
{
	// viewer
	public class TachoViewer : AutoGRAPHTacho.TachoViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
	{
		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell p, AGInterfaces.UI.ServerLog log, AGInterfaces.HostSetting hostSetting, Guid deviceId)
		{
		}
		/// <summary>
		/// Base Close runs first, so the base viewer is closed before each MainPanel runs
		/// DownloadCaseForces; a null panel list returns right after the base call.
		/// </summary>
		public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);
			// The shell passed in must also be the UI shell interface, or this cast throws
			// InvalidCastException.
			var _panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
			if (_panels == null) return;
			foreach (var MainPanel in _panels.OfType<MainPanel>())
			{
				MainPanel.DownloadCaseForces();
			}
		}
		IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell p, Guid deviceId)
		{
			// Callers get null here, not an empty sequence.
			return null;
		}
		/// <summary>
		/// Each call builds a new MainPanel bound to the given shell through bShell. The other
		/// settings objects and the element and flags arguments are not read.
		/// </summary>
		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object devComSettingsObject)
		{
			// The switch matches exact values, so a combined value such as Program plus Database
			// falls to default and yields null.
			switch (type)
			{
				case SettingsType.Program:
					return new[] { new MainPanel { bShell = baseShellProvider } };

				default:
					return null;
			}
		}
		public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			base.InvalidSources(shellProvider, changeType, senderGuid);
			var _panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
			if (_panels == null) return;
			// One trace line is written under the "TachoViewer" category per MainPanel, so two
			// open panels log the same change twice.
			foreach (MainPanel module in _panels.OfType<MainPanel>())
			{
				Trace.WriteLine(string.Concat("InvalidSources ", changeType.ToString()), "TachoViewer");
			}
		}
		public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
			// HasFlag tests only the Database bit, so a call carrying Database together with other
			// settings types still enters here.
			if (types.HasFlag(SettingsType.Database))
			{
				var _panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
				if (_panels == null) return;
				foreach (var module in _panels.OfType<MainPanel>())
				{
				}
			}
		}
		void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell p, int deviceSerial, DateTime posTime, PositionType posType, bool zoomToPosition, bool openTraffic, ReportTimeSpanAndType timeSpan)
		{
		}
		void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell p, int deviceserial, DateTime posTime, PositionType posType, bool zoomToPosition, bool openTraffic, ReportTimeSpanAndType timeSpan)
		{
		}
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell p)
		{
			return Guid.Empty;
		}
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell p)
		{
			return Guid.Empty;
		}
	}
}
