using System;
using System.Windows.Forms;

using AGInterfaces;

using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    /// <summary>
    /// Written (in neither copy): the stages viewer's tabs, opened from a stages grid's menu. The module's tabs sheet
    /// shows the module's individual settings; OK stores the sheet's tabs in them, and the shell hands them to the panel.
    /// </summary>
    public class StageTabsOptionsForm : XtraForm
    {
        internal AGInterfaces.UI.IAutoGRAPHShell shell;

        private readonly StagesViewerModIndOptTabsSheet sheet = new StagesViewerModIndOptTabsSheet { Dock = DockStyle.Fill };

        private IAutoGRAPHSettings[] settings;

        public StageTabsOptionsForm()
        {
            var okButton = new SimpleButton { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancelButton = new SimpleButton { Name = "cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(sheet);
            Controls.Add(buttons);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Name = "StageTabsOptionsForm";
            Text = "Stages tabs";
            Width = 640;
            Height = 420;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            settings = shell.GetMySettings(SettingsType.Individual, ElementType.Options);
            if (settings != null && settings.Length > 0)
                sheet.GetSettings(shell, settings[0], ElementType.Options, Guid.Empty);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK && settings != null && settings.Length > 0)
            {
                sheet.SetSettings(shell, settings[0], ElementType.Options, Guid.Empty);
                shell.SetMySettings(settings, SettingsType.Individual, ElementType.Options, Guid.Empty);
            }
            base.OnFormClosed(e);
        }
    }
}
