// Stand-in for the maker's DataLoader library: one photo in the list a device gave for a photo
// request: its number, camera, time (UTC) and size.
using System;
using System.IO;

namespace DataLoader
{
    [Serializable]
    public class PhotoListEntry
    {
        public int Id { get; set; }

        public byte Camera { get; set; }

        public DateTime DT { get; set; }

        public int Size { get; set; }

        /// <summary>
        /// The file name the photo gets: in the device's folder, named by its time, camera and number
        /// (yyyyMMdd_HHmmss_CC_N.jpg), as the photo file names are read back.
        /// </summary>
        public string AggregateFullFileName(int serialNo)
        {
            return Path.Combine(serialNo.ToString(), string.Format("{0:yyyyMMdd_HHmmss}_{1:00}_{2}.jpg", DT, Camera, Id));
        }
    }
}
