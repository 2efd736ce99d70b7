/*
 * Holds one settings blob for synchronization, identified by its settings type plus its name. The
 * byte constructor and Deserialize parse the same header: they skip 4 bytes, read a 4-byte name
 * length, then read that many bytes of UTF-16 name. Deserialize then hands the rest of the stream
 * to the serializer to fill NewSettings. Key and Name share one backing field.
 */
using System;
using System.IO;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    using Extenders;
    using SchemeStorage;
    using System.Text;
    using AutoGRAPHShell.Extenders;
    using AutoGRAPHShell.SchemeStorage;

    public partial class SettingsSync : StoreSettingsBase
    {
        private string _name;
        /// <summary>
        /// The two parts are joined with no separator: a type whose text is "X" and the name "Main"
        /// give "XMain".
        /// </summary>
        public string Id => SettingsType.ToString() + Name;


        public string Name
        {
            get => _name;
            set { _name = value; }
        }

        private AGInterfaces.SettingsType _settingsType;
        public AGInterfaces.SettingsType SettingsType
        {
            get
            {
                return _settingsType;
            }
            set
            {
                _settingsType = value;
            }
        }

        public byte[] Content;

        public override string Key
        {
            get { return Name; }
            set { Name = value; }
        }


        /// <summary>
        /// Leaves Content null. Deserialize on such an instance throws unless Content is set first,
        /// because MemoryStream rejects a null buffer.
        /// </summary>
        protected SettingsSync() { }

        public SettingsSync(byte[] data, AGInterfaces.SettingsType settingsType)
        {
            Content = data;
            SettingsType = settingsType;
            using (var s = new MemoryStream(data))
            {
                // The first 4 bytes are skipped unread, and the name length comes from the second
                // 4-byte word. A length of 8 reads 8 bytes, which is 4 UTF-16 characters. A short
                // read of the length or the name throws.
                s.Seek(4, SeekOrigin.Begin);
                var buffer = new byte[4];
                if (s.Read(buffer, 0, buffer.Length) < buffer.Length)
                    throw new Exception("eLoadDataFromSyncFileError");
                var nameLength = buffer.GetIntsFromBytes()[0];
                var nameBuffer = new byte[nameLength];
                if (s.Read(nameBuffer, 0, nameBuffer.Length) < nameBuffer.Length)
                    throw new Exception("eLoadDataFromSyncFileError");
                Name = Encoding.Unicode.GetString(nameBuffer);
            }
        }

        public SettingsSync(string name, AGInterfaces.SettingsType settingsType)
        {
            Name = name;
            SettingsType = settingsType;
        }

        public void Deserialize(IElementSettingsSerializer serializer)
        {
            using (var s = new MemoryStream(Content))
            {
                s.Seek(4, SeekOrigin.Begin);
                var buffer = new byte[4];
                if (s.Read(buffer, 0, buffer.Length)<buffer.Length)
                    throw new Exception("eLoadDataFromSyncFileError");
                var nameLength = buffer.GetIntsFromBytes()[0];
                var nameBuffer = new byte[nameLength];
                if (s.Read(nameBuffer, 0, nameBuffer.Length)<nameBuffer.Length)
                    throw new Exception("eLoadDataFromSyncFileError");
                Key = Encoding.Unicode.GetString(nameBuffer);
                // The stream now sits just past the name, so the serializer reads only the
                // settings payload.
                NewSettings = serializer.Deserialize(s);
            }
        }

        public override string ToString()
        {
            return string.Format("Id {0} \t Length {1}", Id, Content?.Length);
        }
    }
}
