using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module
{
    public sealed partial class ServerSettingsProvider
    {
        /// <summary>
        /// Whether the list holds the same servers in the same order: kind, name, address, active flag and users
        /// (login, sign-in kind, password, active flag).
        /// </summary>
        public bool ListEquals(List<Server> servers)
        {
            var own = this.ToList();
            return own.Count == servers.Count && own.Zip(servers, SameServer).All(same => same);
        }

        /// <summary>Whether the same servers (and, of each, the same users) are active in the list.</summary>
        public bool OnlyActiveServerEquals(List<Server> servers)
        {
            return ActiveKeys(this).SequenceEqual(ActiveKeys(servers));
        }

        private static IEnumerable<string> ActiveKeys(IEnumerable<Server> servers)
        {
            return servers.Where(s => s.IsActive)
                .SelectMany(s => new[] { s.Type + "|" + s.Name + "|" + s.Address }
                    .Concat(((s as ServerWithUsers)?.Users ?? new List<User>()).Where(u => u.IsActive).Select(u => UserKey(u))));
        }

        private static bool SameServer(Server a, Server b)
        {
            if (a.Type != b.Type || a.Name != b.Name || a.IsActive != b.IsActive || a.Address?.ToString() != b.Address?.ToString())
                return false;
            var usersA = (a as ServerWithUsers)?.Users ?? new List<User>();
            var usersB = (b as ServerWithUsers)?.Users ?? new List<User>();
            return usersA.Select(u => UserKey(u) + u.IsActive).SequenceEqual(usersB.Select(u => UserKey(u) + u.IsActive));
        }

        private static string UserKey(User user)
        {
            var credentials = user.UserCredentials;
            return credentials == null ? string.Empty : credentials.WindowsAuthentication + "|" + credentials.Username + "|" + credentials.Password;
        }
    }
}
