using System.IO;
using AGInterfaces;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Reads and writes the settings of an element kept in a scheme store (the shell registers the MessagePack
    /// one).
    /// </summary>
    public interface IElementSettingsSerializer
    {
        AutoGRAPHSettings[] Deserialize(Stream stream);

        /// <summary>Writes the settings to the stream so that Deserialize reads them back.</summary>
        void Serialize(Stream stream, AutoGRAPHSettings[] settings);
    }
}
