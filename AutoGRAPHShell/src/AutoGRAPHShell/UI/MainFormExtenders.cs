/*
 * Adds a lookup that finds the file item under a given folder whose file name matches a target
 * path's.
 */
using System;
using System.Linq;
using System.IO;
using AutoGRAPHShell.Classes;
using DataLoader;

namespace AutoGRAPHShell.UI
{
    public static class MainFormExtenders
    {
        internal static T FindFileItem<T>
        (
            this T[] items,
            string folderPath,
            string targetFilePath
        ) where T : GetFileItem
        {
            // Returns default(T) when nothing matches. Both tests ignore case, and the prefix test
            // also accepts nested subfolders.
            return items.FirstOrDefault(x =>
                x.FileName.StartsWith(folderPath + GlobalSettings.DSC.ToString(), StringComparison.CurrentCultureIgnoreCase)
                && string.Compare(Path.GetFileName(x.FileName), Path.GetFileName(targetFilePath), true) == 0);
        }
    }
}
