using AGInterfaces;

namespace AutoGRAPHRSSReader.UI
{
    /// <summary>The words an item's approximate publication time is told in ("3 hours ago").</summary>
    public class ForTranslate
    {
        [Translatable]
        public string YearsAgo = "years ago";
        [Translatable]
        public string MonthsAgo = "months ago";
        [Translatable]
        public string WeeksAgo = "weeks ago";
        [Translatable]
        public string DaysAgo = "days ago";
        [Translatable]
        public string HoursAgo = "hours ago";
        [Translatable]
        public string MinutesAgo = "minutes ago";
        [Translatable]
        public string SecondsAgo = "seconds ago";
        [Translatable]
        public string Now = "now";
    }
}
