/*
 * Registers the time-zone selector base module as both a UI and a core AutoGRAPH module. Its
 * explicit ServerLog implementation is empty, so server log calls through the UI interface do
 * nothing.
 */
using AGInterfaces;
using AGInterfaces.UI;

using System;

namespace AutoGRAPHShell.UI.Modules.TimeZoneSelector
{
    public sealed class TimeZoneSelector : AutoGRAPHShell.Modules.TimeZoneSelector.TimeZoneSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
        #region IAutoGRAPHModule Members

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell aga, AGInterfaces.UI.ServerLog serverLog, HostSetting hostSetting, Guid operationGUID)
        {
        }

        #endregion
    }
}
