namespace AGInterfaces.UI
{
    /// <summary>
    /// Mode passed to IAutoGRAPHShell.ServerLog for a given server host.
    /// </summary>
    public enum ServerLog
    {
        /// <summary>
        /// The explicit values 0 and 1 fix the numeric form if the mode is stored or sent as a
        /// number.
        /// </summary>
        Off = 0,
        /// <summary>The server is left: modules drop what they keep for it (the name the message manager uses for Off).</summary>
        UnSubscribe = Off,
        On = 1,
        /// <summary>A connection to the server's API was made.</summary>
        APIConnect = 2,
        /// <summary>The server was taken off the list.</summary>
        Removed = 3,
        /// <summary>A test of the server's FTP connection is done.</summary>
        FtpTestDone = 4
    }
}
