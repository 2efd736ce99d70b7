/*
 * Holds the main-screen indicator layout: field names for speed and distance, plus a left and a
 * right IndicatorsScreenItem that each hold two strings. Serialize and DeSerialize wrap
 * XmlSerializer output in Base64 and return an empty string or null on any failure.
 * ConfigSetMainScreen1 calls DeSerialize. IndicatorsScreenItem's static arrays list the field
 * names, grouped by prefix.
 */
using System;

namespace TaskInfo{
    public class IndicatorsScreenParamMain {

        public static string Serialize(IndicatorsScreenParamMain indicatorsScreenParamMain) {
            try{
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(IndicatorsScreenParamMain));
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                xmlser.Serialize(ms, indicatorsScreenParamMain);
                byte[] buffer = ms.ToArray();
                ms.Close();
                ms = null;
                return Convert.ToBase64String(buffer);
            }
            catch {
                return string.Empty;
            }
        }

        public static IndicatorsScreenParamMain DeSerialize(string strClass) {
            try{
                byte[] buffer = Convert.FromBase64String(strClass);
                System.Xml.Serialization.XmlSerializer xmlser = new System.Xml.Serialization.XmlSerializer(typeof(IndicatorsScreenParamMain));
                System.IO.MemoryStream ms = new System.IO.MemoryStream(buffer);
                IndicatorsScreenParamMain indicatorsScreenParamMain = (IndicatorsScreenParamMain)xmlser.Deserialize(ms);
                ms.Close();
                ms = null;
                return indicatorsScreenParamMain;
            }
            catch {
                return null;
            }
        }
        
        /// <summary>
        /// These initializers supply the values used when the XML lacks these elements, because
        /// XmlSerializer first builds the object through its parameterless constructor.
        /// </summary>
        public string fildNameSpeed = "ADC[1]";
        public string fildNameVehicleDistance = "ADC[1]";
        public IndicatorsScreenItem leftIndicatorsScreenItem = new IndicatorsScreenItem("VD[0]", "RPM");
        public IndicatorsScreenItem rightIndicatorsScreenItem = new IndicatorsScreenItem("TMR[0]", "ADC[1]");
    }

    public class IndicatorsScreenItem {
        /// <summary>
        /// XmlSerializer does not write static members, so these lists never appear in the XML.
        /// Each entry follows a prefix[index] pattern, giving 14 LLS names from LLS[0] to LLS[13]
        /// and 9 TMR names.
        /// </summary>
        public static string[] arrayFildNameVD = {"VD[0]", "VD[1]"};

        public static string[] arrayFildNameSPD = {"SPD[0]", "SPD[1]"};

        public static string[] arrayFildNameLLS = {"LLS[0]", "LLS[1]", "LLS[2]", "LLS[3]", "LLS[4]", "LLS[5]", "LLS[6]", "LLS[7]", "LLS[8]", "LLS[9]", "LLS[10]", "LLS[11]", "LLS[12]", "LLS[13]"};

        public static string[] arrayFildNameTMR = {"TMR[0]", "TMR[1]", "TMR[2]", "TMR[3]", "TMR[4]", "TMR[5]", "TMR[6]", "TMR[7]", "TMR[8]"};

        public static string[] arrayFildNameRPM = {"RPM"};

        public string fildNameIndicator;
        public string nameIndicator;

        // это перегурзка обязательна
        public IndicatorsScreenItem() {
            // With empty strings rather than null, an item that XmlSerializer creates from XML
            // missing these elements still has non-null names.
            fildNameIndicator = string.Empty;
            nameIndicator = string.Empty;
        }

        public IndicatorsScreenItem(string fildNameIndicator, string nameIndicator) {
            this.fildNameIndicator = fildNameIndicator;
            this.nameIndicator = nameIndicator;
        }
    }
}
