using System;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public partial class CommandsEditorControl
    {
        /// <summary>
        /// The command wizard: the command built in ConfigCommandForm goes in at the cursor, on a line of its own.
        /// </summary>
        private void actionButton_Click(object sender, EventArgs e)
        {
            ConfigCommandForm dialog = new ConfigCommandForm();
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;

            string text = dialog.GetCommandText() + Environment.NewLine;
            int index = memoEdit.SelectionStart;
            memoEdit.Text = memoEdit.Text.Substring(0, memoEdit.SelectionStart) + text +
                memoEdit.Text.Substring(memoEdit.SelectionStart + memoEdit.SelectionLength);
            memoEdit.SelectionStart = index + text.Length;
        }
    }
}
