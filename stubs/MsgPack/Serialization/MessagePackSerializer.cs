// Stand-in for MsgPack.Cli (MessagePackSerializer): gives the serializer of a type for a context.
namespace MsgPack.Serialization
{
    public static class MessagePackSerializer
    {
        public static MessagePackSerializer<T> Get<T>(SerializationContext context)
        {
            return new MessagePackSerializer<T>(context ?? new SerializationContext());
        }

        public static MessagePackSerializer<T> Get<T>()
        {
            return Get<T>(new SerializationContext());
        }
    }
}
