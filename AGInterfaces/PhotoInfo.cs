using System;
using System.Globalization;
using System.IO;

namespace AGInterfaces
{
    /// <summary>
    /// One photo of a device camera: the device, the camera, the photo's number and its UTC time, and
    /// the file that holds it. Photo files lie in {folder}\{serial}\{yyyy}\{yyyyMM}\{dd}; the name
    /// begins with the time (yyyyMMdd_HHmmss, or HHmmss when the day folders give the date), then the
    /// camera number and the photo number, parted by '_'.
    /// </summary>
    public class PhotoInfo
    {
        public string FullFileName;
        public int SerialNo;
        public int CameraNum;
        public int PhotoNum;
        public DateTime DT;
        /// <summary>Where the photo was taken.</summary>
        public Coordinates Crds;

        /// <summary>Parses a photo file name alone; null when the name is not a photo name.</summary>
        public static PhotoInfo ParsePhotoFileName(string fileName)
        {
            return ParsePhotoFileName(fileName, fileName, 0);
        }

        /// <summary>
        /// Parses a photo file name; a name that holds only the time of day takes its date from the
        /// day folders of fullFileName. Null when the name is not a photo name.
        /// </summary>
        public static PhotoInfo ParsePhotoFileName(string fileName, string fullFileName, int serialNo)
        {
            if (string.IsNullOrEmpty(fileName))
                return null;

            string[] parts = Path.GetFileNameWithoutExtension(fileName).Split('_');
            int next;
            DateTime dt;
            if (parts.Length >= 2 && parts[0].Length == 8 &&
                DateTime.TryParseExact(parts[0] + parts[1], "yyyyMMddHHmmss", CultureInfo.InvariantCulture,
                    DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt))
            {
                next = 2;
            }
            else if (parts[0].Length == 6 && TryDateFromFolders(fullFileName, parts[0], out dt))
            {
                next = 1;
            }
            else
            {
                return null;
            }

            int cameraNum = 0, photoNum = 0;
            if (parts.Length > next && !int.TryParse(parts[next], NumberStyles.None, CultureInfo.InvariantCulture, out cameraNum))
                return null;
            if (parts.Length > next + 1 && !int.TryParse(parts[next + 1], NumberStyles.None, CultureInfo.InvariantCulture, out photoNum))
                return null;

            return new PhotoInfo
            {
                FullFileName = fullFileName,
                SerialNo = serialNo,
                CameraNum = cameraNum,
                PhotoNum = photoNum,
                DT = dt
            };
        }

        private static bool TryDateFromFolders(string fullFileName, string time, out DateTime dt)
        {
            dt = DateTime.MinValue;
            string dayDir = Path.GetDirectoryName(fullFileName ?? "");
            if (string.IsNullOrEmpty(dayDir))
                return false;
            string monthDir = Path.GetDirectoryName(dayDir);
            if (string.IsNullOrEmpty(monthDir))
                return false;
            return DateTime.TryParseExact(Path.GetFileName(monthDir) + Path.GetFileName(dayDir) + time, "yyyyMMddHHmmss",
                CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out dt);
        }
    }
}
