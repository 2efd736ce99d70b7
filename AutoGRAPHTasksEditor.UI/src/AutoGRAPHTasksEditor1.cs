/*
 * Extends the tasks editor into a shell module whose settings panel is a ucMainForm loaded with
 * the shell's tasks. When another sender saves the configuration, the open panel reloads its
 * tasks. The viewer members report no current selection, and the entry and server log calls do
 * nothing.
 */
using AGInterfaces;
using AGInterfaces.UI;
using System;

namespace AutoGRAPHTasksEditor.UI
{
    public class AutoGRAPHTasksEditor1 : AutoGRAPHTasksEditor, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, AGInterfaces.IViewer
    {
        public override void InvalidSources(AGInterfaces.IAutoGRAPHShell shellProvider, SourceChangeType changeType, Guid senderGuid)
        {
            // The base handling runs before this class reacts to the change.
            base.InvalidSources(shellProvider, changeType, senderGuid);
            switch (changeType)
            {
                case SourceChangeType.ConfigurationSaved:
                    // Only saves from a sender other than this shell trigger a reload, so a save
                    // made through this shell leaves the panel as it is.
                    if (senderGuid != shellProvider.Guid)
                    {
                        var moduleControls = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
                        if (moduleControls != null)
                        {
                            // The first panel is expected to be the main form. If it is another
                            // type, the cast gives null and the reload is skipped.
                            var ctlMain = moduleControls[0] as ucMainForm;
                            ctlMain?.LoadTasks(shellProvider);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// The module's panel, for the module's settings (what the shell asks panels with); nothing for the others.
        /// </summary>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
                                                 object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type != SettingsType.Module) return null;
            // Each call builds a fresh panel and fills it with tasks before handing it to the
            // shell.
            var panel = new ucMainForm();
            panel.LoadTasks(shellProvider);
            return new ModuleControl[] { panel };
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // This viewer tracks no selected group or device.
            return Guid.Empty;
        }

        Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return Guid.Empty;
        }

        /// <summary>
        /// Entry positioning has no effect on this module.
        /// </summary>
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int orientationKey, DateTime entryStart, PositionType curPosType, bool includeSpeed, bool includeIgnition, ReportTimeSpanAndType timeSpanAndType)
        {
        }

        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int orientationKey, DateTime entryStart, PositionType curPosType, bool includeSpeed, bool includeIgnition, ReportTimeSpanAndType timeSpanAndType)
        {
        }
        /// <summary>
        /// Server log notifications are ignored.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog log, HostSetting host, Guid senderGuid)
        {
        }
    }
}
