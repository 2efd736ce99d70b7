/*
 * Writes objects to a stream and reads them back in one of two formats chosen by isXml: XML
 * through SharpSerializer with short type names, or MessagePack in map form without runtime code
 * generation. Data round-trips only when reading uses the same isXml value and a compatible T as
 * writing.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Polenter.Serialization;
using Polenter.Serialization.Core;
using Polenter.Serialization.Advanced;

namespace AGInterfaces.UI.Extenders
{
	public static class StreamExtenders
	{
        #region сериализация
        private static SharpSerializerXmlSettings GetSerializerXmlSettings()
        {
            var retVal = new SharpSerializerXmlSettings();
            // Нельзя менять параметры в любом порядке. Метод Set* создаёт новый объект, поэтому если сперва поменять AdvancedSettings, затем присвоить новый объект, то теряются данные для ITypeNameConverter.
            retVal.IncludeAssemblyVersionInTypeName = false;
			retVal.IncludeCultureInTypeName = false;
			retVal.IncludePublicKeyTokenInTypeName = false;
			var advancedSettings = new AdvancedSharpSerializerXmlSettings();
			advancedSettings.TypeNameConverter = new AgTypeNameConverter(false, false, false);
			retVal.AdvancedSettings = advancedSettings;
            // Members marked with XmlIgnoreAttribute are left out when writing and reading XML.
            retVal.AdvancedSettings.AttributesToIgnore.Add(typeof(XmlIgnoreAttribute));

            return retVal;
        }

		/// <summary>
		/// Each call builds a new serializer with new settings, so calls share no state.
		/// </summary>
		private static SharpSerializer GetSerializer()
		{
			return new SharpSerializer(GetSerializerXmlSettings());
		}

        public static void SerializeObject<T>(this Stream stream, T settings, bool isXml)
        {
            if (isXml)
            {
                GetSerializer().Serialize(settings, stream);
            }
            else
            {
				#pragma warning disable CA1416 // Validate platform compatibility
				// Map form keys each member by name rather than by position; with runtime code
				// generation disabled, MsgPack uses reflection-based serializers.
				MsgPack.Serialization.MessagePackSerializer.Get<T>(new MsgPack.Serialization.SerializationContext(MsgPack.PackerCompatibilityOptions.None) {SerializerOptions = { DisableRuntimeCodeGeneration = true }, SerializationMethod = MsgPack.Serialization.SerializationMethod.Map }).Pack(stream, settings);
				#pragma warning restore CA1416 // Validate platform compatibility
			}
        }

        public static T DeserializeObject<T>(this Stream stream, bool isXml)
        {
            if (isXml)
            {
                // The cast throws InvalidCastException when the XML holds an object not assignable
                // to T.
                return (T)GetSerializer().Deserialize(stream);
            }
            else
            {
				#pragma warning disable CA1416 // Validate platform compatibility
				return MsgPack.Serialization.MessagePackSerializer.Get<T>(new MsgPack.Serialization.SerializationContext(MsgPack.PackerCompatibilityOptions.None) {SerializerOptions = { DisableRuntimeCodeGeneration = true }, SerializationMethod = MsgPack.Serialization.SerializationMethod.Map }).Unpack(stream);
#pragma warning restore CA1416 // Validate platform compatibility
            }
        }
        #endregion
    }
}
