// Plain stand-in for the maker's ServerProtocol: one day's file asked of the server, from an offset, with the size expected.
using System;

namespace ServerProtocol.Universal.Requests
{
    [Serializable]
    public class FileRequest
    {
        public FileRequest(DateTime date, int offset, int size, bool statusFile = false)
        {
            Date = date;
            Offset = offset;
            Size = size;
            StatusFile = statusFile;
        }

        public DateTime Date { get; set; }

        public int Offset { get; set; }

        public int Size { get; set; }

        public bool StatusFile { get; set; }
    }
}
