using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using VeldaRel.UI;
using VeldaRel.UI.Panels;
using Xunit;

namespace Tests.Chat
{
    /// <summary>The messaging with driver displays, as the shell loads its module: the panel sends, the history keeps and shows.</summary>
    public class ChatTests
    {
        static T Field<T>(object owner, string name) => Hosting.ModuleJobsHostingTests.Field<T>(owner, name);

        static void Click(ChatPanel panel, string button) =>
            typeof(ChatPanel).GetMethod(button + "Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { panel, EventArgs.Empty });

        /// <summary>
        /// The panel the shell docks sends nothing for an empty message and says so; a message for no chosen device is not
        /// sent: the chat's error is shown marked as not sent and the text stays to be sent again.
        /// </summary>
        [Fact]
        public void PanelRefusesAnEmptyMessageAndMarksOneItCouldNotSend()
        {
            Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("VeldaRel.UI"), null);
            var panel = Assert.IsType<ChatPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            var input = Field<MemoEdit>(panel, "memoEditMessage");
            var status = Field<LabelControl>(panel, "labelStatus");

            input.Text = "  ";
            Click(panel, "SimpleButtonSend");
            Assert.Equal(panel.str_EmptyMessage, status.Text);

            input.Text = "Hello";
            Click(panel, "SimpleButtonSend");
            Assert.Equal(panel.str_NotSent + " - " + VeldaRel.ErrorType.NullDevice, status.Text);
            Assert.Equal("Hello", input.Text);
            Assert.Equal(string.Empty, Field<DevExpress.XtraRichEdit.RichEditControl>(panel, "richEditControl").Text);
        }

        /// <summary>A plain-format chat file from a device (header, text, terminator lines) gives its text alone as the message.</summary>
        [Fact]
        public void ReceivedChatFileShowsItsTextAsTheMessage()
        {
            Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("VeldaRel.UI"), null);
            var panel = Assert.IsType<ChatPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            var chat = Field<VeldaRel.UI.Chat>(panel, "chat");
            var received = new System.Collections.Generic.List<string>();
            chat.MessageAdding += (sender, e) => received.Add(e.Message);

            byte[] file = System.Text.Encoding.GetEncoding(1251).GetBytes("Terminals\r\nAt the depot\r\n;\r\n");
            typeof(VeldaRel.UI.Chat).GetMethod("ProcessChatMessages", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(chat, new object[] { file, "Driver" });

            Assert.Equal(new[] { "At the depot" }, received);
        }

        /// <summary>
        /// The scheme's server, signed in to on the start form (kept for the scheme as its download keeps it), reaches the chat
        /// when the main window selects it; the device chosen in the device selector (its server named in the online device
        /// provider's data source, which no sheet offers) gets the message, in its memory on the server stand-in, and the chat
        /// shows it again from its history once the scheme is opened anew.
        /// </summary>
        [Fact]
        public void MessageToTheDeviceChosenInTheSelectorReachesItsServerAndStaysInTheHistory()
        {
            var main = Hosting.ModuleHostingTests.MainWindow();
            string text = "Go to the depot " + Guid.NewGuid().ToString("N"), served = ConfigurationManager.AppSettings["ServerProtocol.DeviceFilesFolder"];
            bool existed = Directory.Exists(served);
            Directory.CreateDirectory(Path.Combine(served, "1001"));
            var truck = new AutoGRAPHShell.ElementStore { GUID = Guid.NewGuid(), Name = "Truck 1" };
            var scheme = new AutoGRAPHShell.AGScheme("Alpha", Guid.NewGuid());
            var classes = new[] { "AutoGRAPHShell.UI.Modules.MainImageSelector.MainImageSelector", "VeldaRel.UI.ChatModule", "AutoGRAPHShell.UI.Modules.OnlineDeviceProvider.OnlineDeviceProvider",
                "AutoGRAPHShell.UI.Modules.ElementSelector.DeviceSelector" }
                .Select(name => AutoGRAPHShell.Classes.GlobalSettingsConstructor.availableModules.Single(m => m.TypeFullName == name)).ToArray();
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", null);
            // the online device provider asks for a sign-in to the device's server (its own, beside the scheme's): cancelled;
            // a message box the opening might show is answered, so that the test does not wait on it
            var answer = new Timer { Interval = 200 };
            answer.Tick += delegate { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" || f.GetType().Name == "OnlineDeviceProviderLogin").ToList()) box.DialogResult = box.GetType().Name == "MessageBoxForm" ? DialogResult.OK : DialogResult.Cancel; };
            answer.Start();
            try
            {
                for (int open = 0; open < 2; open++)
                {
                    var settings = new AutoGRAPHShell.UI.Classes.GlobalSettings { CurrentScheme = scheme };
                    Hosting.ModuleHostingTests.LoadScheme(settings, new AutoGRAPHShell.SchemeOpeningResult
                    {
                        SchemeStore = new AutoGRAPHShell.SchemeStore { Modules = classes.Select(m => new AutoGRAPHShell.CustomStoreModule { ClassName = m.TypeFullName, ModuleName = m.ModuleName, ModuleGuid = Guid.NewGuid() }).ToArray() },
                        DevicesStore = new AutoGRAPHShell.ElementsStore { Elements = new[] { truck } },
                    });
                    Hosting.ModuleJobsHostingTests.State("AppSettings", settings);
                    var chat = settings.installedModules.Single(m => m.ModuleInfo == classes[1]);
                    var panel = Assert.IsType<ChatPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)chat.ShellProvider).GetMyPanels()));
                    IntPtr handle = panel.Handle; // shown, as the shell docks it
                    ((AGInterfaces.IAutoGRAPHShell)chat.ShellProvider).SetSerialNumber(new System.Collections.Generic.Dictionary<Guid, int?> { { truck.GUID, 1001 } });
                    ((AGInterfaces.IAutoGRAPHShell)settings.installedModules.Single(m => m.ModuleInfo == classes[2]).ShellProvider).SetMySettings(new AGInterfaces.IAutoGRAPHSettings[] { new AutoGRAPHShell.Modules.OnlineDeviceProvider.DataSortSettings(),
                        new AutoGRAPHShell.Modules.OnlineDeviceProvider.DataSourceSettings { dataSource = AutoGRAPHShell.Modules.OnlineDeviceProvider.DataSource.Data, remotePoints = new[] { new AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint("127.0.0.1", 2231, (int)AGInterfaces.ServerVersion.DEFAULT) } } },
                        AGInterfaces.SettingsType.MEOSU, AGInterfaces.ElementType.Device, truck.GUID);
                    AutoGRAPHShell.UI.SchemesSynchronization.SchemeServerInfoCrypt.SaveDataToFile(scheme.GUID, new AutoGRAPHShell.Classes.RecentConnectionInfo { Host = "127.0.0.1", Login = "operator", Password = "pa55word" });
                    main.UpdateSchemeUpdatesMenuState(true);

                    var selector = settings.installedModules.Single(m => m.ModuleInfo == classes[3]);
                    chat.LinkedModules = new[] { selector }; // as the constructor's link wizard links them
                    var selectorPanel = Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)selector.ShellProvider).GetMyPanels());
                    handle = selectorPanel.Handle;
                    var tree = Field<DevExpress.XtraTreeList.TreeList>(selectorPanel, "treeList");
                    foreach (string name in new[] { AutoGRAPHShell.Classes.GlobalSettings.CommonFields.str_RootGroup, "Truck 1" }) // the group, then the device in it
                        tree.FocusedNode = tree.NodesIterator.All.Single(n => ((AutoGRAPHShell.Modules.ElementSelector.ElementTreeListNode)tree.GetDataRecordByNode(n))?.Name == name);
                    var shown = Field<DevExpress.XtraRichEdit.RichEditControl>(panel, "richEditControl");
                    Assert.Equal("Truck 1 (1001)", Field<LabelControl>(panel, "labelDevice").Text);
                    if (open == 0)
                    {
                        Field<MemoEdit>(panel, "memoEditMessage").Text = text;
                        Click(panel, "SimpleButtonSend");
                        Assert.Equal(string.Empty, Field<MemoEdit>(panel, "memoEditMessage").Text);
                        Assert.Contains(text, System.Text.Encoding.GetEncoding(1251).GetString(File.ReadAllBytes(Directory.GetFiles(Path.Combine(served, "1001", "DeviceMemory")).Single())));
                    }
                    Assert.Contains(text, shown.Text);
                    foreach (var module in settings.installedModules)
                        module.Module.Close(module.ShellProvider);
                }
            }
            finally
            {
                answer.Dispose();
                object binder = Field<object>(main, "dataLoaderBinder");
                binder.GetType().GetMethod("ClearSelection").Invoke(binder, null); // the main window leaves the scheme's server
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
                Directory.Delete(existed ? Path.Combine(served, "1001", "DeviceMemory") : served, true);
            }
        }

        /// <summary>
        /// The history database keeps a device's chat with one user of one server (not another device's), and the history
        /// window lists its messages and files, a read message with its read mark.
        /// </summary>
        [Fact]
        public void HistoryWindowListsWhatTheDatabaseHoldsForTheDevice()
        {
            string folder = Path.Combine(Path.GetTempPath(), "chat-history-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var server = new Server { Host = "127.0.0.1" };
            var user = new User { Login = "dispatcher", Server = server };
            var chat = new ChatHistory { User = user, Device = new Device { Serial = 5900001 } };
            var other = new ChatHistory { User = user, Device = new Device { Serial = 17 } };
            var sent = (SentMessage)ChatMessageFactory.CreateTextMessage(Guid.NewGuid(), new DateTime(2026, 3, 1, 10, 0, 0, DateTimeKind.Utc), "Go to the depot", true);
            sent.IsReaded = true;
            sent.ReadingTime = sent.Date.AddMinutes(1);
            using (var history = new HistoryLoader(folder))
            {
                foreach (var message in new[] { sent, ChatMessageFactory.CreateTextMessage(Guid.NewGuid(), sent.Date.AddMinutes(2), "On my way", false),
                    ChatMessageFactory.CreateFileMessage(Guid.NewGuid(), sent.Date.AddMinutes(3), "/tmp/route.kml", true) })
                {
                    message.Chat = chat;
                    history.SaveMessage(message);
                }
                var elsewhere = ChatMessageFactory.CreateTextMessage(Guid.NewGuid(), sent.Date, "Other truck", true);
                elsewhere.Chat = other;
                history.SaveMessage(elsewhere);
            }

            using (var history = new HistoryLoader(folder))
            {
                Assert.Null(history.LoadChat("127.0.0.1", "someone else", 5900001));
                var stored = history.LoadChat("127.0.0.1", "dispatcher", 5900001);
                using (var viewer = (HistoryViewer)Activator.CreateInstance(typeof(HistoryViewer), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null }, null))
                {
                    viewer.DeviceId = 5900001;
                    typeof(HistoryViewer).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(viewer, new object[] { stored });
                    string shown = Field<DevExpress.XtraRichEdit.RichEditControl>(viewer, "richEditControl").Text;
                    Assert.Equal(new[] { "Go to the depot", "On my way", "route.kml" }, new[] { "Go to the depot", "On my way", "route.kml" }.Where(shown.Contains));
                    Assert.Contains(viewer.Readed, shown);
                    Assert.DoesNotContain("Other truck", shown);
                }
            }
            Directory.Delete(folder, true);
        }

        /// <summary>The check interval and history period the user saved show in the options sheet and are kept when it is applied again.</summary>
        [Fact]
        public void SavedCheckIntervalAndPeriodShowInTheOptionsSheetAndAreKeptOnApply()
        {
            var window = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(Hosting.ModuleJobsHostingTests.ModuleClass("VeldaRel.UI"), new VeldaRel.ModIndSettings { CheckInterval = 60, CheckPeriod = 4 });
            ((AutoGRAPHShell.UI.Classes.GlobalSettings)added.Settings).progressBar = window;
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", added.Settings);
            try
            {
                using (var form = Hosting.ModuleJobsHostingTests.OptionsWindowOn(added, out ChatModIndOptPathsSheet _))
                {
                    form.Show();
                    var pages = Field<DevExpress.XtraTab.XtraTabControl>(form, "xtcPages");
                    pages.SelectedTabPage = pages.TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().Single(p => Field<object>(p.Tag, "Module") is ChatModIndOptSheet);
                    var sheet = pages.SelectedTabPage.Controls.OfType<ChatModIndOptSheet>().Single();
                    Assert.Equal(60, Field<LookUpEdit>(sheet, "checkIntervalAutoCompleteComboBox").EditValue);
                    Hosting.ModuleJobsHostingTests.Invoke(form, "btnOK_Click", Field<object>(form, "btnApply"), EventArgs.Empty); // the Apply button
                }
                var stored = Assert.IsType<VeldaRel.ModIndSettings>(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMySettings(AGInterfaces.SettingsType.Individual, AGInterfaces.ElementType.Module)[0]);
                Assert.Equal(new[] { 60, 4 }, new[] { stored.CheckInterval, stored.CheckPeriod });
            }
            finally
            {
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
            }
        }

        /// <summary>Each history period the options sheet offers shows a text of its own, so the text picked names the period kept.</summary>
        [Fact]
        public void EachHistoryPeriodOfTheOptionsSheetShowsItsOwnText()
        {
            using (var sheet = new ChatModIndOptSheet())
            {
                var texts = sheet.CheckPeriodComboBoxItems.Select(i => i.Display).ToList();
                Assert.Equal(texts.Distinct(), texts);
            }
        }
    }
}
