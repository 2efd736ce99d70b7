using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls
{
    public partial class CommandsSettingsForm
    {
        /// <summary>A new command at the end of the menu's top level, focused.</summary>
        private TreeListNode AddCommandToEnd()
        {
            var newCommand = new ContextBarButton { Caption = str_NewCommand };

            _commands.Add(newCommand);

            TreeListNode resultNode = _treeCommands.FindNodeByKeyID(newCommand.Id);

            _treeCommands.FocusedNode = resultNode;

            return resultNode;
        }
    }
}
