using AGInterfaces;
using InstalledModule = AutoGRAPHShell.InstalledModule;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The stored part of a scheme module that is not a setting: its panels' captions and its links to
    /// other modules (the ones the user made and the ones the shell made).
    /// </summary>
    public class SchemeStoreModule
    {
        public SchemeStoreModule()
        {
        }

        public SchemeStoreModule(InstalledModule module)
        {
            ModuleName = module.Name;
        }

        public string ModuleName { get; set; }

        public StorePanel[] ModuleControlsCaption { get; set; }

        public SchemeStoreLinkTo[] Links { get; set; }

        public SchemeStoreLinkTo[] AutoLinks { get; set; }
    }
}
