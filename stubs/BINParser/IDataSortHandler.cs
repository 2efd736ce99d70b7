// Plain stand-in for the maker's BINParser: receives records sorted while a file is read.
namespace BINParser
{
    public interface IDataSortHandler
    {
        /// <summary>The folder sorted data of a device's data folder go to (created when missing).</summary>
        string FixDirectoryPath(string serverDataFolder);

        /// <summary>Takes the data just loaded into the file into the device's sorted data.</summary>
        void ResortBinaries(int deviceSerialNumber, string serverDataFolder, string loadedFile, byte[] loadedData);

        /// <summary>Takes every data file of the old folder into the device's sorted data.</summary>
        void ResortBinariesAll(int serial, string serverDataFolder, string oldBinDataFolder, string loaderFile);
    }
}
