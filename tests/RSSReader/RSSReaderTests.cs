using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using AutoGRAPHRSSReader.UI;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.RSSReader
{
    /// <summary>The RSS reader in the running shell: the feed its options sheet names is read into its panel in the main window.</summary>
    public class RSSReaderTests
    {
        /// <summary>The feed address applied in the options window is read: the panel lists the feed's items, newest first, and alerts the one newer than the last check.</summary>
        [Fact]
        public void FeedNamedInTheOptionsWindowIsListedAndItsNewItemAlerted()
        {
            string feed = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(feed, "<rss version=\"2.0\"><channel><title>Fleet news</title><link>http://127.0.0.1/</link><description>Depot notices</description>"
                + Item("Depot closed", DateTime.UtcNow.AddDays(-3)) + Item("New route", DateTime.UtcNow.AddDays(1)) + "</channel></rss>");
            try
            {
                ReaderOn(feed, panel =>
                {
                var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(panel, "_rssContentDataGridViewObj");
                Assert.True(Pump(() => view.RowCount == 2));
                Assert.Equal(new[] { "New route", "Depot closed" }, Enumerable.Range(0, 2).Select(r => view.GetRowCellValue(r, view.Columns.ColumnByFieldName("Title"))));
                var alert = Assert.Single(Field<DevExpress.XtraBars.Alerter.AlertControl>(panel, "_alert").AlertFormList);
                Assert.Equal("New route", alert.Info.Caption);
                Assert.Equal("Fleet news", Field<DevExpress.XtraBars.BarStaticItem>(panel, "_bb_StatusText").Caption);
                });
            }
            finally
            {
                File.Delete(feed);
            }
        }

        /// <summary>A feed address nobody answers at: the panel says the feed failed to load and lists nothing.</summary>
        [Fact]
        public void UnreachableFeedIsReportedAsALoadError()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            ReaderOn("http://127.0.0.1:" + port + "/feed.xml", panel =>
            {
                var error = Field<DevExpress.XtraBars.BarStaticItem>(panel, "_barStaticItemError");
                Assert.True(Pump(() => error.Caption == panel.FeedLoadError));
                Assert.Equal(0, Field<DevExpress.XtraGrid.Views.Grid.GridView>(panel, "_rssContentDataGridViewObj").RowCount);
            });
        }

        /// <summary>The check interval the user saved shows in the options sheet and is kept when the sheet is applied again.</summary>
        [Fact]
        public void SavedCheckIntervalShowsInTheOptionsSheetAndIsKeptOnApply()
        {
            var window = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHRSSReader.UI"), new AutoGRAPHRSSReader.ModIndSettings { CheckInterval = 10800 });
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = window;
            object previous = State("AppSettings", added.Settings);
            try
            {
                using (var form = OptionsWindowOn(added, out RSSReaderModIndOptSheet sheet))
                {
                    form.Show();
                    Assert.Equal(10800, Field<DevExpress.XtraEditors.LookUpEdit>(sheet, "lookUpEditCheckInterval").EditValue);
                    Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                }
                var stored = ((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMySettings(AGInterfaces.SettingsType.Individual, AGInterfaces.ElementType.Module);
                Assert.Equal(10800, Assert.IsType<AutoGRAPHRSSReader.ModIndSettings>(stored[0]).CheckInterval);
            }
            finally
            {
                State("AppSettings", previous);
            }
        }

        /// <summary>An Atom feed without a subtitle (it is optional there) is read and listed.</summary>
        [Fact]
        public void AtomFeedWithoutSubtitleIsListed()
        {
            string feed = Path.Combine(Path.GetTempPath(), "feed-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(feed, "<feed xmlns=\"http://www.w3.org/2005/Atom\"><title>Fleet news</title><id>urn:fleet</id><updated>2026-01-10T08:00:00Z</updated>"
                + "<entry><title>Depot closed</title><id>urn:fleet:1</id><updated>2026-01-10T08:00:00Z</updated></entry></feed>");
            try
            {
                ReaderOn(null, panel =>
                {
                    panel.RefreshNews(feed);
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(panel, "_rssContentDataGridViewObj");
                    Assert.True(Pump(() => view.RowCount == 1));
                    Assert.Equal("Fleet news", Field<DevExpress.XtraBars.BarStaticItem>(panel, "_bb_StatusText").Caption);
                });
            }
            finally
            {
                File.Delete(feed);
            }
        }

        static string Item(string title, DateTime published) =>
            "<item><title>" + title + "</title><link>http://127.0.0.1/" + title.Length + "</link><description>" + title + "</description><pubDate>"
            + published.ToString("r") + "</pubDate></item>";

        /// <summary>A scheme with the reader, its panel in the main window; the feed address typed in its options sheet and applied; then the check on the panel.</summary>
        static void ReaderOn(string url, Action<RSSReaderPanel> check)
        {
            var window = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHRSSReader.UI"), null);
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = window;
            var panel = Assert.IsType<RSSReaderPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            object previous = State("AppSettings", added.Settings);
            var dock = (DevExpress.XtraBars.Docking.DockPanel)panel.Parent.Parent;
            try
            {
                dock.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float; // the user floats the panel: it shows
                dock.FloatForm.Show();
                using (var form = OptionsWindowOn(added, out RSSReaderModIndOptSheet sheet))
                {
                    form.Show();
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "textEditUrl").Text = url;
                    Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                }
                check(panel);
            }
            finally
            {
                dock.FloatForm?.Hide();
                State("AppSettings", previous);
            }
        }
    }
}
