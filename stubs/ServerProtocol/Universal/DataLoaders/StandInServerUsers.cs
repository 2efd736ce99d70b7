// Plain stand-in for the program's server (StandInServer), which is not rebuilt: the users made on it through the data
// server's protocol (the DataLoader client, the user manager's), kept in memory for the run with their rights, devices,
// password hash, access period and schedule, and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.DataLoaders
{
    internal static class StandInServerUsers
    {
        /// <summary>What the server keeps of one user.</summary>
        internal sealed class Account
        {
            public string Login;
            public string ParentLogin;
            public int Rights;
            public int[] Serials = new int[0];
            public int[] Hash;
            public DateTime? ActiveFrom;
            public DateTime? ActiveTo;
            public Dictionary<int, bool[]> WeekSchedule;
            public Dictionary<string, string> Attributes = new Dictionary<string, string>();

            public Account Copy()
            {
                var copy = (Account)MemberwiseClone();
                copy.Serials = (int[])Serials?.Clone();
                copy.Hash = (int[])Hash?.Clone();
                copy.Attributes = new Dictionary<string, string>(Attributes);
                return copy;
            }
        }

        /// <summary>The hash the server keeps for a password: SHA-1 of its UTF-8 bytes, five numbers.</summary>
        public static int[] HashOf(string password)
        {
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                byte[] digest = sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password ?? ""));
                return Enumerable.Range(0, 5).Select(i => BitConverter.ToInt32(digest, i * 4)).ToArray();
            }
        }

        private static readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);

        public static string[] Logins()
        {
            lock (Accounts)
                return Accounts.Keys.ToArray();
        }

        /// <summary>A copy of the user's account; null when the server keeps no such user.</summary>
        public static Account Find(string login)
        {
            lock (Accounts)
                return login != null && Accounts.TryGetValue(login, out var account) ? account.Copy() : null;
        }

        /// <summary>Makes the user (false: the login is empty or already taken).</summary>
        public static bool Add(Account account)
        {
            lock (Accounts)
            {
                if (string.IsNullOrEmpty(account.Login) || Accounts.ContainsKey(account.Login))
                    return false;
                Accounts[account.Login] = account.Copy();
                return true;
            }
        }

        /// <summary>Replaces what is kept of the user; its attributes stay (false: no such user).</summary>
        public static bool Update(Account account)
        {
            lock (Accounts)
            {
                if (account.Login == null || !Accounts.TryGetValue(account.Login, out var old))
                    return false;
                var copy = account.Copy();
                copy.Attributes = old.Attributes;
                Accounts[account.Login] = copy;
                return true;
            }
        }

        public static bool Delete(string login)
        {
            lock (Accounts)
                return login != null && Accounts.Remove(login);
        }

        /// <summary>Sets attributes of the user (false: no such user).</summary>
        public static bool SetAttributes(string login, Dictionary<string, string> values)
        {
            lock (Accounts)
            {
                if (login == null || !Accounts.TryGetValue(login, out var account))
                    return false;
                foreach (var pair in values)
                    account.Attributes[pair.Key] = pair.Value;
                return true;
            }
        }
    }
}
