// Stand-in for MsgPack.Cli (MessagePackIgnoreAttribute): the member is not written.
using System;

namespace MsgPack.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackIgnoreAttribute : Attribute
    {
    }
}
