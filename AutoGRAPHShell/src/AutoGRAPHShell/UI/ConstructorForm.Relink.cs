using System.Collections.Generic;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm
    {
        /// <summary>What a relinking of the current module gathers: the window and the modules whose links changed.</summary>
        private sealed class LinkScanContext
        {
            public ConstructorForm Owner;
            public List<InstalledModule> collectedModules;
        }

        /// <summary>
        /// The relinking the user confirmed, run as a scheme change (RunAsync); Changed tells
        /// whether any link slot of the current module took another module.
        /// </summary>
        private sealed class ConfirmDialogState
        {
            public LinkScanContext Context;
            public bool Changed;

            internal void RelinkModules()
            {
                Changed = Context.Owner.RelinkModules(Context.collectedModules);
            }
        }

        /// <summary>One module being deleted (Module) and the constructor shared by the deletion (Owner).</summary>
        private sealed partial class InstalledModuleFilter
        {
            public ModuleConstructorHolder Owner;
            public InstalledModule Module;

            internal bool IsTarget(AutoGRAPHShell.InstalledModule module)
            {
                return module == Module;
            }

            internal bool IsNotTarget(AutoGRAPHShell.InstalledModule module)
            {
                return module != Module;
            }
        }
    }
}
