/*
 * Describes one device and the implements tied to it. The constructor that takes a shell fills the
 * name, serial number and registration value from the shell. Neither constructor sets Implements
 * or GeoFenceTime.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using AGInterfaces;


namespace AutoGRAPHFieldsProcessing
{
    public class DeviceImplements
    {

        public Guid Guid;

        public string DeviceName;

        public int DeviceSerialNo;

        public string DeviceRegNumber;

        public ImplementTrackPoints[] Implements;

        public ReportTimeSpan GeoFenceTime;     

        public DeviceImplements()
        {
        }

        public DeviceImplements(Guid guid, IAutoGRAPHShell shellProvider)
        {
            this.Guid = guid;

            // Without a shell only Guid is set, so DeviceName and DeviceRegNumber stay null and
            // DeviceSerialNo stays 0.
            if(shellProvider == null)
            {
                return;
            }

            GroupOrElementInfo groupOrElementInfo = shellProvider.GetElementNodeInfo(ElementType.device, guid);

            this.DeviceName = groupOrElementInfo != null ? groupOrElementInfo.Name : string.Empty;

            // A missing serial number becomes 0.
            int num = (shellProvider.GetSerialNumber(guid) ?? default(int));
            this.DeviceSerialNo = num;

            RegistryProperty registryProperty = new RegistryProperty(StringResources.Lookup(28163));
            shellProvider.PropertiesRegistry.GetProps(ElementType.device, guid, false, registryProperty, default(DateTime));
            // The value is read as a string, so a value of any other type leaves DeviceRegNumber
            // null.
            this.DeviceRegNumber = (registryProperty.value as string);
        }
    }
}
