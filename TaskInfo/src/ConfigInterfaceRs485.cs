/*
 * Converts an RS-485 interface configuration to and from a Base64 string that wraps its
 * XmlSerializer output, so the whole object graph, including the LLS and tablo arrays, fits in one
 * text field; ConfigLLS8 reads it back through DeSerialize. Neither method throws: Serialize gives
 * an empty string on failure and DeSerialize gives null.
 */
using System;

namespace TaskInfo{
    [Serializable]
    public class ConfigInterfaceRs485{
        public static string Serialize (ConfigInterfaceRs485 configInterfaceRs485) {
            try{
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInterfaceRs485));
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                xmlser.Serialize(ms, configInterfaceRs485);
                byte[] buffer = ms.ToArray();
                ms.Close();
                ms = null;
                // Base64 output uses only letters, digits, '+', '/' and '=', so it holds no comma
                // that could split the field when a caller parses comma-separated data.
                return Convert.ToBase64String(buffer);
            }
            catch {
                return string.Empty;
            }
        }

        public static ConfigInterfaceRs485 DeSerialize(string strClass) {
            try{
                byte[] buffer = Convert.FromBase64String(strClass);
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(ConfigInterfaceRs485));
                System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
                ConfigInterfaceRs485 configInterfaceRs485 = (ConfigInterfaceRs485)xmlser.Deserialize(ms);
                ms.Close();
                ms = null;
                return configInterfaceRs485;
            }
            catch {
                // Bad Base64, XML that does not match this type, and a null input all end here.
                return null;
            }
        }
        public ConfigLls[] arrayConfigLls;
        /// <summary>
        /// XmlSerializer writes these public fields, and a document without this element keeps
        /// 19200.
        /// </summary>
        public int BaudRateRS485 = 19200;
        public ConfigTablo[] arrayConfigTablo;
        public bool IsUseTablo;
    }
}
