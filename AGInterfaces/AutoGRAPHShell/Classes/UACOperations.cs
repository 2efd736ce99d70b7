using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// File operations the user's rights do not allow: the program starts itself again with
    /// raised rights ("runas") and the arguments "/uac operation paths...", the new process does
    /// the operation in DoOperations and exits with the UACResult as its code.
    /// </summary>
    public static class UACOperations
    {
        public const string UACArgument = "/uac";

        /// <summary>The program's executable, which RunElevated starts with raised rights; set by Main.</summary>
        public static string AG_EXE_FILE;

        /// <summary>
        /// Writes data to fileName through a temporary file moved into place with raised rights;
        /// afterWriteHandler runs only when the write succeeded.
        /// </summary>
        public static UACResult Write(string fileName, byte[] data, Action<FileInfo> afterWriteHandler = null)
        {
            string tempFileName = Path.GetTempFileName();
            File.WriteAllBytes(tempFileName, data);
            UACResult result = Move(tempFileName, fileName);
            if (result == UACResult.Ok)
                afterWriteHandler?.Invoke(new FileInfo(fileName));
            else
                File.Delete(tempFileName);
            return result;
        }

        public static UACResult Delete(string path) => Delete(new[] { path });

        public static UACResult Delete(string[] paths) => RunElevated(UACOperationType.Delete, paths);

        public static UACResult DeleteDirectory(string path) => RunElevated(UACOperationType.DeleteDirectory, path);

        public static UACResult Move(string sourcePath, string targetPath) => RunElevated(UACOperationType.Move, sourcePath, targetPath);

        /// <summary>Moves each item's Source to its Target, all in one raised process.</summary>
        public static UACResult Move(UACItem[] items) => RunElevated(UACOperationType.Move, items.SelectMany(item => new[] { item.Source, item.Target }).ToArray());

        public static UACResult Extract(UACOperationType type, string archivePath, string folder) => RunElevated(type, archivePath, folder);

        /// <summary>
        /// The arguments after "/uac" (operation and paths), or null when the program was not
        /// started for a raised operation.
        /// </summary>
        public static string[] GetUACCommandLineArguments(string[] commandLineArgs)
        {
            int index = Array.FindIndex(commandLineArgs, a => string.Equals(a, UACArgument, StringComparison.OrdinalIgnoreCase));
            return index < 0 ? null : commandLineArgs.Skip(index + 1).ToArray();
        }

        /// <summary>
        /// Does the operation named by uacArguments[0] on the paths that follow. Runs in the
        /// process started with raised rights.
        /// </summary>
        public static UACResult DoOperations(string[] uacArguments)
        {
            if (uacArguments == null || uacArguments.Length == 0 || !Enum.TryParse(uacArguments[0], out UACOperationType type))
                return UACResult.Error;
            string[] paths = uacArguments.Skip(1).ToArray();
            try
            {
                switch (type)
                {
                    case UACOperationType.Delete:
                        foreach (string path in paths)
                        {
                            if (Directory.Exists(path))
                                Directory.Delete(path, true);
                            else if (File.Exists(path))
                                File.Delete(path);
                        }
                        return UACResult.Ok;
                    case UACOperationType.DeleteDirectory:
                        Directory.Delete(paths[0], true);
                        return UACResult.Ok;
                    case UACOperationType.Move:
                        // the paths come in pairs: source, target (Move(UACItem[]) moves several files at once)
                        for (int i = 1; i < paths.Length || i == 1; i += 2)
                        {
                            string directory = Path.GetDirectoryName(paths[i]);
                            if (!string.IsNullOrEmpty(directory))
                                Directory.CreateDirectory(directory);
                            if (File.Exists(paths[i]))
                                File.Delete(paths[i]);
                            File.Move(paths[i - 1], paths[i]);
                        }
                        return UACResult.Ok;
                    case UACOperationType.UnzipToFolder:
                        ZipFile.ExtractToDirectory(paths[0], paths[1]);
                        return UACResult.Ok;
                    default:
                        return UACResult.Error;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is IndexOutOfRangeException || ex is InvalidDataException)
            {
                return UACResult.Error;
            }
        }

        private static UACResult RunElevated(UACOperationType type, params string[] paths)
        {
            string exe = AG_EXE_FILE ?? (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;
            string arguments = UACArgument + " " + type + " " + string.Join(" ", paths.Select(p => "\"" + p + "\""));
            var startInfo = new ProcessStartInfo(exe, arguments) { Verb = "runas", UseShellExecute = true };
            try
            {
                using (Process process = Process.Start(startInfo))
                {
                    if (process == null)
                        return UACResult.Error;
                    process.WaitForExit();
                    return Enum.IsDefined(typeof(UACResult), process.ExitCode) ? (UACResult)process.ExitCode : UACResult.Error;
                }
            }
            catch (Win32Exception)
            {
                // The user refused to raise the rights.
                return UACResult.Cancelled;
            }
            catch (InvalidOperationException)
            {
                return UACResult.Error;
            }
        }
    }
}
