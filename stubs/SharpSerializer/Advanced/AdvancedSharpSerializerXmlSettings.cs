// Stand-in for SharpSerializer (AdvancedSharpSerializerXmlSettings): advanced settings of the XML format.
using Polenter.Serialization.Core;

namespace Polenter.Serialization.Advanced
{
    public class AdvancedSharpSerializerXmlSettings : AdvancedSharpSerializerSettings
    {
    }
}
