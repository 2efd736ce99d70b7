using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module holding the device data base. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataBase : IAutoGRAPHModule
    {
    }
}
