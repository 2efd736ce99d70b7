using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    /// <summary>
    /// Asks the name of the new data file the selected entries are saved into (written from the data viewer's caller:
    /// built with the proposed name, FileName is the name given when closed with OK).
    /// </summary>
    public class SaveEntriesForm : XtraForm
    {
        private readonly TextEdit teFileName;
        private readonly SimpleButton btnOk;
        private readonly SimpleButton btnCancel;

        public string FileName { get; private set; }

        public SaveEntriesForm(string fileName)
        {
            teFileName = new TextEdit { Name = "teFileName", Text = fileName, Left = 12, Top = 12, Width = 360, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            btnOk = new SimpleButton { Name = "btnOk", Text = "OK", DialogResult = DialogResult.OK, Left = 216, Top = 44, Width = 75 };
            btnCancel = new SimpleButton { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 297, Top = 44, Width = 75 };
            Controls.AddRange(new Control[] { teFileName, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(384, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            FormClosing += OnFormClosing;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            FileName = teFileName.Text.Trim();
            // An empty name saves nothing: the dialog is taken as cancelled.
            if (DialogResult == DialogResult.OK && FileName.Length == 0)
                DialogResult = DialogResult.Cancel;
        }
    }
}
