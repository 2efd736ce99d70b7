using System.Reflection;

namespace AGInterfaces
{
    /// <summary>
    /// Module holding the device data base. The UI layer adds its calls in AGInterfaces.UI.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public interface IDeviceDataBase : IAutoGRAPHModule
    {
        /// <summary>The folder the data base keeps the devices' data in.</summary>
        string GetDataFolder(IAutoGRAPHShell shellProvider);

        /// <summary>True when the user may see the data of the device with the serial number.</summary>
        bool CheckDeviceAccess(int serialNumber);

        /// <summary>The folder the data base keeps the devices' photos in.</summary>
        string GetPhotoFolder(IAutoGRAPHShell shellProvider);
    }
}
