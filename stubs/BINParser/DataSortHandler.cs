// Plain stand-in for the maker's BINParser: keeps a device's sorted data in a subfolder of its data
// folder. The maker's record sorting is not rebuilt: the data loaded into a file are added, in the
// order loaded, to the file of the same name in the subfolder.
using System.IO;

namespace BINParser
{
    public class DataSortHandler : IDataSortHandler
    {
        private readonly string subfolder;

        public DataSortHandler(string subfolder)
        {
            this.subfolder = subfolder ?? string.Empty;
        }

        public string FixDirectoryPath(string serverDataFolder)
        {
            string dir = Path.Combine(serverDataFolder, subfolder);
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            return dir;
        }

        public void ResortBinariesAll(int serial, string serverDataFolder, string oldBinDataFolder, string loaderFile)
        {
            if (!Directory.Exists(oldBinDataFolder))
                return;
            foreach (string file in Directory.GetFiles(oldBinDataFolder, "*.bin"))
                ResortBinaries(serial, serverDataFolder, file, File.ReadAllBytes(file));
        }

        public void ResortBinaries(int deviceSerialNumber, string serverDataFolder, string loadedFile, byte[] loadedData)
        {
            if (loadedData == null || loadedData.Length == 0 || string.IsNullOrEmpty(loadedFile))
                return;
            string target = Path.Combine(FixDirectoryPath(serverDataFolder), Path.GetFileName(loadedFile));
            if (string.Equals(Path.GetFullPath(target), Path.GetFullPath(loadedFile), System.StringComparison.OrdinalIgnoreCase))
                return;
            using (FileStream stream = new FileStream(target, FileMode.Append, FileAccess.Write, FileShare.Read))
                stream.Write(loadedData, 0, loadedData.Length);
        }
    }
}
