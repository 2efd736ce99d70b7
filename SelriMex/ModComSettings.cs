using AGInterfaces;

namespace SelriMex
{
    /// <summary>
    /// The sync's own settings: where the dispatch database is and who signs in to it, what is synchronised (routes with
    /// their segments and stops, control zones, vehicles), how route elements are drawn and how often the sync runs.
    /// </summary>
    public sealed class ModComSettings : IAutoGRAPHSettings
    {
        /// <summary>The options window's entries for the module's sheets (group|title|description).</summary>
        public string[] Descriptions => new[] { "Dispatch database|Connection|database, login and what is synchronised" };

        /// <summary>The database's data source (host:port/database).</summary>
        public string ConnectionString { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public bool SyncRoutes { get; set; } = true;

        public bool SyncSegments { get; set; } = true;

        public bool SyncStops { get; set; } = true;

        public bool SyncCheckPoints { get; set; }

        public bool SyncVehicles { get; set; }

        /// <summary>The names of a route's forward and backward subgroups.</summary>
        public string FwdSubgroupName { get; set; } = "Forward";

        public string BwdSubgroupName { get; set; } = "Backward";

        /// <summary>A segment's allowed deviation and a stop's radius (metres).</summary>
        public int SegmentDeviation { get; set; } = 30;

        public int StopRadius { get; set; } = 50;

        /// <summary>Seconds between syncs; 0 syncs only when asked.</summary>
        public int SyncPeriod { get; set; }

        // the import sheet's settings
        public bool MailSheetSync { get; set; }

        public int MailSheetSyncPeriod { get; set; }

        public bool UseAuthCheck { get; set; }

        public string AuthCheckCode { get; set; }

        public string ArchivePassword { get; set; }

        public bool ArchiveMailsPersistently { get; set; }

        public int DaysToArchiveMails { get; set; } = 10;

        public bool CheckIfMailSheetUpToDate { get; set; }

        public int MailSheetMaxAgeDays { get; set; } = 2;

        public bool SendArtNr { get; set; }
    }
}
