/*
 * Handles the main form's menu and dialog events. It reopens the classic-menu modules that were
 * stored as top panels and shows modal dialogs for remote support, network settings, about and
 * desktop naming. The event log and updater forms are kept alive by cancelling their close. The
 * current desktop is saved into AppStartup.Layouts by overwriting a layout with the same name or
 * adding a new one, and then the scheme changes are applied.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.RemoteSupport;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using AutoGRAPHShell.SchemeStorage.ServerInfoProvider;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region RestoreMenu
        /// <summary>
        /// Walks the classic menu's links in order and stops at the first link that begins a group.
        /// Each unchecked check item whose Tag module matches any stored top panel is clicked to
        /// reopen it. Nothing happens when no top panels were stored.
        /// </summary>
        internal override void restoreClassicMenu()
        {
            if (classicControlStore.topPanels != null)
                foreach (DevExpress.XtraBars.LinkPersistInfo linkPersistInfo in classicMenuItem.LinksPersistInfo)
                {
                    if (linkPersistInfo.BeginGroup)
                        break;

                    if (linkPersistInfo.Item is DevExpress.XtraBars.BarCheckItem)
                    {
                        // Only unchecked items are clicked, so modules already shown are left
                        // alone.
                        if (((DevExpress.XtraBars.BarCheckItem)linkPersistInfo.Item).Checked)
                            continue;

                        var closure = new ClassicMenuClosure();
                        // The item's Tag must hold a ModuleCaption, or this cast throws.
                        closure.module = (ModuleCaption)linkPersistInfo.Item.Tag;
                        if (classicControlStore.topPanels.Any(closure.MatchesPanelStore))
                            linkPersistInfo.Item.PerformClick();
                    }
                }
        }
        #endregion
        #region replaced events
        /// <summary>
        /// Empty handlers. Attaching one makes an item click or event do nothing.
        /// </summary>
        private void NoOpItemClick(object sender, ItemClickEventArgs e) { }
        private void NoOpEvent(object sender, EventArgs e) { }
        #endregion
        #region events
        private void OnSizeChanged()
        {
            UpdateSizeCaption(Width, Height);
        }
        private void UpdateSizeCaption(int width, int height)
        {
            // For example, a 1024 by 768 window shows "1024 x 768".
            backupMenu.Caption = width.ToString() + @" x " + height.ToString();
        }

        private void OnRemoteSupportClick(object sender, ItemClickEventArgs e)
        {
            // SchemeStorage must implement IServerInfoProvider, or this cast throws.
            var p = new RemoteSupportPanel(GlobalSettings.shellFolder, (IServerInfoProvider)AppStartup.SchemeStorage);

            TranslateExtendersUi.TranslateForm(p);
            // The logo follows the locale resolved from the container.
            p.SetLogo(GlobalSettings.Container.Resolve<ILocale>().Locale);
            p.ShowDialog(this);
        }

        private void OnCopyCaptionClick(object sender, ItemClickEventArgs e)
        {
            System.Windows.Forms.Clipboard.SetText(this.captionStaticItem.Caption, TextDataFormat.Text);
        }

        private void OnAboutClick(object sender, ItemClickEventArgs e)
        {
            using (var about = new About())
                about.ShowDialog(this);
        }

        /// <summary>
        /// Open alert windows are closed first and the stored alerts are cleared afterwards.
        /// </summary>
        private void CloseAllAlerts()
        {
            CloseAlertForms(alertControl);
            ClearAlerts();
        }
        private void CloseAlertForms(DevExpress.XtraBars.Alerter.AlertControl ctrl)
        {
            // A null alert control is tolerated and skipped.
            if (ctrl != null)
                foreach (DevExpress.XtraBars.Alerter.AlertForm info in ctrl.AlertFormList)
                    info.Close();
        }

        private void OnNetworkSettingClick(object sender, ItemClickEventArgs e)
        {
            ShowNetworkSetting();
        }
        public void ShowNetworkSetting()
        {
            using (NetworkSettings networkSettings = new NetworkSettings())
            {
                TranslateExtendersUi.TranslateForm(networkSettings);
                networkSettings.ShowDialog((IWin32Window)this);
            }
        }

        internal void EnsureEventLogChecked()
        {
            if (!eventLogCheckItem.Checked)
                eventLogCheckItem.Checked = true;
        }
        /// <summary>
        /// The check item's state decides whether the event log form is shown or hidden.
        /// </summary>
        private void OnEventLogToggleClick(object sender, ItemClickEventArgs e)
        {
            if (eventLogCheckItem.Checked)
                eventLogForm.Show(this);
            else
                eventLogForm.Hide();
        }
        private void OnEventLogFormClosing(object sender, CancelEventArgs e)
        {
            eventLogCheckItem.Checked = false;
            // Cancelling the close keeps the form instance for the toggle to show again, and the
            // check item is cleared to match.
            e.Cancel = true;
        }

        private void OnSaveDesktopClick(object sender, ItemClickEventArgs e)
        {
            // Saving needs a current desktop, otherwise nothing is stored.
            if (CurrentDesktopName == null)
                return;

            StoreMultiCaption caption = new StoreMultiCaption(CurrentDesktopName);
            DesktopEditCaptionForm editForm = new DesktopEditCaptionForm(caption) { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(editForm);
            if (editForm.ShowDialog((IWin32Window)this) == DialogResult.Cancel)
                return;

            DesktopEditState state = new DesktopEditState();
            state.LayoutName = caption.IndividualCaption;
            // A blank or whitespace-only name stops the save before any layout is touched.
            if (string.IsNullOrWhiteSpace(state.LayoutName))
                return;

            string layoutString, maximizeLayoutString;
            // Both the normal and the maximized layout strings are captured from this form and the
            // full-screen window.
            DesktopStoreExtensions.GetLayoutStrings(this, AppStartup.FullScreenWindow, out layoutString, out maximizeLayoutString);
            // A layout whose name matches the entered one is overwritten in place after the user
            // confirms, and Cancel leaves it unchanged.
            Layout layout = AppStartup.Layouts.FirstOrDefault(state.MatchesName);
            if (layout != null)
            {
                if (XtraMessageBox.Show(ResaveDesktop, Warning, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;

                layout.LayoutString = layoutString;
                layout.MaximizeLayoutString = maximizeLayoutString;
                DesktopStore store = AppStartup.CreateDesktopStore();
                // Modules and settings come from a freshly created desktop store and are cloned
                // into the layout.
                layout.Modules = GlobalSettingsExtenders.CloneObject<CustomStoreModule[]>(store.Modules);
                layout.Settings = GlobalSettingsExtenders.CloneObject<SchemeSettingsStore>(store.Settings);
            }
            else
            {
                Layout newLayout = new Layout(caption, layoutString, maximizeLayoutString);
                DesktopStore store = AppStartup.CreateDesktopStore();
                newLayout.Modules = GlobalSettingsExtenders.CloneObject<CustomStoreModule[]>(store.Modules);
                newLayout.Settings = GlobalSettingsExtenders.CloneObject<SchemeSettingsStore>(store.Settings);
                AppStartup.Layouts.Add(newLayout);
                // A new layout is added and the list is re-sorted by caption, so new entries land
                // in caption order.
                AppStartup.Layouts.Sort(PredicateCache.Instance.CompareLayoutCaptions);
            }

            // The saved caption becomes the current desktop, the change is logged, and the scheme
            // changes are applied afterwards.
            CurrentDesktopName = caption;
            CaptionStore = caption;
            GlobalSettings.LogInfo(string.Format(StringResolver.Decode("", 60239), (object)caption));
            AppStartup.ApplySchemeChanges();
        }

        private void OnUpdaterFormClosing(object sender, CancelEventArgs e)
        {
            // Like the event log, the updater form is hidden rather than closed, so it can be
            // shown again.
            updaterForm.Hide();
            e.Cancel = true;
        }

        private void OnLookUpDropDown(object sender, CancelEventArgs e)
        {
            LookUpEdit lk = (LookUpEdit)sender;
            int layoutCount = AppStartup.Layouts.Count;
            // The drop-down shows one row per layout up to seven. For example, 3 layouts give 3
            // rows and 12 give 7.
            lk.Properties.DropDownRows = layoutCount > 7 ? 7 : layoutCount;
        }

        private void OnLayoutsMenuClick(object sender, ItemClickEventArgs e)
        {
            // Clicking the layouts menu item toggles full screen.
            ToggleFullScreen();
        }
        #endregion
    }
}
