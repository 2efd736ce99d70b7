using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module that interprets device data. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataHandler : IAutoGRAPHModule
    {
    }
}
