using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// The mileages of one device, file by file in the order of the files, with the hash of the settings they were
    /// counted with (a count made with other settings is not used again). Kept in the device's data folder.
    /// </summary>
    public class Mileage
    {
        private readonly List<FileMileage> fileMileages = new List<FileMileage>();

        public Guid Device { get; set; }

        public byte[] SettingsHash { get; set; }

        public FileMileage[] FileMileages
        {
            get { return fileMileages.ToArray(); }
            set
            {
                fileMileages.Clear();
                if (value != null)
                    fileMileages.AddRange(value);
            }
        }

        public Mileage()
        {
        }

        public Mileage(Guid device, byte[] settingsHash)
        {
            Device = device;
            SettingsHash = settingsHash;
        }

        public void AddMileage(FileMileage fileMileage)
        {
            fileMileages.Add(fileMileage);
        }
    }
}
