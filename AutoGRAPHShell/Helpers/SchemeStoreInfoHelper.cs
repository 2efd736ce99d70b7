using System.IO;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;
using ServerProtocol.Universal.Version5.SchemeItems;

namespace AutoGRAPHShell.Helpers
{
    /// <summary>
    /// Reads the info file of a scheme (the stored scheme info, written with the program's XML serializer
    /// settings as the header of the scheme on the server).
    /// </summary>
    public static class SchemeStoreInfoHelper
    {
        /// <summary>The info the content holds; null when there is no content.</summary>
        public static SchemeStoreInfo CreateFrom(byte[] content)
        {
            if (content == null || content.Length == 0)
                return null;

            using (var stream = new MemoryStream(content))
                return new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as SchemeStoreInfo;
        }
    }
}
