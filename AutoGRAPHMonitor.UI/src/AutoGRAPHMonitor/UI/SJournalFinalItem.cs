/*
 * Extends SJournalItem with three nullable integer slots and a non-nullable Cars count.
 */
namespace AutoGRAPHMonitor.UI
{
    public class SJournalFinalItem:SJournalItem
    {
        public int? Slot0 { get; set; }
        public int? Slot1 { get; set; }
        public int? Slot2 { get; set; }
        public int Cars { get; set; }
    }
}
