/*
 * Converts 1-Wire settings to and from Base64-encoded XML. Serialize returns an empty string on
 * any failure, and DeSerialize returns null on bad Base64 or bad XML.
 */
using System;
using System.IO;
using System.Xml.Serialization;
namespace TaskInfo
{
    [Serializable]
    public class ConfigInterface1Wire
    {
        public static string Serialize(ConfigInterface1Wire configInterface1Wire)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterface1Wire));
                MemoryStream stream = new MemoryStream();
                xmlSerializer.Serialize(stream, configInterface1Wire);
                // ToArray copies all written bytes whatever the stream position is, so no rewind
                // is needed.
                byte[] bytes= stream.ToArray();
                stream.Close();
                stream = null;
                return Convert.ToBase64String(bytes);
            }
            catch
            {
                return string.Empty;
            }
        }
        public static ConfigInterface1Wire DeSerialize(string strClass)
        {
            try
            {
                // Decoding Base64 first means text that is not Base64 throws here and ends as
                // null.
                byte[] bytes = Convert.FromBase64String(strClass);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterface1Wire));
                MemoryStream stream = new MemoryStream(bytes);
                ConfigInterface1Wire result = (ConfigInterface1Wire)xmlSerializer.Deserialize(stream);
                stream.Close();
                stream = null;
                return result;
            }
            catch
            {
                return null;
            }
        }

        public int intervalThermometer = 10000;
        public bool IsOneThermometer = false;
        /// <summary>
        /// These initial arrays hold null slots and are replaced by whatever array the XML holds.
        /// </summary>
        public Config1Wire[] arrayConfig1Wire = new Config1Wire[8];
        public Config1Wire[] arrayIButton = new Config1Wire[4];
        public bool IsReadAnyIButton;
    }

}
