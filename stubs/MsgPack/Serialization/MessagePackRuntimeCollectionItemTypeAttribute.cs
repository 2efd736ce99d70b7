// Stand-in for MsgPack.Cli (MessagePackRuntimeCollectionItemTypeAttribute): the items of the collection are written with their type names.
using System;

namespace MsgPack.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeCollectionItemTypeAttribute : Attribute
    {
    }
}
