/*
 * Parses a comma-separated string holding a settings password, an APN, a user name and a password.
 * Field 0 is ignored and fields 1 to 4 fill the values. IsReady is true only when there are
 * exactly five fields; otherwise the three values stay null and PasswordSettings stays empty.
 */
using System;
namespace TaskInfo
{
    /// <summary>
    /// Class for getting apn, name, password
    /// from string.
    /// </summary>
    public class ApnNamePassword
    {
        private bool isReady;
        private string passwordSettings = string.Empty;
        private string apnValue;
        private string nameValue;
        private string passwordValue;
        public ApnNamePassword(string data)
        {
            try
            {
                string[] SplitArray = data.Split(',');
                for (int port = 0; port < 1; port++)
                {
                    switch (SplitArray.Length)
                    {
                        // For example "cmd,pw,internet,user,secret" gives five fields; four or six
                        // fields, including a comma inside a value, set nothing.
                        case 5:
                            passwordSettings = SplitArray[1];
                            apnValue = SplitArray[2];
                            nameValue = SplitArray[3];
                            passwordValue = SplitArray[4];
                            isReady = true;
                            break;
                    }
                }
            }
            catch { }
        }

        public string PasswordSettings
        {
            get { return passwordSettings; }
        }

        public string apn
        {
            get { return apnValue; }
        }

        public string name
        {
            get { return nameValue; }
        }

        public string password
        {
            get { return passwordValue; }
        }

        public bool IsReady
        {
            get { return isReady; }
        }
    }
}
