/*
 * Exposes a TimeSpanSelectorPanel to the shell as its time span selector. GetModuleControls builds
 * the panel only for common settings. GetTimeSpan and SetTimeSpan read and write the panel's
 * CurrentRange, and Close disposes of it. Until a common-settings request has run, the field is
 * null, so reads return ReportTimeSpan.Empty and writes are ignored.
 */
using System;

using AGInterfaces;

using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TimeSpanSelector
{
	public sealed class TimeSpanSelector : global::AutoGRAPHShell.Modules.TimeSpanSelector.TimeSpanSelector, ITimeSpanSelector
	{
		/// <summary>
		/// Set to a new panel on each common-settings request, so the getters and setters always
		/// use the most recently built panel.
		/// </summary>
		private TimeSpanSelectorPanel timeSpanSelectorPanel;

		void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting hostSetting, Guid sessionGuid)
		{
			// No action required
		}

		public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element,
			ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
			object grpComSettingsObject, object elmComSettingsObject)
		{
			switch (type)
			{
				case SettingsType.Common:
					timeSpanSelectorPanel = new TimeSpanSelectorPanel { ShellHost = shellProvider };
					break;
				default:
					// Other settings types get no controls from this module.
					return null;
			}
			
			return new ModuleControl[]{ timeSpanSelectorPanel };
		}

		public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
		{
			base.Close(shellProvider);

			// The timer is disposed before the panel. The null checks cover a module that is
			// closed before any panel was created.
			timeSpanSelectorPanel?.DisposeTimer();
			timeSpanSelectorPanel?.Dispose();
		}

		public ReportTimeSpan GetTimeSpan(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
		{
			return timeSpanSelectorPanel?.CurrentRange ?? ReportTimeSpan.Empty;
		}

		public void SetTimeSpan(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ReportTimeSpan timeSpan)
		{
			if (timeSpanSelectorPanel != null)
			{
				timeSpanSelectorPanel.CurrentRange = timeSpan;
			}
		}
	}
}
