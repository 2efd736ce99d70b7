using System.IO;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Writes and reads the parts of a scheme (scheme, desktop and security stores) as streams.
    /// </summary>
    public interface ISchemeSerializer
    {
        T Deserialize<T>(Stream stream);

        void Serialize<T>(Stream stream, T value);
    }
}
