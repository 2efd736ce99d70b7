// Stand-in for SharpSerializer (SharpSerializerXmlSettings): settings of the XML format.
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Core;

namespace Polenter.Serialization
{
    public class SharpSerializerXmlSettings : SharpSerializerSettings<AdvancedSharpSerializerXmlSettings>
    {
    }
}
