/*
 * Handles the main form's menu commands and its shutdown. On closing, the form first asks about
 * unsaved changes. Unless the close came from Application.Exit, it then gathers language, layout
 * direction, skin, scheme, constructor and translator state into a ShellSettingsStore, writes it
 * to the user desktop file, and may offer to send downloaded update packages. Menu clicks open an
 * options form for an ElementType, toggle the constructor or translator window, switch the UI
 * language (which requests a restart), or show and hide module panels. Popup handlers refresh the
 * enabled and visible state of items each time a menu opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;
using DevExpress.XtraRichEdit;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Docking;

using Microsoft.WindowsAPICodePack.Dialogs;
using DevExpress.Utils;

using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using AG = AutoGRAPHShell.UI.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If another handler already cancelled the close, none of the saving below runs.
            if (e.Cancel) return;

            // When the unsaved-changes prompt returns false, the close is cancelled and exit
            // cleanup is switched off, so the application keeps running untouched.
            if (!AppStartup.ConfirmUnsavedChanges(AppStartup.AppSettings, LaunchOptions.None))
            {
                AppStartup.CleanupOnExit = false;
                e.Cancel = true;
                return;
            }

            GlobalSettings.LogDebug("Form not canceled, closing operation was: " + e.CloseReason.ToString());

            com.SetControlsEnabled();

            // A close caused by Application.Exit returns here, so the desktop file is not written
            // and no update prompt appears.
            if (e.CloseReason == CloseReason.ApplicationExitCall)
                return;

            // The child windows' parameter hooks run before the snapshot below is built, which
            // reads AppStartup.ConstructorOptions and the translator options.
            if (AppStartup.ConstructorWindow != null)
                AppStartup.ConstructorWindow.setParametersBeforeClosing();

            if (AppStartup.TranslatorWindow != null)
                AppStartup.TranslatorWindow.SetParametersBeforeClosing();

            // crh.Checked is turned into RightToLeft.Yes or No, and the checked states of cpt and
            // cpu are passed as the constructor and translator visibility flags.
            var shellSettings = saveParametersBeforeClosing(AppStartup.AppSettings, AppStartup.AppSettings.SelectedLang,
                crh.Checked ? RightToLeft.Yes : RightToLeft.No, cpt.Checked, cpu.Checked, RecentlyUsedSchemes, AppStartup.TranslatorOptions);

            AppStartup.SaveUserDesktopFile(AppStartup.AppSettings, shellSettings);

            // The update prompt only appears when com exists and reports completed packages, and
            // packages are sent only if the user answers Yes.
            if (com != null && com.HasCompletedPackages() &&
                XtraMessageBox.Show(this.LookAndFeel, str_UpdatesAreDownloaded, str_Updates, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    com.SendSelectedPackages();
        }

        /// <summary>
        /// Builds the settings snapshot saved at close. Optional parts keep their defaults when
        /// their source is absent: the scheme name and GUID need a current scheme, the language
        /// needs a non-blank name, and constructor or translator settings need non-empty bounds.
        /// </summary>
        private ShellSettingsStore saveParametersBeforeClosing(AG settings, string selectedLang, RightToLeft rightToLeft, bool constructorVisible, bool translatorVisible, List<Guid> recentlyUsedSchemes, TranslatorSettings translatorSettings)
        {
            ShellSettingsStore shellSettings = new ShellSettingsStore() { ShowStartFormAtStartup = StartForm.StartForm.ShowAtStartup, PartialExportSchemeFormSize = PartialExportScheme.PartialExportSchemeForm.SavedSize };

            if (settings.CurrentScheme != null)
            {
                shellSettings.schemeFileName = settings.CurrentScheme.Name;
                shellSettings.schemeGUID = settings.CurrentScheme.GUID;
            }

            if (string.IsNullOrWhiteSpace(selectedLang) == false)
                shellSettings.langName = selectedLang;

            shellSettings.RTL = rightToLeft.ToString();

            shellSettings.schemeSettings = DesktopStoreExtensions.CreateSchemeSettingsStore();

            shellSettings.skinName = lookAndFeel.LookAndFeel.SkinName;

            if (AppStartup.ConstructorOptions != null)
            {
                if (!AppStartup.ConstructorOptions.Bounds.IsEmpty)
                {
                    shellSettings.ConstructorSettings = AppStartup.ConstructorOptions;
                    shellSettings.ConstructorSettings.Visible = constructorVisible;

                    // Caption size and view mode are stored together, and only when a caption size
                    // has been recorded.
                    var captionSize = AppStartup.ConstructorOptions.EditCaptionSize;
                    if (captionSize.IsEmpty == false)
                    {
                        shellSettings.ConstructorSettings.EditCaptionSize = AppStartup.ConstructorOptions.EditCaptionSize;
                        shellSettings.ConstructorSettings.EditCaptionViewMode = AppStartup.ConstructorOptions.EditCaptionViewMode;
                    }
                }
            }

            if (translatorSettings != null)
            {
                if (!translatorSettings.Bounds.IsEmpty)
                {
                    // Translator settings are stored as a new TranslatorSettings built from the
                    // passed object, and that new object gets the visibility flag.
                    shellSettings.TranslatorSettings = new TranslatorSettings(translatorSettings);
                    shellSettings.TranslatorSettings.Visible = translatorVisible;
                }
            }

            shellSettings.pageSettings = AppStartup.CachedBytes;

            shellSettings.recentlyUsedSchemes = recentlyUsedSchemes;

            return shellSettings;
        }

        #region Main menu items handling

        void exitButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }

        void langButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the language that is already checked returns at once, so no restart is
            // requested.
            if (cot == e.Item) return;

            // Only one language item stays checked: the old one is unchecked before cot is
            // replaced.
            cot.Checked = false;

            cot = (BarCheckItem)e.Item;

            cot.Checked = true;

            // The item's Tag must be a string pair: Item1 becomes SelectedLang and the caption of
            // cpr, and Item2 is passed to ConfirmReboot.
            Tuple<string, string> langDescr = (Tuple<string, string>)cot.Tag;

            AppStartup.AppSettings.SelectedLang = langDescr.Item1;

            // new Bitmap(image) copies the glyph, so cpr does not share the Image instance with
            // the menu item.
            cpr.Glyph = cot.Glyph != null ? new Bitmap(cot.Glyph) : null;

            cpr.Caption = langDescr.Item1;

            // The restart flag is set before the confirmation, so it is already set whatever
            // ConfirmReboot does.
            AppStartup.RebootPending = true;
            AppStartup.ConfirmReboot(langDescr.Item2);
        }

        void partialExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Forms with no specific target get an empty Guid; the settings and app-settings
            // buttons pass their target ids instead.
            ShowOptionsForm(this, ElementType.PartialExport, default(Guid), null);
        }

        void settingsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptionsForm(this, ElementType.Settings, AppStartup.AppSettings.GetSettingsTargetId(), null);
        }

        void appSettingsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptionsForm(this, ElementType.AppSettings, AppStartup.AppSettings.GetAppSettingsTargetId(), null);
        }

        void graphicsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptionsForm(this, ElementType.Graphics, default(Guid), null);
        }

        void pulseCounterButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptionsForm(this, ElementType.PulseCounter, default(Guid), null);
        }

        void testsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowOptionsForm(this, ElementType.Tests, default(Guid), null);
        }

        void deviceCommonFieldsVisibleButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (AppStartup.ConstructorWindow == null)
            {
                ShowConstructorForm();
                return;
            }

            CloseConstructorForm();
        }

        /// <summary>
        /// Returns false and shows an error in two cases: no roles are known yet while some module,
        /// auto-added ones included, declares security levels, or any known role has the Admin
        /// option. It returns true otherwise, including when there are no roles and no secured
        /// modules.
        /// </summary>
        private bool isAnyRoleExist()
        {
            SortedDictionary<string, ServerSecurityInfo> roles = AppStartup.AppSettings.getRoles();

            if (!roles.Any())
            {
                if (AppStartup.AppSettings.GetModulesIncludesAutoAdded().Any(m => m.SecurityLevels != null || m.ModuleInfo.SecurityLevels != null))
                {
                    XtraMessageBox.Show(GlobalSettings.CommonFields.str_WaitingForLogin, Information,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }

            if (roles.Any(s => s.Value.SecurityOptionName == SecurityOption.Admin))
            {
                XtraMessageBox.Show(GlobalSettings.CommonFields.str_NotAllowedAdminRequest, Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        void allSettingsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The all-settings form opens only after the role check passes.
            if (!isAnyRoleExist()) return;
            ShowOptionsForm(this, ElementType.AllSettings, default(Guid), null);
        }

        void translatorButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            ToggleTranslatorForm();
        }

        internal void ToggleTranslatorForm()
        {
            // Acts as a toggle: an open translator window is closed, otherwise a new one is
            // created, translated and shown.
            if (AppStartup.TranslatorWindow != null)
            {
                cpu.Checked = true;
                ((Form)AppStartup.TranslatorWindow).Close();
                return;
            }

            cpu.Checked = false;

            // The new window takes this form's RightToLeft and is translated before Show(this)
            // makes this form its owner.
            AppStartup.TranslatorWindow = new TranslatorForm() { RightToLeft = RightToLeft };

            TranslateExtendersUi.TranslateForm(AppStartup.TranslatorWindow);

            ((Form)AppStartup.TranslatorWindow).Show(this);
        }

        void schemeMenu_Popup(object sender, EventArgs e)
        {
            // The current ShowFullMenus value is kept in cop and restored by schemeMenu_CloseUp,
            // so switching it off lasts only while this menu is open.
            cop = barManager.ShowFullMenus;
            barManager.ShowFullMenus = false;

            bool isSupported = isStoredSchemeSupported(AppStartup.AppSettings.CurrentScheme);

            crq.Enabled = isSupported;
            cpi.Enabled = isSupported;
        }

        private static bool isStoredSchemeSupported(AGScheme scheme)
        {
            bool result = false;

            if (scheme != null && AppStartup.SchemeStorage.Exists(scheme.GUID))
            {
                Version createdByVersion;
                if (Version.TryParse(scheme.CreatedByVersion, out createdByVersion))
                    result = createdByVersion.Revision <= Assembly.GetExecutingAssembly().GetName().Version.Revision;
            }

            return result;
        }

        void schemeMenu_CloseUp(object sender, EventArgs e)
        {
            barManager.ShowFullMenus = cop;
        }

        void MenuFormVisibilityItems_Popup(object sender, EventArgs e)
        {
            // Checking cqw hides the listed items, and leaving it unchecked shows them.
            BarItemVisibility fullShow = cqw.Checked ?
                                                        DevExpress.XtraBars.BarItemVisibility.Never :
                                                        DevExpress.XtraBars.BarItemVisibility.Always;

            cqt.Visibility = fullShow;
            cqx.Visibility = fullShow;
            cqr.Visibility = fullShow;
            cqs.Visibility = fullShow;

            // In a modified scheme, cqx is the only one of these items left enabled, and cqt's
            // hint says why it is disabled.
            if (AppStartup.AppSettings.CurrentScheme.WasModified)
            {
                cqw.Enabled = false;
                cqt.Enabled = false;
                cqt.Hint = GlobalSettings.CommonFields.str_SchemeIsModified;
                cqx.Enabled = true;
                cqr.Enabled = false;
                cqs.Enabled = false;
            }
            else
            {
                cqw.Enabled = true;
                cqt.Enabled = true;
                cqt.Hint = string.Empty;
                cqx.Enabled = true;
                cqr.Enabled = true;
                // cqs is enabled only when there is more than one layout to choose from.
                cqs.Enabled = AppStartup.Layouts.Count > 1;
            }

            cqg.Visibility = fullShow;
            cqd.Visibility = fullShow;
            cqe.Visibility = fullShow;
            cqf.Visibility = fullShow;
        }

        void recentSchemesMenu_Popup(object sender, EventArgs e)
        {
            // The recent-schemes list is rebuilt only when cou is set, so opening the menu does
            // not rebuild it every time.
            if (cou)
                RebuildSchemeMenu();
        }

        void moduleCaptionButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag must hold a ModuleCaption, otherwise the cast throws.
            ModuleCaption caption = (ModuleCaption)e.Item.Tag;

            if (caption.AnchorControl is DockPanel)
            {
                DockPanel dockPanel = (DockPanel)caption.AnchorControl;
                DockVisibility visibility = GetEffectiveVisibility(dockPanel);

                // A visible dock panel is hidden. A hidden one is shown together with every parent
                // panel, since a child inside a hidden parent would stay unseen. Any other state,
                // such as auto-hide, is left as it is.
                if (visibility == DockVisibility.Visible)
                {
                    dockPanel.Visible = false;
                    return;
                }

                if (visibility != DockVisibility.Hidden)
                    return;

                dockPanel.Visible = true;
                while (dockPanel.ParentPanel != null)
                {
                    dockPanel = dockPanel.ParentPanel;
                    dockPanel.Visible = true;
                }
                return;
            }

            // A control that is not docked is brought to the front, and panel anchors also raise
            // the visibility-changed notification.
            caption.HostedControl.BringToFront();

            PanelControl panelControl = caption.AnchorControl as PanelControl;
            if (panelControl != null)
                firePanelVisibleChanged(panelControl);
        }

        #endregion
    }
}
