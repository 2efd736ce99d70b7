/*
 * Holds the full device configuration as public fields that XmlSerializer writes to and reads from
 * an XML file. A public copy constructor duplicates another instance, and an internal
 * parameterless constructor supplies the defaults. DeSerializeNavigator loads a file and falls
 * back to those defaults on any failure. SerializeNavigator writes an instance out and reports
 * success as a bool, so a typical cycle is load, change fields, then save back to the same path.
 */
using System;
using System.Linq;

namespace TaskInfo
{
    [Serializable]
    public class StartConfigDevice
    {

        /// <summary>
        /// XmlSerializer writes each public field as its own element. A field added here also needs
        /// a line in both constructors, or copies and defaults will miss it.
        /// </summary>
        public string urlSerever;
        public int portSerever;
        public string apn;
        public string name;
        public string password;
        public string pin;

        public bool IsGsm;

        public bool IsUseGsm;

        public bool IsNoticeReadingPosts;
        public bool IsDeletePosts;
        public bool IsLogPosts;
        public bool IsLogGpsInside;
        public bool IsLogGsm;
        public bool IsEnabledNotificationFiles;
        public bool IsLogCall;

        public LockTypeSettings lockTypeSettings;

        public string passwordLockSettings;
        /// <summary>
        /// This is null by default, so readers must check it before indexing.
        /// </summary>
        public ItemPhoneBook[] arrayItemPhoneBook;

        public bool IsRandomNumber;
        public bool IsOutputCall;

        public bool IsLoadTile;
        public bool IsLoadRoute;

        public ConfigLls[] arrayConfigLls;

        public bool IsLogRs485;


        public IndicatorsScreenParamMain indicatorsScreenParamMain;


        public TypeStatusList typeStatusList;
        public bool IsSendDataChangeStatus;

        public bool IsLogOneWire;
        public Config1Wire[] arrayConfig1Wire;
        public bool IsOneThermometer1Wire;

        public Config1Wire[] arrayConfigIButton;
        public bool IsReadAnyIButton;

        public bool AllowPossibilityDeviceShutdown;
        public bool IsDeleteTasks;

        public TypeRS232Mode typeRS232Mode;
        public int BaudRateRS232;

        public bool IsLogGpsExternal;

        public int FormatRS232;

        public bool IsLoadGsmLoc;

        public string apiKeyYandexLocator;

        public bool IsLoadLocToYandex;


        public int BaudRateRS485;

        public ConfigTablo[] arrayConfigTablo;

        public bool IsUseTablo;

        public uint BaudRateCAN;

        public bool IsLogCan;

        public bool IsPowerCan;

        public ConfigCanDd[] ArrayConfigCanDd;

        public bool IsAlertIButton;

        public int IntervalAlertIButton;
        /// <summary>
        /// Copies every field one by one. Value fields are independent afterwards, but arrays and
        /// other reference-typed fields end up shared, so changing an element through the copy
        /// changes the source too. Passing null throws NullReferenceException on the first line.
        /// </summary>
        public StartConfigDevice(StartConfigDevice startConfigDevice)
        {
            urlSerever = startConfigDevice.urlSerever;
            portSerever = startConfigDevice.portSerever;
            apn = startConfigDevice.apn;
            name = startConfigDevice.name;
            password = startConfigDevice.password;
            pin = startConfigDevice.pin;
            IsGsm = startConfigDevice.IsGsm;
            IsUseGsm = startConfigDevice.IsUseGsm;
            IsNoticeReadingPosts = startConfigDevice.IsNoticeReadingPosts;
            IsDeletePosts = startConfigDevice.IsDeletePosts;
            IsLogPosts = startConfigDevice.IsLogPosts;
            IsLogGpsInside = startConfigDevice.IsLogGpsInside;
            IsLogGsm = startConfigDevice.IsLogGsm;
            IsEnabledNotificationFiles = startConfigDevice.IsEnabledNotificationFiles;
            IsLogCall = startConfigDevice.IsLogCall;
            lockTypeSettings = startConfigDevice.lockTypeSettings;
            passwordLockSettings = startConfigDevice.passwordLockSettings;
            arrayItemPhoneBook = startConfigDevice.arrayItemPhoneBook;
            IsRandomNumber = startConfigDevice.IsRandomNumber;
            IsOutputCall = startConfigDevice.IsOutputCall;
            IsLoadTile = startConfigDevice.IsLoadTile;
            IsLoadRoute = startConfigDevice.IsLoadRoute;
            arrayConfigLls = startConfigDevice.arrayConfigLls;
            IsLogRs485 = startConfigDevice.IsLogRs485;
            indicatorsScreenParamMain = startConfigDevice.indicatorsScreenParamMain;
            typeStatusList = startConfigDevice.typeStatusList;
            IsSendDataChangeStatus = startConfigDevice.IsSendDataChangeStatus;
            IsLogOneWire = startConfigDevice.IsLogOneWire;
            arrayConfig1Wire = startConfigDevice.arrayConfig1Wire;
            IsOneThermometer1Wire = startConfigDevice.IsOneThermometer1Wire;
            arrayConfigIButton = startConfigDevice.arrayConfigIButton;
            IsReadAnyIButton = startConfigDevice.IsReadAnyIButton;
            AllowPossibilityDeviceShutdown = startConfigDevice.AllowPossibilityDeviceShutdown;
            IsDeleteTasks = startConfigDevice.IsDeleteTasks;
            typeRS232Mode = startConfigDevice.typeRS232Mode;
            BaudRateRS232 = startConfigDevice.BaudRateRS232;
            IsLogGpsExternal = startConfigDevice.IsLogGpsExternal;
            FormatRS232 = startConfigDevice.FormatRS232;
            IsLoadGsmLoc = startConfigDevice.IsLoadGsmLoc;
            apiKeyYandexLocator = startConfigDevice.apiKeyYandexLocator;
            IsLoadLocToYandex = startConfigDevice.IsLoadLocToYandex;
            BaudRateRS485 = startConfigDevice.BaudRateRS485;
            arrayConfigTablo = startConfigDevice.arrayConfigTablo;
            IsUseTablo = startConfigDevice.IsUseTablo;
            BaudRateCAN = startConfigDevice.BaudRateCAN;
            IsLogCan = startConfigDevice.IsLogCan;
            IsPowerCan = startConfigDevice.IsPowerCan;
            ArrayConfigCanDd = startConfigDevice.ArrayConfigCanDd;
            IsAlertIButton = startConfigDevice.IsAlertIButton;
            IntervalAlertIButton = startConfigDevice.IntervalAlertIButton;


        }
        /// <summary>
        /// Because this constructor is internal, code outside this assembly gets new instances only
        /// from the copy constructor or from DeSerializeNavigator. It sets the values used whenever
        /// no valid file exists.
        /// </summary>
        internal StartConfigDevice()
        {
            urlSerever = string.Empty;
            portSerever = 2225;
            apn = string.Empty;
            name = string.Empty;
            password = string.Empty;
            pin = string.Empty;
            // GSM is on and in use by default, as are post notifications, file notifications and
            // post deletion, while every logging flag in this constructor starts off.
            IsGsm = true;
            IsUseGsm = true;
            IsNoticeReadingPosts = true;
            IsEnabledNotificationFiles = true;
            IsDeletePosts = true;
            IsLogPosts = false;
            IsLogGpsInside = false;
            IsLogGsm = false;
            IsLogCall = false;
            lockTypeSettings = LockTypeSettings.No;
            passwordLockSettings = string.Empty;
            // No phone book and no tablo configuration exist by default, and both arrays stay null
            // rather than empty.
            arrayItemPhoneBook = null;
            IsRandomNumber = true;
            IsOutputCall = true;
            IsLoadTile = true;
            IsLoadRoute = true;
            // There are eight ConfigLls slots here, and below are eight 1-Wire slots and four
            // iButton slots, with each element left at its type's default value until configured.
            arrayConfigLls = new ConfigLls[8];
            IsLogRs485 = false;
            indicatorsScreenParamMain = new IndicatorsScreenParamMain();
            typeStatusList = TypeStatusList.Standard;
            IsSendDataChangeStatus = false;
            IsLogOneWire = false;
            arrayConfig1Wire = new Config1Wire[8];
            IsOneThermometer1Wire = false;
            arrayConfigIButton = new Config1Wire[4];
            IsReadAnyIButton = false;
            AllowPossibilityDeviceShutdown = true;
            IsDeleteTasks = true;
            typeRS232Mode = TypeRS232Mode.No;
            // The default serial speeds are 115200 for RS232, 19200 for RS485 and 250000 for CAN,
            // with RS232 mode set to No and FormatRS232 at 0.
            BaudRateRS232 = 115200;
            IsLogGpsExternal = false;
            FormatRS232 = 0;
            IsLoadGsmLoc = false;
            apiKeyYandexLocator = string.Empty;
            IsLoadLocToYandex = false;
            BaudRateRS485 = 19200;
            arrayConfigTablo = null;
            IsUseTablo = false;
            BaudRateCAN = 250000;
            IsLogCan = false;
            IsPowerCan = false;

            // Six CAN entries are created, all enabled, with indexAg 0 to 5 and Mask values that
            // differ only in the last byte, which equals indexAg plus one. Each uses K 0.4, Tank 0
            // and IsLiter false.
            ArrayConfigCanDd = new ConfigCanDd[]{new ConfigCanDd    {   IsUse = true, indexAg = 0, Mask= 0x18FEFC01, K=0.4, Tank =0, IsLiter=false },
                                        new ConfigCanDd {   IsUse = true, indexAg = 1, Mask= 0x18FEFC02, K=0.4, Tank =0, IsLiter=false },
                                        new ConfigCanDd {   IsUse = true, indexAg = 2, Mask= 0x18FEFC03, K=0.4, Tank =0, IsLiter=false },
                                        new ConfigCanDd {   IsUse = true, indexAg = 3, Mask= 0x18FEFC04, K=0.4, Tank =0, IsLiter=false},
                                        new ConfigCanDd {   IsUse = true, indexAg = 4, Mask= 0x18FEFC05, K=0.4, Tank =0, IsLiter=false },
                                        new ConfigCanDd {   IsUse = true, indexAg = 5, Mask= 0x18FEFC06, K=0.4, Tank =0, IsLiter=false } };

            IsAlertIButton = false;
            // iButton alerts are off, and the interval defaults to 120.
            IntervalAlertIButton = 120;

        }

        /// <summary>
        /// Reads the whole file into memory, closes it, then deserializes from a MemoryStream. A
        /// missing file, a read error or XML that does not match this type all return a fresh
        /// default instance, so callers cannot tell these cases apart from the result.
        /// </summary>
        public static StartConfigDevice DeSerializeNavigator(string openpath)
        {
            StartConfigDevice navigatorSettings;
            try
            {

                // FileMode.Open throws if the path does not exist, and the catch turns that into
                // the defaults.
                System.IO.FileStream FS = new System.IO.FileStream(openpath, System.IO.FileMode.Open);


                byte[] vs = new byte[FS.Length];


                FS.Read(vs, 0, vs.Length);


                FS.Close();


                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(StartConfigDevice));
                System.IO.MemoryStream stream = new System.IO.MemoryStream(vs);
                navigatorSettings = (StartConfigDevice)serializer.Deserialize(stream);
                stream.Close();
                stream = null;
                return navigatorSettings;
            }
            catch
            {
                return new StartConfigDevice();
            }
        }

        /// <summary>
        /// Serializes to a byte array first and writes the file only afterwards, so the file is not
        /// opened unless serialization succeeded. Returns false for null input or a failed write,
        /// but an exception from Serialize itself is outside the try and reaches the caller.
        /// </summary>
        public static bool SerializeNavigator(StartConfigDevice navigatorSettings, string savepath)
        {
            if (navigatorSettings == null)
                return false;

            byte[] b = null;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(StartConfigDevice));
            {
                using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
                {

                    serializer.Serialize(stream, navigatorSettings);
                    // ToArray still returns the buffer after Close, so the bytes survive closing
                    // the stream.
                    stream.Close();
                    b = stream.ToArray();
                    stream.Dispose();
                }

            }
            try
            {

                // FileMode.Create replaces any existing file at savepath with the new XML.
                System.IO.FileStream FS = new System.IO.FileStream(savepath, System.IO.FileMode.Create);
                FS.Write(b, 0, b.Length);
                FS.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// XmlSerializer stores typeRS232Mode by member name, so renaming a member makes files
        /// saved earlier fail to load and fall back to the defaults.
        /// </summary>
        public enum TypeRS232Mode { No, L1, LL2, LL3,LL6};
    }
}
