/*
 * Parses a comma-separated command into a settings password and a SIM PIN, and sets IsReady when
 * the field count matches.
 */
using System;

namespace TaskInfo
{
    public class SimPin
    {
        bool isReady;

        public string PasswordSettings
        {
            get { return passwordSettings; }
        }

        public string pin
        {
            get { return pin1; }
        }

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }

        string pin1;
        string passwordSettings = string.Empty;
        public SimPin(string data)
        {
            try
            {
                string[] Commands = data.Split(new char[] { ',' });
                // Exactly three fields are needed and field 0 is unused. The PIN in field 2 is
                // kept as text with no check of its length or digits, and pin stays null
                // otherwise.
                if (Commands.Length == 3)
                {

                    passwordSettings = Commands[1];
                    pin1 = Commands[2];

                    isReady = true;
                }
            }
            catch { }


        }

    }
}
