using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Where the shell finds the photos of the devices. The shell without windows keeps none: it finds
    /// no folder and so no photo; the windowed shell's storage reads the photo folders.
    /// </summary>
    public class PhotoStorage
    {
        protected readonly GlobalSettings globalSettings;

        public PhotoStorage(GlobalSettings globalSettings)
        {
            this.globalSettings = globalSettings;
        }

        /// <summary>Root folder of the photos, or null when the shell has none.</summary>
        protected virtual string getPhotoFolder => null;

        /// <summary>The photo of this device and camera taken at photoUDT, or null.</summary>
        public virtual byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum)
        {
            return null;
        }

        /// <summary>The photos of this device taken between sdUTC and edUTC.</summary>
        public virtual List<PhotoInfo> EnumPhotoFiles(int serialNo, DateTime sdUTC, DateTime edUTC, string SerialNoFormat)
        {
            return new List<PhotoInfo>();
        }
    }
}
