using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public sealed class StartLoadingLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public StartLoadingLogMessageEventArgs(string host, LogFileType fileType) : base(host, fileType)
        {
        }
    }

    public sealed class GettingExclusiveAccessLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public GettingExclusiveAccessLogMessageEventArgs(string host, LogFileType fileType) : base(host, fileType)
        {
        }
    }

    public sealed class ExclusiveAccessObtainedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public ExclusiveAccessObtainedLogMessageEventArgs(string host, LogFileType fileType, int newlyLocked, int locked) : base(host, fileType)
        {
            NewlyLocked = newlyLocked;
            Locked = locked;
        }

        /// <summary>The device folders locked by this step and by the task in all.</summary>
        public int NewlyLocked { get; }

        public int Locked { get; }
    }

    /// <summary>A file came from the server: the file (a device file, a photo or a common file) fills in {0}.</summary>
    public sealed class FileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public FileLoadedLogMessageEventArgs(string host, LogFileType fileType, object file) : base(host, fileType)
        {
            File = file;
        }

        public object File { get; }

        /// <summary>The device the file comes from (0 when the file does not say).</summary>
        public int DeviceSerialNumber => (File as ServerProtocol.Structure.BinaryFile)?.DeviceSerialNumber ?? (File as ServerProtocol.Universal.PhotoInfo)?.SerialNumber ?? 0;

        protected override string GetMessage()
        {
            return string.Format(FormatString, FileName(File));
        }

        internal static string FileName(object file)
        {
            switch (file)
            {
                case ServerProtocol.Structure.BinaryFile binaryFile:
                    return binaryFile.Name;
                case ServerProtocol.Universal.ICommonFile commonFile:
                    return commonFile.Name;
                default:
                    return file?.ToString();
            }
        }
    }

    /// <summary>The server handed a file without content: the file fills in {0}.</summary>
    public sealed class EmptyFileLoadedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public EmptyFileLoadedLogMessageEventArgs(string host, LogFileType fileType, object file) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            File = file;
        }

        public object File { get; }

        protected override string GetMessage()
        {
            return string.Format(FormatString, FileLoadedLogMessageEventArgs.FileName(File));
        }
    }

    /// <summary>A file is larger than the limit: the file and the limit in megabytes fill in {0} and {1}.</summary>
    public sealed class FileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public FileSizeWarningLogMessageEventArgs(string host, LogFileType fileType, string fileName, int limitMb) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            FileName = fileName;
            LimitMb = limitMb;
        }

        public string FileName { get; }

        public int LimitMb { get; }

        protected override string GetMessage()
        {
            return string.Format(FormatString, FileName, LimitMb);
        }
    }

    /// <summary>A received file's size is not the size expected: the file fills in {0}.</summary>
    public sealed class CheckFileSizeWarningLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public CheckFileSizeWarningLogMessageEventArgs(string host, LogFileType fileType, string fileName, long expectedSize, long realSize) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            FileName = fileName;
            ExpectedSize = expectedSize;
            RealSize = realSize;
        }

        public string FileName { get; }

        public long ExpectedSize { get; }

        public long RealSize { get; }

        protected override string GetMessage()
        {
            return string.Format(FormatString, FileName, ExpectedSize, RealSize);
        }
    }

    /// <summary>An attempt to load failed (the task tries again).</summary>
    public sealed class AttemptFailedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        public AttemptFailedLogMessageEventArgs(string host, LogFileType fileType, Exception exception) : base(host, fileType)
        {
            Level = MessageLevel.Warning;
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary>A task ended, with the number of files it loaded.</summary>
    public abstract class TaskEndedLogMessageEventArgs : MainLogMessageEventArgsBase
    {
        protected TaskEndedLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount) : base(host, fileType)
        {
            LoadedFilesCount = loadedFilesCount;
        }

        public int LoadedFilesCount { get; }
    }

    public sealed class TaskCompletedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        public TaskCompletedLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
        }
    }

    public sealed class TaskCancelledLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        public TaskCancelledLogMessageEventArgs(string host, LogFileType fileType, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class TaskFailedLogMessageEventArgs : TaskEndedLogMessageEventArgs
    {
        public TaskFailedLogMessageEventArgs(string host, LogFileType fileType, string errorMessage, Exception exception, int loadedFilesCount) : base(host, fileType, loadedFilesCount)
        {
            Level = MessageLevel.Error;
            ErrorMessage = errorMessage;
            Exception = exception;
        }

        public string ErrorMessage { get; }

        public Exception Exception { get; }
    }
}
