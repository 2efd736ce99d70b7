/*
 * Parses a comma-separated settings command into a password and two GSM flags, exposes them
 * read-only, and sets IsReady only when the whole parse succeeds.
 */
using System;

namespace TaskInfo
{
    public class ModemPowerUse
    {
        bool isReady;
        public string PasswordSettings
        {
            get { return passwordSettings; }
        }

        public bool IsUseGsm
        {
            get { return isUseGsm; }
        }
        public bool IsGsm
        {
            get { return isGsm; }
        }

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }

        bool isUseGsm = false;  
        bool isGsm = false;
        string passwordSettings = string.Empty;
        public ModemPowerUse(string data)
        {
            try
            {
                string[] Commands = data.Split(new char[] { ',' });
                // Exactly four fields are needed and field 0 is ignored, so "x,pw,true,false"
                // gives PasswordSettings "pw", IsGsm true and IsUseGsm false. A flag that
                // bool.Parse rejects throws into the empty catch, which leaves IsReady false.
                if (Commands.Length == 4)
                {
                    passwordSettings = Commands[1];
                    isGsm = bool.Parse(Commands[2]);
                    isUseGsm = bool.Parse(Commands[3]);

                    isReady = true;
                }
            }
            catch { }
        }

    }
}
