/*
 * Collects the device implement records for one geofence guid. Records are kept in insertion order
 * with no duplicate check. GetDevicesImplements returns a new array each time, although the
 * records in it are shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using AGInterfaces;


namespace AutoGRAPHFieldsProcessing
{
    public class GeoFenceImplements
    {
        public Guid Guid;

        private readonly List<DeviceImplements> _devices = new List<DeviceImplements>();

        public GeoFenceImplements(Guid guid)
        {
            this.Guid = guid;
        }

        public DeviceImplements[] GetDevicesImplements()
        {
            return this._devices.ToArray();
        }

        public void AddDeviceImplements(DeviceImplements deviceImplements)
        {
            this._devices.Add(deviceImplements);
        }
    }
}
