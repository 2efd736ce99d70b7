using System.IO;
using AGInterfaces;
using MsgPack.Serialization;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Reads and writes an element's settings packed with MessagePack (the serializer the shell registers for them).
    /// </summary>
    public class MsgPackElementSettingsSerializer : IElementSettingsSerializer
    {
        private readonly MessagePackSerializer<AutoGRAPHSettings[]> serializer;

        public MsgPackElementSettingsSerializer(MessagePackSerializer<AutoGRAPHSettings[]> serializer)
        {
            this.serializer = serializer;
        }

        public AutoGRAPHSettings[] Deserialize(Stream stream)
        {
            return serializer.Unpack(stream);
        }

        public void Serialize(Stream stream, AutoGRAPHSettings[] settings)
        {
            serializer.Pack(stream, settings);
        }
    }
}
