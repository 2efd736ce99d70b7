using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The connections the user made recently, grouped by the name of the window that made them; kept in an encrypted
    /// file (see RecentStorageExtenders: Load, GetValues, SetValues, RemoveValues).
    /// </summary>
    public class RecentStorage
    {
        /// <summary>How long a remembered connection is kept.</summary>
        public static readonly TimeSpan Month = TimeSpan.FromDays(30);

        /// <summary>The file the storage was read from and is saved to.</summary>
        internal string _fileName;

        public RecentStorage()
        {
            Items = new Dictionary<string, List<RecentConnectionInfo>>();
        }

        public RecentStorage(string fileName) : this()
        {
            _fileName = fileName;
        }

        /// <summary>Remembered connections, newest first, by collection name.</summary>
        public Dictionary<string, List<RecentConnectionInfo>> Items { get; set; }
    }
}
