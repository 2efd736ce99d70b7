using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// A loading task received a file from the server.
    /// </summary>
    public class FileLoadedEventArgs : EventArgs
    {
        public FileLoadedEventArgs(string host, FileLoadedInfo info)
        {
            Host = host;
            FileLoadedInfo = info;
        }

        public string Host { get; }

        public FileLoadedInfo FileLoadedInfo { get; }
    }
}
