/*
 * Rebuilds the report tree when the filter toggle changes, keeping each node's visible, expanded
 * and selected state across the rebind. It also turns preset period choices into start and end
 * values for four date and time editors. A preset picked in PeriodLookUp runs its entry in
 * PeriodActions, and the range methods write the editors through SetEditValues. UpdateTimeSpan
 * then reads the editors back into timeSpan. Editing an editor by hand switches the lookup to
 * Custom and recomputes timeSpan. Handlers are detached around writes made in code, so the two
 * event paths do not set each other off.
 */
using System;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FastReport;
using System.Globalization;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.Utils;

namespace LorneDor.UI
{
    public partial class ReporterPanel : ModuleControl
    {
        /// <summary>
        /// Rebinds the tree to all reports when FilterButton is down, or else only to those with
        /// isCurrentModuleAvailable. With type 0, node state is saved on each report object before
        /// the rebind and written back after it. Any other type rebinds without restoring that
        /// state.
        /// </summary>
        public void tlReportsListRefresh(Int32 type)
        {
            try
            {
                switch (type)
                {
                    case 0:
                        foreach (var report in ReportsList.reports)
                        {
                            var tln = tlReportsList.FindNodeByKeyID(report.ReportID);

                            if (tln != null)
                            {
                                report.NodeVisibile = tln.Visible;
                                report.NodeExpanded = tln.Expanded;
                                report.NodeSelected = tln.Selected;
                            }
                        }

                        break;
                }

                tlReportsList.DataSource = null;

                tlReportsList.BeginUpdate();

                tlReportsList.DataSource = FilterButton.Down ? ReportsList.reports : ReportsList.reports.Where(x => x.isCurrentModuleAvailable).ToList();

                switch (type)
                {
                    case 0:
                        // Nodes are found again by ReportID after the rebind. Reports left out by
                        // the filter have no node and are skipped, so they keep their saved state
                        // for a later refresh.
                        foreach (var report in ReportsList.reports)
                        {
                            var tln = tlReportsList.FindNodeByKeyID(report.ReportID);

                            if (tln != null)
                            {
                                tln.Visible = report.NodeVisibile;
                                tln.Expanded = report.NodeExpanded;
                                tln.Selected = report.NodeSelected;
                            }
                        }

                        break;
                }

                // The resize handler is called directly with null arguments, so it must not depend
                // on sender or e.
                ReporterPanel_Resize(null, null);
            }
            finally
            {
                tlReportsList.EndUpdate();
            }
        }

        /// <summary>
        /// Returns the first neutral culture whose lowercased two-letter name equals lang, or null
        /// if none matches. lang itself is not lowercased, so "EN" finds nothing.
        /// </summary>
        public static CultureInfo getCultureInfoByTwoLetter(string lang)
        {
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(ci => ci.TwoLetterISOLanguageName.ToLower().Equals(lang));
        }

        /// <summary>
        /// Example: at 14:37 the range runs from 14:00 today to 00:00 tomorrow.
        /// </summary>
        private void SetDayRangeFromNow()
        {
            var dtNow = DateTime.Now;
            var endTime = dtNow.Date.AddDays(1);

            SetEditValues(new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, 0, 0, 0), endTime);
        }
        private void SetTodayRange()
        {
            var dtToday = DateTime.Today;

            SetEditValues(new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0), dtToday.AddDays(1));
        }
        private void SetPreviousWeekRange()
        {
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

            var cultureInfo = getCultureInfoByTwoLetter(shell.TwoLetterLang);

            if (cultureInfo != null)
                firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;

            var dtToday = DateTime.Today;
            dtToday = new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0);

            // Example: with a Monday-first culture on a Sunday, 0 - 1 = -1, so diff becomes 6 and
            // the week starts six days back.
            int diff = dtToday.DayOfWeek - firstDayOfWeek;
            if (diff < 0) // for Sun-Sat case
                diff += 7;

            // Example: Monday-first on Wednesday the 10th, diff is 2, giving a start of Monday the
            // 1st (the 8th minus 7) and an end of Monday the 8th.
            var begin = dtToday.AddDays(-diff).AddDays(-7);

            SetEditValues(begin, begin.AddDays(7));
        }
        private void SetThisWeekRange()
        {
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

            var cultureInfo = getCultureInfoByTwoLetter(shell.TwoLetterLang);

            if (cultureInfo != null)
                firstDayOfWeek = cultureInfo.DateTimeFormat.FirstDayOfWeek;

            var dtToday = DateTime.Today;
            dtToday = new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0);

            int diff = dtToday.DayOfWeek - firstDayOfWeek;
            if (diff < 0) // for Sun-Sat case
                diff += 7;

            var begin = dtToday.AddDays(-diff);

            // Uses the same week-start search as the previous-week range, but ends at tomorrow's
            // midnight so today is included.
            SetEditValues(begin, dtToday.AddDays(1));
        }
        private void SetLastMonthRange()
        {
            var dtToday = DateTime.Today;
            dtToday = new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0);

            // Example: on 15 March the range is 16 February to 16 March. On 31 March, AddMonths
            // clamps to 28 February in a non-leap year, giving 1 March.
            SetEditValues(dtToday.AddMonths(-1).AddDays(1), dtToday.AddDays(1));
        }
        private void SetLastSevenDaysRange()
        {
            var dtToday = DateTime.Today;

            // The start is six days before today and the end is tomorrow's midnight, so the range
            // covers seven whole days including today.
            SetEditValues(DateTime.Today.AddDays(-6), new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0).AddDays(1));
        }
        private void SetRecentRange()
        {
            var dtNow = DateTime.Now;
            dtNow = new DateTime(dtNow.Year, dtNow.Month, dtNow.Day, dtNow.Hour, dtNow.Minute, dtNow.Second, 0);

            // The start is one hour before now, cut to whole seconds, and just after midnight it
            // falls on the previous day. The end is tomorrow's midnight.
            SetEditValues(dtNow.AddHours(-1), dtNow.Date.AddDays(1));
        }
        private void SetYesterdayRange()
        {
            var dtToday = DateTime.Today;
            dtToday = new DateTime(dtToday.Year, dtToday.Month, dtToday.Day, 0, 0, 0, 0);

            SetEditValues(dtToday.AddDays(-1), dtToday);
        }
        /// <summary>
        /// Sets the whole previous calendar month. Example: on 15 March the range is 1 February to
        /// 1 March.
        /// </summary>
        private void SetThisMonthRange()
        {
            var dtToday = DateTime.Today;
            var monthStart = new DateTime(dtToday.Year, dtToday.Month, 1, 0, 0, 0, 0);

            SetEditValues(monthStart.AddMonths(-1), monthStart);
        }
        /// <summary>
        /// Writes start into both start editors and end into both end editors. Each handler is
        /// detached during its write, so a preset does not switch PeriodLookUp to Custom through
        /// OnCustomRangeChanged.
        /// </summary>
        private void SetEditValues(DateTime start, DateTime end)
        {
            StartTimeEdit.EditValueChanged -= OnCustomRangeChanged;
            StartTimeEdit.EditValue = start;
            StartTimeEdit.EditValueChanged += OnCustomRangeChanged;

            StartDateEdit.EditValueChanged -= OnCustomRangeChanged;
            StartDateEdit.EditValue = start;
            StartDateEdit.EditValueChanged += OnCustomRangeChanged;

            EndTimeEdit.EditValueChanged -= OnCustomRangeChanged;
            EndTimeEdit.EditValue = end;
            EndTimeEdit.EditValueChanged += OnCustomRangeChanged;

            EndDateEdit.EditValueChanged -= OnCustomRangeChanged;
            EndDateEdit.EditValue = end;
            EndDateEdit.EditValueChanged += OnCustomRangeChanged;
        }
        private void InvokePeriodAction()
        {
            // Indexes PeriodActions by the lookup value as an int. A null entry sets no editors,
            // but the span is still rebuilt from the current editor values.
            var action = PeriodActions[(int)PeriodLookUp.EditValue];
            if (action != null)
                action.Invoke();

            UpdateTimeSpan();
        }
        private void UpdateTimeSpan()
        {
            // Takes the date from the date editor and the time of day from the time editor.
            // Example: date 2 March 17:00 and time 08:30 give 2 March 08:30.
            timeSpan.startDateTime = StartDateEdit.DateTime.Date.Add(StartTimeEdit.Time.TimeOfDay);
            timeSpan.endDateTime = EndDateEdit.DateTime.Date.Add(EndTimeEdit.Time.TimeOfDay);
        }
        private void OnPeriodChanged(Object sender, EventArgs arg)
        {
            InvokePeriodAction();
        }
        /// <summary>
        /// Runs when the user changes any editor. OnPeriodChanged is detached while the lookup is
        /// set to Custom so it does not fire there, and InvokePeriodAction is called once below
        /// instead.
        /// </summary>
        private void OnCustomRangeChanged(Object sender, EventArgs arg)
        {
            PeriodLookUp.EditValueChanged -= OnPeriodChanged;

            PeriodLookUp.EditValue = TimeSpanMode.Custom;

            PeriodLookUp.EditValueChanged += OnPeriodChanged;

            InvokePeriodAction();
        }
    }
}
