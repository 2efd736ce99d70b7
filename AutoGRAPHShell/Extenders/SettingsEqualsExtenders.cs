using System.IO;
using System.Linq;
using AutoGRAPHShell.Classes;
using Polenter.Serialization;

namespace AutoGRAPHShell.Extenders
{
    public static class SettingsEqualsExtenders
    {
        /// <summary>
        /// Whether two settings hold the same values: both null, or both written the same way by the
        /// program's XML serializer.
        /// </summary>
        public static bool settingsEquals<T>(this T settings, T other)
        {
            if (settings == null || other == null)
                return settings == null && other == null;

            return Serialize(settings).SequenceEqual(Serialize(other));
        }

        private static byte[] Serialize(object settings)
        {
            using (var stream = new MemoryStream())
            {
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(settings, stream);
                return stream.ToArray();
            }
        }
    }
}
