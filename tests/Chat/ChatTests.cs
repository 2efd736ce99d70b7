using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

            // A server the shell tells the module of gets a connection; a message to a device on it is refused there.
            var module = (VeldaRel.UI.ChatModule)added.Module;
            object previous = Hosting.ModuleJobsHostingTests.State("AppSettings", added.Settings); // the proxy settings the connection asks
            try
            {
                module.ServerLog((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider, AGInterfaces.UI.ServerLog.On,
                    new AGInterfaces.HostSetting { Host = "127.0.0.1", Port = 2230, Login = "dispatcher", Password = "", Version = AGInterfaces.ServerVersion.Version43 }, Guid.Empty);
            }
            finally
            {
                Hosting.ModuleJobsHostingTests.State("AppSettings", previous);
            }
            var chat = Field<VeldaRel.UI.Chat>(module, "_chat");
            Assert.False(chat.SendMessage(new VeldaRel.DeviceInfo(Guid.NewGuid(), 17, "Truck 1", "", null, "127.0.0.1"), "Hello"));
            Assert.Contains("127.0.0.1:2230", status.Text);
            Assert.StartsWith(VeldaRel.ErrorType.FileList + ": 127.0.0.1", status.Text);
            module.Close(added.ShellProvider); // its poll of the server stops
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
    }
}
