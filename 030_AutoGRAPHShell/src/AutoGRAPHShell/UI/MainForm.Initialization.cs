/*
 * Runs the main window's startup sequence and builds its module and options UI.
 * ApplyStartupSettings loads the stored desktop settings, picks the splash language, applies
 * settings to the core, wires the event log and updater forms, and passes localized strings to
 * SchemesSynchronizer. BuildModuleMenus rebuilds the panel menu from the installed modules,
 * grouped by control type when a classic host exists. ShowOptionsForm opens one modal setup form
 * per element type through the shared AppStartup state, and the remaining methods keep check
 * states and item captions in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;
using TKCommon.SystemConfiguration;
using AGInterfaces;
using AGInterfaces.UI;
using DryIoc;
using BarCheckItem = DevExpress.XtraBars.BarCheckItem;
using BarItem = DevExpress.XtraBars.BarItem;
using BarItemVisibility = DevExpress.XtraBars.BarItemVisibility;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region Event Handlers
        private void ApplyStartupSettings(object sender, EventArgs e)
        {
            // Skips all startup work in the designer, where AppStartup and the stored settings
            // should not be touched.
            if (DesignMode) return;

            // The form implements IProgressStatus, so the startup code reports its progress
            // through this window.
            AppStartup.AppSettings.progressBar = this;

            LoadTranslations();

            try
            {
                // If loading throws, the catch below only logs, settingsStore keeps its earlier
                // value, and the later null checks fall back to defaults.
                settingsStore = AutoGRAPHShell.Classes.GlobalSettings.Container.Resolve<IStorage>().Load<ShellSettingsStore>(null, AutoGRAPHShell.Classes.GlobalSettings.desktopFileName, true);
                if (settingsStore.recentlyUsedSchemes != null)
                {
                    RecentlyUsedSchemes.Clear();
                    // Keeps at most the first five stored schemes; with seven stored, only the
                    // first five reach the recent list.
                    RecentlyUsedSchemes.AddRange(settingsStore.recentlyUsedSchemes.Take(5));
                }
            }
            catch (Exception ex)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError("Error loading settings from " + AutoGRAPHShell.Classes.GlobalSettings.desktopFileName + ": " + ex.Message);
            }

            if (settingsStore != null)
            {
                StartForm.StartForm.ShowAtStartup = settingsStore.ShowStartFormAtStartup;
                PartialExportScheme.PartialExportSchemeForm.SavedSize = settingsStore.PartialExportSchemeFormSize;
            }

            bool ru = false;
            bool ua = false;
            // The UI culture is the default language, but a stored langName replaces it; the
            // checks below ignore case, so "ru" and "RU" both select Russian.
            var name = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName.ToUpper();
            if (settingsStore != null && settingsStore.langName != null)
                name = settingsStore.langName;

            if (string.Compare(name, "RU", true) == 0) ru = true;
            if (string.Compare(name, "UA", true) == 0) ua = true;
            // The language is set before the splash is shown, so the splash appears in that
            // language.
            AppStartup.SplashWindow.SetLang(ru, ua);

            AppStartup.SplashWindow.Show();
            AppStartup.SplashWindow.Refresh();

            AppStartup.AppSettings.RefreshLocalSchemesList();
            // settingsStore can still be null here when nothing could be loaded.
            AppStartup.AppCore.ApplySettings(settingsStore);

            SkinHelper.InitSkinPopupMenu(recentMenu);

            RemoveLanguages(new string[]
            {
                StringResolver.Decode("", 58961), StringResolver.Decode("", 57709), StringResolver.Decode("", 60244), StringResolver.Decode("", 59075),
                StringResolver.Decode("", 60944), StringResolver.Decode("", 57572), StringResolver.Decode("", 63634), StringResolver.Decode("", 58937),
                StringResolver.Decode("", 63178), StringResolver.Decode("", 62551), StringResolver.Decode("", 61660), StringResolver.Decode("", 61328),
                StringResolver.Decode("", 57769), StringResolver.Decode("", 58546), StringResolver.Decode("", 60528), StringResolver.Decode("", 58977),
                StringResolver.Decode("", 62931), StringResolver.Decode("", 58098), StringResolver.Decode("", 60939), StringResolver.Decode("", 61255),
                StringResolver.Decode("", 59305), StringResolver.Decode("", 57947), StringResolver.Decode("", 58688), StringResolver.Decode("", 58785),
                StringResolver.Decode("", 59622), StringResolver.Decode("", 63612), StringResolver.Decode("", 61828), StringResolver.Decode("", 60664),
                StringResolver.Decode("", 62202), StringResolver.Decode("", 63214), StringResolver.Decode("", 60235), StringResolver.Decode("", 63184),
                StringResolver.Decode("", 57585), StringResolver.Decode("", 59720), StringResolver.Decode("", 63424), StringResolver.Decode("", 62205),
                StringResolver.Decode("", 62581), StringResolver.Decode("", 62361), StringResolver.Decode("", 59028), StringResolver.Decode("", 61084)
            });

            // Skin pens are loaded before subscribing, so only later skin changes go through
            // OnLookAndFeelChanged.
            InstalledModuleExtenders.LoadSkinPens(LookAndFeel);
            LookAndFeel.StyleChanged += OnLookAndFeelChanged;

            backupItem.Visibility = BarItemVisibility.Never;

            // Posts the startup event with the time elapsed since AppStartup.StartTime, measured
            // here near the end of startup.
            AppStartup.SystemConfig.Post(new SCEventStart(DateTime.Now.Subtract(AppStartup.StartTime)));

            eventLogForm.Closing += OnEventLogFormClosing;
            updaterForm.Closing += OnUpdaterFormClosing;

            // Owning the helper forms makes them stay with the main window; each is translated
            // after its setup so its new content is translated too.
            eventLogForm.Owner = this;
            TranslateExtendersUi.TranslateForm(eventLogForm);

            updaterForm.Owner = this;
            UpdateManager m = new UpdateManager(new ShellProvider());
            updaterForm.SetUpdateManager(m);
            TranslateExtendersUi.TranslateForm(updaterForm);

            DisablePanelsWithWaitCursor();
            Text = AppStartup.AppSettings.GetLocalizedApplicationName();

            // Static SchemesSynchronizer strings are copied from this form's fields after
            // LoadTranslations has run, so the synchronizer uses the same texts as the form.
            SchemesSynchronizer.str_SyncUnavailableByVersion = str_SyncUnavailableByVersion;
            SchemesSynchronizer.str_SyncUnavailableByOlderVersion = str_SyncUnavailableByOlderVersion;
            SchemesSynchronizer.str_SyncUnavailableByKeyRev = str_SyncUnavailableByKeyRev;
            SchemesSynchronizer.str_SyncUnavailableByBackup = str_SyncUnavailableByBackup;

            // The update check starts last, after updaterForm has its manager and translation.
            if (UpdaterForm.CheckAtStartup) updaterForm.StartUpdateCheck();
        }
        #endregion

        #region Implementation
        internal void BuildModuleMenus()
        {
            // Without a classic host, only items anchored to a DockPanel get a menu item, all at
            // position 0; all other items get a null SiteComponent.
            ClearPanelMenu();
            if (classicControlHost == null)
            {
                foreach (ModuleCaption item in AppStartup.AppSettings.installedModules.Where(HasModuleItems).SelectMany(IterateModuleItems).Where(IsItemPresent))
                {
                    item.SiteComponent = item.AnchorControl is DockPanel ? CreatePanelMenuItem(item, 0) : null;
                }
                return;
            }

            // Entries are bucketed by casting ControlType to an array index, so the enum values
            // must run from 0 to count minus 1 or the index is out of range.
            int count = Enum.GetValues(typeof(ControlType)).Length;
            List<ModuleCaption>[] list = new List<ModuleCaption>[count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = new List<ModuleCaption>();
            }
            foreach (ModuleCaption item in AppStartup.AppSettings.installedModules.Where(HasModuleEntries).SelectMany(IterateModuleEntries).Where(IsEntryPresent))
            {
                list[(int)classicControlHost.GetControlType(item.HostedControl)].Add(item);
            }
            // Bucket 0 is skipped, and bucket k uses position k + 1; with entries of types 1, 1,
            // 2, 3, 3, type 1 gets two items at position 2, type 2 is skipped, and type 3 gets two
            // items at position 4.
            int num = 1;
            int position = 2;
            while (num < count)
            {
                List<ModuleCaption> list2 = list[num];
                // A type with only one entry gets no menu item here, and its SiteComponent is not
                // reassigned.
                if (list2.Count >= 2)
                {
                    int num2 = 0;
                    foreach (ModuleCaption item2 in list2)
                    {
                        item2.SiteComponent = CreatePanelMenuItem(item2, position);
                        // Only the first item of each group starts a separator group, and only
                        // when it is a BarCheckItem.
                        if (num2++ == 0 && item2.SiteComponent is BarCheckItem checkItem)
                        {
                            checkItem.Links[0].BeginGroup = true;
                        }
                    }
                }
                num++;
                position++;
            }
        }

        internal void ShowOptionsForm(System.Windows.Forms.Form e, ElementType type, Guid id = default, Action<OptionsFormStore> action = null)
        {
            OptionsFormStore optionsFormStore = null;
            // ActiveElementType and the store are set before the form exists, so code that runs
            // while the dialog is open can read them.
            AppStartup.ActiveElementType = type;
            optionsFormStore = AppStartup.FormStores.GetFormStore(type);
            switch (type)
            {
                case ElementType.elementsFile:
                    AppStartup.ActiveSetupForm = new OptionsForm();
                    break;
                case ElementType.elementsDatabase:
                    AppStartup.ActiveSetupForm = new ElementsForm();
                    // Holding Shift when the form is opened turns on WithDatabase for every
                    // ElementsForm case.
                    AppStartup.ActiveSetupForm.WithDatabase = ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift);
                    break;
                case ElementType.files3D:
                    AppStartup.ActiveSetupForm = new ElementsForm();
                    AppStartup.ActiveSetupForm.WithDatabase = ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift);
                    break;
                case ElementType.recordsJournal:
                    AppStartup.ActiveSetupForm = new ElementsForm();
                    AppStartup.ActiveSetupForm.WithDatabase = ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift);
                    break;
                case ElementType.structTypes:
                    AppStartup.ActiveSetupForm = new ElementsForm();
                    AppStartup.ActiveSetupForm.WithDatabase = ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift);
                    break;
                case ElementType.fieldsTypes:
                    AppStartup.ActiveSetupForm = new ElementsForm();
                    AppStartup.ActiveSetupForm.WithDatabase = ModifierKeys.HasFlag(System.Windows.Forms.Keys.Shift);
                    break;
                case ElementType.administration:
                    AppStartup.ActiveSetupForm = new AdministrativeForm();
                    break;
            }
            // The default id is Guid.Empty and is ignored; a real id only reaches stores of type
            // ElementsFormStore.
            if (id != Guid.Empty && optionsFormStore is ElementsFormStore)
                ((ElementsFormStore)optionsFormStore).guid = id;
            // For an element type without a case above, ActiveSetupForm keeps whatever value it
            // already had.
            if (AppStartup.ActiveSetupForm != null)
            {
                ClearAlerts();
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"{type} not implemented yet");
                // The callback runs before the store is given to the form, so changes it makes are
                // visible when the form opens.
                action?.Invoke(optionsFormStore);
                AppStartup.ActiveSetupForm.OptionsStore = optionsFormStore;
                AppStartup.ActiveSetupForm.ElementKind = type;
                AppStartup.ActiveSetupForm.RightToLeft = RightToLeft;
                TranslateExtendersUi.TranslateForm(AppStartup.ActiveSetupForm);
                // ShowDialog blocks until the user closes the form; only then is the shared form
                // reference cleared.
                AppStartup.ActiveSetupForm.ShowDialog(e);
                AppStartup.ActiveSetupForm = null;
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo($"{type} not implemented yet");
            }
            // Resets the active element type after the form closes, and also when no form was
            // shown.
            AppStartup.ActiveElementType = 0;
        }

        internal void UpdateSchemeCheckState()
        {
            var isActive = AppStartup.ActiveScheme != null;
            // The check item mirrors whether a scheme is active and has to be called again
            // whenever AppStartup.ActiveScheme changes.
            schemeCheckItem.Checked = isActive;
        }

        internal void UpdateModuleCheckState()
        {
            var isActive = AppStartup.ActiveModuleForm != null;
            // The cpu item's check state shows whether a module form is open.
            cpu.Checked = isActive;
        }

        private void UpdateBarItemHint(object sender, EventArgs e)
        {
            // Handles only AGBarItem senders; items without a matching bar item are left
            // unchanged.
            if (!(sender is AGBarItem menuItem)) return;
            var barItem = BarCorrespondItemToAGBarItem(menuItem);
            if (barItem == null) return;
            // The caption is copied to both Hint and Caption so the tooltip matches the visible
            // text.
            barItem.Hint = menuItem.Caption;
            barItem.Caption = menuItem.Caption;
        }
        #endregion
    }
}
