/*
 * Parses a comma-separated record of at least four fields: the settings password, a status list
 * type given as an integer, and a flag read with bool.Parse. A parse exception is swallowed and
 * leaves IsReady false.
 */
namespace TaskInfo{
    public class ConfigStatusScreen{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        TypeStatusList _typeStatusList;
        bool _isSendDataChangeStatus;

        public ConfigStatusScreen(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                if (arrayData.Length > 3) {
                    passwordSettings = arrayData[1];
                    // The cast does not check the value against TypeStatusList's members, so "7"
                    // yields (TypeStatusList)7 even if no member has that value. Non-numeric text
                    // throws and stops parsing.
                    _typeStatusList = (TypeStatusList)int.Parse(arrayData[2]);
                    _isSendDataChangeStatus = bool.Parse(arrayData[3]);
                    isReady = true;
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

        public TypeStatusList typeStatusList {
            get {
                return _typeStatusList;
            }
        }
        public bool IsSendDataChangeStatus {
            get {
                return _isSendDataChangeStatus;
            }
        }
    }
}
