using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public partial class FileLoadedInfo
    {
        /// <summary>A device's data file as received: its sizes and the bytes received.</summary>
        public FileLoadedInfo(BinaryFile file, LogFileType type)
            : this(file.DeviceSerialNumber, file.Date, file.Name, file.SizeOnClient, file.SizeOnServer, file.BinaryData?.Length ?? 0, type)
        {
        }

        /// <summary>A device's photo as received.</summary>
        public FileLoadedInfo(PhotoInfo photo, LogFileType type)
            : this(photo.SerialNumber, photo.Date, photo.Name, 0, photo.Data?.Length ?? 0, photo.Data?.Length ?? 0, type)
        {
        }

        /// <summary>A device's other file (tacho, log) as received.</summary>
        public FileLoadedInfo(ICommonFile file, LogFileType type)
            : this(0, file.ModificationDateTime, file.Name, 0, file.Size, file.Content?.Length ?? 0, type)
        {
        }
    }
}
