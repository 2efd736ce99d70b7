/*
 * A mutable record describing one device: its Guid, serial, name, licence plate, group path and
 * server name, plus the property-registry name under which its IMEI is stored.
 */
using System;

namespace VeldaRel
{
    public class DeviceInfo
    {
        /// <summary>Name of the properties registry's property that holds the device's IMEI.</summary>
        public const string IMEI = "IMEI";

        #region Properties
        private Guid _deviceId;
        public Guid Id
        {
            get 
            { 
                return _deviceId; 
            }
            set
            { 
                _deviceId = value; 
            }
        }

        /// <summary>
        /// A plain int with no range check, so zero or negative serials are stored as given.
        /// </summary>
        private int _deviceSerial;
        public int Serial
        {
            get 
            { 
                return _deviceSerial; 
            }
            set
            { 
                _deviceSerial = value; 
            }
        }

        private string _deviceName;
        public string Name
        {
            get 
            { 
                return _deviceName; 
            }
            set
            { 
                _deviceName = value; 
            }
        }

        private string _deviceLicensePlate;
        public string LicensePlate
        {
            get 
            { 
                return _deviceLicensePlate; 
            }
            set
            { 
                _deviceLicensePlate = value; 
            }
        }

        private string _deviceGroupPath;
        public string GroupPath
        {
            get 
            { 
                return _deviceGroupPath; 
            }
            set
            { 
                _deviceGroupPath = value; 
            }
        }

        /// <summary>
        /// Backs the Server property; the constructor's server argument ends up here.
        /// </summary>
        private string _dispatcherName;
        public string Server
        {
            get 
            { 
                return _dispatcherName; 
            }
            set
            { 
                _dispatcherName = value; 
            }
        }

        #endregion
        #region Construction
        /// <summary>
        /// Assigns every value through its property setter without checks, so null strings and an
        /// empty Guid are kept as passed.
        /// </summary>
        public DeviceInfo(Guid id, int serial, string name, string groupPath, string licensePlate, string server)
        {
            this.Id = id;
            this.GroupPath = groupPath;
            this.Serial = serial;
            this.Server = server;
            this.LicensePlate = licensePlate;
            this.Name = name;
        }
        #endregion
    }
}
