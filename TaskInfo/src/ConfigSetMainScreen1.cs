/*
 * Parses a comma-separated record whose field 1 is the settings password and whose field 2 is a
 * Base64 XML blob that IndicatorsScreenParamMain.DeSerialize turns into main-screen indicator
 * settings. IsReady is true only when that decode returns a non-null object.
 */
namespace TaskInfo{
    public class ConfigSetMainScreen1{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        IndicatorsScreenParamMain _indicatorsScreenParamMain;

        public ConfigSetMainScreen1(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                if (arrayData.Length > 2) {
                    passwordSettings = arrayData[1];
                    _indicatorsScreenParamMain = IndicatorsScreenParamMain.DeSerialize(arrayData[2]);
                    // DeSerialize reports any failure as null rather than as an exception, so this
                    // check is what keeps IsReady false.
                    if (_indicatorsScreenParamMain != null) {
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

        public IndicatorsScreenParamMain indicatorsScreenParamMain {
            get {
                return _indicatorsScreenParamMain;
            }
        }
    }
}
