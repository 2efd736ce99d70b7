using System.Drawing;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;

namespace LorneDor.UI
{
    /// <summary>The module's general sheet: the folder of the user's report templates and whether scheduled reports run.</summary>
    public class UCSettings : ModuleControl
    {
        [Translatable] public string str_UserTemplatesPath = "User templates folder";
        [Translatable] public string str_EnableSheduler = "Run scheduled reports";

        internal readonly TextEdit txtUserTemplatesPath = new TextEdit { Name = "txtUserTemplatesPath", Location = new Point(8, 26), Size = new Size(420, 20) };
        internal readonly CheckEdit chkEnableSheduler = new CheckEdit { Name = "chkEnableSheduler", Location = new Point(8, 56), Size = new Size(420, 20) };
        private readonly LabelControl lblUserTemplatesPath = new LabelControl { Location = new Point(8, 8), AutoSize = true };

        public UCSettings()
        {
            Name = "UCSettings";
            Text = "Settings";
            SettingsGroupIndex = 0;
            Size = new Size(437, 211);
            Controls.AddRange(new System.Windows.Forms.Control[] { lblUserTemplatesPath, txtUserTemplatesPath, chkEnableSheduler });
            Load += (s, e) =>
            {
                lblUserTemplatesPath.Text = str_UserTemplatesPath;
                chkEnableSheduler.Text = str_EnableSheduler;
            };
            GetControlSettings += (s, e) =>
            {
                var settings = (ModComSettings)e.SettingsObject;
                txtUserTemplatesPath.Text = settings.UserTemplatesPath;
                chkEnableSheduler.Checked = settings.EnableSheduler;
            };
            SetControlSettings += (s, e) =>
            {
                var settings = (ModComSettings)e.SettingsObject;
                settings.UserTemplatesPath = txtUserTemplatesPath.Text;
                settings.EnableSheduler = chkEnableSheduler.Checked;
            };
        }
    }
}
