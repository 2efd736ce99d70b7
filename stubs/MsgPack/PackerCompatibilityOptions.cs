// Stand-in for MsgPack.Cli (PackerCompatibilityOptions): the stand-in always writes the current MessagePack format.
namespace MsgPack
{
    [System.Flags]
    public enum PackerCompatibilityOptions
    {
        None = 0,
        PackBinaryAsRaw = 1,
        ProhibitExtendedTypeObjects = 2,
        Classic = PackBinaryAsRaw | ProhibitExtendedTypeObjects
    }
}
