// Plain stand-in for the maker's ServerProtocol: how far a device file's transfer has come.
using System;

namespace ServerProtocol
{
    public class FileLoadingProgressEventArgs : EventArgs
    {
        public FileLoadingProgressEventArgs(string host, int serialNumber, DateTime date, int received, int total)
        {
            Host = host;
            SerialNumber = serialNumber;
            Date = date;
            Received = received;
            Total = total;
        }

        public string Host { get; }

        public int SerialNumber { get; }

        public DateTime Date { get; }

        public int Received { get; }

        public int Total { get; }
    }
}
