using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoGRAPHShell.UI;
using DevExpress.XtraBars.Docking;
using FastReport;
using LorneDor;
using LorneDor.UI;
using Tests.Hosting;
using Xunit;
using BaseConstructor = AutoGRAPHShell.Classes.GlobalSettingsConstructor;
using SheduledReport = LorneDor.UI.SheduledReport;
using SheduleTask = LorneDor.UI.SheduleTask;
using SheduledTasksList = LorneDor.UI.SheduledTasksList;

namespace Tests.Reports
{
    /// <summary>The reports module (LorneDor.UI) as the shell loads it: its panels, a report made and exported, a scheduled report mailed.</summary>
    public class ReporterHostingTests
    {
        /// <summary>The shell's constructor, its error reports kept instead of shown in a message box.</summary>
        sealed class Constructor : AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor
        {
            public string Errors = string.Empty;
            protected override void HandleException(string str) { Errors += str + "\n"; }
        }

        /// <summary>A scheme holding the reports module (and the main image selector) with the devices named, opened as ModuleHostingTests does.</summary>
        static AutoGRAPHShell.InstalledModule OpenReporter(out string errors, out Guid[] deviceGuids, params string[] deviceNames)
        {
            ModuleHostingTests.MainWindow();
            BaseConstructor.GetInstance<BaseConstructor>();
            var info = Assert.Single(BaseConstructor.availableModules, m => m.Type.Assembly.GetName().Name == "LorneDor.UI");
            var images = BaseConstructor.availableModules.Single(m => m.Type == typeof(AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector));
            var group = new AutoGRAPHShell.GroupStore { GUID = Guid.NewGuid(), Name = "Fleet" };
            var devices = deviceNames.Select(n => new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = n, ParentGUID = group.GUID }).ToArray();
            var opening = new AutoGRAPHShell.SchemeOpeningResult
            {
                SchemeStore = new AutoGRAPHShell.SchemeStore
                {
                    Modules = new[]
                    {
                        new AutoGRAPHShell.CustomStoreModule { ClassName = images.TypeFullName, ModuleName = images.ModuleName, ModuleGuid = Guid.NewGuid() },
                        new AutoGRAPHShell.CustomStoreModule { ClassName = info.TypeFullName, ModuleName = info.ModuleName, ModuleGuid = Guid.NewGuid() }
                    },
                },
                DevicesStore = new AutoGRAPHShell.ElementsStore { Groups = new[] { group }, Elements = devices },
            };
            var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings { progressBar = ModuleHostingTests.MainWindow() };
            var appSettings = typeof(MainForm).Assembly.GetType("AppState").GetField("AppSettings", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            object before = appSettings.GetValue(null);
            appSettings.SetValue(null, settings);
            var constructor = new Constructor();
            try
            {
                ModuleHostingTests.Loaded(constructor.LoadSchemeAsync(settings, opening));
            }
            finally
            {
                appSettings.SetValue(null, before);
            }
            errors = constructor.Errors;
            deviceGuids = devices.Select(d => d.GUID).ToArray();
            return Assert.Single(settings.installedModules, m => m.ModuleInfo == info);
        }

        /// <summary>A user template with one parameter table (as the generator names them) in a new folder.</summary>
        static ReportItem Template(string folder, string name)
        {
            Directory.CreateDirectory(folder);
            var template = new Report();
            template.Dictionary.DataSources.Add(new FastReport.Data.DataSourceBase { Name = BasicReportGenerator.DatasetPrefix + "Trips" });
            string path = Path.Combine(folder, name + ".frx");
            template.Save(path);
            var item = new ReportItem(path, null, name, false, path, ReportType.UserReport);
            ReportsList.reports.Add(item);
            return item;
        }

        /// <summary>
        /// The module is found and added, but its panels are not made: the report panel's designer binds three editors to a
        /// property whose name is a hidden string (a placeholder here), which WinForms refuses.
        /// </summary>
        [Fact]
        public void ReporterIsAddedToASchemeAndItsPanelsAreRefusedTheReportPanelsHiddenBindingName()
        {
            MainForm window = ModuleHostingTests.MainWindow();
            var added = OpenReporter(out string errors, out _);
            try
            {
                Assert.Contains("Cannot bind to property '31974'", errors);
                var panels = ((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels() ?? new AGInterfaces.UI.ModuleControl[0];
                Assert.DoesNotContain(panels, p => p is ReporterPanel);
            }
            finally
            {
                ReportsList.reports.Clear();
            }
        }

        /// <summary>
        /// The margins typed in the module's page sheet (as the module gives it for the options window, on a shown window) are
        /// the margins of the module's settings that the report panel and the generator read.
        /// </summary>
        [Fact]
        public void PageMarginsTypedInTheModulesPageSheetAreTheModulesMargins()
        {
            var added = OpenReporter(out _, out _);
            try
            {
                var sheet = added.Module.GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider,
                    AGInterfaces.SettingsType.Common, AGInterfaces.ElementType.Options, default(AGInterfaces.UI.ModuleControlsFlags), null, null, null, null).OfType<UCDyncSettings>().Single();
                var settings = new ModComSettings();
                using (var window = new System.Windows.Forms.Form())
                {
                    window.Controls.Add(sheet);
                    sheet.GetSettings(added.ShellProvider, settings, AGInterfaces.ElementType.Options, Guid.Empty, null);
                    sheet.bs.DataSource = settings;
                    window.Show();
                    foreach (var (field, margin) in new[] { ("vSpinEditMarginLeft", 1.5m), ("vSpinEditMarginTop", 2.5m), ("vSpinEditMarginRight", 3.5m), ("vSpinEditMarginBottom", 4.5m) })
                    {
                        var edit = ModuleJobsHostingTests.Field<DevExpress.XtraEditors.SpinEdit>(sheet, field);
                        edit.EditValue = margin;
                        Assert.True(((DevExpress.XtraEditors.BaseEdit)edit).DoValidate()); // the field is left
                    }
                }
                Assert.Equal(new[] { 1.5f, 2.5f, 3.5f, 4.5f }, new[] { settings.LeftMargin, settings.TopMargin, settings.RightMargin, settings.BottomMargin });
            }
            finally
            {
                ReportsList.reports.Clear();
            }
        }

        [Fact]
        public void ReportMadeForTwoDevicesOverADayIsExportedWithTheColumnsItRegistered()
        {
            var added = OpenReporter(out _, out Guid[] devices, "Truck 1", "Truck 2");
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider;
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            try
            {
                var item = Template(folder, "Daily");
                var report = new Report();
                report.Load(item.TemplateName);
                var day = new AGInterfaces.ReportTimeSpan(new DateTime(2024, 5, 1), new DateTime(2024, 5, 2));

                Assert.Null(ReporterPanel.StartReport(shell, item, report, day, null, devices, null, null, false, -1,
                    AGInterfaces.SourceType.Server, null, null, CancellationToken.None));
                ReportCoreGenerator.PrepareReport(report, CancellationToken.None);
                string file = Path.Combine(folder, "Daily.pdf");
                report.Export(new FastReport.Export.ExportBase(), file);

                var lines = File.ReadAllLines(file);
                int table = Array.IndexOf(lines, "Param_Trips");
                Assert.Equal("guid\tDisplayName\tperiodBegin\tperiodEnd", lines[table + 1]);
                Assert.Equal(new[] { "Truck 1", "Truck 2" }, lines.Skip(table + 2).Take(2).Select(l => l.Split('\t')[1]).OrderBy(n => n));
                Assert.All(lines.Skip(table + 2).Take(2), l => Assert.StartsWith("05/01/2024", l.Split('\t')[2]));
            }
            finally
            {
                ReportsList.reports.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>A loopback SMTP server that takes one message and hands its text on (bounded in time).</summary>
        static Task<string> ReceiveOneMail(TcpListener listener)
        {
            return Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                {
                    client.ReceiveTimeout = 20000;
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    var text = new StringBuilder();
                    writer.WriteLine("220 localhost");
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        string command = line.ToUpperInvariant();
                        if (command.StartsWith("EHLO") || command.StartsWith("HELO"))
                            writer.WriteLine("250 localhost");
                        else if (command.StartsWith("DATA"))
                        {
                            writer.WriteLine("354 go on");
                            for (string data; (data = reader.ReadLine()) != null && data != ".";)
                                text.AppendLine(data);
                            writer.WriteLine("250 taken");
                        }
                        else if (command.StartsWith("QUIT"))
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                    return text.ToString();
                }
            });
        }

        [Fact]
        public void ScheduledReportDueRunsAndItsMailReachesTheTasksSmtpServer()
        {
            var added = OpenReporter(out _, out Guid[] devices, "Truck 1", "Truck 2");
            added.Settings.CurrentScheme = new AutoGRAPHShell.AGScheme("Fleet", Guid.NewGuid()); // named in the mail's headers
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider;
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            object previous = ModuleJobsHostingTests.State("AppSettings", added.Settings); // the program's scheme, as the mail names it
            try
            {
                var item = Template(folder, "Nightly");
                var task = new SheduleTask(shell)
                {
                    TaskName = "Night",
                    SheduleDTType = SheduleDTTypes.Daily,
                    RepeatRate = 1,
                    SheduledTimes = new List<TimeSpan> { TimeSpan.FromHours(1) },
                    EmailList = new[] { "fleet@example.org" },
                    MailOwnSettings = true,
                    SMTPServer = "127.0.0.1",
                    MailPort = ((IPEndPoint)listener.LocalEndpoint).Port,
                    MailAddress = "reports@example.org",
                    MailPassword = "secret",
                    ExportDirectory = Path.Combine(folder, "out"),
                    NextSheduledTime = DateTime.Now.AddMinutes(-1),
                };
                task.SReportsListUI.Add(new SheduledReport(shell)
                {
                    ReportID = item.ReportID,
                    GuidsList = devices.ToList(),
                    ReportPeriodType = ReportPeriodTypes.RPT_PrevDay,
                    ExportFormat = ReportExportFormat.REF_HTML,
                });
                var tasks = new SheduledTasksList();
                tasks.TasksList.Add(task);
                var mail = ReceiveOneMail(listener);

                tasks.Process(); // the module's timer runs the tasks that are due

                Assert.True(mail.Wait(30000), "no mail reached the SMTP server");
                Assert.Contains("Subject: ", mail.Result);
                Assert.Contains("Nightly.html", mail.Result); // the exported report is attached
                Assert.True(task.NextSheduledTime > DateTime.Now); // and the task waits for its next time
            }
            finally
            {
                ModuleJobsHostingTests.State("AppSettings", previous);
                listener.Stop();
                ReportsList.reports.Clear();
                Directory.Delete(folder, true);
            }
        }

        /// <summary>The scheduled tasks sheet (as the module gives it for the options window) shows a stored task's tick, period, times and next start.</summary>
        [Fact]
        public void ScheduledTasksSheetShowsTheTasksTickPeriodTimesAndNextStart()
        {
            var added = OpenReporter(out _, out _);
            try
            {
                var sheet = added.Module.GetModuleControls((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider,
                    AGInterfaces.SettingsType.Common, AGInterfaces.ElementType.Options, default(AGInterfaces.UI.ModuleControlsFlags), null, null, null, null).OfType<SheduledTasksForm>().Single();
                var settings = new ModComSettings { EnableSheduler = true };
                settings.SheduledTasksList.TasksList.Add(new LorneDor.SheduleTask { IsActive = true, TaskName = "Night", SheduleDTType = SheduleDTTypes.Daily, RepeatRate = 2,
                    SheduledTimes = new List<TimeSpan> { new TimeSpan(8, 0, 0), new TimeSpan(17, 30, 0) }, SReportsList = new List<LorneDor.SheduledReport>() });
                using (var window = new System.Windows.Forms.Form())
                {
                    window.Controls.Add(sheet);
                    sheet.GetSettings(added.ShellProvider, settings, AGInterfaces.ElementType.Options, Guid.Empty, null);
                    window.Show();
                    var grid = ModuleJobsHostingTests.Field<DevExpress.XtraGrid.GridControl>(sheet, "gc_Tasks");
                    var row = grid.Controls.OfType<System.Windows.Forms.DataGridView>().Single().Rows[0];
                    var task = (SheduleTask)((DevExpress.XtraGrid.Views.Grid.GridView)grid.MainView).GetRow(0);
                    Assert.Equal(new[] { "True", "Night", task.GetRepeatedRateStr(), "08:00; 17:30; ", task.NextSheduledTime.ToString() },
                        row.Cells.Cast<System.Windows.Forms.DataGridViewCell>().Select(c => c.Value?.ToString()));
                    Assert.Contains("2", task.GetRepeatedRateStr());
                    Assert.NotNull(task.NextSheduledTime);
                }
            }
            finally
            {
                ReportsList.reports.Clear();
            }
        }

        /// <summary>A stored task's report copied as the module copies it keeps a device list of its own: devices edited on the copy leave the stored report's as they were.</summary>
        [Fact]
        public void CopiedScheduledReportKeepsADeviceListOfItsOwn()
        {
            var stored = new LorneDor.SheduledReport { GuidsList = new List<Guid> { Guid.NewGuid() } };
            var copy = new SheduledReport(null, stored);
            copy.GuidsList.Add(Guid.NewGuid());
            Assert.Equal(new[] { 1, 2 }, new[] { stored.GuidsList.Count, copy.GuidsList.Count });
        }

        [Fact]
        public void ReportWithNoNameIsRefusedAndNoneIsAdded()
        {
            var added = OpenReporter(out _, out _);
            string folder = Path.Combine(Path.GetTempPath(), "reports-" + Guid.NewGuid().ToString("N"));
            try
            {
                Directory.CreateDirectory(folder);
                ReportsList.ReFillReportsList(Path.Combine(folder, "basic"), folder);
                int before = ReportsList.reports.Count;
                var form = new AddNewReport();
                ((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).TranslateForm(form);
                form.Show();
                var shown = new List<string>();
                using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // each message box is closed as soon as it shows, its text kept
                    timer.Tick += delegate
                    {
                        foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToArray())
                        {
                            shown.Add(string.Join("|", box.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                                .Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(box))));
                            box.Close();
                        }
                    };
                    timer.Start();
                    ModuleJobsHostingTests.Field<DevExpress.XtraEditors.SimpleButton>(form, "btAccept").PerformClick();
                    timer.Stop();
                }

                Assert.Contains(form.str_NameCannotBeEmpty, Assert.Single(shown));
                Assert.False(form.IsOK);
                Assert.Equal(before, ReportsList.reports.Count);
                Assert.Empty(Directory.GetFiles(folder, "*.frx", SearchOption.AllDirectories));
                form.Close();
            }
            finally
            {
                ReportsList.reports.Clear();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
