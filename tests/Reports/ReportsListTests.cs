using System;
using System.IO;
using System.Linq;
using LorneDor;
using Xunit;

namespace Tests.Reports
{
    /// <summary>The report list over its template folders: groups are folders, reports their .frx templates.</summary>
    public class ReportsListTests
    {
        [Fact]
        public void TwoReportsAddedToAGroupAreListedUnderItAfterTheFoldersAreReadAgainAndASecondOfTheSameNameIsRefused()
        {
            string user = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            string basic = Path.Combine(user, "..", Path.GetFileName(user) + "-basic");
            try
            {
                ReportsList.ReFillReportsList(basic, user);
                string group = ReportsList.AddNewItem(null, "Fuel", true, out _);
                string first = ReportsList.AddNewItem(group, "Daily", false, out _);
                string second = ReportsList.AddNewItem(group, "Weekly", false, out _);
                Assert.Equal(string.Empty, ReportsList.AddNewItem(group, "Daily", false, out string message));
                Assert.Equal(ReportsList.str_ReportAlreadyExists, message);

                ReportsList.ReFillReportsList(basic, user);

                ReportItem listed = ReportsList.GetItemByID(group);
                Assert.True(listed.IsGroup);
                Assert.Equal(new[] { first, second }, ReportsList.GetChildList(listed).Select(r => r.ReportID));
                Assert.Equal(new[] { "Daily", "Weekly" }, ReportsList.GetChildList(listed).Select(r => r.ReportName));
                Assert.True(File.Exists(first) && File.Exists(second));
            }
            finally
            {
                if (Directory.Exists(user))
                    Directory.Delete(user, true);
                ReportsList.reports.Clear();
            }
        }
    }
}
