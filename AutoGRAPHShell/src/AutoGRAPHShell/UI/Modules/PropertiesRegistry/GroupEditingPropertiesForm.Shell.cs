using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    // The registry provider opens the form with the shell it holds (typed as the shell's base class);
    // that shell is the program's windows shell, which the form works with.
    public partial class GroupEditingPropertiesForm
    {
        internal GroupEditingPropertiesForm(AutoGRAPHShell.ShellProvider shell, ElementType elType, Guid id, RegistryProperty rp, string tabPageName = null)
            : this((AGInterfaces.UI.IAutoGRAPHShell)shell, elType, id, rp, tabPageName)
        {
        }
    }

    public partial class SavableGroupEditingPropertiesForm
    {
        internal SavableGroupEditingPropertiesForm(AutoGRAPHShell.ShellProvider shell, ElementType elementType, Guid objectId, RegistryProperty registryPropertyRequestType, string header = null)
            : this((AGInterfaces.UI.IAutoGRAPHShell)shell, elementType, objectId, registryPropertyRequestType, header)
        {
        }
    }
}
