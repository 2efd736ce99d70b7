using System;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public partial class ConfigCommandForm
    {
        /// <summary>The wizard lists the navigator's commands and starts at the first.</summary>
        private void ConfigCommandForm_Load(object sender, EventArgs e)
        {
            Command[] commands = NavigatorCommands.All;
            ctrledtCommands.Properties.DataSource = commands;
            ctrledtCommands.EditValue = commands[0];
            UpdateForm();
        }
    }
}
