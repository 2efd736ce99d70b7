// Stand-in for MsgPack.Cli (SerializerOptions): the stand-in never generates code, so the flag is only kept.
namespace MsgPack.Serialization
{
    public class SerializerOptions
    {
        public bool DisableRuntimeCodeGeneration { get; set; }
    }
}
