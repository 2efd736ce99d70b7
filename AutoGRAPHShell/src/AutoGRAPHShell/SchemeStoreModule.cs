using System.Linq;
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
            // the modules the user linked to this one, each under the interface of its link slot (the slots as RelinkModules counts them)
            var slots = UI.Classes.InstalledModule.LinkSlots(module.ModuleInfo.Type);
            Links = module.LinkedModules?.Select((linked, i) => linked == null || i >= slots.Length ? null : new SchemeStoreLinkTo { ModuleInterface = slots[i].Property.Name, ModuleName = linked.Name })
                .Where(link => link != null).ToArray();
        }

        public string ModuleName { get; set; }

        public StorePanel[] ModuleControlsCaption { get; set; }

        public SchemeStoreLinkTo[] Links { get; set; }

        public SchemeStoreLinkTo[] AutoLinks { get; set; }
    }
}
