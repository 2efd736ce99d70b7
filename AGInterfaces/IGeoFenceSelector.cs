using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Geofence tree module. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IGeoFenceSelector : IAutoGRAPHModule
    {
    }
}
