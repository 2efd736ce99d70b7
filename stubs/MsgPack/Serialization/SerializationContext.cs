// Stand-in for MsgPack.Cli (SerializationContext): how objects are written (as maps or arrays).
namespace MsgPack.Serialization
{
    public class SerializationContext
    {
        public SerializationContext() : this(PackerCompatibilityOptions.None)
        {
        }

        public SerializationContext(PackerCompatibilityOptions compatibilityOptions)
        {
            CompatibilityOptions = compatibilityOptions;
        }

        public PackerCompatibilityOptions CompatibilityOptions { get; }
        public SerializerOptions SerializerOptions { get; } = new SerializerOptions();
        public SerializationMethod SerializationMethod { get; set; } = SerializationMethod.Array;
    }
}
