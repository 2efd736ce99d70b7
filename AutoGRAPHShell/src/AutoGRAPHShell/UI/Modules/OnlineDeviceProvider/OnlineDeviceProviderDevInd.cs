/*
 * Moves a password between a text box and a DevIndSettings object through the Get and Set settings
 * events wired up in InitializeComponent, so the box shows and edits only that settings type.
 */
using System;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderDevInd : ModuleControl
    {
        public OnlineDeviceProviderDevInd()
        {
            InitializeComponent();
        }

        private void ControlLoad(object sender, EventArgs e)
        {
        }

        private void ControlSettings_Get(object sender, ControlSettingsEventArgs e)
        {
            DevIndSettings settings = e.SettingsObject as DevIndSettings;
            if (settings != null)
            {
                textEdit_password.Text = settings.password;
                textEdit_password.Enabled = true;
            }
            else
            {
                // Any other type or null leaves nothing to edit, so the box is cleared and
                // disabled.
                textEdit_password.Text = "";
                textEdit_password.Enabled = false;
            }
        }

        private void ControlSettings_Set(object sender, ControlSettingsEventArgs e)
        {
            // Other settings types are left untouched, so the empty, disabled box never overwrites
            // them.
            if (!(e.SettingsObject is DevIndSettings))
            {
                return;
            }
            ((DevIndSettings)e.SettingsObject).password = textEdit_password.Text;
        }
    }
}
