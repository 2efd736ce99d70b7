/*
 * Plain data record of a day string, device Guid, severity and count, with no logic.
 */
namespace AutoGRAPHMonitor.UI
{
    using System;

    public class SJournalItem
    {
        public string Day { get; set; }
        public Guid DeviceID { get; set; }
        public int Severity { get; set; }
        public int Count { get; set; }
    }
}
