/*
 * Menu and toolbar handlers for the main shell window, which turn bar item clicks into changes to
 * application-wide state kept in AppState and into dialogs. That state includes the selected
 * language, the translator window, the current scheme and the recently used schemes. Each
 * element-creation handler calls ShowElementsForm with its own ElementType and a context Guid, and
 * the calibrator path is gated by HasAdminRights. UpdateBarItemStates ties the visibility of the
 * scheme items to the auto-save toggle and their enabled state to whether the current scheme was
 * modified. AddSchemeToRecentlyUsedSchemes moves a scheme to the front of a most-recent-first
 * list.
 */
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;
using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors.ViewInfo;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private void OnLanguageItemClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the item that is already checked does nothing. Otherwise the old item is
            // unchecked first, so that one language item stays checked.
            if (selectedLanguageItem == e.Item) return;
            selectedLanguageItem.Checked = false;
            selectedLanguageItem = (BarCheckItem)e.Item;
            selectedLanguageItem.Checked = true;
            // The Tag holds a pair: Item1 is stored as the selected language and shown as the menu
            // caption, and Item2 is passed to the restart prompt.
            var langClassName = (Tuple<string, string>)selectedLanguageItem.Tag;
            AppState.AppSettings.SelectedLang = langClassName.Item1;
            // new Bitmap copies the glyph, so the menu does not share the item's image instance; a
            // null glyph clears the menu icon.
            languageMenu.Glyph = selectedLanguageItem.Glyph == null ? null : new Bitmap(selectedLanguageItem.Glyph);
            languageMenu.Caption = langClassName.Item1;
            // App state is marked read-only before the user is asked to restart the shell.
            AppState.IsReadOnly = true;
            AppState.PromptRebootShell(langClassName.Item2);
        }

        private void OnCreateElementOneClick(object sender, ItemClickEventArgs e)
        {
            // Like the HSD, BLUETOOTH and DEVICE handlers, this passes Guid.Empty as context;
            // STEALTH passes the current selection and STEALTHPLUS the selected geofence or group.
            ShowElementsForm(this, ElementType.NORMAL, Guid.Empty, null);
        }

        private void OnCreateElementTwoClick(object sender, ItemClickEventArgs e)
        {
            ShowElementsForm(this, ElementType.STEALTH, AppState.AppSettings.GetCurrentSelectionGuid(), null);
        }

        private void OnCreateElementThreeClick(object sender, ItemClickEventArgs e)
        {
            ShowElementsForm(this, ElementType.STEALTHPLUS, AppState.AppSettings.GetSelectedGeoFenceOrGroup(), null);
        }

        private void OnCreateElementFourClick(object sender, ItemClickEventArgs e)
        {
            ShowElementsForm(this, ElementType.HSD, Guid.Empty, null);
        }

        private void OnCreateElementFiveClick(object sender, ItemClickEventArgs e)
        {
            ShowElementsForm(this, ElementType.BLUETOOTH, Guid.Empty, null);    
        }

        private void OnCreateElementSixClick(object sender, ItemClickEventArgs e)
        {
            ShowElementsForm(this, ElementType.DEVICE, Guid.Empty, null);
        }

        private void OnToggleConnectionClick(object sender, ItemClickEventArgs e)
        {
            // A null ActiveConstructorForm means no constructor form is open, so this click opens
            // one; otherwise the click closes it.
            if (AppState.ActiveConstructorForm == null)
                OpenConstructorForm();
            else
                CloseConstructorForm();
        }

        private void OnSecureElementClick(object sender, ItemClickEventArgs e)
        {
            // HasAdminRights shows its own message when it refuses, so this handler just returns.
            if(!HasAdminRights())
                return;

            ShowElementsForm(this, ElementType.CALIBRATOR, Guid.Empty, null);
        }

        /// <summary>
        /// Check user role
        /// </summary>
        /// <returns>If the user is not allowed, a message will be showed and return false</returns>
        private bool HasAdminRights()
        {
            // With no roles, access is granted only when no module, auto-added ones included,
            // declares security levels on itself or on its ModuleInfo; otherwise the user is told
            // to wait for login.
            var roles = AppState.AppSettings.getRoles();
            if (!roles.Any())
            {
                var anySecuredModule = false;
                foreach (var module in AppState.AppSettings.GetModulesIncludesAutoAdded())
                {
                    if (module.SecurityLevels != null || module.ModuleInfo.SecurityLevels != null)
                    {
                        anySecuredModule = true;
                        break;
                    }
                }
                if (!anySecuredModule)
                    return true;
                XtraMessageBox.Show(GlobalSettings.CommonFields.str_WaitingForLogin,
                    Information, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            // Every role must be the admin role, so one non-admin role among several admin roles
            // still blocks access.
            if (roles.Any(r => !r.Value.roleName.Equals(GlobalSettings.ROLE_ADMIN)))
            {
                XtraMessageBox.Show(GlobalSettings.CommonFields.str_NotAllowedAdminRequest,
                    Information, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }

        private void OnTranslateClick(object sender, ItemClickEventArgs e)
        {
            ToggleTranslatorForm();
        }

        internal void ToggleTranslatorForm()
        {
            // The window reference in AppState is the toggle state. A new window takes this form's
            // RightToLeft, is translated before it is shown, and is owned by this form.
            if (AppState.TranslatorWindow != null)
            {
                translateItem.Checked = true;
                AppState.TranslatorWindow.Close();
            }
            else
            {
                translateItem.Checked = false;
                AppState.TranslatorWindow = new TranslatorForm(){RightToLeft = RightToLeft};
                TranslateExtendersUi.TranslateForm(AppState.TranslatorWindow);
                AppState.TranslatorWindow.Show(this);
            }
        }

        private static bool IsSchemeUpToDate(AGScheme info)
        {
            // Returns false for a null scheme, one missing from storage, or a CreatedByVersion
            // that does not parse.
            if (info == null
                || !AppState.SchemeStorage.Exists(info.GUID)
                || !Version.TryParse(info.CreatedByVersion, out var version))
                return false;

            return version.Revision <= System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;
        }

        private void ApplyFullMenusState(object sender, EventArgs e)
        {
            // ShowFullMenus follows isDesktopSwitching.
            barManager.ShowFullMenus = isDesktopSwitching;

        }
        private void OnMenuLockChanged(object sender, EventArgs e)
        {
            // The scheme menu is rebuilt only while isMenuLocked is true.
            if (isMenuLocked)
                RebuildSchemeMenu();
        }

        private void UpdateBarItemStates(object sender, EventArgs e)
        {
            // While auto-save is on, the manual scheme and layout items are hidden (Never);
            // otherwise they are always shown.
            var autoSave = autoSaveItem2.Checked;
            var visibility = autoSave ? BarItemVisibility.Never : BarItemVisibility.Always;

            desktopLookupItem.Visibility = visibility;
            discardChangesItem.Visibility = visibility;
            addSchemeItem.Visibility = visibility;
            deleteSchemeItem.Visibility = visibility;

            // While the scheme has unsaved modifications, auto-save, desktop switching, adding and
            // deleting are disabled until the changes are dealt with, and the desktop item's hint
            // gives the reason.
            if(AppState.AppSettings.CurrentScheme.WasModified)
            {
                autoSaveItem2.Enabled = false;
                desktopLookupItem.Enabled = false;
                desktopLookupItem.Hint = GlobalSettings.CommonFields.str_SchemeIsModified;
                discardChangesItem.Enabled = true;
                addSchemeItem.Enabled = false;
                deleteSchemeItem.Enabled = false;
            }
            else
            {
                autoSaveItem2.Enabled = true;
                desktopLookupItem.Enabled = true;
                desktopLookupItem.Hint = string.Empty;
                discardChangesItem.Enabled = true;
                addSchemeItem.Enabled = true;

                // Deleting needs more than one layout, so the last scheme cannot be removed.
                deleteSchemeItem.Enabled = AppState.Layouts.Count > 1;
            }

            autoRefreshItem.Visibility = visibility;
            dragAndDropItem.Visibility = visibility;
            autoHidingItem.Visibility = visibility;
            hidingItem.Visibility = visibility;
        }

        private void OnShowPanelClick(object sender, ItemClickEventArgs e)
        {
            // Each panel item's Tag holds a ModuleCaption. For a DockPanel, Visible toggles it to
            // hidden, Hidden shows it, and any other effective visibility leaves it as it is.
            var moduleCaption = (ModuleCaption)e.Item.Tag;
            if (moduleCaption.CaptionControl is DockPanel)
            {
                var panel = (DockPanel)moduleCaption.CaptionControl;
                var visibility = GetEffectiveVisibility(panel);
                if (visibility == DockVisibility.Visible)
                {
                    panel.Visible = false;
                    return;
                }
                if (visibility != DockVisibility.Hidden)
                    return;

                panel.Visible = true;
                // Each ancestor panel is made visible too, so the shown panel is not left inside a
                // hidden container.
                while (panel.ParentPanel != null)
                {
                    panel = panel.ParentPanel;
                    panel.Visible = true;
                }
                return;
            }

            ((Control)moduleCaption.ContentControl).BringToFront();
            // Content that is not a dock panel is brought to front; for a PanelControl caption,
            // firePanelVisibleChanged is also raised.
            if (moduleCaption.CaptionControl is PanelControl panelControl)
                firePanelVisibleChanged(panelControl);
        }

        internal override void AddSchemeToRecentlyUsedSchemes(Guid schemeGuid)
        {
            var newRecentlyUsedSchemes = new List<Guid>(5);
            // A scheme already at index 0 leaves the list unchanged. For example, with
            // [A,B,C,D,E], adding C (index 2) gives C, then A,B, then Skip(3).Take(2) = D,E, so
            // [C,A,B,D,E]; adding a new X gives [X,A,B,C,D].
            var indexOfSchemeInRecentSchemes = RecentlyUsedSchemes.IndexOf(schemeGuid);

            if (indexOfSchemeInRecentSchemes == 0)
                return;

            if (indexOfSchemeInRecentSchemes == -1)
            {
                newRecentlyUsedSchemes.Add(schemeGuid);
                newRecentlyUsedSchemes.AddRange(RecentlyUsedSchemes.Take(4));
            }
            else
            {
                newRecentlyUsedSchemes.Add(RecentlyUsedSchemes[indexOfSchemeInRecentSchemes]);
                newRecentlyUsedSchemes.AddRange(RecentlyUsedSchemes.Take(indexOfSchemeInRecentSchemes));
                newRecentlyUsedSchemes.AddRange(
                    RecentlyUsedSchemes.Skip(indexOfSchemeInRecentSchemes + 1)
                        .Take(5 - (indexOfSchemeInRecentSchemes + 1)));
            }

            // The new order is copied back into the same list instance, so any code holding that
            // reference sees the update.
            RecentlyUsedSchemes.Clear();
            RecentlyUsedSchemes.AddRange(newRecentlyUsedSchemes);
        }

        private void OnSaveSchemeClick(object sender, ItemClickEventArgs e)
        {
            // The Tag carries the SchemeSaveMode, so one handler serves several save items. The
            // progress text shows "saving" during the call, then Max is reset to 0 and the text to
            // "ready".
            AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Saving;
            AppState.SaveCurrentScheme(AppState.AppSettings, (SchemeSaveMode)e.Item.Tag);
            AppState.AppSettings.progressBar.Max = 0;
            AppState.AppSettings.progressBar.Text = GlobalSettings.CommonFields.str_Ready;
        }

        private void OnDeleteSchemeClick(object sender, ItemClickEventArgs e)
        {
            // The current scheme is removed only when the user answers OK; the dialog title is the
            // localized application name.
            if (XtraMessageBox.Show(GlobalSettings.CommonFields.str_DeleteSchemeQuestion,
                AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel) ==
                DialogResult.OK)
                AppState.RemoveScheme(AppState.AppSettings.CurrentScheme);
        }

        private void OnAddLanguageClick(object sender, ItemClickEventArgs e)
        {
            // The form takes this window's RightToLeft and is translated before it is shown
            // modally.
            var asl = new AddLanguageForm(){RightToLeft = RightToLeft};
            TranslateExtendersUi.TranslateForm(asl);
            asl.ShowDialog(this);
        }

        private void OnToggleRightToLeftClick(object sender, ItemClickEventArgs e)
        {
            // Yes becomes No; No, or any other value such as Inherit, becomes Yes.
            RightToLeft = RightToLeft == RightToLeft.Yes ? RightToLeft.No : RightToLeft.Yes;
        }

        /// <summary>
        /// Items whose Tag is not an AGBarButton are ignored through the as cast and the
        /// null-conditional call.
        /// </summary>
        private void OnAGBarButtonClick(object sender, ItemClickEventArgs e)
        {
            (e.Item.Tag as AGBarButton)?.OnItemClick();
        }
    }
}
