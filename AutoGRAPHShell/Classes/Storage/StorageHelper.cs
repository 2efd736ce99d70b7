using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;
using DryIoc;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace AutoGRAPHShell.Classes.Storage
{
    /// <summary>
    /// Reads and writes element stores (.agd). A store is a sequence of portions, each an
    /// ElementsStore of its own, so that portions can be read in parallel:
    /// a format byte (1 = MessagePack, 0 = the older SharpSerializer binary form), the portion
    /// count, then each portion as its length and bytes. Stores in the older form are read and
    /// flagged for rewriting.
    /// </summary>
    public abstract class StorageHelper
    {
        protected delegate ElementsStore LoadPortionMethod(byte[] data);

        private const byte MsgPackFormat = 1;
        private const byte SharpSerializerFormat = 0;

        /// <summary>Elements in one portion of a store written.</summary>
        protected const int PortionSize = 500;

        /// <summary>Whether the store last opened by GetBuffs is in the MessagePack form.</summary>
        protected bool _isMsgPackDeserialization;

        public abstract ElementsStore ToElementsStore(Stream fs, IProgressStatus progressStatus, ref bool recompiling, List<string> recompLog);

        private static MessagePackSerializer<ElementsStore> CreateMsgPackSerializer()
        {
            var container = GlobalSettings.Container;
            var context = container?.Resolve<SerializationContext>(IfUnresolved.ReturnDefault);
            return context == null ? MessagePackSerializer.Get<ElementsStore>() : MessagePackSerializer.Get<ElementsStore>(context);
        }

        /// <summary>Reads the portions of a store; count is how many there are.</summary>
        protected byte[][] GetBuffs(Stream fs, out int count)
        {
            var reader = new BinaryReader(fs);
            byte format = reader.ReadByte();
            if (format != MsgPackFormat && format != SharpSerializerFormat)
                throw new InvalidDataException("Unknown element store format " + format + ".");
            _isMsgPackDeserialization = format == MsgPackFormat;
            count = reader.ReadInt32();
            if (count < 0)
                throw new InvalidDataException("Invalid portion count " + count + ".");
            var buffers = new byte[count][];
            for (int i = 0; i < count; i++)
            {
                int length = reader.ReadInt32();
                if (length < 0)
                    throw new InvalidDataException("Invalid portion length " + length + ".");
                buffers[i] = reader.ReadBytes(length);
                if (buffers[i].Length != length)
                    throw new EndOfStreamException("The element store ends inside portion " + i + ".");
            }
            return buffers;
        }

        protected ElementsStore LoadPortionByMsgPack(byte[] data)
        {
            return CreateMsgPackSerializer().UnpackSingleObject(data);
        }

        protected ElementsStore LoadPortionBySharpSerializer(byte[] data)
        {
            using (var stream = new MemoryStream(data))
                return new SharpSerializer(true).Deserialize(stream) as ElementsStore;
        }

        /// <summary>Writes the elements as a store in the MessagePack form.</summary>
        public void ToStream(GroupOrElementInfo[] groupOrElementInfos, Stream stream, IProgressStatus progressStatus)
        {
            var serializer = CreateMsgPackSerializer();
            var portions = new List<byte[]>();
            for (int i = 0; i < groupOrElementInfos.Length; i += PortionSize)
                portions.Add(serializer.PackSingleObject(new ElementsStore(groupOrElementInfos.Skip(i).Take(PortionSize))));

            if (progressStatus != null)
                progressStatus.Max = portions.Count;
            var writer = new BinaryWriter(stream);
            writer.Write(MsgPackFormat);
            writer.Write(portions.Count);
            for (int i = 0; i < portions.Count; i++)
            {
                writer.Write(portions[i].Length);
                writer.Write(portions[i]);
                if (progressStatus != null)
                    progressStatus.Value = i + 1;
            }
            writer.Flush();
        }
    }
}
