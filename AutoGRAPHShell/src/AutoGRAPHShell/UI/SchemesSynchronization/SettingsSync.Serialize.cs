using System;
using System.IO;
using System.Text;
using AutoGRAPHShell.SchemeStorage;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SettingsSync
    {
        /// <summary>
        /// Writes the entry's content as Deserialize reads it: the settings type (4 bytes), the length of the
        /// name (4 bytes), the name (UTF-16), then the settings as the serializer packs them. Without
        /// settings the content is cleared.
        /// </summary>
        public void Serialize(IElementSettingsSerializer serializer)
        {
            if (NewSettings == null)
            {
                Content = null;
                return;
            }

            using (var stream = new MemoryStream())
            {
                var type = BitConverter.GetBytes((int)SettingsType);
                stream.Write(type, 0, type.Length);
                var name = Encoding.Unicode.GetBytes(Name ?? string.Empty);
                var nameLength = BitConverter.GetBytes(name.Length);
                stream.Write(nameLength, 0, nameLength.Length);
                stream.Write(name, 0, name.Length);
                serializer.Serialize(stream, NewSettings);
                Content = stream.ToArray();
            }
        }
    }
}
