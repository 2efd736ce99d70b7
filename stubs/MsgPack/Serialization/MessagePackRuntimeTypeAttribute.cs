// Stand-in for MsgPack.Cli (MessagePackRuntimeTypeAttribute): the member's value is written with its type name, so a derived type comes back.
using System;

namespace MsgPack.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeTypeAttribute : Attribute
    {
    }
}
