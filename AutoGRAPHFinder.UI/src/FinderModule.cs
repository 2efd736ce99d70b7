/*
 * Plugs the finder into the host shell as a UI module and viewer. On system startup it gives the
 * shell one finder viewer control bound to that shell, and every other settings request gets null.
 * On close it runs the base close, then takes the first panel the shell lists as this module's own
 * and, if that panel is the finder viewer, cancels its workers. The viewer position and selection
 * members do nothing.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHFinder;
using AutoGRAPHFinder.UI;
using System;

internal class FinderModule : AutoGRAPHFinder.Finder, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.UI.IViewer
{

    #region IAutoGRAPHModule.UI
    void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell cs, AGInterfaces.UI.ServerLog ser, HostSetting sett, Guid user)
    {

    }

    /// <summary>
    /// Only SystemStartup yields a control; the SidePanel, ReportPanel and any other setting all
    /// return null.
    /// </summary>
    public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell cs, SettingsType setting, ElementType element, ModuleControlsFlags Flags, Object SidePanel = null, Object custom1 = null, Object custom2 = null, Object custom3 = null )
    {
        if ( setting == SettingsType.SystemStartup )
        {
            ucFinderViewer w = new ucFinderViewer();
            w.shell = cs;
            return new ModuleControl[] { w };
        }
        else if ( setting == SettingsType.SidePanel )
        {
            return null;
        }
        else if ( setting == SettingsType.ReportPanel )
        {
            return null;
        }
        return null;
    }

    public override void Close(AGInterfaces.IAutoGRAPHShell cs)
    {
        base.Close(cs);
        // Looked up after base.Close; a missing panel or a panel of another type means no workers
        // are cancelled.
        var viewer = GetModuleToolkit(cs);
        if ( viewer != null )
        {
            viewer.CancelWorkers();
        }
    }

    ucFinderViewer GetModuleToolkit(AGInterfaces.IAutoGRAPHShell cs)
    {
        // The shell is cast to the UI shell interface, so a shell that does not implement it
        // throws InvalidCastException here.
        var panels = ((AGInterfaces.UI.IAutoGRAPHShell)cs).GetMyPanels();
        if ( panels != null && panels.Length > 0 )
        {
            return panels[0] as ucFinderViewer;
        }
        return null;
    }

    #endregion

    #region IViewer
    void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell cs, int zero, DateTime datetime, PositionType positiontype, bool Rewind, bool ms, ReportTimeSpanAndType rts)
    {
    }

    void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell cs, int zero, DateTime datetime, PositionType positiontype, bool Rewind, bool checkms, ReportTimeSpanAndType rts)
    {
    }

    /// <summary>
    /// Always Guid.Empty, so callers never get a group or device from this viewer.
    /// </summary>
    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell cs)
    {
        return Guid.Empty;
    }

    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell cs)
    {
        return Guid.Empty;
    }
    #endregion
}
