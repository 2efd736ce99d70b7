using System.IO;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;

namespace AutoGRAPHShell.Extenders
{
    public static class GlobalSettingsExtenders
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
    }
}
