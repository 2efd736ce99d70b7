using System;
using System.IO;
using System.Xml.Serialization;
using NLog;
using Trinet.Core.IO.Ntfs;

namespace AutoGRAPHShell.UI.SchemeStorage
{
    /// <summary>
    /// Keeps an object beside a file in a named alternate data stream of that file (written with XmlSerializer, as
    /// AlternateStreamExtensions keeps the server of a scheme). A failure is logged: Get then gives null and Set
    /// leaves the stream as it was.
    /// </summary>
    public class AlternateDataStreamProvider
    {
        private readonly ILogger logger;

        public AlternateDataStreamProvider(ILogger logger)
        {
            this.logger = logger ?? throw new ArgumentNullException(nameof(logger));
        }

        /// <summary>The object kept in the file's stream of that name; null when the file or the stream is missing.</summary>
        public T Get<T>(FileInfo file, string streamName) where T : class
        {
            try
            {
                if (!file.Exists)
                    return null;
                var stream = FileSystem.GetAlternateDataStream(file, streamName);
                if (stream == null || !stream.Exists)
                    return null;
                using (var input = stream.OpenRead())
                    return new XmlSerializer(typeof(T)).Deserialize(input) as T;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Не удалось прочитать поток {0} файла {1}", streamName, file.FullName);
                return null;
            }
        }

        /// <summary>Writes the object to the file's stream of that name; null removes the stream.</summary>
        public void Set<T>(FileInfo file, string streamName, T value) where T : class
        {
            try
            {
                if (value == null)
                {
                    if (FileSystem.AlternateDataStreamExists(file, streamName))
                        FileSystem.DeleteAlternateDataStream(file, streamName);
                    return;
                }
                byte[] buffer;
                using (var memory = new MemoryStream())
                {
                    new XmlSerializer(typeof(T)).Serialize(memory, value);
                    buffer = memory.ToArray();
                }
                using (var output = FileSystem.GetAlternateDataStream(file, streamName, FileMode.Create).OpenWrite())
                    output.Write(buffer, 0, buffer.Length);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Не удалось записать поток {0} файла {1}", streamName, file.FullName);
            }
        }
    }
}
