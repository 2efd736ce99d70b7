namespace AGInterfaces
{
    /// <summary>
    /// The kind of data server a host end point names (HostEndPoint.version): which protocol the
    /// online device provider speaks to it.
    /// </summary>
    public enum ServerVersion
    {
        Local = 0,
        Big1 = 1,
        Big1Raz = 2,
        Big2 = 3,
        Big2Raz = 4,
        Big3 = 5,
        Big4 = 6,
        BigP = 7,
        V17 = 8,
        /// <summary>What a loader reports for the oldest protocol, and for any newer one.</summary>
        OLD = 9,
        DEFAULT = 10,
        V20 = 11,
        V30 = 12,
        /// <summary>The newest protocol as the messaging with driver displays names it (what a loader reports as DEFAULT).</summary>
        Version43 = DEFAULT,
        /// <summary>The device data loader's names: a server without users (v0, Unknown) speaks the oldest protocol, a server
        /// with users (v4, and its v3 servers signed in with a password or otherwise: v4Internal, v4Matlab, Version3) the newest.</summary>
        v0 = OLD,
        Unknown = OLD,
        v4 = DEFAULT,
        v4Internal = DEFAULT,
        v4Matlab = DEFAULT,
        Version3 = DEFAULT,
        /// <summary>The servers the user manager manages users of.</summary>
        VersionAir = 13
    }
}
