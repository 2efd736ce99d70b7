// Stand-in for the maker's DataLoader library: what the program's server answers about a photo
// request for a device: its state and progress, its period (UTC) and the files it found.
using System;

namespace DataLoader
{
    [Serializable]
    public class PhotoRequestResult
    {
        public PhotoRequestStatus Status { get; set; }

        public double PercentCompleted { get; set; }

        public int FileCount { get; set; }

        public DateTime SDUTC { get; set; }

        public DateTime EDUTC { get; set; }

        public ResponseFileItem[] Entries { get; set; }
    }
}
