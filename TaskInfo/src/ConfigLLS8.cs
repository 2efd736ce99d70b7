/*
 * Builds a read-only RS-485 settings view from a comma-separated record. Field 1 is kept as the
 * settings password. Field 2 is a Base64 XML blob that ConfigInterfaceRs485.DeSerialize decodes,
 * and its sensor, baud rate and tablo values are copied into private fields. IsReady reports
 * whether decoding produced a non-null LLS array.
 */
namespace TaskInfo{
    public class ConfigLLS8{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        ConfigLls[] _arrayConfigLls;
        int _baudRateRS485 = 19200;
        ConfigTablo[] _arrayConfigTablo;
        bool _bIsUseTablo;

        public ConfigLLS8(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                // At least three fields are needed, and field 0 is not read. The password is
                // stored before decoding, so it stays set even if IsReady ends false.
                if (arrayData.Length > 2) {
                    passwordSettings = arrayData[1];
                    ConfigInterfaceRs485 configInterfaceRs485 = ConfigInterfaceRs485.DeSerialize(arrayData[2]);
                    // A null from DeSerialize throws here, and the empty catch then leaves IsReady
                    // false and the baud rate at 19200.
                    _arrayConfigLls = configInterfaceRs485.arrayConfigLls;
                    _baudRateRS485 = configInterfaceRs485.BaudRateRS485;
                    _arrayConfigTablo = configInterfaceRs485.arrayConfigTablo;
                    _bIsUseTablo = configInterfaceRs485.IsUseTablo;
                    if (_arrayConfigLls != null) {
                        isReady = true;
                    }
                }
            }
            catch{}
        }

        public string PasswordSettings {
            get {
                return passwordSettings;
            }
        }
        public bool IsReady {
            get {
                return isReady;
            }
        }
        public ConfigLls[] ArrayConfigLls {
            get {
                return _arrayConfigLls;
            }
        }
        public int BaudRateRS485 {
            get {
                return _baudRateRS485;
            }
        }
        public ConfigTablo[] ArrayConfigTablo {
            get {
                return _arrayConfigTablo;
            }
        }
        public bool IsUseTablo {
            get {
                return _bIsUseTablo;
            }
        }
    }
}
