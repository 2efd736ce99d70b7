/*
 * Appends a timestamped line for the owning control to its info memo and scrolls to the end; a
 * null message writes nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        private sealed class LogRequest
        {
            public string LogMessage;
            public PhotoLoaderUC owner;

            internal void AppendLog()
            {
                if (LogMessage == null)
                    return;
                // The hh format is a 12-hour clock, so a message logged at 13:05:09 is written as
                // 01:05:09 : message.
                owner.infoMemo.Text = owner.infoMemo.Text + DateTime.Now.ToString("hh:mm:ss") + " : " + LogMessage + Environment.NewLine;
                owner.infoMemo.SelectionStart = owner.infoMemo.Text.Length;
                owner.infoMemo.ScrollToCaret();
            }
        }
    }
}
