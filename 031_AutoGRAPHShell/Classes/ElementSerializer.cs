using System.IO;
using Polenter.Serialization;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Writes a group or an element of a scheme with the shell's XML serializer settings; an element reads
    /// back as an ElementStore, a group as a GroupStore.
    /// </summary>
    public class ElementSerializer : IElementSerializer
    {
        public byte[] Serialize(GroupStore item)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Serialize(item, stream);
                return stream.ToArray();
            }
        }

        public GroupStore Deserialize(Stream stream)
        {
            return new SharpSerializer(AutoGRAPHShell.Classes.GlobalSettings.serializerXmlSettings).Deserialize(stream) as GroupStore;
        }
    }
}
