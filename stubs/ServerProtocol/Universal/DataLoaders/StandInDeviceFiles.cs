// Plain stand-in for the program's server, which is not rebuilt: the device files it keeps, read from a folder on this
// machine that the appSetting "ServerProtocol.DeviceFilesFolder" names (unset, or no such folder: the server keeps no
// device files). The folder holds one folder per device, named by its serial number; the device's data files lie in it
// as the device stored them, the files of other kinds (CommonFileType: TachoDDD, Image, ...) in a subfolder named by the kind. A
// file's date is its change time. Files put to the server are written there. Nothing is decoded.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;

namespace ServerProtocol.Universal.DataLoaders
{
    public static class StandInDeviceFiles
    {
        public const string FolderSetting = "ServerProtocol.DeviceFilesFolder";

        private static readonly object Lock = new object();

        /// <summary>The folder of the devices' folders; null when the setting is unset.</summary>
        public static string Folder
        {
            get
            {
                var folder = ConfigurationManager.AppSettings[FolderSetting];
                return string.IsNullOrWhiteSpace(folder) ? null : folder.Trim();
            }
        }

        /// <summary>Whether the stand-in server is at the host (the address the setting "ServerProtocol.ServerAddress" names).</summary>
        public static bool IsServerAt(string host) => StandInServer.IsAt(host);

        /// <summary>Whether the server keeps device files (the setting names a folder that is there).</summary>
        public static bool Serves => Folder != null && Directory.Exists(Folder);

        /// <summary>The serial numbers of the devices the folder holds, in order.</summary>
        public static int[] Serials()
        {
            var folder = Folder;
            if (folder == null || !Directory.Exists(folder))
                return new int[0];
            return Directory.GetDirectories(folder)
                .Select(d => int.TryParse(Path.GetFileName(d), out var serial) ? serial : -1)
                .Where(serial => serial >= 0)
                .OrderBy(serial => serial)
                .ToArray();
        }

        /// <summary>The folder of the device's files of the kind (null: its data files).</summary>
        private static string DeviceFolder(int serial, string kind)
        {
            var folder = Path.Combine(Folder ?? string.Empty, serial.ToString());
            return kind == null ? folder : Path.Combine(folder, kind);
        }

        /// <summary>The device's files of the kind (null: its data files), oldest first.</summary>
        public static FileInfo[] Files(int serial, string kind)
        {
            var folder = DeviceFolder(serial, kind);
            if (Folder == null || !Directory.Exists(folder))
                return new FileInfo[0];
            return new DirectoryInfo(folder).GetFiles()
                .OrderBy(f => f.LastWriteTimeUtc).ThenBy(f => f.Name, StringComparer.OrdinalIgnoreCase)
                .ToArray();
        }

        /// <summary>The content of the device's file of the kind; null when there is none.</summary>
        public static byte[] Read(int serial, string kind, string name)
        {
            var file = Path.Combine(DeviceFolder(serial, kind), Path.GetFileName(name ?? string.Empty));
            lock (Lock)
                return Folder != null && File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>Keeps the file for the device (replacing one of the same name).</summary>
        public static void Write(int serial, string kind, string name, byte[] content)
        {
            if (!Serves)
                throw new InvalidOperationException("The server keeps no device files.");
            var folder = DeviceFolder(serial, kind);
            lock (Lock)
            {
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(name)), content ?? new byte[0]);
            }
        }
    }
}
