using System.IO;
using AutoGRAPHShell.UI.SchemesSynchronization;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Writes a group or an element of a scheme in the element file format the scheme synchronizer reads
    /// (ElementsStoreSync), its modules' settings packed by the settings serializer; an element reads back as an
    /// ElementStore, a group as a GroupStore.
    /// </summary>
    public class ElementSerializer : IElementSerializer
    {
        private readonly IElementSettingsSerializer settingsSerializer;

        public ElementSerializer(IElementSettingsSerializer settingsSerializer)
        {
            this.settingsSerializer = settingsSerializer;
        }

        public byte[] Serialize(GroupStore item)
        {
            return ElementsStoreSync.ToContent(item, settingsSerializer);
        }

        public GroupStore Deserialize(Stream stream)
        {
            return ElementsStoreSync.ToStore(stream, settingsSerializer);
        }
    }
}
