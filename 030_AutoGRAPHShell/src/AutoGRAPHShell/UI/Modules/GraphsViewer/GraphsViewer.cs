/*
 * Exposes the graphs viewer to the shell through its viewer and module interfaces. For the main
 * tab it builds one GraphsViewerPanel tied to the shell. Refresh requests go to the first panel
 * the shell reports. The viewer methods report no current group, device or geofence and ignore log
 * and entry notifications.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;


namespace AutoGRAPHShell.UI.Modules.GraphsViewer
{
    public sealed class GraphsViewer : global::AutoGRAPHShell.Modules.GraphsViewer.GraphsViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
    {
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog type, HostSetting host, Guid transactionId)
        {
        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only SettingsType.MainTab yields controls; every other settings type gets null
            // rather than an empty array.
            switch (type)
            {
                default:
                    return null;
                case SettingsType.MainTab:
                    {
                        // A single panel is created, and its Shell is set so it can reach the
                        // shell that asked for it.
                        ModuleControl[] obj = new GraphsViewerPanel[1]
                        {
                    new GraphsViewerPanel
                    {
                        Shell = shellProvider
                    }
                        };
                        return obj;
                    }
            }
        }

        public override void refresh(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // The cast expects the shell to also implement the UI shell interface, and the
            // indexing expects GetMyPanels to return at least one entry.
            ModuleControl[] array = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            // Only the first panel is checked; if it is not a GraphsViewerPanel, the refresh does
            // nothing.
            if (array[0] is GraphsViewerPanel)
            {
                ((GraphsViewerPanel)array[0]).RefreshFromShell(shellProvider);
            }
        }

        /// <summary>
        /// Always Guid.Empty, so this viewer never reports a selected group or device.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Entry-position notifications are accepted and ignored.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, DateTime now, PositionType positionType, bool journeyOriginalMode, bool ReplayMode, ReportTimeSpanAndType reportTimeSpanType)
        {
        }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, DateTime now, PositionType positionType, bool journeyOriginalMode, bool ReplayMode, ReportTimeSpanAndType reportTimeSpanType)
        {
        }
    }
}
