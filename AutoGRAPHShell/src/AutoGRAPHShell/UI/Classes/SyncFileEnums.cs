/*
 * Enums that tag a synchronised file with a transfer direction, where None means no transfer, and
 * with the kind of content it holds.
 */
namespace AutoGRAPHShell.UI.Classes
{
    public enum SyncFileAction
    {
        None,
        Download,
        Upload
    }

    public enum SyncFileType
    {
        Scheme,
        Map,
        GeoFences,
        Devices,
        Report,
        Desktop,
        Drivers,
        Implements,
        Tasks,
        Security,
        Info,
        Document,
        Ico
    }
}
