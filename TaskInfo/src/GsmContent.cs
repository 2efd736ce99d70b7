/*
 * Parses a comma-separated record in which only the password and the first flag are required, and
 * later fields are read only when the record is long enough. The API key field arrives as Base64
 * of UTF-16 little-endian text and is decoded to a string. IsReady is true only when every field
 * that was read parsed without error.
 */
using System;
using System.Text;

namespace TaskInfo{
    public class GsmContent{
        bool isReady = false;
	    string passwordSettings = string.Empty;
        bool isLoadTile, isLoadRoute, isLoadGsmLoc;
        string _apiKeyYandexLocator = string.Empty;
        bool _isLoadLocToYandex;

        public GsmContent(string data){
            try{
                string[] arrayData = data.Split(new char[] {','});
                if (arrayData.Length > 2) {
                    passwordSettings = arrayData[1];
                    isLoadTile = bool.Parse(arrayData[2]);
                    if (arrayData.Length > 3) {
                        isLoadRoute = bool.Parse(arrayData[3]);
                        // Fields 4 and 5 are read together, so a five-field record sets
                        // IsLoadRoute but leaves field 4 unread and IsLoadGsmLoc false. The record
                        // "x,p,True,False,True,,True" has seven fields: it sets IsLoadGsmLoc,
                        // skips the empty key and sets IsLoadLocToYandex.
                        if (arrayData.Length > 5) {
                            isLoadGsmLoc = bool.Parse(arrayData[4]);
                            if (!string.IsNullOrEmpty(arrayData[5])) {
                                byte[] buffer = Convert.FromBase64String(arrayData[5]);
                                // Encoding.Unicode reads two bytes per character, so the decoded
                                // Base64 must hold UTF-16 little-endian bytes.
                                _apiKeyYandexLocator = Encoding.Unicode.GetString(buffer, 0, buffer.Length);
                            }
                            if (arrayData.Length > 6) {
                                _isLoadLocToYandex = bool.Parse(arrayData[6]);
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
        public bool IsReady {
            get {
                return isReady;
            }
        }

        public bool IsLoadTile {
            get {
                return isLoadTile;
            }
        }
        public bool IsLoadRoute {
            get {
                return isLoadRoute;
            }
        }
        public bool IsLoadGsmLoc {
            get {
                return isLoadGsmLoc;
            }
        }

        public string apiKeyYandexLocator {
            get {
                return _apiKeyYandexLocator;
            }
        }
        public bool IsLoadLocToYandex {
            get {
                return _isLoadLocToYandex;
            }
        }
    }
}
