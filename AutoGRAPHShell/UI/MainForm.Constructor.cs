using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>The names the constructor window gives to what the main window holds under other names.</summary>
    public partial class MainForm
    {
        /// <summary>Panel ids of the modules whose panels the main window shows (a deleted module leaves it).</summary>
        internal SortedDictionary<AutoGRAPHShell.InstalledModule, System.Guid[]> openedModules => schemeIdsByModule;

        /// <summary>Panel ids of the modules whose panels the full-screen window shows.</summary>
        internal SortedDictionary<AutoGRAPHShell.InstalledModule, System.Guid[]> dockedModules => pendingSchemeIdsByModule;

        /// <summary>The classic desktop's navigation control, when the classic desktop is on.</summary>
        internal ClassicControl NavigationPanel => ClassicControlHost;

        /// <summary>The modules changed: the navigation control and the module menu are built anew.</summary>
        internal void ReloadNavigation() => BuildModuleMenu();

        /// <summary>The desktop whose layout the window shows; null when none is chosen.</summary>
        internal StoreMultiCaption history => CurrentDesktopName;

        /// <summary>The scheme's modules were added or moved: the module menu follows their new order.</summary>
        internal void TrackChanges() => BuildModuleMenu();

        /// <summary>The codes of the language packs a caption can be translated to (the translator's languages).</summary>
        internal string[] GetLanguageNames() =>
            GetTranslationLanguages().Select(language => language.Split(new[] { " - " }, 2, StringSplitOptions.None)[0]).ToArray();
    }
}
