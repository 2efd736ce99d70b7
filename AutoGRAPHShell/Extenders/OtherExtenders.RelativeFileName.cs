using System;
using System.IO;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Extenders
{
    public static partial class OtherExtenders
    {
        /// <summary>
        /// The file or folder name relative to baseFolder when it lies inside it (the other way of
        /// getAbsoluteFileName), else the full name; a folder name loses its closing separator. Null or empty stays
        /// as it is.
        /// </summary>
        public static string getRelativeFileName(this string fileName, string baseFolder, bool isFolder)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            string full = fileName.getAbsoluteFileName(baseFolder, isFolder);
            if (!string.IsNullOrEmpty(baseFolder))
            {
                string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (full.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    return full.Substring(root.Length);
            }
            return full;
        }
    }
}
