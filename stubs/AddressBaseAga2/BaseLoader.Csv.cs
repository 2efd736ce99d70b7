// Stand-in for the maker's address base library: an address base made from a CSV list of addresses. The stand-in's
// address bases are kept as files it does not decode, so the rows are kept as they are in the base's file.
using System;
using System.Globalization;
using System.IO;

namespace AddressBaseAga2
{
    public static partial class BaseLoader
    {
        public static bool LoadCSVFileAndSave(string filename, string destFilename, CultureInfo cultureInfo)
        {
            using (Stream stream = File.OpenRead(filename))
                return LoadCSVFileAndSave(stream, filename, destFilename, cultureInfo);
        }

        /// <summary>Writes the CSV rows to the base's file; false when the list holds no row or can't be written.</summary>
        public static bool LoadCSVFileAndSave(Stream stream, string sourseFilename, string destFilename, CultureInfo cultureInfo)
        {
            try
            {
                string text = new StreamReader(stream).ReadToEnd();
                if (text.Trim().Length == 0)
                    return false;
                File.WriteAllText(destFilename, text);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
