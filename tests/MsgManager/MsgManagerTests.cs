using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AutoGRAPHMsgManager.UI;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors;
using Xunit;
using static Tests.Hosting.ModuleJobsHostingTests;

namespace Tests.MsgManager
{
    /// <summary>The message manager in the running shell: its panel sends a message to users through the loader of the server signed in to on the start form.</summary>
    public class MsgManagerTests
    {
        /// <summary>
        /// The scheme's server, signed in to on the start form (kept for the scheme as its download keeps it), reaches the
        /// module when the main window selects it; an empty message is not sent, a message to a user is left on the server
        /// stand-in for that user.
        /// </summary>
        [Fact]
        public void MessageSentThroughTheSchemesServerIsLeftThereForTheUser()
        {
            var main = Hosting.ModuleHostingTests.MainWindow();
            var added = Hosting.ModuleHostingTests.OpenSchemeWith(ModuleClass("AutoGRAPHMsgManager.UI"), null);
            var panel = Assert.IsType<MsgManagementPanel>(Assert.Single(((AGInterfaces.UI.IAutoGRAPHShell)added.ShellProvider).GetMyPanels()));
            var send = Field<SimpleButton>(panel, "btnSend");
            var status = Field<LabelControl>(panel, "lcStatus");
            string user = "driver-" + Guid.NewGuid().ToString("N");
            Assert.False(send.Enabled);
            object previous = State("AppSettings", added.Settings); // the scheme open in the main window
            var context = SynchronizationContext.Current;
            IntPtr handle = panel.Handle; // made on this thread, which pumps it
            SynchronizationContext.SetSynchronizationContext(new ControlSynchronizationContext(panel)); // the window's thread, as in the program
            Guid scheme = (added.Settings.CurrentScheme = new AutoGRAPHShell.AGScheme("Alpha", Guid.NewGuid())).GUID;
            try
            {
                SchemeServerInfoCrypt.SaveDataToFile(scheme, new AutoGRAPHShell.Classes.RecentConnectionInfo { Host = "127.0.0.1", Login = "operator", Password = "pa55word" });
                main.UpdateSchemeUpdatesMenuState(true);
                Assert.True(panel.Loaded);

                Field<TextEdit>(panel, "teUsers").Text = user;
                Invoke(panel, "btnSend_Click", send, EventArgs.Empty);
                Assert.Equal(panel.str_EmptyMessage, status.Text);

                Field<DevExpress.XtraRichEdit.RichEditControl>(panel, "reText").Text = "Service at noon";
                Invoke(panel, "btnSend_Click", send, EventArgs.Empty);
                Assert.True(Pump(() => status.Text != panel.str_Sending));
                Assert.Equal(panel.str_Sent, status.Text);
                var left = Assert.Single(DataLoader.DataLoaderFactory.Create(DataLoader.ServerVersion.v5, "127.0.0.1", 2230, user, "", false).GetUserMessages(user));
                Assert.Contains("Service at noon", left.Text);
            }
            finally
            {
                object binder = Field<object>(main, "dataLoaderBinder");
                binder.GetType().GetMethod("ClearSelection").Invoke(binder, null); // the main window leaves the scheme's server
                State("AppSettings", previous);
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }
    }
}
