using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell
{
    public partial class ShellProvider
    {
        /// <summary>
        /// The objects inspected on the device: those named by the device data handler's settings of the device (its own
        /// or inherited from its groups).
        /// </summary>
        public InspectedObject[] GetInspectedObjects(Guid guid)
        {
            InstalledModule handler = settings?.deviceDataHandlerModule;
            if (handler == null)
                return new InspectedObject[0];
            IAutoGRAPHSettings[] deviceSettings = settings.GetMySettings(SettingsType.GroupOrElementSettings, ElementType.Device, guid, InheritType.Inherit, handler);
            return (deviceSettings ?? new IAutoGRAPHSettings[0]).OfType<IInspectedObjectsSettings>()
                .SelectMany(s => s.InspectedObjects ?? new InspectedObject[0]).ToArray();
        }
    }
}
