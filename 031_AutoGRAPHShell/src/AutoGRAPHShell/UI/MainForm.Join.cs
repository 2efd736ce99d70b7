using System.Collections.Generic;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010.Views;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// The names the shell's other classes give to what MainForm holds under other names, and the members of
    /// the main window that both copies call and neither holds.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>The translator's menu item (the Designer makes it; its field was missing).</summary>
        private BarCheckItem translateItem;

        /// <summary>The OLE server's worker.</summary>
        internal BackgroundWorkerWithToken backgroundWorker => worker;

        internal BackgroundWorkerWithToken bkg => worker;

        internal PanelsSettings panelSettings => panelsSettings;

        internal PanelsSettings ViewOptions => panelsSettings;

        internal PanelsSettings startStore => panelsSettings;

        internal ClassicControl classicControl => ClassicControlHost;

        /// <summary>Panel ids of the modules' panels in the main window (classic desktop).</summary>
        internal SortedDictionary<InstalledModule, System.Guid[]> storeModuleForId => schemeIdsByModule;

        /// <summary>Panel ids of the modules' panels in the full-screen window (classic desktop).</summary>
        internal SortedDictionary<InstalledModule, System.Guid[]> storeModuleForFSId => pendingSchemeIdsByModule;

        /// <summary>The desktop shown before the scheme was reopened.</summary>
        internal AGInterfaces.StoreMultiCaption PreviousDesktopName;

        /// <summary>The OLE server's panel and document, while a scheme shows them.</summary>
        internal DockPanel oleServerDockPanel;

        internal BaseDocument oleServerDocument;

        /// <summary>The module tool bars docked in the main window, and those of linked (child) modules.</summary>
        internal readonly List<Bar> dockedBars = new List<Bar>();

        internal readonly List<Bar> dockedChildBars = new List<Bar>();

        /// <summary>Shows whether the constructor window is open.</summary>
        internal void UpdateSchemeCheckState() => RefreshStartupCheckState();

        internal void ShowConstructor() => OpenConstructorForm();

        internal void ShowTranslator() => ToggleTranslatorForm();

        internal void UpdateSchemeCaption() => UpdateCaptions(AppState.AppSettings.CurrentScheme);

        /// <summary>The menu item of a module panel (the full-screen window's menu lists the same items).</summary>
        internal System.ComponentModel.Component CreateFullScreenComponent(ModuleCaption module, int group) => CreateModuleMenuItem(module, group);

        /// <summary>Brings the scheme menus up to date with the scheme's saved state.</summary>
        internal void RefreshSchemeControls()
        {
            UpdateSchemeCommandStates();
            UpdateSaveState();
            UpdateCloseState();
        }

        /// <summary>Rebuilds the menu of the stored schemes.</summary>
        internal void RefreshSchemes() => RebuildSchemeMenu();

        /// <summary>While a scheme is being opened the window takes no input.</summary>
        internal void ShowSchemeChooseControlWithDockingManager() => DisablePanels();

        /// <summary>The scheme is open: the window takes input again.</summary>
        internal void AfterLoadSchemeAsync() => EnablePanels();

        /// <summary>No control keeps the focus of the scheme that was closed.</summary>
        internal void CloseActiveControl() => ActiveControl = null;

        /// <summary>Opens the current scheme again.</summary>
        internal async void ReloadScheme(bool reload)
        {
            await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, reload ? SchemeOpenMode.Reload : SchemeOpenMode.Reopen, null);
        }

        /// <summary>A new scheme was made and named: the window shows its name.</summary>
        internal void SelectRootNode() => UpdateSchemeCaption();
    }
}
