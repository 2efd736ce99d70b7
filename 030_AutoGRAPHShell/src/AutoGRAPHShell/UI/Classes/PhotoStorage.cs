/*
 * Finds a stored camera photo on disk by device serial number and timestamp and returns its bytes.
 * It returns null when no folder is configured, no file matches, or file access fails.
 */
namespace AutoGRAPHShell.UI.Classes
{
    using AGInterfaces;
    using AutoGRAPHShell.Classes;
    using System;
    using System.IO;
    using System.Linq;

    public class PhotoStorage : AutoGRAPHShell.Classes.PhotoStorage
    {
        public PhotoStorage(GlobalSettings globalSettings) : base(globalSettings)
        {
        }

        public override byte[] GetPhoto(int serialNo, DateTime photoUDT, int cameraNum)
        {
            string folder = this.getPhotoFolder;

            if (!string.IsNullOrWhiteSpace(folder))
            {
                try
                {
                    // The layout is folder\serial\yyyy\yyyyMM\dd\, one directory per day.
                    string path = $"{folder}\\{serialNo}\\{photoUDT:yyyy}\\{photoUDT:yyyyMM}\\{photoUDT:dd}\\";

                    // The loop body runs only once, because every path through it reaches return
                    // or break.
                    do
                    {
                        if (Directory.Exists(path))
                        {
                            // Matches yyyyMMdd_HHmmss_*.jpg to the second; if several files match,
                            // the first one GetFiles returns is used.
                            var fileInfo = new DirectoryInfo(path)
                                .GetFiles($"{photoUDT.ToString("yyyyMMdd_HHmmss")}_*.jpg", SearchOption.TopDirectoryOnly)
                                .FirstOrDefault();

                            if (fileInfo != null)
                            {
                                return File.ReadAllBytes(fileInfo.FullName);
                            }
                        }
                        break;
                    }
                    while (true);
                }
                catch (Exception e)
                {
                    // Only the message is logged, and the method falls through to return null.
                    GlobalSettings.LogError(e.Message);
                }
            }

            return null;
        }
    }        
}
