using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// What a stored mileage knows of the device data file it was counted from: name, size and last write time,
    /// so that a changed file is counted again.
    /// </summary>
    public class DeviceFileInfo
    {
        public string FileName { get; set; }

        public long FileSize { get; set; }

        public DateTime FileLastModifiedTime { get; set; }

        public DeviceFileInfo()
        {
        }

        public DeviceFileInfo(string fileName, long fileSize, DateTime fileLastModifiedTime)
        {
            FileName = fileName;
            FileSize = fileSize;
            FileLastModifiedTime = fileLastModifiedTime;
        }
    }
}
