// Stand-in for MsgPack.Cli (SerializationMethod): objects as arrays of member values (in name order) or as maps name to value.
namespace MsgPack.Serialization
{
    public enum SerializationMethod
    {
        Array,
        Map
    }
}
