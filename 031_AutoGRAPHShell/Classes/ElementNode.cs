using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A group or element of the scheme as the shell keeps it in its element containers (devices,
    /// geofences, drivers, implements, tasks) and writes it to the scheme's elements stores.
    /// </summary>
    public class ElementNode : GroupOrElementInfo
    {
    }
}
