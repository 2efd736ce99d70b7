/*
 * Parses a comma-separated string into 1-Wire thermometer and iButton settings and exposes them
 * read-only. Field 1 is the settings password and field 2 is a Base64 XML ConfigInterface1Wire
 * decoded by ConfigInterface1Wire.DeSerialize. Field 0 is ignored. IsReady becomes true only after
 * every check passes; any failure leaves the defaults.
 */
using System;
namespace TaskInfo
{
    /// <summary>
    /// class for getting address one thermometer or iButton
    /// from string.
    /// </summary>
    public class Address1WireThermometer
    {
        private bool isReady;
        private bool isOneThermometer;
        private bool isReadAnyIButton;
        private string passwordSettings = string.Empty;

        /// <summary>
        /// Data organized:
        /// 1 password settings
        /// 2 base64 XML serialized ConfigInterface1Wire
        /// </summary>

        private Config1Wire[] arrayConfig1Wire = new Config1Wire[8];
        /// <summary>
        /// Until a valid decode, both arrays keep 8 and 4 null entries.
        /// </summary>
        private Config1Wire[] arrayIButton = new Config1Wire[4];
        public Address1WireThermometer(string data)
        {
            ConfigInterface1Wire LocalConfigInterface1Wire = null;
            try
            {
                // A null data throws here, and the empty catch below swallows it, so IsReady stays
                // false.
                string[] SplitArray = data.Split(',');
                // This loop runs once so that each failed check can leave with break.
                for (int port = 0; port < 1; port++)
                {
                    // Index 2 must exist, so at least three fields are needed; for example
                    // "x,pw,BLOB" splits to length 3 and goes on.
                    if (SplitArray.Length <= 2)
                        break;
                    // The password is stored before decoding, so it can be set even when IsReady
                    // ends up false.
                    passwordSettings = SplitArray[1];
                    LocalConfigInterface1Wire = ConfigInterface1Wire.DeSerialize(SplitArray[2]);
                    if(LocalConfigInterface1Wire == null)
                    {
                        break;
                    }
                    if(LocalConfigInterface1Wire.arrayConfig1Wire == null)
                        break;
                    // XML decoding rebuilds the arrays at whatever size the XML holds, so the
                    // exact sizes of 8 and 4 are checked here.
                    if(LocalConfigInterface1Wire.arrayConfig1Wire.Length != 8)
                        break;
                    if(LocalConfigInterface1Wire.arrayIButton == null)
                        break;
                    if(LocalConfigInterface1Wire.arrayIButton.Length != 4)
                        break;
                    isOneThermometer = LocalConfigInterface1Wire.IsOneThermometer;
                    // The properties hand out these deserialized array references directly.
                    arrayConfig1Wire = LocalConfigInterface1Wire.arrayConfig1Wire;
                    arrayIButton = LocalConfigInterface1Wire.arrayIButton;
                    isReadAnyIButton = LocalConfigInterface1Wire.IsReadAnyIButton;
                    isReady = true;
                }
            }
            catch { }
        }

        public string PasswordSettings
        {
            get { return passwordSettings; }
        }

        public bool IsReady
        {
            get { return isReady; }
        }

        public Config1Wire[] ArrayConfig1Wire
        {
            get { return arrayConfig1Wire; }
        }

        public bool OneDevice
        {
            get { return isOneThermometer; }
        }

        public Config1Wire[] ArrayIButton
        {
            get { return arrayIButton; }
        }

        public bool AnyIButton
        {
            get { return isReadAnyIButton; }
        }
    }
}
