/*
 * Parses a comma-separated command into a settings password, a server address and a port, with
 * IsReady marking a complete parse.
 */
using System;

namespace TaskInfo
{
    public class ServerPort
    {
        bool isReady;

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }
        public string PasswordSettings
        {
            get
            {
                return passwordSettings;
            }
        }
        public string urlSerever
        {
            get
            {
                return urlServ;
            }
        }
        public int portSerever
        {
            get
            {
                return portServ;
            }
        }

        string urlServ = string.Empty;
        int portServ = 0;
        string passwordSettings = string.Empty;
        public ServerPort(string data)
        {
            try
            {
                string[] Commands = data.Split(new char[] { ',' });
                // Exactly four fields are required and field 0 is unused, so "x,pw,host,2225"
                // yields urlSerever "host" and portSerever 2225. Null data or a non-numeric port
                // lands in the catch and IsReady stays false, though fields assigned before the
                // failure keep their values.
                if (Commands.Length == 4)
                {
                    passwordSettings = Commands[1];
                    urlServ = Commands[2];
                    portServ = int.Parse(Commands[3]);

                    isReady = true;
                }

            }
            catch { }


        }
    }

}
