/*
 * Turns one SyndicationItem into display fields: the title and summary text, the first link, the
 * publish time in local time, and a relative age string built from the ForTranslate unit words.
 * The age is computed once in the constructor, so it reflects the clock at that moment.
 */
using System;
using System.Linq;
using System.ServiceModel.Syndication;

namespace AutoGRAPHRSSReader.UI
{
    public class RssItem
    {
        private readonly ForTranslate _forTranslate;
        
        public string Title { get; set; }

        public string Link { get; set; }

        public string Description { get; set; }

        public DateTime PubDate { get; set; }

        public string ApproximatePubDate { get; set; }

        public RssItem(SyndicationItem item, ForTranslate forTranslate)
        {
            _forTranslate = forTranslate;
            if (item.Title != null) Title = item.Title.Text;
            if (item.Summary != null) Description = item.Summary.Text;
            // Only the first link is kept, and with no links Link stays null.
            SyndicationLink link = item.Links.FirstOrDefault();
            if (link != null) Link = link.Uri.ToString();
            // PublishDate is a DateTimeOffset; it is converted to local time before comparing
            // with local time.
            PubDate = item.PublishDate.LocalDateTime;
            ApproximatePubDate = GetApproximatePubDate(PubDate);
        }

        private string GetApproximatePubDate(DateTime dt)
        {
            DateTime dtNow = DateTime.Now;
            // Each unit is reported only from 2 upward, and otherwise the next finer unit is
            // tried. Years count calendar years, so December to January two years later already
            // gives 2.
            int years = dtNow.Year - dt.Year;   
            if (years >= 2) return years + " " + _forTranslate.YearsAgo;
            int months = years * 12 + dtNow.Month - dt.Month;
            if (months >= 2) return months + " " + _forTranslate.MonthsAgo;
            // Days are counted between the calendar dates, so month lengths are respected.
            int days = (int)(dtNow.Date - dt.Date).TotalDays;
            int weeks = days / 7;
            if (weeks >= 2) return weeks + " " + _forTranslate.WeeksAgo;
            if (days >= 2) return days + " " + _forTranslate.DaysAgo;
            // Adds the hour-of-day difference to whole days. For example, days 1, now at 10:00 and
            // published at 20:00 gives 24 + 10 - 20 = 14 hours.
            int hours = days * 24 + dtNow.Hour - dt.Hour;
            if (hours >= 2) return hours + " " + _forTranslate.HoursAgo;
            int minutes = hours * 60 + dtNow.Minute - dt.Minute;
            if (minutes >= 2) return minutes + " " + _forTranslate.MinutesAgo;
            int interseconds = minutes * 60 + dtNow.Second - dt.Second;
            if (interseconds >= 2) return interseconds + " " + _forTranslate.SecondsAgo;
            // Reached under 2 seconds, or when PubDate lies after now, since every difference is
            // then below 2.
            return _forTranslate.Now;
        }
    }
}
