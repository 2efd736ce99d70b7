using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraLayout;
using AutoGRAPHDashboard.UI.Properties;
using DevExpress.XtraGauges.Core.Base;

namespace AutoGRAPHDashboard.UI
{
    /// <summary>
    /// UI-side module that reuses the base dashboard module and adds the viewer and shell-module
    /// contracts; every refresh goes through the single panel held in the panel field.
    /// </summary>
    public class DashboardModule : global::AutoGRAPHDashboard.DashboardModule, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting hostSetting, Guid senderGuid)
        {
        }

        /// <summary>
        /// Invalidates one or more data sources in the module.
        /// </summary>
        /// <param name="shellProvider">The shell interface through which the module can access member
        /// functionality or data elements (such as projects and devices).</param>
        /// <param name="changeType">Type of data source change to apply to the module.</param>
        /// <param name="senderGuid">Globally unique identifier uniquely identifying the sender
        /// of this event information (dataset, device or project involved in the event)</param>
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            // The base handler runs first, before the panel is touched.
            base.InvalidSources(shellProvider, changeType, senderGuid);
            if (panel != null)
            {
                // Device and project changes alter the panel's configuration, so it is
                // reconfigured before reloading; dataset-level, full and markup changes need only
                // a reload. Other change types leave the panel unchanged.
                switch (changeType)
                {
                    case SourceChangeType.Device:
                    case SourceChangeType.DeviceDatasets:
                    case SourceChangeType.Project:
                        {
                            panel.SetConfiguration();
                            panel.Reload(null);
                        }
                        break;
                    case SourceChangeType.Datasets:
                    case SourceChangeType.All:
                    case SourceChangeType.MarkupsLoaded:
                        {
                            panel.Reload(null);
                        }
                        break;
                }
            }
        }


        public override void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
            // Either flag is enough; other settings types are ignored.
            if ((types.HasFlag(SettingsType.Structure)) || (types.HasFlag(SettingsType.Device)))
            {
                // Only device structures and layout affect the display
                if (panel != null)
                {
                    panel.SetConfiguration();
                    panel.Reload(null);
                }
            }
        }


        /// <summary>
        /// Set only when the shell asks for root component controls; stays null until then, so
        /// every handler checks it before touching the panel.
        /// </summary>
        private DashboardPanel panel;
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell baseShellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.RootComponentSettings)
            {
                // A new panel replaces the one in the panel field on each such request, so later reloads and
                // reconfigurations reach only the most recently created panel.
                ModuleControl[] table = { panel = new DashboardPanel((AGInterfaces.IAutoGRAPHShell)baseShellProvider) };
                return table;
            }
            // Any other settings type contributes no controls, and the panel field keeps its current value.
            return null;
        }


        /// <summary>
        /// Moving to another entry only reloads the panel; the index, timestamp and position
        /// arguments are not passed to it.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, DateTime time_Stamp, PositionType posType, bool search, bool gabs, ReportTimeSpanAndType timeSpanAndType)
        {
            if (panel != null)
            {
                panel.Reload(null);
            }
        }

        /// <summary>
        /// This viewer does not track a current group or device, so the empty Guid is returned.
        /// </summary>
        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int rowIndex, DateTime time_Stamp, PositionType posType, bool getPrevAfterSearch, bool gabs, ReportTimeSpanAndType timeSpanAndType)
        {
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }
    }
}
