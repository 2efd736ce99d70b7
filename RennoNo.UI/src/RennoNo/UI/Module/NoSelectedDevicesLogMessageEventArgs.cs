/*
 * Defines the photo loader's log messages as separate subclasses of LogMessageEventArgsBase, so a
 * receiver can tell them apart by type alone. Warning and error kinds set Level in their
 * constructors, and the others keep the level the base class gives them. Kinds that carry numbers
 * or text keep them in readonly fields and override GetMessage to insert them into FormatString
 * with string.Format. PhotoLoaderLogMessageTranslator picks the format text for each of these
 * types.
 */
namespace RennoNo.UI.Module
{
    public sealed class NoSelectedDevicesLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoSelectedDevicesLogMessageEventArgs()
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoAvailableServersLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoAvailableServersLogMessageEventArgs()
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoServersSupportingPhotoLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoServersSupportingPhotoLogMessageEventArgs()
        {
            Level = MessageLevel.Warning;
        }
    }

    public sealed class NoSelectedPhotoLogMessageEventArgs : LogMessageEventArgsBase
    {
        public NoSelectedPhotoLogMessageEventArgs()
        {
            Level = MessageLevel.Warning;
        }
    }

    /// <summary>
    /// Carries no data, and its empty constructor leaves Level as the base class sets it.
    /// </summary>
    public sealed class RequestingPhotoListLogMessageEventArgs : LogMessageEventArgsBase
    {
        public RequestingPhotoListLogMessageEventArgs()
        {
        }
    }

    public sealed class PhotoListLoadedLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;
        private readonly int _countNew;

        public PhotoListLoadedLogMessageEventArgs(int count, int countNew)
        {
            _count = count;
            _countNew = countNew;
        }

        /// <summary>
        /// Both counts go into the format in order: count 12 and countNew 3 put 12 at {0} and 3 at
        /// {1}.
        /// </summary>
        protected override string GetMessage()
        {
            return string.Format(FormatString, _count, _countNew);
        }
    }

    public sealed class DownloadingPhotosLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;

        public DownloadingPhotosLogMessageEventArgs(int count)
        {
            _count = count;
        }

        protected override string GetMessage()
        {
            return string.Format(FormatString, _count);
        }
    }

        public sealed class PhotosDownloadedLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _count;

        public PhotosDownloadedLogMessageEventArgs(int count)
        {
            _count = count;
        }

        protected override string GetMessage()
        {
            return string.Format(FormatString, _count);
        }
    }

    public sealed class OperationCancelledLogMessageEventArgs : LogMessageEventArgsBase
    {
        public OperationCancelledLogMessageEventArgs()
        {
        }
    }

    /// <summary>
    /// It has no constructor and no GetMessage, so it keeps the base defaults and differs from the
    /// cancelled message only by type, which the translator uses to choose its text.
    /// </summary>
    public sealed class OperationCompletedLogMessageEventArgs : LogMessageEventArgsBase
    {
    }

    public sealed class DeviceConnectionMissingLogMessageEventArgs : LogMessageEventArgsBase
    {
        private readonly int _deviceSerialNumber;

        /// <summary>
        /// Marks the message as a warning and keeps the serial number, which GetMessage places at
        /// index 0 of the format.
        /// </summary>
        public DeviceConnectionMissingLogMessageEventArgs(int deviceSerialNumber)
        {
            Level = MessageLevel.Warning;
            _deviceSerialNumber = deviceSerialNumber;
        }

        protected override string GetMessage()
        {
            return string.Format(FormatString, _deviceSerialNumber);
        }
    }

    public sealed class ErrorHasOccuredLogMessageEventArgs : LogMessageEventArgsBase
    {

        private readonly string _errorMessage;

        public ErrorHasOccuredLogMessageEventArgs(string errorMessage)
        {
            Level = MessageLevel.Error;
            _errorMessage = errorMessage;
        }

        /// <summary>
        /// The error text fills index 0, and string.Format writes a null _errorMessage as empty
        /// text.
        /// </summary>
        protected override string GetMessage()
        {
            return string.Format(FormatString, _errorMessage);
        }
    }
}
