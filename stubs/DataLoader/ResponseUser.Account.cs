// Stand-in for the maker's DataLoader library: what the program's server keeps of a user's account besides login,
// rights and devices: the parent account, the password's hash, the period and week schedule of access.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DataLoader
{
    public partial class ResponseUser
    {
        private string parentLogin;

        /// <summary>The account the user was made under: the part of the login after '@' unless set.</summary>
        public string ParentLogin
        {
            get => parentLogin ?? (Login != null && Login.Contains("@") ? Login.Substring(Login.IndexOf('@') + 1) : "");
            set => parentLogin = value;
        }

        /// <summary>The login without its parent account.</summary>
        public string ShortLogin => Login != null && Login.Contains("@") ? Login.Substring(0, Login.IndexOf('@')) : Login;

        /// <summary>SHA-1 of the password, as five numbers.</summary>
        public int[] Hash { get; set; }

        public DateTime? ActiveFrom { get; set; }

        public DateTime? ActiveTo { get; set; }

        /// <summary>By day of the week, the hours access is allowed.</summary>
        public Dictionary<int, bool[]> WeekSchedule { get; set; }

        /// <summary>The hash the server keeps for a password: SHA-1 of its UTF-8 bytes, five numbers.</summary>
        public static int[] MakeHash(string password) => ServerProtocol.Universal.DataLoaders.StandInServerUsers.HashOf(password);
    }
}
