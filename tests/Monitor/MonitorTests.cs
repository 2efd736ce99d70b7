using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHMonitor;
using AutoGRAPHMonitor.UI;
using Xunit;

#pragma warning disable 612 // the rule's pop-up flag, which the panel reads

namespace Tests.Monitor
{
    /// <summary>The notifications module as the shell loads it: rules on devices checked on the data handed, their events shown, journaled and mailed.</summary>
    public class MonitorTests
    {
        static T Field<T>(object owner, string name) => Hosting.ModuleJobsHostingTests.Field<T>(owner, name);

        static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(target, args);

        /// <summary>A loopback SMTP server that takes one mail and gives its text (null when none came in time).</summary>
        static Task<string> OneMail(TcpListener listener) => Task.Run(() =>
        {
            var accepting = listener.AcceptTcpClientAsync();
            if (!accepting.Wait(20000))
                return null;
            using (var client = accepting.Result)
            {
                client.ReceiveTimeout = 10000;
                var stream = client.GetStream();
                var reader = new StreamReader(stream, Encoding.ASCII);
                var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                var mail = new StringBuilder();
                writer.WriteLine("220 localhost");
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    string verb = line.Split(' ')[0].ToUpperInvariant();
                    if (verb == "DATA")
                    {
                        writer.WriteLine("354 go on");
                        for (string body; (body = reader.ReadLine()) != null && body != ".";)
                            mail.AppendLine(body);
                        writer.WriteLine("250 queued");
                    }
                    else if (verb == "QUIT")
                    {
                        writer.WriteLine("221 bye");
                        break;
                    }
                    else
                        writer.WriteLine("250 ok");
                }
                return mail.ToString();
            }
        });

        static DevPrmInfo Parameter(string name, ReturnType type, int creationIndex) =>
            new DevPrmInfo { name = name, caption = name, returnType = type, creationIndex = creationIndex };

        /// <summary>A device's container as the module builds it from the device's rules (the rule bound to its tabular parameter).</summary>
        static ItemContainer Container(AutoGRAPHShell.InstalledModule added, Guid device, int serial, RuleSetting rule, DevPrmInfo parm)
        {
            var container = new ItemContainer(Guid.Empty, "", device, serial, TimeSpan.FromMinutes(15), default(RuleExecuteType), new Dictionary<string, object>(), new string[0]);
            rule.Action.ValidateActions();
            container.RulesTabular.Add(rule.ID, new RuleContainer(rule, added.ShellProvider, parm, null) { State = true });
            return container;
        }

        /// <summary>
        /// Two rules on two devices (a speed over its limit, a sensor switched on), the data the device-data handler hands for
        /// each checked: the panel's grid shows the two events, the mail the speeding rule asks for reaches the SMTP server of
        /// the module's settings, and after the monitoring stopped its journal lists both.
        /// </summary>
        [Fact]
        public void RulesOnTwoDevicesFireOnTheirDataIntoTheGridTheMailAndTheJournal()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var mail = OneMail(listener);
            var truck = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Truck 1" };
            var van = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Van 2" };
            Hosting.ModuleHostingTests.MainWindow();
            var window = new Form { ShowInTaskbar = false };
            window.Show(); // the panel shows its events through the program's first open window
            // the shell's settings are there while a scheme opens (the module's sender names the scheme)
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", new AutoGRAPHShell.UI.Classes.GlobalSettings());
            var stored = new ModIndSettings { SMTPUseCustomServer = true, SMTPHost = "127.0.0.1", SMTPPort = ((IPEndPoint)listener.LocalEndpoint).Port, SMTPFrom = "monitor@example.org", SMTPLogin = "monitor", SMTPPassword = "secret", FinalCheckPeriod = TimeSpan.FromMinutes(2), StepBack = TimeSpan.FromMinutes(15) };
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("AutoGRAPHMonitor.UI"), stored,
                new AutoGRAPHShell.ElementsStore { Elements = new[] { truck, van } });
            Hosting.ModuleJobsHostingTests.State("AppSettings", added.Settings);
            var module = (AutoGRAPHMonitor.UI.MonitorModule)added.Module;
            var panel = Assert.IsType<MonitorPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent);
            Assert.NotEqual(IntPtr.Zero, panel.Handle); // as the main window shows it
            Call(panel, "onLoad", panel, EventArgs.Empty);
            Call(panel, "onStartClick", panel, null);
            var controller = module.controller;
            RuleSetting speeding, sensor;
            try
            {
                Assert.True(controller.State);
                speeding = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Speed", Condition = SwitchCondition.MoreVal, Value1 = 60d, IsDesktop = true, Severity = 2,
                    Action = new RuleAction { IsJournal = true, IsPopup = true, IsMail = true, Mail = "dispatcher@example.org", SubjectTemplate = "Speeding", MessageTemplate = "Over the limit" } };
                sensor = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Door", Condition = SwitchCondition.EqualVal, Value1 = true, IsDesktop = true,
                    Action = new RuleAction { IsJournal = true, MessageTemplate = "Door open" } };
                var elements = Field<Dictionary<Guid, ElementItem>>(controller, "elements");
                foreach (var device in added.Settings.Devices.Nodes.Where(n => n.GUID == truck.GUID || n.GUID == van.GUID))
                    elements[device.GUID] = new ElementItem(device, null);

                var now = DateTime.UtcNow;
                var times = Enumerable.Range(0, 4).Select(i => now.AddMinutes(i - 4)).ToArray();
                byte[] flags = Enumerable.Repeat((byte)(ValueUpdateType.Setted | ValueUpdateType.Monitor), 4).ToArray();
                var speed = Parameter("Speed", ReturnType.Double, 0);
                var door = Parameter("Door", ReturnType.Boolean, 0);
                var handed = new[]
                {
                    (Container(added, truck.GUID, 101, speeding, speed), speed, (Array)new[] { 30d, 50d, 80d, 90d }),
                    (Container(added, van.GUID, 202, sensor, door), door, (Array)new[] { false, false, true, true }),
                };
                foreach (var (container, parm, values) in handed)
                {
                    var data = new DataArrays { udt = times, crds = Enumerable.Repeat(Coordinates.Empty, 4).ToArray(), tabular = new[] { values, flags }, tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { parm } };
                    Call(controller, "processCheckRule", added.ShellProvider, new EventSource(container), data, new OnlineInfo(), new ReportTimeSpan(times[0], now), added.ShellProvider.GetFormatters());
                }
                Application.DoEvents();

                var shown = Field<UC_EventGrid>(panel, "eventGrid").Items.OfType<JournalItem>().ToList();
                Assert.Equal(new[] { "Van 2", "Truck 1" }, shown.Select(i => i.DeviceName));
                Assert.Equal(times[2], shown.Single(i => i.RuleID == speeding.ID).EventDTUTC);
                var notifier = (CustomAlertControl)typeof(MonitorPanel).GetField("notifier", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                var alert = Assert.IsType<CustomAlertForm>(Assert.Single(notifier.AlertFormList));
                Assert.Equal(new[] { "Truck 1", "Over the limit" }, new[] { alert.Info.Caption, alert.Info.Text });
                alert.Close();
                string sent = mail.Result;
                Assert.NotNull(sent);
                Assert.Contains("Subject: Speeding", sent);
                Assert.Contains("To: dispatcher@example.org", sent);
            }
            finally
            {
                Call(panel, "onStopClick", panel, null);
                listener.Stop();
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
                window.Dispose();
            }

            var journal = Field<UC_EventGrid>(panel, "deEvents");
            Call(journal, "Apply", DateTime.Now.Date, DateTime.Now.Date.AddDays(1), EventSeverity.Error | EventSeverity.Warning | EventSeverity.Normal, controller);
            var listed = journal.Items.OfType<JournalItem>().Where(i => i.RuleID == speeding.ID || i.RuleID == sensor.ID).ToList();
            Assert.Equal(new[] { "Truck 1", "Van 2" }, listed.Select(i => i.DeviceName).OrderBy(n => n));
        }

        /// <summary>
        /// The device's rules sheet, as the module gives it for the elements window, refuses a rule its editor's checks
        /// don't pass (no condition chosen) and keeps it to be finished; with the condition it is added.
        /// </summary>
        [Fact]
        public void RuleWithoutAConditionIsRefusedByTheDevicesRulesSheet()
        {
            Hosting.ModuleHostingTests.MainWindow();
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", new AutoGRAPHShell.UI.Classes.GlobalSettings());
            try
            {
                var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("AutoGRAPHMonitor.UI"), null);
                var shell = (AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider;
                var sheet = Assert.IsType<ElmIndOptSheet>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHModule)added.Module).GetModuleControls(shell,
                    SettingsType.IndividualElementSettings, ElementType.Device, default(AGInterfaces.UI.ModuleControlsFlags), null, null, null, null)));
                Field<DevExpress.XtraEditors.TextEdit>(sheet, "parameterEdit").Text = "Speed";
                Field<DevExpress.XtraEditors.TextEdit>(sheet, "value1Edit").Text = "60";

                Assert.False((bool)Call(sheet, "AddRule"));
                Assert.Empty(sheet.Rules);
                Assert.Equal("Speed", Field<DevExpress.XtraEditors.TextEdit>(sheet, "parameterEdit").Text);

                Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "conditionEdit").SelectedIndex = (int)RuleType.LessThan;
                Assert.True((bool)Call(sheet, "AddRule"));
                var rule = Assert.Single(sheet.Rules);
                Assert.Equal(new object[] { "Speed", SwitchCondition.MoreVal, 60m }, new[] { rule.Parameter, rule.Condition, rule.Value1 });
            }
            finally
            {
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
            }
        }
    }
}
