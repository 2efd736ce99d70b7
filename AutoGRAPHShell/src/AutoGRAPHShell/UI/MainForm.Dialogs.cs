/*
 * Part of the main shell window that opens the settings, sync, scheme, rights, remote-support and
 * about dialogs from toolbar items, running each through TranslateExtendersUi before it is shown.
 * It also closes alert popups by tag, builds the main and full-screen window captions, and saves
 * and restores which classic panels are checked in a menu. The event log and updater windows are
 * hidden instead of closed so the same instances are reused. The current desktop layout can be
 * saved under a caption into AppState.Layouts, which is kept sorted by caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.RemoteSupport;
using AutoGRAPHShell.UI.SchemesSynchronization;
using AutoGRAPHShell.UI.SchemeUserRightsManager;
using AutoGRAPHShell.UI.SyncServer;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// The getter builds a new BarStore from controlBar's docking values each time; the setter
        /// copies a stored BarStore back, and a null value resets the bar to the top dock at column
        /// 0, row 0, offset 0.
        /// </summary>
        internal BarStore BarLayout
        {
            get {
                return new BarStore {
                    DockStyle = controlBar.DockStyle,
                    DockCol = controlBar.DockCol,
                    DockRow = controlBar.DockRow,
                    Offset = controlBar.Offset
                };
            }

            set {
                if (value != null) {
                    controlBar.DockStyle = value.DockStyle;
                    controlBar.DockCol = value.DockCol;
                    controlBar.DockRow = value.DockRow;
                    controlBar.Offset = value.Offset;
                }
                else {
                    controlBar.DockStyle = BarDockStyle.Top;
                    controlBar.DockCol = 0;
                    controlBar.DockRow = 0;
                    controlBar.Offset = 0;
                }
            }
        }

        #region Toolbar

        private void ShowSyncWithServer(object sender, ItemClickEventArgs e)
        {
            // The using declaration disposes the dialog once ShowDialog returns at the end of the
            // method.
            using var syncForm = new SyncWithServer();
            TranslateExtendersUi.TranslateForm(syncForm);
            syncForm.ShowDialog(this);
        }

        private void ShowSchemesManager(object sender, ItemClickEventArgs e)
        {
            using var manageSchemeForm = new SchemesManagerForm();
            TranslateExtendersUi.TranslateForm(manageSchemeForm);
            manageSchemeForm.ShowDialog(this);
        }

        #endregion

        #region Popup Message

        private void ShowSchemeUserRights(object sender, ItemClickEventArgs e)
        {
            // Shown modeless with Show and owned by this form; this method does not dispose it.
            SchemeUserRightsManagerForm rightsForm = new SchemeUserRightsManagerForm();
            TranslateExtendersUi.TranslateForm(rightsForm);
            rightsForm.Show(this);
        }

        internal override void ShowPopup(string caption, string description, PopupType popupType = PopupType.Info,
            object tag = null)
        {
            // Maps the popup type to its image and hands the rest to the image-taking overload.
            ShowPopup(caption, description, GetImageBy(popupType), tag);
        }

        private void CloseAlertsByTag(object tag)
        {
            // A null tag closes nothing, so alerts without a tag are never matched here.
            if (tag == null)
                return;

            // When called off the UI thread, the method re-runs itself on the UI thread through
            // the synchronous Invoke, and the original call then returns.
            if (InvokeRequired)
            {
                void x() => CloseAlertsByTag(tag);
                Invoke(new Action(x));

                return;
            }

            // Alerts with a null Tag are filtered out before Equals is called on the Tag.
            foreach (var item in alertControl.AlertFormList.Where(q =>
                (q.AlertInfo.Tag == null) == false && q.AlertInfo.Tag.Equals(tag)))
                item.Close();
        }

        #endregion

        internal override void UpdateCaptions(AGScheme scheme)
        {
            // These defaults (application name plus data path, and the plain full-screen text) are
            // used when no scheme is given.
            string title = AppState.AppSettings.GetLocalizedApplicationName() + @" - " + AppState.DataPath;
            string status = GlobalSettings.CommonFields.str_FullScreen;

            if (scheme != null)
            {
                // A set Modified value (not DateTime.MinValue) goes into the
                // ModifiedSchemeWindowTitle format as caption, local modified time and base title.
                // Otherwise the caption is prefixed, e.g. "Fleet" with base "App - D:\Data" gives
                // "Fleet - App - D:\Data".
                title = (scheme.Modified != DateTime.MinValue)
                    ? string.Format(ModifiedSchemeWindowTitle, scheme._Caption,
                        scheme.Modified.ToLocalTime(),
                        title)
                    : scheme._Caption + " - " + title;

                status = scheme._Caption + " - " + status;
            }

            Text = title;
            // The full-screen window has its own caption, so it gets the status text.
            AppState.FullScreenWindow.Text = status;
        }

        internal override bool FullScreen
        {
            get { return AppState.FullScreenWindow.Visible; }
            set
            {
                // Toggles only when the requested state differs, so assigning the current value
                // does nothing.
                if (AppState.FullScreenWindow.Visible != value)
                    ToggleFullScreen();
            }
        }

        internal override void saveClassicControl()
        {
            base.saveClassicControl();
            List<ClassicPanelStore> topPanel = new List<ClassicPanelStore>();
            // Only links before the first group separator are scanned, and only checked
            // BarCheckItems are recorded; each item's Tag must be a ModuleCaption or the cast
            // throws.
            foreach (LinkPersistInfo item in classicPanelsMenu.LinksPersistInfo)
            {
                if (item.BeginGroup)
                    break;

                if (!(item.Item is BarCheckItem) || ((BarCheckItem)item.Item).Checked == false)
                    continue;

                var module = (ModuleCaption)item.Item.Tag;
                topPanel.Add(new ClassicPanelStore {
                    moduleName = module.OwnerModule.Name,
                    index = module.SortOrder
                });
            }

            // An empty list is stored as null, which restoreClassicMenu reads as nothing to
            // restore.
            classicControlStore.topPanels = topPanel.Any() ? topPanel.ToArray() : null;
        }

        internal override void restoreClassicMenu()
        {
            if (classicControlStore.topPanels != null)
            {
                // Uses the same group-separator boundary as saveClassicControl.
                foreach (LinkPersistInfo item in classicPanelsMenu.LinksPersistInfo)
                {
                    if (item.BeginGroup)
                        break;

                    // Unchecked items are clicked when their module name is in the saved list;
                    // matching is by name only, and the saved index is not used here.
                    if (item.Item is BarCheckItem && ((BarCheckItem)item.Item).Checked == false)
                    {
                        var module = (ModuleCaption)item.Item.Tag;
                        if (classicControlStore.topPanels.Any(q => q.moduleName == module.OwnerModule.Name))
                            item.Item.PerformClick();
                    }
                }
            }
        }

        /// <summary>
        /// Empty handlers for items and events that need a handler but no action.
        /// </summary>
        private void HandleNoOpClick(object sender, ItemClickEventArgs e)
        {
        }

        private void HandleNoOpEvent(object sender, EventArgs e)
        {
        }

        private void UpdateSizeCaption()
        {
            SetSizeCaption(Width, Height);
        }

        private void SetSizeCaption(int width, int height)
        {
            // E.g. a width of 1024 and a height of 768 give "1024 x 768".
            sizeInfoItem.Caption = width + @" x " + height;
        }

        private void ShowRemoteSupport(object sender, ItemClickEventArgs e)
        {
            // AppState.SchemeStorage is cast to IServerInfoProvider, so a storage that does not
            // implement it throws InvalidCastException here.
            var frm = new RemoteSupportPanel(GlobalSettings.shellFolder, (AutoGRAPHShell.SchemeStorage.ServerInfoProvider.IServerInfoProvider)AppState.SchemeStorage);
            TranslateExtendersUi.TranslateForm(frm);
            // IfUnresolved.Throw makes the call throw if ILocale is not registered in the current
            // scope.
            frm.ApplyLogo(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope)
                .Resolve<ILocale>(IfUnresolved.Throw).Locale);
            frm.ShowDialog(this);
        }

        private void CopyCaptionToClipboard(object sender, ItemClickEventArgs e)
        {
            // Clipboard.SetText throws if the caption is null or empty.
            Clipboard.SetText(statusCaptionItem.Caption, TextDataFormat.Text);
        }

        private void ShowAbout(object sender, ItemClickEventArgs e)
        {
            using (var frm = new About())
                frm.ShowDialog(this);
        }

        private void CloseAllAlerts()
        {
            // Closes this form's own alerts, then calls the parameterless overload.
            CloseAlerts(alertControl);
            CloseAlerts();
        }

        private void CloseAlerts(AlertControl alert)
        {
            if (alert != null)
            {
                foreach (var item in alert.AlertFormList)
                {
                    item.Close();
                }
            }
        }

        private void HandleNetworkSettingClick(object sender, ItemClickEventArgs e)
        {
            ShowNetworkSetting();
        }

        /// <summary>
        /// نمایش صفحه تنظیمات شبکه
        /// </summary>
        public void ShowNetworkSetting()
        {
            // The dialog is disposed when the using block ends.
            using (var frm = new NetworkSettings())
            {
                TranslateExtendersUi.TranslateForm(frm);
                frm.ShowDialog(this);
            }
        }

        private bool ShowShellSettings()
        {
            using (var form = new ShellSettingsForm())
            {
                TranslateExtendersUi.TranslateForm(form);
                form.ShowDialog(this);
                // The flag is read after the dialog closes but before it is disposed, so the
                // caller knows whether the scheme must be reopened.
                return form.NeedSchemeReopen;
            }
        }

        internal void EnsureEventLogChecked()
        {
            // Acts only when the item is unchecked, so an already checked item is left as it is.
            if (eventLogCheckItem.Checked == false)
                eventLogCheckItem.Checked = true;
        }

        private void ToggleEventLog(object sender, ItemClickEventArgs e)
        {
            // The same eventLogForm instance is shown or hidden to match the check item.
            if (eventLogCheckItem.Checked)
                eventLogForm.Show(this);
            else
                eventLogForm.Hide();
        }

        private void HideEventLogOnClose(object sender, CancelEventArgs e)
        {
            // Cancelling the close keeps the instance alive for reuse, and unchecking the item
            // keeps the menu in step with the hidden window.
            eventLogCheckItem.Checked = false;
            e.Cancel = true;
        }

        private void SaveDesktopLayout(object sender, ItemClickEventArgs e)
        {
            // With no current desktop there is no caption to edit, so nothing is saved.
            if (CurrentDesktopName == null)
                return;

            var caption = new StoreMultiCaption(CurrentDesktopName);
            var frm = new DesktopEditCaptionForm(caption);
            frm.RightToLeft = RightToLeft;
            TranslateExtendersUi.TranslateForm(frm);

            // Cancelling the dialog, or leaving the individual caption blank or whitespace, aborts
            // the save.
            if (frm.ShowDialog(this) == DialogResult.Cancel)
                return;

            var individualCaption = caption.IndividualCaption;

            if (string.IsNullOrWhiteSpace(individualCaption))
                return;

            // Layout strings are captured for both the main window and the full-screen window.
            StoreBuilderExtensions.GetLayoutStrings(this, AppState.FullScreenWindow, out var layout, out var maximizeLayout);

            // An existing layout with the same caption is overwritten only after the user
            // confirms; Cancel leaves it unchanged.
            if (AppState.Layouts.FirstOrDefault(q => q.Caption == individualCaption) is Layout existing)
            {
                if (XtraMessageBox.Show(ResaveDesktop, Warning, MessageBoxButtons.OKCancel) ==
                    DialogResult.Cancel)
                    return;
                existing.LayoutString = layout;
                existing.MaximizeLayoutString = maximizeLayout;
                var store = AppState.CaptureDesktopStore();
                // Modules and settings are taken from a fresh desktop store and passed through
                // CloneObject before being stored.
                existing.Modules = GlobalSettingsExtenders.CloneObject(store.Modules);
                existing.Settings = GlobalSettingsExtenders.CloneObject(store.Settings);
            }
            else
            {
                existing = new Layout(caption, layout, maximizeLayout);
                var store = AppState.CaptureDesktopStore();
                existing.Modules = GlobalSettingsExtenders.CloneObject(store.Modules);
                existing.Settings = GlobalSettingsExtenders.CloneObject(store.Settings);
                AppState.Layouts.Add(existing);
                // The list is re-sorted by ordinal caption only after an insert; overwriting keeps
                // the caption, so the order stays valid.
                AppState.Layouts.Sort((q, w) => string.Compare(q.Caption, w.Caption, StringComparison.Ordinal));
            }

            // The saved caption becomes the current desktop, is logged, and the scheme state is
            // refreshed.
            CurrentDesktopName = caption;
            CaptionStore = caption;
            GlobalSettings.LogInfo(string.Format(DesktopNameHasBeenSaved, caption));
            AppState.RefreshSchemeState();
        }

        private void HideUpdaterOnClose(object sender, CancelEventArgs e)
        {
            updaterForm.Hide();
            // shown by ShowDialog, the close goes on: it only hides the dialog, and the windows ShowDialog disabled are enabled again when it is closed
            e.Cancel = !updaterForm.Modal;
        }

        private void SetLayoutDropDownRows(object sender, CancelEventArgs e)
        {
            var control = (LookUpEdit)sender;
            var rowCount = AppState.Layouts.Count;
            // Caps the dropdown at seven rows, e.g. 3 layouts give 3 rows and 12 give 7.
            control.Properties.DropDownRows = rowCount > 7 ? 7 : rowCount;
        }

        /// <summary>
        /// Adapts the bar item click event to the parameterless ToggleFullScreen.
        /// </summary>
        private void ToggleFullScreen(object sender, ItemClickEventArgs e) => ToggleFullScreen();
    }
}
