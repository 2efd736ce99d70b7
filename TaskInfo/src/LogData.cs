/*
 * Parses a comma-separated record of logging switches. Field 1 is the settings password, and
 * fields 2 to 6 are required flags for posts, internal GPS, GSM, calls and RS-485. Fields 7, 8 and
 * 9 are optional flags for 1-Wire, external GPS and CAN, and each is read only if every earlier
 * field was present. IsReady is true only if every present field parsed.
 */
namespace TaskInfo{
    public class LogData{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        bool _isLogPosts, _isLogGpsInside, _isLogGsm, _isLogCall, _isLogRs485, _isLog1Wire, _isLogGpsExternal, _isLogCan;

        public LogData(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                // At least seven fields are required. The record
                // "x,p,True,True,False,False,True,True" has eight fields, so IsLog1Wire is true
                // while IsLogGpsExternal and IsLogCan stay false.
                if (arrayData.Length > 6) {
                    passwordSettings = arrayData[1];
                    // bool.Parse accepts only "True" or "False", in any case and with surrounding
                    // whitespace. Other text such as "1" throws; the flags parsed before it keep
                    // their values, and IsReady stays false.
                    _isLogPosts = bool.Parse(arrayData[2]);
                    _isLogGpsInside = bool.Parse(arrayData[3]);
                    _isLogGsm = bool.Parse(arrayData[4]);
                    _isLogCall = bool.Parse(arrayData[5]);
                    _isLogRs485 = bool.Parse(arrayData[6]);
                    if (arrayData.Length > 7) {
                        _isLog1Wire = bool.Parse(arrayData[7]);
                        if (arrayData.Length > 8) {
                            _isLogGpsExternal = bool.Parse(arrayData[8]);
                            if (arrayData.Length > 9) {
                                _isLogCan = bool.Parse(arrayData[9]);
                            }
                        }
                    }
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

        public bool IsLogPosts {
            get {
                return _isLogPosts;
            }
        }
        public bool IsLogGpsInside {
            get {
                return _isLogGpsInside;
            }
        }
        public bool IsLogGsm {
            get {
                return _isLogGsm;
            }
        }
        public bool IsLogCall {
            get {
                return _isLogCall;
            }
        }
        public bool IsLogRs485 {
            get {
                return _isLogRs485;
            }
        }
        public bool IsLog1Wire {
            get {
                return _isLog1Wire;
            }
        }
        public bool IsLogGpsExternal {
            get {
                return _isLogGpsExternal;
            }
        }
        public bool IsLogCan {
            get {
                return _isLogCan;
            }
        }
        public bool IsReady {
            get {
                return isReady;
            }
        }
    }
}
