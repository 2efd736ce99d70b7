/*
 * Adapts the base graphs viewer to the shell's UI module and viewer interfaces. When the shell
 * asks for module-level controls, it gets one panel that holds the shell reference. Later, refresh
 * gets that panel back from the shell and redraws it. The viewer navigation members keep no
 * selection: the getters return an empty Guid and the setters do nothing.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.GraphsViewer;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.UI.Modules.GraphsViewer
{
    public sealed class GraphsViewer : global::AutoGRAPHShell.Modules.GraphsViewer.GraphsViewer, AGInterfaces.UI.IViewer, AGInterfaces.UI.IAutoGRAPHModule
    {
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog infoType, HostSetting setting, System.Guid reporterId) { }
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, 
            SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, 
            object grpComSettingsObject, object elmComSettingsObject)
        {
            // Only module-level settings produce a panel; every other settings type returns null.
            // The panel gets the shell reference so it can reach the shell later.
            if (type == SettingsType.Module)
                return new ModuleControl[] {new GraphsViewerPanel {autoGraphShell = shellProvider}};
            return null;
        }
        public override void refresh(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            // The cast requires the shell passed in to also implement the UI shell interface;
            // otherwise it throws InvalidCastException.
            ModuleControl[] panels = ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetMyPanels();
            // Only the first panel is checked, and it is redrawn only when it is the panel type
            // created in GetModuleControls.
            if (panels?[0] is GraphsViewerPanel panel)
                panel.Redraw(shellProvider);
        }
        System.Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            // Always empty, because this viewer tracks no current group or device.
            return System.Guid.Empty;
        }
        System.Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell shellProvider)
        {
            return System.Guid.Empty;
        }
        void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, System.DateTime time, PositionType valuesType, bool scrollToFirst, bool retrieveDataAndInitColumn, ReportTimeSpanAndType reportTimeSpanAndType)
        {
        }
        void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell shellProvider, int index, System.DateTime time, PositionType valuesType, bool scrollToCurrent, bool retrieveDataAndInitColumn, ReportTimeSpanAndType reportTimeSpanAndType)
        {
        }
    }
}
