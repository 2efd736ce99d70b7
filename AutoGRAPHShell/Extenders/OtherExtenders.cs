using System;
using System.IO;
using System.Text;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>Helpers the shell uses everywhere: file names and exception texts.</summary>
    public static partial class OtherExtenders
    {
        /// <summary>
        /// The file or folder name made absolute against baseFolder (a relative name is taken from
        /// there); a folder name loses its closing separator. Null or empty stays as it is.
        /// </summary>
        public static string getAbsoluteFileName(this string fileName, string baseFolder, bool isFolder)
        {
            if (string.IsNullOrEmpty(fileName))
                return fileName;
            string result = Path.IsPathRooted(fileName) || string.IsNullOrEmpty(baseFolder)
                ? Path.GetFullPath(fileName)
                : Path.GetFullPath(Path.Combine(baseFolder, fileName));
            if (isFolder && result.Length > Path.GetPathRoot(result).Length)
                result = result.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            return result;
        }

        /// <summary>The version as the translation files' comments show it: major.minor.build.revision.</summary>
        public static string Format(this Version version)
        {
            return version == null ? string.Empty : version.ToString(4);
        }

        /// <summary>The exception's message followed by the messages of its inner exceptions.</summary>
        public static string getExMessage(this Exception ex)
        {
            if (ex == null)
                return string.Empty;
            var text = new StringBuilder(ex.Message);
            for (var inner = ex.InnerException; inner != null; inner = inner.InnerException)
                text.Append(Environment.NewLine).Append(inner.Message);
            return text.ToString();
        }
    }
}
