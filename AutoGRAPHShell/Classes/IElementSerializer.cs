using System.IO;

namespace AutoGRAPHShell.SchemeStorage
{
    /// <summary>
    /// Writes and reads one group or element of a scheme (the quantum storage keeps each in its own item).
    /// </summary>
    public interface IElementSerializer
    {
        byte[] Serialize(GroupStore item);

        GroupStore Deserialize(Stream stream);
    }
}
