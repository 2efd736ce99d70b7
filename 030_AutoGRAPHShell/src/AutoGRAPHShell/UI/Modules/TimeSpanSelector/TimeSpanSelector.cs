/*
 * Exposes a time span selector as a shell module by building a panel and then routing all time
 * span reads, writes and shutdown through that cached panel. GetModuleControls creates the panel,
 * but only for module-level settings. Before it has run, GetTimeSpan returns ReportTimeSpan.Empty
 * and SetTimeSpan does nothing. Close runs the base close first and then stops the panel's refresh
 * timer.
 */
using System;

using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.TimeSpanSelector
{
    public sealed class TimeSpanSelector : AutoGRAPHShell.Modules.TimeSpanSelector.TimeSpanSelector, ITimeSpanSelector, AGInterfaces.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Null until GetModuleControls is asked for module settings, then replaced by a new panel
        /// on each such request, so later calls use the latest panel.
        /// </summary>
        private TimeSpanSelectorPanel timeSpanSelectorPanel;

        #region Tool Methods

        /// <summary>Server Log</summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid id)
        {
        }

        /// <summary>Get Module Controls</summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only SettingsType.Module yields a control; every other settings type returns null,
            // not an empty array.
            switch (type)
            {
                case SettingsType.Module:
                    timeSpanSelectorPanel = new TimeSpanSelectorPanel
                    {
                        Shell = shellProvider
                    };
                    return new ModuleControl[] { timeSpanSelectorPanel };
                default:
                    return null;
            }
        }

        #endregion

        #region ITimeSpanSelector

        /// <summary>Get Time Span</summary>
        public ReportTimeSpan GetTimeSpan(AGInterfaces.UI.IAutoGRAPHShell shellProvider) =>
            timeSpanSelectorPanel is null ? ReportTimeSpan.Empty : timeSpanSelectorPanel.CurrentTimeSpan;

        /// <summary>Set Time Span</summary>
        public void SetTimeSpan(AGInterfaces.UI.IAutoGRAPHShell shellProvider, ReportTimeSpan timeSpan)
        {
            // With no panel yet, the value is dropped rather than stored for later.
            if (!(timeSpanSelectorPanel is null))
            {
                timeSpanSelectorPanel.CurrentTimeSpan = timeSpan;
            }
        }

        #endregion

        #region Tool Closure

        /// <summary>Close Tool</summary>
        public override void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            base.Close(shellProvider);

            // The base close runs even when no panel was ever built.
            if (timeSpanSelectorPanel is null) { return; }

            this.timeSpanSelectorPanel.StopRefreshTimer();
        }

        #endregion
    }
}
