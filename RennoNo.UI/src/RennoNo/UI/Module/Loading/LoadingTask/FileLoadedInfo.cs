/*
 * Records the result of loading one file: device serial number, date, type, name, client and
 * server sizes, and received bytes. The setters are private, so outside the class the values are
 * fixed after construction.
 */
using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public partial class FileLoadedInfo
    {
        public int DeviceSerialNumber { get; private set; }
        public DateTime Date { get; private set; }
        public LogFileType Type { get; private set; }
        public string FileName { get; private set; }
        public int SizeOnClient { get; private set; }
        public int SizeOnServer { get; private set; }
        public int ReceivedBytes { get; private set; }

		/// <summary>
		/// The type parameter comes last, unlike the property order.
		/// </summary>
		public FileLoadedInfo(int deviceSerialNumber, DateTime date, string fileName, int sizeOnClient, int sizeOnServer, int receivedBytes, LogFileType type)
        {
            DeviceSerialNumber = deviceSerialNumber;
            Date = date;
            Type = type;
            FileName = fileName;
            SizeOnClient = sizeOnClient;
            SizeOnServer = sizeOnServer;
            ReceivedBytes = receivedBytes;
        }
    }
}
