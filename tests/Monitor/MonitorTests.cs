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

        /// <summary>
        /// The module added to a scheme with the devices, its panel shown and the monitoring started from it (the shell's
        /// settings are the scheme's from its opening on: previous gives back what they were); the controller knows the devices.
        /// </summary>
        static (AutoGRAPHShell.InstalledModule, MonitorPanel, MonitorController, object previous) Started(ModIndSettings stored, params AutoGRAPHShell.ElementStore[] devices)
        {
            Hosting.ModuleHostingTests.MainWindow();
            // the shell's settings are there while a scheme opens (the module's sender names the scheme)
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", new AutoGRAPHShell.UI.Classes.GlobalSettings());
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("AutoGRAPHMonitor.UI"), stored,
                new AutoGRAPHShell.ElementsStore { Elements = devices });
            Hosting.ModuleJobsHostingTests.State("AppSettings", added.Settings);
            var panel = Assert.IsType<MonitorPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            Assert.IsAssignableFrom<DevExpress.XtraBars.Docking.DockPanel>(panel.Parent.Parent);
            Assert.NotEqual(IntPtr.Zero, panel.Handle); // as the main window shows it
            Call(panel, "onLoad", panel, EventArgs.Empty);
            Call(panel, "onStartClick", panel, null);
            var controller = ((AutoGRAPHMonitor.UI.MonitorModule)added.Module).controller;
            Assert.True(controller.State);
            var elements = Field<Dictionary<Guid, ElementItem>>(controller, "elements");
            foreach (var device in added.Settings.Devices.Nodes.Where(n => devices.Any(d => d.GUID == n.GUID)))
                elements[device.GUID] = new ElementItem(device, null);
            return (added, panel, controller, previous);
        }

        /// <summary>
        /// The panel shows its events through the program's first open window; windows earlier tests made on threads that
        /// no longer run are set aside while the test runs (given back by the returned action).
        /// </summary>
        static Action FirstWindowOfThisThread(Form window)
        {
            var stale = Application.OpenForms.Cast<Form>().Where(f => f.InvokeRequired).ToArray();
            MethodInfo remove = typeof(FormCollection).GetMethod("Remove", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            MethodInfo add = typeof(FormCollection).GetMethod("Add", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (var form in stale)
                remove.Invoke(Application.OpenForms, new object[] { form });
            window.Show();
            return () =>
            {
                window.Dispose();
                foreach (var form in stale)
                    add.Invoke(Application.OpenForms, new object[] { form });
            };
        }

        /// <summary>Hands the device's records of the last four minutes (one a minute, these values) to the monitoring as the device-data handler does; their times.</summary>
        static DateTime[] Hand(AutoGRAPHShell.InstalledModule added, MonitorController controller, ItemContainer container, Array values)
        {
            var now = DateTime.UtcNow;
            var times = Enumerable.Range(0, values.Length).Select(i => now.AddMinutes(i - values.Length)).ToArray();
            byte[] flags = Enumerable.Repeat((byte)(ValueUpdateType.Setted | ValueUpdateType.Monitor), values.Length).ToArray();
            var parm = container.RulesTabular.Values.Single().Rule.Parameter;
            var data = new DataArrays { udt = times, crds = Enumerable.Repeat(Coordinates.Empty, values.Length).ToArray(), tabular = new[] { values, flags },
                tabularPrmsGroupInfoArray = new DevPrmsGroupInfo[] { container.ParmsTabular[parm] } };
            Call(controller, "processCheckRule", added.ShellProvider, new EventSource(container), data, new OnlineInfo(), new ReportTimeSpan(times[0], now), added.ShellProvider.GetFormatters());
            Application.DoEvents();
            return times;
        }

        /// <summary>A device's container as the module builds it from the device's rules (the rule bound to its tabular parameter).</summary>
        static ItemContainer Container(AutoGRAPHShell.InstalledModule added, Guid device, int serial, RuleSetting rule, DevPrmInfo parm)
        {
            var container = new ItemContainer(Guid.Empty, "", device, serial, TimeSpan.FromMinutes(15), default(RuleExecuteType), new Dictionary<string, object>(), new string[0],
                new Dictionary<string, DevPrmInfo> { [parm.name] = parm });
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
            var restore = FirstWindowOfThisThread(new Form { ShowInTaskbar = false });
            var stored = new ModIndSettings { SMTPUseCustomServer = true, SMTPHost = "127.0.0.1", SMTPPort = ((IPEndPoint)listener.LocalEndpoint).Port, SMTPFrom = "monitor@example.org", SMTPLogin = "monitor", SMTPPassword = "secret", FinalCheckPeriod = TimeSpan.FromMinutes(2), StepBack = TimeSpan.FromMinutes(15) };
            var (added, panel, controller, previous) = Started(stored, truck, van);
            RuleSetting speeding, sensor;
            try
            {
                speeding = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Speed", Condition = SwitchCondition.MoreVal, Value1 = 60d, IsDesktop = true, Severity = 2,
                    Action = new RuleAction { IsJournal = true, IsPopup = true, IsMail = true, Mail = "dispatcher@example.org", SubjectTemplate = "Speeding", MessageTemplate = "Over the limit" } };
                sensor = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Door", Condition = SwitchCondition.EqualVal, Value1 = true, IsDesktop = true,
                    Action = new RuleAction { IsJournal = true, MessageTemplate = "Door open" } };
                var times = Hand(added, controller, Container(added, truck.GUID, 101, speeding, Parameter("Speed", ReturnType.Double, 0)), new[] { 30d, 50d, 80d, 90d });
                Hand(added, controller, Container(added, van.GUID, 202, sensor, Parameter("Door", ReturnType.Boolean, 0)), new[] { false, false, true, true });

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
                restore();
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
                var sheet = Assert.IsType<ElmIndOptSheet>(Assert.Single(added.Module.GetModuleControls(shell,
                    SettingsType.IndividualElementSettings, ElementType.Device, default(AGInterfaces.UI.ModuleControlsFlags), null, null, null, null)));
                Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "parameterEdit").Text = "Speed";
                Field<DevExpress.XtraEditors.TextEdit>(sheet, "value1Edit").Text = "60";

                Assert.False((bool)Call(sheet, "AddRule"));
                Assert.Empty(sheet.Rules);
                Assert.Equal("Speed", Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "parameterEdit").Text);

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

        /// <summary>
        /// The device's rules sheet in the elements window: the rule editors, +/-, the rules grid (high enough for its rows),
        /// the schedule and the action editors lie one under another, and the sheet scrolls down to the action editor's end.
        /// </summary>
        [Fact]
        public void DevicesRulesSheetShowsItsGridAndScrollsToEachEditor()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule");
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                Shell.ElementsWindowJobsTests.EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var order = new[] { "parameterEdit", "conditionEdit", "value1Edit", "value2Edit", "severityEdit", "addButton", "removeButton", "rulesGrid", "scheduleEditor", "actionEditor" }
                        .Select(name => Field<Control>(sheet, name)).ToList();
                    for (int i = 1; i < order.Count; i++)
                        Assert.True(order[i - 1].Bottom <= order[i].Top, order[i - 1].Name + " " + order[i - 1].Bounds + " over " + order[i].Name + " " + order[i].Bounds);
                    Assert.True(order[7].Height >= 100, "rules grid " + order[7].Bounds);
                    ((ScrollableControl)sheet).AutoScrollPosition = new System.Drawing.Point(0, 10000);
                    Assert.Equal(sheet.ClientSize.Height, order[9].Bottom);
                }, SettingsType.ModuleType);
            });
        }

        /// <summary>
        /// A device added in the elements window with its add item (opened on the devices as the main window opens it) shows
        /// the notifications' rules sheet; a rule added there is, after OK, the new device's rule in the scheme.
        /// </summary>
        [Fact]
        public void RuleAddedOnADeviceNewInTheElementsWindowIsTheDevicesAfterOK()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule");
                Shell.ElementsWindowJobsTests.InElementsWindow(window, Guid.Empty, form =>
                {
                    Field<DevExpress.XtraBars.BarItem>(form, "addElementItem").PerformClick();
                    Field<DevExpress.XtraTreeList.TreeList>(form, "elementTree").CloseEditor();
                    var options = Field<DevExpress.XtraTreeList.TreeList>(form, "optionsTree");
                    var option = options.FindNodeByKeyID(Field<List<AutoGRAPHShell.OptionsTreeViewNode>>(form, "optionsNodes").First(n => n.iModule == added).ID);
                    Assert.True(option.Visible);
                    options.FocusedNode = option;
                    Hosting.ModuleJobsHostingTests.Invoke(form, "fillControlsWithoutErrorFlash");
                    var sheet = Assert.IsType<ElmIndOptSheet>(Assert.Single(Field<DevExpress.XtraTab.XtraTabControl>(form, "optionsTabs").SelectedTabPage.Controls.Cast<Control>()));
                    Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "parameterEdit").Text = "Speed";
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "value1Edit").Text = "60";
                    Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "conditionEdit").SelectedIndex = (int)RuleType.LessThan;
                    Assert.True((bool)Call(sheet, "AddRule"));
                });
                var device = Assert.Single(settings.Devices.Nodes, node => node.Type == GroupNodeType.Element);
                var read = ((IAutoGRAPHShell)added.ShellProvider).GetMySettings(SettingsType.ElementIndividual, ElementType.Device, device.GUID, InheritType.merge);
                Assert.Equal("Speed", Assert.Single(Assert.IsType<ElmIndSettings>(Assert.Single(read)).Rules).Parameter);
            });
        }

        /// <summary>
        /// A new device's handler sheet (the designer) OK'd in the elements window leaves the designer's parameters outside
        /// groups; the device's rules sheet offers them, a rule on one picked there is added and OK: the module's monitoring
        /// reads the devices again, the device's parameters from the handler (each group keyed by its caption), and binds the rule.
        /// </summary>
        [Fact]
        public void RuleOnADesignersParameterIsBoundWhenTheMonitoringReadsTheDevices()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule", "DeviceSelector", "DeviceDataHandler");
                var handler = Assert.Single(settings.installedModules, m => m.Module is IDeviceDataHandler);
                var van = new AutoGRAPHShell.ElementNode("Van") { GUID = Guid.NewGuid(), Type = GroupNodeType.Element, Parent = settings.Devices.Nodes.Single() };
                Assert.True(((IAutoGRAPHShell)added.ShellProvider).SetElementNodes(ElementType.Device, new[] { van }));
                Shell.ElementsWindowJobsTests.EditSheetAndOK(window, handler, van.GUID, sheet => Assert.IsType<AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerPanel>(sheet));
                Shell.ElementsWindowJobsTests.EditSheetAndOK(window, added, van.GUID, sheet =>
                {
                    var parameter = Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "parameterEdit");
                    parameter.SelectedIndex = parameter.Properties.Items.IndexOf("Speed");
                    Field<DevExpress.XtraEditors.TextEdit>(sheet, "value1Edit").Text = "60";
                    Field<DevExpress.XtraEditors.ComboBoxEdit>(sheet, "conditionEdit").SelectedIndex = (int)RuleType.LessThan;
                    Assert.True((bool)Call(Assert.IsType<ElmIndOptSheet>(sheet), "AddRule"));
                }, SettingsType.ModuleType);

                // the OK tells the module of the device's changed rules: its monitoring reads the devices again
                var container = Assert.Single(((AutoGRAPHMonitor.UI.MonitorModule)added.Module).controller.GetItemsSnapshot().Values);
                Assert.Equal(van.GUID, container.ElementID);
                var rule = Assert.Single(container.RulesTabular.Values).Rule;
                Assert.Equal(new object[] { "Speed", SwitchCondition.MoreVal, 60d }, new[] { rule.Parameter, rule.Condition, rule.Value1 }); // the value as the parameter's number
            });
        }

        /// <summary>
        /// The notifications' own sheet in the options window (shown as the main window shows it) shows the module's status
        /// template; a template typed there and OK close the window and are the module's.
        /// </summary>
        [Fact]
        public void TemplateTypedInTheNotificationsOptionsSheetIsTheModulesAfterOK()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule");
                using (var form = new AutoGRAPHShell.UI.OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore(), SelectedElementType = ElementType.Options })
                {
                    form.Show(); // the first option, the module's own, is focused and its sheets made
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    Assert.True(Hosting.ModuleJobsHostingTests.Pump(() => pages.TabPages.Count == 2));
                    pages.SelectedTabPageIndex = 1; // the appearance sheet shown too
                    pages.SelectedTabPageIndex = 0;
                    Application.DoEvents();
                    var memo = Field<DevExpress.XtraEditors.MemoEdit>(Assert.IsType<ModIndSheet>(Assert.Single(pages.TabPages[0].Controls.Cast<Control>())), "txtDescr");
                    Assert.Equal(Assert.IsType<ModIndSettings>(Assert.Single(added.IndividualSettings)).TemplateStatus, memo.EditValue);
                    form.ActiveControl = memo; // typed into, then OK clicked
                    memo.EditValue = "Status {map.now.shortdate}";
                    form.ActiveControl = Field<Control>(form, "btnOK");
                    Hosting.ModuleJobsHostingTests.Invoke(form, "btnOK_Click", Field<object>(form, "btnOK"), EventArgs.Empty);
                    Application.DoEvents();
                    Assert.False(form.Visible);
                }
                Assert.Equal("Status {map.now.shortdate}", ((ModIndSettings)added.IndividualSettings[0]).TemplateStatus);
            });
        }

        /// <summary>The notifications' appearance sheet in the options window shows each severity's colour; a colour picked there is the module's after OK.</summary>
        [Fact]
        public void AppearanceSheetShowsEachSeveritysColourAndKeepsThePickedOne()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule");
                using (var form = new AutoGRAPHShell.UI.OptionsForm { OptionsStore = new AutoGRAPHShell.OptionsFormStore(), SelectedElementType = ElementType.Options })
                {
                    form.Show(); // the module's own option is focused and its sheets made
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    Assert.True(Hosting.ModuleJobsHostingTests.Pump(() => pages.TabPages.Count == 2));
                    pages.SelectedTabPageIndex = 1;
                    var sheet = Assert.IsType<ModIndAppearance>(Assert.Single(pages.TabPages[1].Controls.Cast<Control>()));
                    var grid = Field<DevExpress.XtraGrid.GridControl>(sheet, "GridControl1");
                    Assert.True(Hosting.ModuleJobsHostingTests.Pump(() => grid.DisplayedRows.Length == 3));
                    // each severity (its entry's text), its colour, its sound (none)
                    Assert.Equal(new[] { "High|-10055479|", "Medium|-9395|", "Normal|-65536|" }, grid.DisplayedRows.Select(r => string.Join("|", r)));
                    var view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(sheet, "GridView1");
                    view.FocusedRowHandle = 1; // the second severity's colour cell: a colour picked in its editor
                    view.FocusedColumn = Field<DevExpress.XtraGrid.Columns.GridColumn>(sheet, "IndIconColumn");
                    view.ShowEditor();
                    view.ActiveEditor.EditValue = System.Drawing.Color.Green.ToArgb();
                    view.CloseEditor();
                    Hosting.ModuleJobsHostingTests.Invoke(form, "btnOK_Click", Field<object>(form, "btnOK"), EventArgs.Empty);
                }
                Assert.Equal(System.Drawing.Color.Green.ToArgb(), ((ModIndSettings)added.IndividualSettings[0]).Behaviors[1].Background);
            });
        }

        /// <summary>
        /// A device pasted in the elements window (its settings handed over as the exchange item holds them) takes the
        /// copied device's rules under ids of their own.
        /// </summary>
        [Fact]
        public void PastedDevicesRulesGetIdsOfTheirOwn()
        {
            Shell.ElementsWindowJobsTests.InScheme((window, settings) =>
            {
                var added = Shell.ElementsWindowJobsTests.LoadedWith(settings, "MonitorModule");
                var copiedRule = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Speed" };
                var item = new AutoGRAPHShell.ElementExchangeItem { ElmIndSettings = new Dictionary<string, IAutoGRAPHSettings[]>
                    { [added.ModuleInfo.TypeFullName] = new IAutoGRAPHSettings[] { new ElmIndSettings { Rules = new List<RuleSetting> { copiedRule } } } } };
                Guid original = copiedRule.ID;
                var pasted = new AutoGRAPHShell.UI.ElementTreeViewNode();
                item.ApplySettingsTo(pasted, settings.installedModules);
                var rule = Assert.Single(Assert.IsType<ElmIndSettings>(Assert.Single(pasted.ElmIndSettings.getSettings(added))).Rules);
                Assert.Equal("Speed", rule.Parameter);
                Assert.NotEqual(original, rule.ID);
            });
        }

        /// <summary>
        /// With the message gate's token in the module's settings, the message of a rule that fired goes through the gate
        /// (the stand-in gate on this machine) to the rule's phone.
        /// </summary>
        [Fact]
        public void MessageOfARuleThatFiredGoesThroughTheMessageGate()
        {
            // the gate's address setting is not set here: the connector goes to this machine's gate, where the stand-in listens
            // (its fixed port: while another run's gate holds it, this one starts once it is free, waiting 60 s at most)
            MessageGate.MessageGateServer Gate()
            {
                for (var until = DateTime.UtcNow.AddSeconds(60); ; System.Threading.Thread.Sleep(200))
                    try { return new MessageGate.MessageGateServer(ValviVia.MessageGateConnector.DefaultAddress); }
                    catch (SocketException) when (DateTime.UtcNow < until) { }
            }
            using (var gate = Gate())
            {
                var restore = FirstWindowOfThisThread(new Form { ShowInTaskbar = false });
                var truck = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Truck 1" };
                var (added, panel, controller, previous) = Started(new ModIndSettings { GateToken = "token-1", FinalCheckPeriod = TimeSpan.FromMinutes(2), StepBack = TimeSpan.FromMinutes(15) }, truck);
                try
                {
                    var speeding = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Speed", Condition = SwitchCondition.MoreVal, Value1 = 60d, IsDesktop = true,
                        Action = new RuleAction { IsSMS = true, SMS = "+4915112345678", SubjectTemplate = "Speeding", MessageTemplate = "Over the limit" } };
                    Hand(added, controller, Container(added, truck.GUID, 101, speeding, Parameter("Speed", ReturnType.Double, 0)), new[] { 30d, 80d });

                    Assert.True(gate.WaitFor(1, TimeSpan.FromSeconds(20)));
                    var sent = Assert.Single(gate.Received);
                    Assert.Equal((int)ValviVia.ChannelType.SMS, (int)sent["Channel"]);
                    Assert.Equal(new[] { "+4915112345678" }, sent["Targets"].Select(t => (string)t));
                    Assert.Equal("Over the limit", (string)sent["Message"]);
                }
                finally
                {
                    Call(panel, "onStopClick", panel, null);
                    Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
                    restore();
                }
            }
        }

        /// <summary>
        /// Rules on a door sensor: one fires when it rises above false (switched on), the other when it falls below true
        /// (switched off); each fires at the record where the sensor switched, shown in the panel's grid.
        /// </summary>
        [Fact]
        public void RulesOnALogicalSensorFireWhenItSwitches()
        {
            var van = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Van 2" };
            var restore = FirstWindowOfThisThread(new Form { ShowInTaskbar = false });
            var (added, panel, controller, previous) = Started(new ModIndSettings { FinalCheckPeriod = TimeSpan.FromMinutes(2), StepBack = TimeSpan.FromMinutes(15) }, van);
            try
            {
                var opened = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Door", Condition = SwitchCondition.MoreVal, Value1 = false, IsDesktop = true,
                    Action = new RuleAction { IsJournal = true, MessageTemplate = "Door open" } };
                var closed = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Door", Condition = SwitchCondition.LessVal, Value1 = true, IsDesktop = true,
                    Action = new RuleAction { IsJournal = true, MessageTemplate = "Door closed" } };
                var openedAt = Hand(added, controller, Container(added, van.GUID, 202, opened, Parameter("Door", ReturnType.Boolean, 0)), new[] { false, false, true, true });
                var closedAt = Hand(added, controller, Container(added, van.GUID, 202, closed, Parameter("Door", ReturnType.Boolean, 0)), new[] { true, true, false, false });

                var shown = Field<UC_EventGrid>(panel, "eventGrid").Items.OfType<JournalItem>().ToList();
                Assert.Equal(openedAt[2], Assert.Single(shown, i => i.RuleID == opened.ID).EventDTUTC);
                Assert.Equal(closedAt[2], Assert.Single(shown, i => i.RuleID == closed.ID).EventDTUTC);
            }
            finally
            {
                Call(panel, "onStopClick", panel, null);
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
                restore();
            }
        }

        /// <summary>A rule's speed gate counts a record only where the device's speed lies in the gate's range.</summary>
        [Fact]
        public void SpeedGateOfARuleReadsTheDevicesSpeed()
        {
            var rule = new RuleSetting { ID = Guid.NewGuid(), Parameter = "Door", ValidatorSpeed = new RuleSettingValidatorSpeed { Enabled = true, From = 0, To = 60 } };
            var gate = new RuleContainer(rule, null, null, null).GetValidatorBySpeed(new DevPrmsGroupInfo[] { Parameter("Speed", ReturnType.Double, 0) }, false);
            var data = new DataArrays { tabular = new Array[] { new[] { 30d, 80d } } };
            Assert.Equal(new[] { true, false }, new[] { gate(data, 0), gate(data, 1) });
        }

        /// <summary>A device's history file of this week changed in the data folder while the monitoring runs: the device is checked again.</summary>
        [Fact]
        public void ChangedHistoryFileOfThisWeekHasItsDeviceCheckedAgain()
        {
            var module = new AutoGRAPHMonitor.UI.MonitorModule();
            module.controller = (MonitorController)Activator.CreateInstance(typeof(MonitorController), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null }, null);
            var container = new ItemContainer(Guid.Empty, "", Guid.NewGuid(), 1234567, TimeSpan.FromMinutes(15), default(RuleExecuteType), new Dictionary<string, object>(), new string[0], new Dictionary<string, DevPrmInfo>());
            Field<TKCommon.ThreadSafeObject<Dictionary<int, ItemContainer>>>(module.controller, "_items").Write(c => c[1234567] = container);
            Field<HashSet<int>>(module.controller, "_visibleDevices").Add(1234567);
            // a cutoff as the monitoring's start sets it (the start of the week before this one, at most 13 days back)
            typeof(AutoGRAPHMonitor.UI.MonitorModule).GetField("minHistoryName", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(module, DateTime.Now.Date.AddDays(-13).ToString("dd.MM.yy"));
            Call(module, "OnHistoryChanged", null, new FileSystemEventArgs(WatcherChangeTypes.Changed, @"C:\Data", @"1234567\1234567_" + DateTime.Now.ToString("dd.MM.yy") + ".ajm"));
            Assert.Equal(1, module.controller.QueueLength);
        }

        /// <summary>An event the monitoring adds while no window of the program is open (as at its shutdown) is dropped.</summary>
        [Fact]
        public void EventAddedWhileNoWindowIsOpenIsDropped()
        {
            var open = Application.OpenForms.Cast<Form>().ToArray();
            MethodInfo remove = typeof(FormCollection).GetMethod("Remove", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            MethodInfo add = typeof(FormCollection).GetMethod("Add", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            foreach (var form in open)
                remove.Invoke(Application.OpenForms, new object[] { form });
            try
            {
                using (var panel = new MonitorPanel())
                    panel.AddItem(new JournalItem(), null, null);
            }
            finally
            {
                foreach (var form in open)
                    add.Invoke(Application.OpenForms, new object[] { form });
            }
        }
    }
}
