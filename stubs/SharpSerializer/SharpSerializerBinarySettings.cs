// Stand-in for SharpSerializer (SharpSerializerBinarySettings): settings of the binary format.
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Core;

namespace Polenter.Serialization
{
    public class SharpSerializerBinarySettings : SharpSerializerSettings<AdvancedSharpSerializerBinarySettings>
    {
    }
}
