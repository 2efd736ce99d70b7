// Stand-in for SharpSerializer (AdvancedSharpSerializerBinarySettings): advanced settings of the binary format.
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced
{
    public class AdvancedSharpSerializerBinarySettings : AdvancedSharpSerializerSettings
    {
    }
}
