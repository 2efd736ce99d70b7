/*
 * A viewer module that hosts a ValuesIndicatorPanel and forwards shell notifications to it.
 * GetModuleControls creates the panel only when asked for viewer-module controls and keeps it in
 * m_ValuesIndicatorPanel. Every other callback checks that field for null first, so notifications
 * that arrive before a panel exists are dropped. Settings changes go to ApplySettings, and source
 * changes and entry callbacks go to RefreshSource. Close stops the panel's background work after
 * the base close.
 */
using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	public sealed class ValuesIndicator : global::AutoGRAPHShell.Modules.ValuesIndicator.ValuesIndicator, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
	{
		/// <summary>
		/// The last panel returned by GetModuleControls; null until that method is first called for
		/// the viewer module.
		/// </summary>
		private ValuesIndicatorPanel m_ValuesIndicatorPanel;

		public override void FireChanges(IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
		{
			base.FireChanges(shellProvider, types, element, previousSettings, senderGuid);
			// Only position or base-station settings changes reach the panel; other changes are
			// handled by the base class alone.
			if (types.HasFlag(SettingsType.Position) || types.HasFlag(SettingsType.BaseStation))
			{
				ValuesIndicatorPanel valuesIndicatorPanel = m_ValuesIndicatorPanel;
				if (valuesIndicatorPanel != null)
				{
					valuesIndicatorPanel.ApplySettings(shellProvider, types);
				}
			}
		}

		public override void Close(IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);
			ValuesIndicatorPanel valuesIndicatorPanel = m_ValuesIndicatorPanel;
			if (valuesIndicatorPanel != null)
			{
				valuesIndicatorPanel.StopBackgroundWork();
			}
		}

		/// <summary>
		/// Reports the panel's current group or device, or Guid.Empty when no panel exists yet.
		/// </summary>
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			if (m_ValuesIndicatorPanel != null)
			{
				return m_ValuesIndicatorPanel.currentGuid;
			}
			return Guid.Empty;
		}

		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid containerContext)
		{
		}

		public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, AGInterfaces.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
		{
			// Any other settings type yields null, meaning no controls.
			if (type != SettingsType.ViewerModule)
			{
				return null;
			}
			// Each call builds a fresh panel and replaces the stored reference, so later
			// notifications reach only the newest panel.
			return new ValuesIndicatorPanel[1]
			{
				(m_ValuesIndicatorPanel = new ValuesIndicatorPanel
				{
					ShellHost = shellProvider
				})
			};
		}

		public override void InvalidSources(IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
		{
			base.InvalidSources(shellProvider, changeType, senderGuid);
			// The listed change kinds refresh the panel's data, CurrentStation reapplies settings
			// with no flags set, and any other kind is left to the base class.
			switch (changeType)
			{
			case SourceChangeType.Alert:
			case SourceChangeType.CurrentEntry:
			case SourceChangeType.CurrentGroup:
			case SourceChangeType.ZeroEntry:
			case SourceChangeType.ControllerState:
			case SourceChangeType.UpdateTimeSpan:
				{
					ValuesIndicatorPanel valuesIndicatorPanel2 = m_ValuesIndicatorPanel;
					if (valuesIndicatorPanel2 != null)
					{
						valuesIndicatorPanel2.RefreshSource(shellProvider, changeType);
					}
					break;
				}
			case SourceChangeType.CurrentStation:
				{
					ValuesIndicatorPanel valuesIndicatorPanel = m_ValuesIndicatorPanel;
					if (valuesIndicatorPanel != null)
					{
						valuesIndicatorPanel.ApplySettings(shellProvider, default(SettingsType));
					}
					break;
				}
			}
		}

		/// <summary>
		/// Both entry callbacks ignore the entry arguments, cast the shell to the base interface
		/// and pass ZeroEntry to RefreshSource.
		/// </summary>
		void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryId, DateTime creationTime, PositionType position, bool isTempEntry, bool updateViews, ReportTimeSpanAndType reportTimeSpan)
		{
			ValuesIndicatorPanel valuesIndicatorPanel = m_ValuesIndicatorPanel;
			if (valuesIndicatorPanel != null)
			{
				valuesIndicatorPanel.RefreshSource((IAutoGRAPHShell)shellProvider, SourceChangeType.ZeroEntry);
			}
		}

		void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int entryId, DateTime creationTime, PositionType position, bool isTempEntry, bool updateViews, ReportTimeSpanAndType reportTimeSpan)
		{
			ValuesIndicatorPanel valuesIndicatorPanel = m_ValuesIndicatorPanel;
			if (valuesIndicatorPanel != null)
			{
				valuesIndicatorPanel.RefreshSource((IAutoGRAPHShell)shellProvider, SourceChangeType.ZeroEntry);
			}
		}

		/// <summary>
		/// Always returns Guid.Empty, so this viewer reports no group or geofence.
		/// </summary>
		Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return Guid.Empty;
		}
	}
}
