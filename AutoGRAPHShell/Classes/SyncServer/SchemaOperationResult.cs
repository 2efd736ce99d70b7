namespace AutoGRAPHShell.UI.SyncServer
{
    /// <summary>
    /// The web synchronization server's answer to a scheme operation (upload, list): whether it succeeded
    /// and, when not, why. Read from the server's XML (SharpSerializer) or JSON reply.
    /// </summary>
    public class SchemaOperationResult
    {
        /// <summary>True when the server carried the operation out.</summary>
        public bool ok { get; set; }

        /// <summary>The server's message about the operation.</summary>
        public string msg { get; set; }

        /// <summary>What went wrong, when the operation failed.</summary>
        public string errorInfo { get; set; }
    }
}
