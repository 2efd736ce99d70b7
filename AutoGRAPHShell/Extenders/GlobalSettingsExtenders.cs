using System.IO;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;

namespace AutoGRAPHShell.Extenders
{
    public static partial class GlobalSettingsExtenders
    {
        /// <summary>A deep copy of the object: written and read back by the shell's binary serializer; null stays null.</summary>
        public static T CloneObject<T>(this T source)
        {
            if (source == null)
                return default(T);
            var serializer = new SharpSerializer(GlobalSettings.serializerBinarySettings);
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(source, stream);
                stream.Position = 0;
                return (T)serializer.Deserialize(stream);
            }
        }

        /// <summary>The object a settings text holds: the text read back by the shell's XML serializer; empty text gives itself.</summary>
        public static object DeserializeSettings(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;
            var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)))
                return serializer.Deserialize(stream);
        }

        /// <summary>
        /// A hidden string of the code (an encoded text and its key): not decoded; a visible placeholder made from
        /// the arguments stands for it.
        /// </summary>
        public static string GetStr(string encoded, string key)
        {
            return encoded + ":" + key;
        }
    }
}
