using AGInterfaces.UI;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Default value of this enum is First, its zero member.
        /// </summary>
        private enum ColumnVisibilityMode
        {
            First,
            Second,
            Third,
            // the names the explorer's parts give the modes: the files' columns, the devices', or only the shared ones
            Default = First,
            None = First,
            Files = Second,
            Devices = Third
        }
    }
}
