using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHSkywave;
using AutoGRAPHSkywave.UI;
using SkywaveGateway;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.Skywave
{
    /// <summary>
    /// Satellite messaging in the running shell: the panel in the main window sends the chosen message of the group chosen in
    /// the device selector to the gateway the group's settings name (the gateway stand-in on this machine) and logs its answer.
    /// </summary>
    public class SkywaveTests
    {
        /// <summary>The message goes to the gateway as the group's station, and the status the gateway answers is logged as sent.</summary>
        [Fact]
        public void MessageOfTheChosenGroupIsSentToTheGatewayAndItsStatusLogged()
        {
            using (var gateway = new GatewayServer())
            {
                var log = Sent(gateway, new MessageItem { Name = "Depot", Content = "Return to depot", Priority = 2 });

                Assert.Equal("Depot", log.MsgType);
                Assert.True(log.isOK);
                Assert.Equal("Accepted", log.msg.Status.Description);
                var send = Assert.Single(gateway.Received);
                Assert.Contains("<StationID>ST1</StationID>", send);
                Assert.Contains("<m6c>Return to depot</m6c>", send);
                Assert.Contains("t=\"safety\"", send);
            }
        }

        /// <summary>A message with no text: the gateway refuses it and the log keeps the refusal.</summary>
        [Fact]
        public void EmptyMessageIsLoggedAsRefusedByTheGateway()
        {
            using (var gateway = new GatewayServer())
            {
                var log = Sent(gateway, new MessageItem { Name = "Blank", Content = "" });

                Assert.False(log.isOK);
                Assert.Equal("RCODE : EMPTY_MESSAGE, MSG : The message has no text", log.Result);
                CloseMessageBoxes();
            }
        }

        /// <summary>The gateway can't be reached: the panel says why, and the message can be sent again.</summary>
        [Fact]
        public void MessageToAnUnreachableGatewayCanBeSentAgain()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop(); // no gateway listens there
            DevExpress.XtraEditors.SimpleButton send = null;
            Sending("http://127.0.0.1:" + port + "/mgdh/gh_service.asmx", new MessageItem { Name = "Depot", Content = "Return to depot" }, panel =>
            {
                send = Field<DevExpress.XtraEditors.SimpleButton>(panel, "btnSend");
                return () => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"); // the error shown
            });
            CloseMessageBoxes();
            Invoke(Hosting.ModuleHostingTests.MainWindow(), "EnablePanels"); // as after a scheme's loading
            Assert.True(Pump(() => send.Enabled));
        }

        /// <summary>The message sent (below) and the row the panel logs for it.</summary>
        static LogItem Sent(GatewayServer gateway, MessageItem message)
        {
            List<LogItem> logs = null;
            Sending(gateway.Url, message, panel =>
            {
                logs = (List<LogItem>)Field<BindingSource>(panel, "ldsLogs").DataSource;
                int before = logs.Count;
                return () => logs.Count > before;
            });
            return logs.Last();
        }

        /// <summary>
        /// A scheme with the module; its root device group holds the gateway and the message, and is the group chosen in the
        /// device selector linked to it; the group chosen there, the panel (shown floating) sends the message, until the send
        /// is done.
        /// </summary>
        static void Sending(string url, MessageItem message, Func<SkywavePanel, Func<bool>> done)
        {
            var window = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHSkywave.UI"), null);
            object previous = State("AppSettings", added.Settings);
            var panel = Assert.IsType<SkywavePanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            var dock = (DevExpress.XtraBars.Docking.DockPanel)panel.Parent.Parent;
            try
            {
                dock.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float; // the user floats the panel: it shows
                dock.FloatForm.Show();
                var shell = (IAutoGRAPHShell)added.ShellProvider;
                var group = added.Settings.Devices.Nodes.Single();
                group.SerialNo = 129;
                shell.SetMySettings(new IAutoGRAPHSettings[] { new GrpComSettings { GatewayUrl = url, StationID = "ST1", Messages = new[] { message } } },
                    SettingsType.Real, ElementType.GroupCollection, group.GUID);
                var selector = new Moq.Mock<AGInterfaces.UI.IDeviceSelector>(); // the device selector the user linked, on the group
                selector.Setup(s => s.GetCurrentGroupOrDevice(Moq.It.IsAny<AGInterfaces.UI.IAutoGRAPHShell>())).Returns(group.GUID);
                added.LinkedModules = new AutoGRAPHShell.InstalledModule[]
                {
                    new AutoGRAPHShell.UI.Classes.InstalledModule("Devices", Guid.NewGuid(), selector.Object, added.ModuleInfo, null, null, added.Settings)
                };
                ((IViewer)added.Module).InvalidSources(shell, SourceChangeType.DevView, group.GUID); // as the selector raises it when the group is chosen

                var sent = done(panel);
                Invoke(panel, "Send_Click", null, EventArgs.Empty);
                Assert.True(Pump(sent));
            }
            finally
            {
                dock.FloatForm?.Hide();
                State("AppSettings", previous);
            }
        }


        /// <summary>The refusal the panel shows (on the thread that took the gateway's answer) is closed.</summary>
        static void CloseMessageBoxes()
        {
            Pump(() => Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"));
            foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                box.Invoke(new Action(box.Close));
        }
    }
}
