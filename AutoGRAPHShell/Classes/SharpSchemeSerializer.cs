using System.IO;
using Polenter.Serialization;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Writes and reads the scheme, desktop and security stores with SharpSerializer in its XML form.
    /// </summary>
    public class SharpSchemeSerializer : ISchemeSerializer
    {
        private readonly SharpSerializerXmlSettings settings;

        public SharpSchemeSerializer(SharpSerializerXmlSettings settings)
        {
            this.settings = settings;
        }

        public T Deserialize<T>(Stream stream)
        {
            return (T)new SharpSerializer(settings).Deserialize(stream);
        }

        public void Serialize<T>(Stream stream, T value)
        {
            new SharpSerializer(settings).Serialize(value, stream);
        }
    }
}
