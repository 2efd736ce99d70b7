using System.IO;
using AGInterfaces;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Reads the settings of an element kept in a scheme store (the shell registers the MessagePack
    /// one).
    /// </summary>
    public interface IElementSettingsSerializer
    {
        AutoGRAPHSettings[] Deserialize(Stream stream);
    }
}
