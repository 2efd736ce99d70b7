// Stand-in for MsgPack.Cli (MessagePackRuntimeDictionaryKeyTypeAttribute): the keys of the dictionary are written with their type names.
using System;

namespace MsgPack.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class MessagePackRuntimeDictionaryKeyTypeAttribute : Attribute
    {
    }
}
