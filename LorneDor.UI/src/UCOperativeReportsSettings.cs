using System.Drawing;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace LorneDor.UI
{
    /// <summary>The operative report panel's sheet: its preview toolbar and status bar, and its edit-template button.</summary>
    public class UCOperativeReportsSettings : ModuleControl
    {
        [Translatable] public string str_ShowMenuBar = "Show the preview toolbar";
        [Translatable] public string str_ShowToolBar = "Show the status bar";
        [Translatable] public string str_ShowEditTemplateButton = "Show the edit template button";

        internal readonly CheckEdit chkShowMenuBar = new CheckEdit { Name = "chkShowMenuBar", Location = new Point(8, 8), Size = new Size(420, 20) };
        internal readonly CheckEdit chkShowToolBar = new CheckEdit { Name = "chkShowToolBar", Location = new Point(8, 34), Size = new Size(420, 20) };
        internal readonly CheckEdit chkShowEditTemplateButton = new CheckEdit { Name = "chkShowEditTemplateButton", Location = new Point(8, 60), Size = new Size(420, 20) };

        public UCOperativeReportsSettings()
        {
            Name = "UCOperativeReportsSettings";
            Text = "Operative reports";
            SettingsGroupIndex = 5;
            Size = new Size(437, 211);
            Controls.AddRange(new System.Windows.Forms.Control[] { chkShowMenuBar, chkShowToolBar, chkShowEditTemplateButton });
            Load += (s, e) =>
            {
                chkShowMenuBar.Text = str_ShowMenuBar;
                chkShowToolBar.Text = str_ShowToolBar;
                chkShowEditTemplateButton.Text = str_ShowEditTemplateButton;
            };
            GetControlSettings += (s, e) =>
            {
                var settings = (ModComSettings)e.SettingsObject;
                chkShowMenuBar.Checked = settings.ShowMenuBar;
                chkShowToolBar.Checked = settings.ShowToolBar;
                chkShowEditTemplateButton.Checked = settings.ShowEditTemplateButton;
            };
            SetControlSettings += (s, e) =>
            {
                var settings = (ModComSettings)e.SettingsObject;
                settings.ShowMenuBar = chkShowMenuBar.Checked;
                settings.ShowToolBar = chkShowToolBar.Checked;
                settings.ShowEditTemplateButton = chkShowEditTemplateButton.Checked;
            };
        }
    }
}
