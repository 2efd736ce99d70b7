// Plain stand-in for the program's server, which is not rebuilt: who may sign in. The appSetting "ServerProtocol.Users"
// lists the users as login:password pairs separated by ';'; when it is set, only those sign in. When it is unset, any
// non-empty login signs in, but a user made on the server (StandInServerUsers) only with its password.
using System;
using System.Configuration;
using System.Linq;

namespace ServerProtocol.Universal.DataLoaders
{
    public static class StandInUsers
    {
        public const string UsersSetting = "ServerProtocol.Users";

        /// <summary>Whether the login with the password signs in.</summary>
        public static bool Accepts(string login, string password)
        {
            if (string.IsNullOrEmpty(login))
                return false;
            var users = ConfigurationManager.AppSettings[UsersSetting];
            if (string.IsNullOrWhiteSpace(users))
            {
                var kept = StandInServerUsers.Find(login);
                return kept?.Hash == null || kept.Hash.SequenceEqual(StandInServerUsers.HashOf(password));
            }
            return users.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(pair => pair.Split(new[] { ':' }, 2))
                .Any(pair => pair[0].Trim() == login && (pair.Length > 1 ? pair[1] : string.Empty) == (password ?? string.Empty));
        }
    }
}
