// Stand-in for SharpSerializer (AdvancedSharpSerializerSettings): type name converter and the attributes that exclude members.
using Polenter.Serialization.Advanced;
using Polenter.Serialization.Advanced.Serializing;

namespace Polenter.Serialization.Core
{
    public class AdvancedSharpSerializerSettings
    {
        public AdvancedSharpSerializerSettings()
        {
            AttributesToIgnore.Add(typeof(ExcludeFromSerializationAttribute));
        }

        public ITypeNameConverter TypeNameConverter { get; set; } = new TypeNameConverter();

        public AttributesToIgnoreCollection AttributesToIgnore { get; set; } = new AttributesToIgnoreCollection();

        /// <summary>Name of the root element.</summary>
        public string RootName { get; set; } = "Root";
    }
}
