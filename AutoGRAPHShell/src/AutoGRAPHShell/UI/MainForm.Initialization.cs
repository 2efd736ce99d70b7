/*
 * Startup wiring and menu building for the main shell window. InitializeMainForm loads the saved
 * shell settings and uses them to choose the splash screen language. It then shows the splash,
 * applies the settings, prepares the skin and language menus, registers the event log and updater
 * forms, and may start an update check. BuildModuleMenu turns the captions of installed modules
 * into menu items, grouped by control type when a classic control host exists. ShowElementsForm
 * opens a modal setup window chosen by element type and keeps it in AppState only while the dialog
 * is open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.PartialExportScheme;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;
using DryIoc;
using BrariNo.SystemConfiguration;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Runs the startup sequence in order: the settings must be loaded before the splash
        /// language is chosen, and the splash is shown before the slower work that follows.
        /// </summary>
        private void InitializeMainForm(object e, EventArgs f)
        {
            // Skips all runtime setup when the form is hosted by the designer.
            if (DesignMode) return;
            // Registers this form, which implements IProgressStatus, as the application's progress
            // reporter.
            AppState.AppSettings.progressBar = this;
            RebuildLanguageMenu();

            try
            {
                var container = AutoGRAPHShell.Classes.GlobalSettings.Container;
                // Resolves IStorage in the container's current scope and loads the
                // ShellSettingsStore kept in the desktop settings file.
                SettingsStore = container.WithCurrentScope(container.CurrentScope).Resolve<IStorage>().Load<ShellSettingsStore>(null, AutoGRAPHShell.Classes.GlobalSettings.desktopFileName, true);
                if (SettingsStore.recentlyUsedSchemes != null)
                {
                    // Clears the list before refilling it and keeps at most the first five stored
                    // schemes; with eight stored, only the first five are shown.
                    RecentlyUsedSchemes.Clear();
                    RecentlyUsedSchemes.AddRange(SettingsStore.recentlyUsedSchemes.Take(5));
                }
            }
            catch (Exception ex)
            {
                // A failed load is only logged, so startup goes on and SettingsStore may still be
                // null afterwards.
                AutoGRAPHShell.Classes.GlobalSettings.LogError("Error loading from file " + AutoGRAPHShell.Classes.GlobalSettings.desktopFileName + ": " + ex.Message);
            }
            // Guarded because the load above may have failed.
            if (SettingsStore != null)
            {
                StartForm.StartForm.ShowAtStartup = SettingsStore.ShowStartFormAtStartup;
                PartialExportSchemeForm.SavedSize = SettingsStore.PartialExportSchemeFormSize;
            }

            bool russian = false;
            bool kazakh = false;
            // The two-letter UI language in upper case is the default, and a stored langName
            // replaces it.
            string cultureName = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
            if (SettingsStore != null)
            {
                if (SettingsStore.langName != null)
                {
                     cultureName = SettingsStore.langName;
                }
            }
            // The comparison ignores case, so "ru" or "RU" both select Russian. For example, a
            // Russian UI culture with no stored langName gives "RU" and russian = true; the two
            // flags cannot both be set.
            if (string.Compare(cultureName, "RU", true) == 0) russian = true;
            if (string.Compare(cultureName, "KZ", true) == 0) kazakh = true;
            AppState.SplashScreen.PaintSplash(russian, kazakh);

            // Refresh repaints the splash at once, so it is visible while the rest of this method
            // runs on the UI thread.
            AppState.SplashScreen.Show();
            AppState.SplashScreen.Refresh();

            // Refreshes the local schemes list before the host applies SettingsStore, which may be
            // null at this point.
            AppState.AppSettings.RefreshLocalSchemesList();
            AppState.Host.ApplySettings(SettingsStore);

            SkinHelper.InitSkinPopupMenu(extraLanguagesMenu);
            // Fills the language popup menu with skin entries, then removes a fixed set of items
            // from it by name.
            RemoveLanguageItems(new string[]
            {
                StringDecoder.DecodeString("", 61089), StringDecoder.DecodeString("", 59384), StringDecoder.DecodeString("", 58146), StringDecoder.DecodeString("", 58125),
                StringDecoder.DecodeString("", 62190), StringDecoder.DecodeString("", 58681), StringDecoder.DecodeString("", 60008), StringDecoder.DecodeString("", 63554),
                StringDecoder.DecodeString("", 61802), StringDecoder.DecodeString("", 58739), StringDecoder.DecodeString("", 60194), StringDecoder.DecodeString("", 58181),
                StringDecoder.DecodeString("", 63424), StringDecoder.DecodeString("", 59027), StringDecoder.DecodeString("", 60523), StringDecoder.DecodeString("", 60511),
                StringDecoder.DecodeString("", 62395), StringDecoder.DecodeString("", 58095), StringDecoder.DecodeString("", 59994), StringDecoder.DecodeString("", 62773),
                StringDecoder.DecodeString("", 59119), StringDecoder.DecodeString("", 60491), StringDecoder.DecodeString("", 60541), StringDecoder.DecodeString("", 58725),
                StringDecoder.DecodeString("", 59738), StringDecoder.DecodeString("", 63412), StringDecoder.DecodeString("", 62943), StringDecoder.DecodeString("", 58146),
                StringDecoder.DecodeString("", 57664), StringDecoder.DecodeString("", 59461), StringDecoder.DecodeString("", 58621), StringDecoder.DecodeString("", 61855),
                StringDecoder.DecodeString("", 61092), StringDecoder.DecodeString("", 57810), StringDecoder.DecodeString("", 59981), StringDecoder.DecodeString("", 60650),
                StringDecoder.DecodeString("", 57918), StringDecoder.DecodeString("", 63149), StringDecoder.DecodeString("", 58948), StringDecoder.DecodeString("", 62520)
            });

            InstalledModuleExtenders.LoadBorderPens(LookAndFeel);
            // Border pens are loaded for the current look and feel first, then OnStyleChanged is
            // attached for later style changes.
            this.LookAndFeel.StyleChanged += OnStyleChanged;
            checkUpdatesItem.Visibility = BarItemVisibility.Never;

            SystemConfiguration configurationService = AppState.ConfigurationService;
            // Reports startup with the time elapsed since AppState.StartTime; a start 3.2 seconds
            // earlier posts a 3.2-second TimeSpan.
            configurationService.Post(new SCEventStart(DateTime.Now.Subtract(AppState.StartTime)));

            eventLogForm.Closing += HideEventLogOnClose;
            updaterForm.Closing += HideUpdaterOnClose;
            // Making this form the owner keeps the event log and updater windows on top of it and
            // minimizes them together with it.
            eventLogForm.Owner = this;
            TranslateExtendersUi.TranslateForm(eventLogForm);
            updaterForm.Owner = this;
            UpdateChecker updateChecker = new UpdateChecker(new AutoGRAPHShell.UI.Classes.ShellProvider());
            // The updater works through an UpdateChecker built on a ShellProvider.
            updaterForm.SetUpdater(updateChecker);
            TranslateExtendersUi.TranslateForm(updaterForm);

            DisablePanels();
            Text = AppState.AppSettings.GetLocalizedApplicationName();

            // Copies this form's localized messages into static fields so SchemesSynchronizer can
            // show them.
            SchemesSynchronizer.str_SyncUnavailableByVersion = str_SyncUnavailableByVersion;
            SchemesSynchronizer.str_SyncUnavailableByOlderVersion = str_SyncUnavailableByOlderVersion;
            SchemesSynchronizer.str_SyncUnavailableByKeyRev = str_SyncUnavailableByKeyRev;
            SchemesSynchronizer.str_SyncUnavailableByBackup = str_SyncUnavailableByBackup;

            // The update check starts last, only when CheckAtStartup is set, and after the updater
            // form has been fully set up.
            if (UpdaterForm.CheckAtStartup)
            {
                updaterForm.BeginCheckForUpdates();
            }
        }

        internal void BuildModuleMenu()
        {
            // Drops the existing module menu links before rebuilding them, so repeated calls do
            // not add duplicates.
            ClearModuleMenuLinks();
            ClassicControl classicControl = ClassicControlHost;

            // Without a classic host, only captions whose control is a DockPanel get a menu item
            // at index 0; every other caption has its ExtraComponent set to null.
            if (classicControl == null)
            {
                foreach (ModuleCaption caption in AppState.AppSettings.installedModules
                    .Where(DelegateCache.Instance.HasModuleUju)
                    .SelectMany(DelegateCache.Instance.SelectModuleUju)
                    .Where(DelegateCache.Instance.HasItem))
                {
                    caption.ExtraComponent = (caption.CaptionControl is DockPanel) ? CreateModuleMenuItem(caption, 0) : null;
                }
                return;
            }

            // One list per ControlType value, indexed by the value cast to int; this requires the
            // enum values to run from 0 to count minus 1.
            int typeCount = Enum.GetValues(typeof(ControlType)).Length;
            List<ModuleCaption>[] groups = new List<ModuleCaption>[typeCount];
            for (int index = 0; index < typeCount; index++)
            {
                groups[index] = new List<ModuleCaption>();
            }

            foreach (ModuleCaption caption in AppState.AppSettings.installedModules
                .Where(DelegateCache.Instance.HasModuleUjuAlt)
                .SelectMany(DelegateCache.Instance.SelectModuleUjuAlt)
                .Where(DelegateCache.Instance.HasItemAlt))
            {
                groups[(int)ClassicControlHost.GetControlType(caption.ContentControl)].Add(caption);
            }

            // Type 0 is skipped, and each type goes to menu index typeIndex + 1; for example, type
            // 1 goes to menu 2 and type 3 to menu 4.
            for (int typeIndex = 1, menuIndex = 2; typeIndex < typeCount; typeIndex++, menuIndex++)
            {
                List<ModuleCaption> group = groups[typeIndex];
                // Groups with fewer than two captions get no menu items, and their ExtraComponent
                // is left untouched here.
                if (group.Count < 2)
                {
                    continue;
                }
                int itemNumber = 0;
                foreach (var caption in group)
                {
                    caption.ExtraComponent = CreateModuleMenuItem(caption, menuIndex);
                    // Only the first item of a group, and only if it is a BarCheckItem, gets
                    // BeginGroup, which draws a separator before the group.
                    if (itemNumber++ == 0)
                    {
                        if (caption.ExtraComponent is BarCheckItem)
                        {
                            ((BarCheckItem)caption.ExtraComponent).Links[0].BeginGroup = true;
                        }
                    }
                }
            }
        }

        internal void ShowElementsForm(Form owner, ElementType elementType, Guid elementGuid = default(Guid), Action<OptionsFormStore> configureStore = null)
        {
            // Records the element type in AppState for as long as the window is open; it is reset
            // to 0 at the end.
            AppState.CurrentElementType = elementType;
            OptionsFormStore store = AppState.OptionsViewSettings.GetFormStore(elementType);
            // Options and Administrative have their own forms, and the five element kinds share
            // ElementsForm. For those five, btn records whether Shift was held when this method
            // was called; any other type creates no window.
            switch (elementType)
            {
                case ElementType.Options:
                    AppState.CustomSetupWindow = new OptionsForm();
                    break;
                case ElementType.Device:
                    AppState.CustomSetupWindow = new ElementsForm();
                    AppState.CustomSetupWindow.btn = ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Program:
                    AppState.CustomSetupWindow = new ElementsForm();
                    AppState.CustomSetupWindow.btn = ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Argument:
                    AppState.CustomSetupWindow = new ElementsForm();
                    AppState.CustomSetupWindow.btn = ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Graph:
                    AppState.CustomSetupWindow = new ElementsForm();
                    AppState.CustomSetupWindow.btn = ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Condition:
                    AppState.CustomSetupWindow = new ElementsForm();
                    AppState.CustomSetupWindow.btn = ModifierKeys.HasFlag(Keys.Shift);
                    break;
                case ElementType.Administrative:
                    AppState.CustomSetupWindow = new AdministrativeForm();
                    break;
                default:
                    break;
            }

            // The guid is applied only when it is non-empty and the store is an ElementsFormStore.
            if (elementGuid != Guid.Empty && store is ElementsFormStore)
            {
                (store as ElementsFormStore).guid = elementGuid;
            }

            if (AppState.CustomSetupWindow != null)
            {
                CloseAlerts();
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format("User opens new forms of type {0}", elementType));
                // The caller's callback runs after the guid is set and before the window receives
                // the store, so its changes are what the window sees.
                if (configureStore != null)
                {
                    configureStore(store);
                }
                AppState.CustomSetupWindow.OptionsStore = store;
                AppState.CustomSetupWindow.SelectedElementType = elementType;
                AppState.CustomSetupWindow.RightToLeft = RightToLeft;
                TranslateExtendersUi.TranslateForm(AppState.CustomSetupWindow);
                // ShowDialog blocks until the user closes the window; the reference is then
                // cleared so AppState does not keep the closed form.
                AppState.CustomSetupWindow.ShowDialog(owner);
                AppState.CustomSetupWindow = null;
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo(string.Format(StringDecoder.DecodeString("", 63186), elementType));
            }
            // Runs even when no window was created, so the element type never stays set.
            AppState.CurrentElementType = 0;
        }

        internal void RefreshStartupCheckState()
        {
            // The constructor menu item is checked exactly while AppState holds an open
            // constructor form.
            bool isOpen = AppState.ActiveConstructorForm != null;
            showConstructorItem.Checked = isOpen;
        }

        internal void RefreshSecondaryCheckState()
        {
            // The translate menu item mirrors whether AppState holds a translator window.
            bool isOpen = AppState.TranslatorWindow != null;
            translateItem.Checked = isOpen;
        }
    }
}
