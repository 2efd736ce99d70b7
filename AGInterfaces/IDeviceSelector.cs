using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Device tree module (selection of devices and their groups). The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceSelector : IAutoGRAPHModule
    {
    }
}
