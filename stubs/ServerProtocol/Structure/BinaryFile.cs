// Plain stand-in for the maker's ServerProtocol: a device's data file of one day as the server hands it: its size there, the size of the copy
// on this computer, and the bytes received (from the offset asked).
using System;
using System.ComponentModel;

namespace ServerProtocol.Structure
{
    [Serializable]
    public class BinaryFile : IBinaryFile, INotifyPropertyChanged
    {
        /// <summary>The format of the device's number in a file name.</summary>
        public const string NumberParameterFormat = "D7";

        private int sizeOnClient;

        public BinaryFile(int deviceSerialNumber, DateTime date, FileType type)
        {
            DeviceSerialNumber = deviceSerialNumber;
            Date = date;
            Type = type;
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public int DeviceSerialNumber { get; set; }

        public DateTime Date { get; set; }

        public FileType Type { get; set; }

        /// <summary>The file's name: the device's number, the day and the kind's extension.</summary>
        public string Name => DeviceSerialNumber.ToString(NumberParameterFormat) + "-" + Date.ToString("yyMMdd") + Type.ToFileExtension();

        public int SizeOnServer { get; set; }

        public int SizeOnClient
        {
            get => sizeOnClient;
            set
            {
                sizeOnClient = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SizeOnClient)));
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Status)));
            }
        }

        /// <summary>Where the bytes received start in the file.</summary>
        public int Offset { get; set; }

        public byte[] BinaryData { get; set; }

        /// <summary>The file's name on the server (null for a file made here).</summary>
        public string ServerName { get; set; }

        public FileSizeStatus Status => SizeOnClient == 0 ? FileSizeStatus.NotLoaded
            : SizeOnClient < SizeOnServer ? FileSizeStatus.Partial
            : SizeOnClient == SizeOnServer ? FileSizeStatus.Loaded
            : FileSizeStatus.Larger;
    }
}
