/*
 * Converts CAN settings to and from Base64-encoded XML. Serialize returns an empty string on
 * failure, and DeSerialize returns null. ConfigCan reads its values through DeSerialize.
 */
using System;
using System.IO;
using System.Xml.Serialization;
namespace TaskInfo
{
    [Serializable]
    public class ConfigInterfaceCan
    {
        public uint BaudRateCAN;
        public bool IsPowerCan;
        /// <summary>
        /// This stays null when the XML has no array element.
        /// </summary>
        public ConfigCanDd[] ArrayConfigCanDd;
        public static string Serialize(ConfigInterfaceCan configInterfaceCan)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterfaceCan));
                MemoryStream stream = new MemoryStream();
                xmlSerializer.Serialize(stream, configInterfaceCan);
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
        public static ConfigInterfaceCan DeSerialize(string strClass)
        {
            try
            {
                // Invalid Base64 or XML that does not match this type throws and ends as null.
                byte[] bytes = Convert.FromBase64String(strClass);
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(ConfigInterfaceCan));
                MemoryStream stream = new MemoryStream(bytes);
                ConfigInterfaceCan result = (ConfigInterfaceCan)xmlSerializer.Deserialize(stream);
                stream.Close();
                stream = null;
                return result;
            }
            catch
            {
                return null;
            }
        }

    }

}
