/*
 * Represents a settings entry for synchronization, keyed by its name. The byte-array constructor
 * keeps the raw data as Content and reads the name from a header. The header is skipped 4 bytes,
 * then a 4-byte length converted by GetIntsFromBytes, then that many bytes decoded as UTF-16
 * little-endian text.
 */
using AGInterfaces;
using AutoGRAPHShell.Extenders;
using System;
using System.IO;
using System.Text;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public class SettingsSync : StoreSettingsBase
    {
        /// <summary>
        /// Type text and name are joined with no separator, so two entries with the same name but
        /// different types get different ids.
        /// </summary>
        public string Id { get => SettingsType.ToString() + Name; }

        public string Name { get; set; }

        public SettingsType SettingsType { get; set; }

        public byte[] Content;

        public override string Key { get => Name; set => Name = value; }

        protected SettingsSync() : base() { }

        public SettingsSync(byte[] data, SettingsType settingsType)
        {
            Content = data;
            SettingsType = settingsType;
            using (MemoryStream stream = new MemoryStream(data))
            {
                // The first 4 bytes are skipped unread.
                stream.Seek(4, SeekOrigin.Begin);
                byte[] indBytes = new byte[4];
                // A short read means the data ends inside the header, which is treated as an
                // error.
                if (stream.Read(indBytes, 0, indBytes.Length) < indBytes.Length) throw new Exception("ошибка потока 2");
                var nameLength = indBytes.GetIntsFromBytes()[0];
                // The length counts bytes, not characters. It is checked against the bytes left in
                // the data before the buffer is allocated, so a negative or oversized length
                // throws instead.
                if (nameLength < 0 || nameLength > stream.Length - stream.Position) throw new Exception("ошибка потока 2");
                byte[] b = new byte[nameLength];
                if (stream.Read(b, 0, b.Length) < b.Length) throw new Exception("ошибка потока 2");
                Name = Encoding.Unicode.GetString(b);
            }
        }

        /// <summary>
        /// This constructor leaves Content null, so ToString then prints an empty size.
        /// </summary>
        public SettingsSync(string name, SettingsType settingsType)
        {
            Name = name;
            SettingsType = settingsType;
        }

        public override string ToString()
        {
            return $"{Id}, Size: {Content?.Length}";
        }
    }
}
