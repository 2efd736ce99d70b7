// Plain stand-in for the program's server (StandInServer): the files kept in its users' folders, in memory for the run.
// The DataLoader client (the data server's protocol, same server) writes, lists, reads and deletes them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("DataLoader")]

namespace ServerProtocol.Universal.DataLoaders
{
    internal static class StandInUserFiles
    {
        /// <summary>By user, by path in the user's folder: the content and when it was written (UTC).</summary>
        private static readonly Dictionary<string, Dictionary<string, Tuple<byte[], DateTime>>> Folders =
            new Dictionary<string, Dictionary<string, Tuple<byte[], DateTime>>>(StringComparer.OrdinalIgnoreCase);

        private static Dictionary<string, Tuple<byte[], DateTime>> Folder(string user)
        {
            if (!Folders.TryGetValue(user ?? string.Empty, out var folder))
                Folders[user ?? string.Empty] = folder = new Dictionary<string, Tuple<byte[], DateTime>>(StringComparer.OrdinalIgnoreCase);
            return folder;
        }

        public static void Put(string user, string fileName, byte[] data)
        {
            lock (Folders)
                Folder(user)[fileName] = Tuple.Create((byte[])data.Clone(), DateTime.UtcNow);
        }

        /// <summary>False when the user's folder holds no such file.</summary>
        public static bool Delete(string user, string fileName)
        {
            lock (Folders)
                return Folder(user).Remove(fileName);
        }

        /// <summary>The user's files: path, length, when written.</summary>
        public static Tuple<string, int, DateTime>[] List(string user)
        {
            lock (Folders)
                return Folder(user).Select(f => Tuple.Create(f.Key, f.Value.Item1.Length, f.Value.Item2)).ToArray();
        }

        /// <summary>A copy of the file's content; null when the user's folder holds no such file.</summary>
        public static byte[] Get(string user, string fileName)
        {
            lock (Folders)
                return Folder(user).TryGetValue(fileName, out var file) ? (byte[])file.Item1.Clone() : null;
        }
    }
}
