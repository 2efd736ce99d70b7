/*
 * Parses a comma-separated record into RS-232 settings. Field 1 is the settings password, and
 * field 2 is a Base64 XML blob that ConfigInterfaceRs232.DeSerialize decodes. Its baud rate, mode
 * and format are copied out. IsReady becomes true only when that blob decodes to a non-null
 * object.
 */
using static TaskInfo.StartConfigDevice;
namespace TaskInfo{
    public class ConfigRS232{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        int _baudRateRS232 = 115200;
        TypeRS232Mode _typeRS232Мode;
        int _iFormatRS232;

        public ConfigRS232(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                // Fewer than three fields, or a failed decode, leaves the 115200 default, mode and
                // format at zero, and IsReady false. The password is still kept whenever at least
                // three fields are present.
                if (arrayData.Length > 2) {
                    passwordSettings = arrayData[1];
                    ConfigInterfaceRs232 configInterfaceRs232 = ConfigInterfaceRs232.DeSerialize(arrayData[2]);
                    if (configInterfaceRs232 != null) {
                        _baudRateRS232 = configInterfaceRs232.BaudRateRS232;
                        _typeRS232Мode = configInterfaceRs232.typeRS232Mode;
                        _iFormatRS232 = configInterfaceRs232.FormatRS232;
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

        public int BaudRateRS232 {
            get {
                return _baudRateRS232;
            }
        }

        public TypeRS232Mode typeRS232Mode {
            get {
                return _typeRS232Мode;
            }
        }

        public int FormatRS232 {
            get {
                return _iFormatRS232;
            }
        }
    }
}
