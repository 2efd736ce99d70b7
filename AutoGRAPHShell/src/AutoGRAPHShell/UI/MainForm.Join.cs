using System.Collections.Generic;
using System.Linq;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;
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

        /// <summary>
        /// The file menu's recovery (a backup of the scheme) and scheme-file import commands, beside its export, and its
        /// synchronisation of the scheme with its version on the scheme server (the download one takes the server's).
        /// </summary>
        private BarButtonItem schemeRecoveryItem, schemeImportItem, schemeSyncItem, schemeSyncDownloadItem;

        /// <summary>
        /// Makes the file menu's recovery, import and synchronisation items and hands them to MainForm.SchemeFileCommands, which wires
        /// them. Its other init_ methods get none: discardChangesItem already runs restoreCurrentScheme, and
        /// exportScheme(false) runs the scheme update check the update menu's items (CheckSchemeUpdatesAsync) already run.
        /// </summary>
        private void AddSchemeFileCommands()
        {
            init_barButtonItemRestoreLocalScheme(schemeRecoveryItem = new BarButtonItem(barManager, str_Recovery));
            init_barButtonImportScheme(schemeImportItem = new BarButtonItem(barManager, str_Import));
            init_barButtonSynchroniseScheme(schemeSyncItem = new BarButtonItem(barManager, str_Sync));
            init_barButtonSynchroniseDownloadScheme(schemeSyncDownloadItem = new BarButtonItem(barManager, str_DiscardLocalChanges));
            foreach (var item in new[] { schemeRecoveryItem, schemeImportItem, schemeSyncItem, schemeSyncDownloadItem })
                fileMenuItem.InsertItem(closeSchemeItem.Links[0], item);
        }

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

        /// <summary>Rebuilds the menus of the stored schemes: the one they are opened from and the one they are removed from.</summary>
        internal void RefreshSchemes()
        {
            BuildSchemeMenuItems();
            RebuildSchemeMenu();
        }

        /// <summary>
        /// The scheme menu (the file menu's second entry) lists the stored schemes, the current one checked and the recently
        /// used ones in front (030's MainForm builds it the same way); a click opens the scheme (OnAsyncCommandClick).
        /// </summary>
        private void BuildSchemeMenuItems()
        {
            var schemes = new List<AGScheme>(AppState.AppSettings.includedSchemes);
            schemes.Sort(new AGSchemeComparer());
            RemoveSchemeItems();
            menuItems = schemes.Select(CreateSchemeCheckItem).Where(item => item != null).ToArray();
            helpMenuItem.AddItems(menuItems);
            if (!RecentlyUsedSchemes.Any())
                return;
            foreach (BarItem item in menuItems)
                item.Links[0].MostRecentlyUsed = RecentlyUsedSchemes.Contains(((AGScheme)item.Tag).GUID);
        }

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

        /// <summary>Whether the module panel is shown (an auto-hidden one counts when trueForAutoHide).</summary>
        internal bool IsDockPanelVisible(ModuleCaption caption, bool trueForAutoHide)
        {
            if (caption.CaptionControl is DockPanel panel)
                return panel.Visibility == DockVisibility.Visible || (trueForAutoHide && panel.Visibility == DockVisibility.AutoHide);
            return caption.CaptionControl != null && caption.CaptionControl.Visible;
        }

        internal void SetDockPanelVisibility(ModuleCaption caption, bool visible)
        {
            if (caption.CaptionControl is DockPanel panel)
                panel.Visibility = visible ? DockVisibility.Visible : DockVisibility.Hidden;
            else if (caption.CaptionControl != null)
                caption.CaptionControl.Visible = visible;
        }

        internal void ShowCustomSetupForm(System.Windows.Forms.Form owner, AGInterfaces.ElementType elementType, System.Guid elementGuid, System.Action<OptionsFormStore> configureStore) =>
            ShowElementsForm(owner, elementType, elementGuid, configureStore);

        internal void UpdateModuleCaption(ModuleCaption caption, bool withModuleName) => UpdatePanelCaption(caption, withModuleName);

        /// <summary>A module leaves the scheme: its bar goes.</summary>
        internal void DetachModule(AutoGRAPHShell.UI.Classes.InstalledModule module) => RemoveModuleBar(module);

        /// <summary>A panel of a module that leaves the scheme goes.</summary>
        internal void RemoveModuleCaption(ModuleCaption caption) => ReleaseModuleControl(caption);

        /// <summary>The modules changed: the menu of their panels is built anew.</summary>
        internal void AcceptCategories() => BuildModuleMenu();

        internal void constructMainMenu() => BuildModuleMenu();

        /// <summary>While the scheme's modules change the window takes no input.</summary>
        internal void BeginSchemeChange() => DisablePanels();

        internal void EndSchemeChange() => EnablePanels();

        internal void LockUI() => DisablePanels();

        internal void UnlockUI() => EnablePanels();

        /// <summary>A module bar item takes the picture of its plug-in item (030's ApplyImageOptions).</summary>
        private static void BarItemEx(BarItem bar, AgImageOptions opt)
        {
            bar.ImageOptions.Image = opt.Image;
            bar.ImageOptions.SvgImage = opt.SvgImage;
            bar.ImageOptions.SvgImageSize = opt.SvgImageSize;
        }

        /// <summary>The handlers and filters MainForm hands out.</summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>Modules with panels.</summary>
            internal bool HasModuleUju(AutoGRAPHShell.InstalledModule module) => (module as AutoGRAPHShell.UI.Classes.InstalledModule)?.ModuleCaptions != null;

            internal IEnumerable<ModuleCaption> SelectModuleUju(AutoGRAPHShell.InstalledModule module) => ((AutoGRAPHShell.UI.Classes.InstalledModule)module).ModuleCaptions;

            internal bool HasItem(ModuleCaption caption) => caption != null;

            /// <summary>The same for the classic desktop, which sorts the panels by the kind of their content.</summary>
            internal bool HasModuleUjuAlt(AutoGRAPHShell.InstalledModule module) => HasModuleUju(module);

            internal IEnumerable<ModuleCaption> SelectModuleUjuAlt(AutoGRAPHShell.InstalledModule module) => SelectModuleUju(module);

            internal bool HasItemAlt(ModuleCaption caption) => caption?.ContentControl != null;

            /// <summary>The scheme was just taken from the server: opening it again asks nothing about saving.</summary>
            internal void ResetSchemeModified()
            {
                if (AppState.AppSettings.CurrentScheme != null)
                    AppState.AppSettings.CurrentScheme.WasModified = false;
            }

            internal void ResetSchemeModifiedAlt() => ResetSchemeModified();

            /// <summary>The constructor window closed.</summary>
            internal void ClearSchemeOnClose(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                AppState.ActiveConstructorForm = null;
            }
        }

        // Handlers the Designer wires and the shell's code subscribes under names MainForm does not use.

        /// <summary>The file menu opens: its scheme commands show the scheme's state.</summary>
        private void OnFileMenuPopup(object sender, System.EventArgs e) => RefreshSchemeControls();

        /// <summary>Deletes the current desktop (offered while the scheme has more than one).</summary>
        private void HandleStartElementAsync(object sender, ItemClickEventArgs e) => DoCloseCurrentScheme();

        /// <summary>Drops the scheme's unsaved changes: the saved scheme is opened again.</summary>
        private void OnDiscardChangesClick(object sender, ItemClickEventArgs e) => restoreCurrentScheme();

        private void OnAutoSaveClick(object sender, ItemClickEventArgs e) => tbtnSaveScheme_ItemClick(sender, e);

        /// <summary>A stored scheme chosen from the scheme menu is opened.</summary>
        private void OnAsyncCommandClick(object sender, ItemClickEventArgs e) => SchemeItem_ItemClick(sender, e);

        /// <summary>The file menu's first command: a new, empty scheme, opened in the constructor.</summary>
        private void OnBackgroundTaskClick(object sender, ItemClickEventArgs e) => CreateNewScheme();

        /// <summary>The scheme's server connection is dropped for this session; the update menus follow.</summary>
        private void OnDisconnectClick(object sender, ItemClickEventArgs e)
        {
            dataLoaderBinder.ClearSelection();
            UpdateSchemeUpdatesMenuState();
        }

        /// <summary>The current scheme is closed (after the usual question about unsaved changes): the empty default scheme is shown.</summary>
        private async void OnCloseFileClick(object sender, ItemClickEventArgs e)
        {
            await AppState.ImportSchemeAsync(System.Guid.Empty, SchemeOpenMode.Default, null);
        }

        /// <summary>
        /// The update alert shows its text in the notification control, like the other alert, but with the
        /// choice of how to take the update (the mode its callback receives).
        /// </summary>
        private void OnUpdateAlertFormLoad(object sender, DevExpress.XtraBars.Alerter.AlertFormLoadEventArgs e)
        {
            var notificationControl = new AutoGRAPHShell.UI.Controls.SchemeUpdatedNotificationControl();
            TranslateExtendersUi.TranslateForm(notificationControl);
            notificationControl.Caption = e.AlertForm.Info.Caption;
            notificationControl.Description = e.AlertForm.Info.Text;
            e.AlertForm.Info.Text = e.AlertForm.Info.Caption = null;
            notificationControl.RadioVisible = true;
            notificationControl.Choise += OnNotificationChoice;
            e.AlertForm.Controls.Add(notificationControl);
            notificationControl.Location = new System.Drawing.Point(SchemeUpdatedNotificationControlPadding.Left, SchemeUpdatedNotificationControlPadding.Top);
            var preferredSize = notificationControl.GetPreferredSize(e.AlertForm.ClientSize.Width - SchemeUpdatedNotificationControlPadding.Horizontal);
            notificationControl.Size = preferredSize;
            e.AlertForm.ClientSize = new System.Drawing.Size(e.AlertForm.ClientSize.Width, preferredSize.Height + SchemeUpdatedNotificationControlPadding.Vertical);
        }

        /// <summary>Another desktop of the scheme was chosen: the current one is kept, the chosen one shown.</summary>
        private async void OnDesktopLookupValueChanged(object sender, System.EventArgs e)
        {
            Layout layout = desktopLookupItem.EditValue as Layout;
            if (layout == null || AppState.AppSettings.CurrentScheme == null || layout.LayoutCaption == CaptionStore)
                return;
            AppState.SaveDesktopLayout();
            CurrentDesktopName = layout.LayoutCaption;
            await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Default, null);
        }
    }
}
