using System.Linq;
using AGInterfaces;
using RennoNo.Module.Settings;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// The password the scheme keeps in the device's own settings of the module (DevIndSettings), for the scheme's
    /// device with the serial number; null when there is no such device or it keeps none.
    /// </summary>
    public class AutoGRAPHShellDevicePasswordProvider : IDevicePasswordProvider
    {
        private readonly AGInterfaces.UI.IAutoGRAPHShell shell;

        public AutoGRAPHShellDevicePasswordProvider(AGInterfaces.UI.IAutoGRAPHShell shell)
        {
            this.shell = shell;
        }

        public string GetPassword(int serialNumber)
        {
            var device = (shell.GetElementNodes(ElementType.Device) ?? new GroupOrElementInfo[0])
                .FirstOrDefault(node => shell.GetSerialNumber(node.GUID) == serialNumber);
            if (device == null)
                return null;
            var settings = shell.GetMySettings(SettingsType.Individual, ElementType.Device, device.GUID, InheritType.ThisElement);
            var password = settings?.OfType<DevIndSettings>().FirstOrDefault()?.Password;
            return string.IsNullOrEmpty(password) ? null : password;
        }
    }
}
