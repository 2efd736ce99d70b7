using ServerProtocol.Structure;

namespace RennoNo.UI.Module.Loading
{
    /// <summary>
    /// Where and under which names the loaded files are kept in the data folder: a folder for each device (its number),
    /// the sorted data in a subfolder of it, the file kinds by their extensions.
    /// </summary>
    internal static class Settings
    {
        public const string CommonFolderNameFormat = BinaryFile.NumberParameterFormat;

        public const string SortedFolderSuffix = "Sorted";

        public static readonly string LogFileExtension = FileType.Log.ToFileExtension();

        public static readonly string BinaryFileExtension = FileType.BinaryEvs.ToFileExtension();

        public static readonly string JournalFileExtension = FileType.Journal.ToFileExtension();

        public static readonly string CalibrationFactorsFileExtension = FileType.CalibrationFactors.ToFileExtension();
    }
}
