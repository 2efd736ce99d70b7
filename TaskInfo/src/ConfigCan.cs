/*
 * Parses a comma-separated string whose field 1 is a settings password and whose field 2 is a
 * Base64 XML ConfigInterfaceCan. The values come from ConfigInterfaceCan.DeSerialize. IsReady is
 * true only when decoding succeeds. Exceptions, such as a null data, are swallowed.
 */
using System;
namespace TaskInfo
{
    /// <summary>
    /// class for getting config can
    /// from string.
    /// </summary>
    public class ConfigCan
    {
        private bool isReady;
        private string passwordSettings = string.Empty;
        private uint baudRateCAN;
        private bool isPowerCan;
        private ConfigCanDd[] arrayConfigCanDd;
        public ConfigCan(string data)
        {
            ConfigInterfaceCan LocalConfigInterfaceCan = null;
            try
            {
                string[] SplitArray = data.Split(',');
                for (int port = 0; port < 1; port++)
                {
                    // At least three fields are needed so that index 2 exists.
                    if (SplitArray.Length <= 2)
                        break;
                    passwordSettings = SplitArray[1];
                    LocalConfigInterfaceCan = ConfigInterfaceCan.DeSerialize(SplitArray[2]);
                    if(LocalConfigInterfaceCan == null)
                    {
                        break;
                    }
                    baudRateCAN = LocalConfigInterfaceCan.BaudRateCAN;
                    isPowerCan = LocalConfigInterfaceCan.IsPowerCan;
                    // Unlike the 1-Wire parser, there is no null or length check here, so
                    // ArrayConfigCanDd can be null or any size even when IsReady is true.
                    arrayConfigCanDd = LocalConfigInterfaceCan.ArrayConfigCanDd;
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

        public uint BaudRateCAN
        {
            get { return baudRateCAN; }
        }

        public bool IsPowerCan
        {
            get { return isPowerCan; }
        }

        public ConfigCanDd[] ArrayConfigCanDd
        {
            get { return arrayConfigCanDd; }
        }

    }
}
