using System;

namespace AutoGRAPHShell.SchemesSynchronization
{
    /// <summary>
    /// Which copies of a synchronised item exist: the server copy, the copy saved at the last
    /// synchronisation and the local copy. The stores name the same three bits in their own words.
    /// </summary>
    [Flags]
    public enum SyncType
    {
        None = 0,

        Server = 1,
        ServerSync = 2,
        Local = 4,

        ServerSettings = Server,
        SyncSettings = ServerSync,
        LocalSettings = Local,

        ExistOnServer = Server,
        ExistOnSync = ServerSync,
        ExistOnLocal = Local,

        NotInSync = Server,
        NotOnServer = ServerSync,
        NotOnLocal = Local
    }
}
