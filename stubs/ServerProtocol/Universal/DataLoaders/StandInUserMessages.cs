// Plain stand-in for the program's server (StandInServer): the messages left there for its users, in memory for the run,
// each until its user has read it. The DataLoader client leaves them (the message manager) and reads and marks them
// (the informer).
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.DataLoaders
{
    internal static class StandInUserMessages
    {
        /// <summary>By id: the user's login, the text (RTF), important, modal, how long it is shown.</summary>
        private static readonly Dictionary<int, Tuple<string, string, bool, bool, TimeSpan>> Unread = new Dictionary<int, Tuple<string, string, bool, bool, TimeSpan>>();

        private static int lastId;

        /// <summary>Leaves the message for each of the users (logins).</summary>
        public static void Leave(string[] logins, string text, bool important, bool modal, TimeSpan duration)
        {
            lock (Unread)
                foreach (string login in logins)
                    Unread[++lastId] = Tuple.Create(login, text, important, modal, duration);
        }

        /// <summary>The user's unread messages: id, text, important, modal, duration.</summary>
        public static Tuple<int, string, bool, bool, TimeSpan>[] For(string login)
        {
            lock (Unread)
                return Unread.Where(m => string.Equals(m.Value.Item1, login, StringComparison.OrdinalIgnoreCase))
                    .Select(m => Tuple.Create(m.Key, m.Value.Item2, m.Value.Item3, m.Value.Item4, m.Value.Item5)).ToArray();
        }

        public static void MarkRead(int id)
        {
            lock (Unread)
                Unread.Remove(id);
        }
    }
}
