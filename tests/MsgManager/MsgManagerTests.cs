using System;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHMsgManager.UI;
using DevExpress.XtraEditors;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.MsgManager
{
    /// <summary>The message manager in the running shell: its panel sends a message to users through the loader of a server the shell signed in to.</summary>
    public class MsgManagerTests
    {
        /// <summary>
        /// A sign-in to a data server reaches the module through the shell; the panel's message to a user goes through that
        /// server's loader, and the refused connection (no server runs here) is shown. An empty message is not sent; a server left takes its loader away.
        /// </summary>
        [Fact]
        public void MessageSentThroughTheServerTheShellSignedInToShowsTheRefusedConnection()
        {
            Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHMsgManager.UI"), null);
            var shell = (AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider;
            var panel = Assert.IsType<MsgManagementPanel>(Assert.Single(shell.GetMyPanels()));
            var send = Field<SimpleButton>(panel, "btnSend");
            var status = Field<LabelControl>(panel, "lcStatus");
            Assert.False(send.Enabled);
            object previous = State("AppSettings", added.Settings); // the program's settings, whose proxies the loader is given
            var context = SynchronizationContext.Current;
            IntPtr handle = panel.Handle; // made on this thread, which pumps it
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel)); // the window's thread, as in the program
            try
            {
                shell.ServerLog(AGInterfaces.UI.ServerLog.APIConnect, new HostSetting { Host = "127.0.0.1", Port = 2230, Login = "operator", Password = "secret" });
                Assert.True(panel.Loaded);
                Assert.Equal(2230, panel.GetLoader("127.0.0.1").Port);

                Field<TextEdit>(panel, "teUsers").Text = "driver1; driver2";
                Invoke(panel, "btnSend_Click", send, EventArgs.Empty);
                Assert.Equal(panel.str_EmptyMessage, status.Text);

                Field<DevExpress.XtraRichEdit.RichEditControl>(panel, "reText").Text = "Service at noon";
                Invoke(panel, "btnSend_Click", send, EventArgs.Empty);
                for (int i = 0; i < 1000 && status.Text == panel.str_Sending; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.StartsWith(panel.str_NotSent, status.Text);
                Assert.Contains("127.0.0.1:2230: The server 127.0.0.1:2230 is not reachable.", status.Text);

                shell.ServerLog(AGInterfaces.UI.ServerLog.UnSubscribe, new HostSetting { Host = "127.0.0.1", Port = 2230 }); // the server left
                Assert.Null(panel.GetLoader("127.0.0.1"));
                Assert.False(send.Enabled);
            }
            finally
            {
                State("AppSettings", previous);
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
