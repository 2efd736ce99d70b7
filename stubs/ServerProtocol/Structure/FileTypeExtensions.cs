// Plain stand-in for the maker's ServerProtocol: the file name extensions of the kinds of device files, and the request kind of each.
using System;

namespace ServerProtocol.Structure
{
    public static class FileTypeExtensions
    {
        public static string ToFileExtension(this FileType type)
        {
            switch (type)
            {
                case FileType.BinaryEvs: return ".bin";
                case FileType.Log: return ".log";
                case FileType.Journal: return ".jrn";
                case FileType.CalibrationFactors: return ".clb";
                case FileType.StatusFile: return ".sts";
                case FileType.Tacho: return ".ddd";
                default: throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>The kind of a file by its extension (with the dot); null when no kind has it.</summary>
        public static FileType? ToFileType(string extension)
        {
            foreach (FileType type in Enum.GetValues(typeof(FileType)))
                if (string.Equals(type.ToFileExtension(), extension, StringComparison.OrdinalIgnoreCase))
                    return type;
            return null;
        }

        public static RequestFileType ToRequestFileType(this FileType type)
        {
            switch (type)
            {
                case FileType.Log: return RequestFileType.Log;
                case FileType.Tacho: return RequestFileType.Tacho;
                default: return RequestFileType.BinFiles;
            }
        }

        /// <summary>The extensions of the files a request kind asks for.</summary>
        public static string[] ToFileExtensions(this RequestFileType type)
        {
            switch (type)
            {
                case RequestFileType.Log: return new[] { FileType.Log.ToFileExtension() };
                case RequestFileType.Tacho: return new[] { FileType.Tacho.ToFileExtension() };
                // a device's files split by kind: its valid data, its settings, its faulty files (the stand-in keeps none)
                case RequestFileType.Valid: return new[] { FileType.BinaryEvs.ToFileExtension(), FileType.Journal.ToFileExtension() };
                case RequestFileType.Config: return new[] { FileType.CalibrationFactors.ToFileExtension(), FileType.StatusFile.ToFileExtension() };
                case RequestFileType.Error: return new string[0];
                default: return new[] { FileType.BinaryEvs.ToFileExtension(), FileType.Journal.ToFileExtension(), FileType.CalibrationFactors.ToFileExtension(), FileType.StatusFile.ToFileExtension() };
            }
        }
    }
}
