// Plain stand-in for the program's server, which is not rebuilt: it lives in this process, on this
// machine only, at the address the setting "ServerProtocol.ServerAddress" names (appSettings of the
// program's .config; loopback when unset). It keeps no users: any non-empty login signs in. It keeps
// the schemes uploaded to it during the run, in memory (StandInSchemeStore).
using System;
using System.Configuration;

namespace ServerProtocol.Universal.DataLoaders
{
    internal static class StandInServer
    {
        public const string AddressSetting = "ServerProtocol.ServerAddress";

        public static string Address
        {
            get
            {
                var address = ConfigurationManager.AppSettings[AddressSetting];
                return string.IsNullOrWhiteSpace(address) ? "127.0.0.1" : address.Trim();
            }
        }

        public static bool IsAt(string host)
        {
            return string.Equals(host?.Trim(), Address, StringComparison.OrdinalIgnoreCase);
        }
    }
}
