namespace RennoNo.UI.Module.Loading.LoadingTask
{
    /// <summary>
    /// A message of a loading task: the server it loads from and the kind of files it loads.
    /// </summary>
    public abstract class MainLogMessageEventArgsBase : LogMessageEventArgsBase
    {
        protected MainLogMessageEventArgsBase(string host, LogFileType fileType)
        {
            Host = host;
            FileType = fileType;
        }

        public string Host { get; }

        public LogFileType FileType { get; }
    }
}
