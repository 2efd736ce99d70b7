using System;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// Members of the shell's settings that the classic desktop calls and the class doesn't hold.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>The element the module settings form opens at: the group or device selected in the active module.</summary>
        internal Guid GetModuleId()
        {
            return GetCurrentSelectionGuid();
        }
    }
}
