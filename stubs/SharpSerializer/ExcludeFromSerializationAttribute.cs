// Stand-in for SharpSerializer (ExcludeFromSerializationAttribute): marks a member that is not serialized.
using System;

namespace Polenter.Serialization
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ExcludeFromSerializationAttribute : Attribute
    {
    }
}
