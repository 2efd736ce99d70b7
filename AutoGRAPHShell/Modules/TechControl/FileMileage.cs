using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Mileages of the parameters counted over one device data file (from StartDate to EndDate). The neighbouring
    /// files are kept too: the count of a file depends on them, so it is valid only while all three are unchanged.
    /// </summary>
    public class FileMileage
    {
        public DeviceFileInfo PrevDeviceFileInfo { get; set; }

        public DeviceFileInfo CurrDeviceFileInfo { get; set; }

        public DeviceFileInfo NextDeviceFileInfo { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public PrmMileage[] Parameters { get; set; }

        public FileMileage()
        {
            Parameters = new PrmMileage[0];
        }

        public FileMileage(DeviceFileInfo prevDeviceFileInfo, DeviceFileInfo currDeviceFileInfo, DeviceFileInfo nextDeviceFileInfo,
            DateTime startDate, DateTime endDate, PrmMileage[] parameters)
        {
            PrevDeviceFileInfo = prevDeviceFileInfo;
            CurrDeviceFileInfo = currDeviceFileInfo;
            NextDeviceFileInfo = nextDeviceFileInfo;
            StartDate = startDate;
            EndDate = endDate;
            Parameters = parameters ?? new PrmMileage[0];
        }
    }
}
