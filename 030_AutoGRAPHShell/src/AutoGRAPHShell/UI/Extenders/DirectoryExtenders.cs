using AutoGRAPHShell.Classes;
using DataLoader;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>
    /// Utility functions for performing work in directories.
    /// </summary>
    public static class DirectoryExtenders
    {
        /// <summary>
        /// Creates a directory with a random name in the specified directory.
        /// </summary>
        /// <param name="baseDir">The base path for the random path.</param>
        /// <returns>
        /// The path of the newly created directory.
        /// </returns>
        public static string GetTempPath(string baseDir)
        {
            while (true)
            {
                var path = System.IO.Path.Combine(baseDir, System.IO.Path.GetRandomFileName());
                if (System.IO.Directory.Exists(path)) { continue; }
                System.IO.Directory.CreateDirectory(path);
                return path;
            }
        }
    }
}

/// <summary>
/// Stores server information in an alternate data stream of a file
/// and hashes file contents.
/// </summary>
internal static class AlternateDataStreamExtensions {
    /// <summary>
    /// Writes the server information into the alternate data stream of the file.
    /// </summary>
    /// <param name="file">The file that receives the stream.</param>
    /// <param name="serverInfo">The server information to store.</param>
    internal static void SaveServerInfo(this FileInfo file, ServerInfo serverInfo) {
        try {
            var data = default(byte[]);
            using (var buffer = new MemoryStream()) {
                var serializer = new XmlSerializer(typeof(ServerInfo));
                serializer.Serialize(buffer, serverInfo);
                data = buffer.ToArray();
            }
            using (var stream = Trinet.Core.IO.Ntfs.FileSystem.GetAlternateDataStream(
                file, SyncFileLoader.DefaultRootName, FileMode.Create).OpenWrite()) {
                stream.Write(data, 0, data.Length);
                stream.Close();
            }
        } catch (Exception exception) {
            GlobalSettings.LogError(StringResolver.Decode("", 58394), exception);
        }
    }

    /// <summary>
    /// Reads the server information from the alternate data stream of the file.
    /// </summary>
    /// <param name="file">The file holding the stream.</param>
    /// <returns>The stored server information, or null if none can be read.</returns>
    internal static ServerInfo LoadServerInfo(this FileInfo file)
    {
        try {
            var streamInfo = Trinet.Core.IO.Ntfs.FileSystem.GetAlternateDataStream(
                file, SyncFileLoader.DefaultRootName);
            if (streamInfo == null || streamInfo.Exists == false) { return null; }
            using (var stream = streamInfo.OpenRead()) {
                var serializer = new XmlSerializer(typeof(ServerInfo));
                return serializer.Deserialize(stream) as ServerInfo;
            }
        } catch (Exception exception) {
            GlobalSettings.LogError(StringResolver.Decode("", 61617), exception);
            return null;
        }
    }

    /// <summary>
    /// Computes the SHA-1 hash of the file contents.
    /// </summary>
    /// <param name="path">The path of the file.</param>
    /// <returns>The hash bytes formatted and joined into one string.</returns>
    internal static string ComputeSha1Hash(this string path)
    {
        using (var stream = new FileStream(
                path,
                FileMode.Open,
                FileAccess.Read,
                FileShare.ReadWrite)) {
            var hash = Sha1.ComputeHash(stream);
            return hash
                .Select(value => value.ToString(StringResolver.Decode("", 60514)))
                .Aggregate((left, right) => (left + right));
        }
    }

    private static readonly System.Security.Cryptography.SHA1 Sha1 =
        System.Security.Cryptography.SHA1.Create();
}
