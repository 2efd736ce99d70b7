/*
 * Adapts the photo viewer to the shell's module and viewer interfaces. When the shell asks for
 * viewer controls, it hands back a new photo viewer panel bound to that shell. Later source
 * changes and entry moves are forwarded to the shell's first panel, but only when that panel is a
 * photo viewer panel. Shell, update-end and removal changes reset the panel, while current-entry
 * changes give it a new reference time.
 */
using System;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AGInterfaces.UI;

using AutoGRAPHPhotoViewer;

internal sealed class PhotoViewerModule : AutoGRAPHPhotoViewer.PhotoViewer, AGInterfaces.UI.IViewer
{
    void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell location, ServerLog variable, HostSetting newParameter, Guid ID)
    {

    }

    public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell client, SettingsType applySettings, ElementType elementType, ModuleControlsFlags flags, object parameter, object location, object sizing, object color)
    {
        // Only viewer settings produce a control; any other settings type returns null rather than
        // an empty array.
        if (applySettings == SettingsType.Viewer)
        {
            return new ModuleControl[] { new AutoGRAPHPhotoViewer.UI.PhotoViewerPanel() { Shell = client } };
        }
        return null;
    }

    public override void InvalidSources(AGInterfaces.IAutoGRAPHShell AGShell, SourceChangeType sourceChanged, Guid id)
    {
        // The base handling runs before any panel work.
        base.InvalidSources(AGShell, sourceChanged, id);
        switch (sourceChanged)
        {
            case SourceChangeType.AutoGRAPHShell:
            case SourceChangeType.AutoGRAPHUpdateEnd:
            case SourceChangeType.CurrentEntry:
            case SourceChangeType.CurrentEntryView:
            case SourceChangeType.RemovingElemsAll:
            case SourceChangeType.RemovingElemsGroup:
                // The cast to the UI shell interface gives access to GetMyPanels; a null result or
                // a first panel of another type ends handling here.
                var panels = ((AGInterfaces.UI.IAutoGRAPHShell)AGShell).GetMyPanels();
                if ( (panels == null) || (!(panels[0] is AutoGRAPHPhotoViewer.UI.PhotoViewerPanel)) )
                    break;
                switch (sourceChanged)
                {
                    case SourceChangeType.AutoGRAPHShell:
                    case SourceChangeType.RemovingElemsAll:
                    case SourceChangeType.RemovingElemsGroup:
                    case SourceChangeType.AutoGRAPHUpdateEnd:
                        // Init runs only when id is empty; the same change types with any other id
                        // leave the panel as it is.
                        if (id == Guid.Empty)
                            ((AutoGRAPHPhotoViewer.UI.PhotoViewerPanel)panels[0]).Init();
                        break;

                    // The reference time is read from the shell's viewer through IViewerProvider,
                    // not passed in.
                    case SourceChangeType.CurrentEntry:
                        ((AutoGRAPHPhotoViewer.UI.PhotoViewerPanel)panels[0]).SetReferenceTime(((IViewerProvider)AGShell.Viewer).GetCurrentUDT());
                        break;

                    // CurrentEntryView passes the outer filter but causes no panel update.
                    case SourceChangeType.CurrentEntryView:
                    default:
                        break;
                }
                break;

            default:
                break;
        }
    }

    void AGInterfaces.UI.IViewer.SetZeroEntry(AGInterfaces.UI.IAutoGRAPHShell AGShell, Int32 groupID, DateTime udt, PositionType positionType, bool goToZero, bool isLive, AGInterfaces.ReportTimeSpanAndType reportType)
    {
        var panels = AGShell.GetMyPanels();
        // As in InvalidSources, a null array from GetMyPanels is ignored.
        if ((panels != null) && (panels[0] is AutoGRAPHPhotoViewer.UI.PhotoViewerPanel))
            ((AutoGRAPHPhotoViewer.UI.PhotoViewerPanel)panels[0]).SetReferenceTime(udt);
    }

    /// <summary>
    /// Like SetZeroEntry, this moves the panel to udt and ignores the remaining arguments.
    /// </summary>
    void AGInterfaces.UI.IViewer.SetCurrentEntry(AGInterfaces.UI.IAutoGRAPHShell AGShell, Int32 groupID, DateTime udt, PositionType positionType, bool goToZero, bool isLive, AGInterfaces.ReportTimeSpanAndType reportType)
    {
        var panels = AGShell.GetMyPanels();
        if ((panels != null) && (panels[0] is AutoGRAPHPhotoViewer.UI.PhotoViewerPanel))
            ((AutoGRAPHPhotoViewer.UI.PhotoViewerPanel)panels[0]).SetReferenceTime(udt);
    }

    /// <summary>
    /// Both group queries return Guid.Empty whatever the shell's state.
    /// </summary>
    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrDevice(AGInterfaces.UI.IAutoGRAPHShell AGShell)
    {
        return Guid.Empty;
    }

    Guid AGInterfaces.UI.IViewer.GetCurrentGroupOrGeoFence(AGInterfaces.UI.IAutoGRAPHShell AGShell)
    {
        return Guid.Empty;
    }
}
