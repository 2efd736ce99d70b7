using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The scheme's element containers, one per element type; GlobalSettings holds them.
    /// </summary>
    public class ElementsContainerBase
    {
        public Elements Devices { get; } = new Elements();

        public Elements GeoFences { get; } = new Elements();

        public Elements Drivers { get; } = new Elements();

        public Elements Implements { get; } = new Elements();

        public Elements Tasks { get; } = new Elements();

        /// <summary>
        /// The container of the element type (the enum names each type in the singular and the plural; the property card's plurals are its core's singulars; the stops editor's service zones are geofences; the dispatch sync's Unit tree (vehicles) is the devices, its Server tree (routes, control zones) the geofences);
        /// for a type without container, the devices when orDevices is set, else null.
        /// </summary>
        public Elements GetElements(ElementType elementType, bool orDevices)
        {
            switch (elementType)
            {
                case ElementType.Device:
                case ElementType.Devices:
                case ElementType.eDevice:
                case ElementType.Point: // a device, as the notifications' rules name it
                case ElementType.Unit:
                case ElementType.Mobitel: // the map's name for the devices (vehicles)
                case ElementType.COM: // the messaging's name for the devices
                case ElementType.Measurement: // the stages viewer's name for the devices whose parameters its tabs sheet lists
                    return Devices;
                case ElementType.GeoFence:
                case ElementType.Geofence:
                case ElementType.Geofences:
                case ElementType.ServiceGeoFence:
                    return GeoFences;
                case ElementType.Driver:
                    return Drivers;
                case ElementType.Implement:
                    return Implements;
                case ElementType.Task:
                    return Tasks;
                default:
                    return orDevices ? Devices : null;
            }
        }
    }
}
