/*
 * Runs the scheme-update workflow for the main form. It sets the update menu and status items from
 * the data loader binder's connection state, and it checks the server for a newer revision of the
 * current scheme. Click handlers save the connection and start checks. CheckSchemeUpdates turns
 * the update controls off, runs SynchronizeScheme for new-format schemes and turns the controls
 * back on in its finally block. SynchronizeScheme compares the server's revision with local
 * storage, then either downloads at once and prompts, or wires clickItem to a download or update
 * prompt and fires it. The prompts share the lastStatusText and itemClickHandler fields.
 */
using System;
using System.Linq;
using AGInterfaces;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraBars;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.StartForm;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Properties;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using AutoGRAPHShell.UI.Modules;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DryIoc;

#pragma warning disable DX5202 // An explicit size or explicit minimum size must be set on the form

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        //
        //--- SCHEME UPDATES ---
        // 
        #region Scheme Updates

        public void UpdateSchemeUpdatesMenuState(bool reinitialize = false)
        {
            // With reinitialize set, the binder is pointed at the current scheme before its state
            // is read; when there is no current scheme, the selection is cleared instead.
            if (reinitialize)
            {
                if (AppState.AppSettings.CurrentScheme == null)
                    dataLoaderBinder.ClearSelection();
                else
                    dataLoaderBinder.SelectScheme(AppState.AppSettings.CurrentScheme.GUID);
            }

            // Both flags are read once, so every item below is set from the same snapshot of the
            // binder.
            var hasConnection = dataLoaderBinder.HasConnection;
            var isLoaderMissing = dataLoaderBinder.IsLoaderMissing;
            // statusInfoItem and connectionStatusItem are set to opposite states, so exactly one
            // of them is shown.
            statusInfoItem.Visibility = VisibilityConverter.ToVisibility(!hasConnection);
            connectionStatusItem.Visibility = VisibilityConverter.ToVisibility(hasConnection);
            if (hasConnection)
            {
                // For an address "host" and username "user" the text becomes "host (user)", or
                // "host (user) - offline" when the loader is missing; it is then placed into
                // str_SchemeUpdatesSource.
                string format = "{0} ({1})";

                if (isLoaderMissing)
                    format = "{0} ({1}) - offline";

                string str = string.Format(format, dataLoaderBinder.ConnectionAddress, dataLoaderBinder.ConnectionUsername);

                connectionStatusItem.Caption = string.Format(str_SchemeUpdatesSource, str);
                // With a connection but no loader, only download is offered; with a loader,
                // auto-update and check are offered instead.
                downloadMenuItem.Visibility = VisibilityConverter.ToVisibility(isLoaderMissing);
                autoUpdateMenuItem.Visibility = VisibilityConverter.ToVisibility(!isLoaderMissing);
                checkMenuItem.Visibility = VisibilityConverter.ToVisibility(!isLoaderMissing);
                // the scheme's server (signed in to on the start form) is told to the scheme's modules
                if (!isLoaderMissing)
                    (AppState.AppSettings.propertiesRegistryModule?.ShellProvider as AGInterfaces.UI.IAutoGRAPHShell)?.ServerLog(AGInterfaces.UI.ServerLog.APIConnect, dataLoaderBinder.HostSetting);
            }
            else
            {
                // Without a connection, the caption is cleared and all three update items are
                // hidden.
                connectionStatusItem.Caption = string.Empty;
                downloadMenuItem.Visibility = BarItemVisibility.Never;
                autoUpdateMenuItem.Visibility = BarItemVisibility.Never;
                checkMenuItem.Visibility = BarItemVisibility.Never;
            }
        }

        private void OnCheckForUpdatesClick(object sender, ItemClickEventArgs e)
        {
            // A check starts only when SaveConnection returns true, but the menu is refreshed
            // either way, so a failed save still updates the items.
            if (dataLoaderBinder.SaveConnection())
                CheckSchemeUpdatesAsync(false);

            UpdateSchemeUpdatesMenuState();
        }

        private void OnResetSchemeClick(object sender, ItemClickEventArgs e)
        {
            // After the stored secrets are cleared, the menu is refreshed so the items match the
            // binder's new connection state.
            dataLoaderBinder.ClearStoredSecrets();
            UpdateSchemeUpdatesMenuState();
        }

        private void OnDownloadClick(object sender, ItemClickEventArgs e)
        {
            // Here true is passed, while the check, apply and event paths pass false.
            CheckSchemeUpdatesAsync(true);
        }

        /// <summary>
        /// Requires a current scheme, because its GUID is read without a null check.
        /// </summary>
        internal void ApplySchemeUpdate()
        {
            dataLoaderBinder.SelectScheme(AppState.AppSettings.CurrentScheme.GUID);
            // When the loader is missing, the connection is saved before the menu is refreshed and
            // the check starts.
            if (dataLoaderBinder.IsLoaderMissing)
                dataLoaderBinder.SaveConnection();
            UpdateSchemeUpdatesMenuState();
            CheckSchemeUpdatesAsync(false);
        }

        private void OnSchemeCheckRequested(object sender, EventArgs e)
        {
            RunSchemeCheck();
        }

        private void RunSchemeCheck()
        {
            // Checks started by the event are never interactive, so their results go only to the
            // log.
            CheckSchemeUpdates(false);
        }

        /// <summary>
        /// When interactive is true, a "checking" popup appears first, followed by a "not found" or
        /// "failed" popup. All of them carry schemeUpdatesPopupTag, so the checking popup can be
        /// closed by its tag.
        /// </summary>
        private void CheckSchemeUpdates(bool interactive)
        {
            GlobalSettings.LogInfo(
                "Official scheme checkout" + (interactive ? "(advanced)" : String.Empty));

            // The controls are turned off here and back on in the finally block, so both an early
            // return and an exception leave them enabled.
            SetSchemeUpdatesEnabled(false);

            if (interactive)
                ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesChecking, PopupType.Info, schemeUpdatesPopupTag);

            try
            {
                var currentScheme = AppState.AppSettings.CurrentScheme;
                // With no current scheme, or none stored under its GUID, the check returns without
                // a popup; the finally block still runs.
                if (currentScheme == null || !AppState.SchemeStorage.Exists(currentScheme.GUID))
                {
                    GlobalSettings.LogInfo("AutoGRAPH scheme is found");

                    return;
                }

                var isChecked = false;

                // Only new-format schemes are synchronized; any other scheme leaves isChecked
                // false, which leads an interactive check to the "not found" popup.
                if (currentScheme.NewFormat)
                {
                    isChecked = SynchronizeScheme(currentScheme);
                }

                if (interactive)
                {
                    // The checking popup is closed before any result popup is shown.
                    CloseAlertsByTag(schemeUpdatesPopupTag);

                    if (!isChecked)
                        ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesNotFound, PopupType.Info, schemeUpdatesPopupTag);
                }
            }
            catch (Exception exception)
            {
                // A failure is always logged, but it is shown to the user only in interactive
                // mode.
                GlobalSettings.LogError("Failed to check scheme updates: " + exception.Message, exception);

                if (interactive)
                    ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesFailed, PopupType.Error, schemeUpdatesPopupTag);
            }
            finally
            {
                SetSchemeUpdatesEnabled(true);
            }
        }

        /// <summary>
        /// Returns true once a prompt is shown or queued. It returns false when there is no
        /// connection, the scheme list fails, the scheme is absent from the server or there is no
        /// newer revision.
        /// </summary>
        private bool SynchronizeScheme(AGScheme currentScheme)
        {
            var connection = dataLoaderBinder.GetDataLoader();
            if (connection == null)
            {
                GlobalSettings.LogInfo("Server connection does not found");

                return false;
            }

            var schemeLoader = connection.GetSchemeLoader();

            // The storage comes from the DryIoc container; the synchronizer uses it, and the
            // revision comparison below reads from it.
            var schemeItemsStorage = GlobalSettings.Container.Resolve<ISchemeItemsStorage>();

            var schemesSynchronizer = new SchemesSynchronizer(currentScheme, AppState.AppSettings, schemeItemsStorage);

            var schemeList = schemeLoader.GetSchemeList(null);

            if (schemeList.Result != SchemeAccessResult.Success)
            {
                GlobalSettings.LogInfo("Can't get scheme list: " + schemeList.Result);

                return false;
            }

            // Server schemes are matched to the local one by GUID, and the first match is used.
            var schemeInfo = schemeList.Schemes.FirstOrDefault(s => s.Guid == currentScheme.GUID);

            if (schemeInfo == null)
            {
                GlobalSettings.LogInfo("The requested scheme is not found on the server");

                return false;
            }

            // The server info is assigned before CanReadServerScheme is read below.
            schemesSynchronizer.ServerSchemeInfo = schemeInfo;

            // Revisions are compared by the server scheme's Id: a server revision of 12 against a
            // stored 12 means no update, while 13 goes on.
            if (schemeInfo.Revision <= schemeItemsStorage.GetSchemeLastRevision(schemeInfo.Id))
            {
                GlobalSettings.LogInfo("There are no updates for the scheme");
                SetSchemeUpdatesEnabled(true);

                return false;
            }

            // For a forced update whose server scheme cannot be read, the scheme is downloaded at
            // once and the update prompt follows, with no download prompt first.
            if (currentScheme.ForceUpdate && !schemesSynchronizer.CanReadServerScheme)
            {
                GlobalSettings.LogInfo(
                    "Updates for the scheme are found on the server, showing 'Check for updates' button");

                try
                {
                    // The wait form is closed in the finally block even if the download throws;
                    // the exception then reaches the catch in CheckSchemeUpdates.
                    splashManager.ShowWaitForm();
                    schemesSynchronizer.DownloadWithoutSynchronization(schemeLoader, null, null);
                }
                finally
                {
                    splashManager.CloseWaitForm();
                }

                // Invoke runs the prompt on the form's UI thread.
                Invoke(new Action(() => ShowUpdatePrompt(schemesSynchronizer, schemeLoader)));

                return true;
            }

            if (schemesSynchronizer.CanReadServerScheme)
            {
                // The status text is kept in a field because ShowDownloadPrompt reads it later.
                lastStatusText = schemesSynchronizer.IsSynchronizeAvailable(schemeLoader);

                // Each check replaces itemClickHandler with a closure over this check's
                // synchronizer and loader.
                itemClickHandler =
                    (sender, args) => ShowDownloadPrompt(schemesSynchronizer, schemeLoader);
                clickItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                itemClickHandler =
                    (sender, args) => ShowUpdatePrompt(schemesSynchronizer, schemeLoader);
                clickItem.Visibility = BarItemVisibility.Always;
            }

            // PerformClick fires clickItem's ItemClick event at once, so the prompt appears
            // without user input; the item stays visible for later clicks.
            clickItem.PerformClick();
            return true;
        }

        private void ShowDownloadPrompt(SchemesSynchronizer schemesSynchronizer, ISchemeLoader schemeLoader)
        {
            // The message is strWantToDownload, followed by a blank line and lastStatusText only
            // when that text is non-empty.
            var message = strWantToDownload +
                          (string.IsNullOrEmpty(lastStatusText) ? string.Empty :
                              Environment.NewLine + Environment.NewLine + lastStatusText);
            ShowUpdateAlert(AppState.AppSettings.CurrentScheme.Name, message, (res, mode) =>
            {
                // Declining does nothing; accepting downloads under the wait form and then chains
                // to the update prompt.
                if (!res) return;

                splashManager.ShowWaitForm();
                try
                {
                    schemesSynchronizer.DownloadWithoutSynchronization(schemeLoader, null, null);
                }
                finally
                {
                    splashManager.CloseWaitForm();
                }

                Invoke(new Action(() => ShowUpdatePrompt(schemesSynchronizer, schemeLoader)));
            });
        }

        private void ShowUpdatePrompt(SchemesSynchronizer schemesSynchronizer, ISchemeLoader schemeLoader)
        {
            ShowAlert(AppState.AppSettings.CurrentScheme.Name, strWantToDownload, (res, mode) =>
            {
                // Accepting runs a full synchronization while a WaitReferenceDialog is shown, and
                // the dialog is closed in the finally block; declining still downloads, without
                // synchronization.
                if (res)
                {
                    var dlg = new WaitReferenceDialog();
                    try
                    {
                        schemesSynchronizer.SynchronizeScheme(schemeLoader, null, dlg);
                    }
                    finally
                    {
                        dlg.Close();
                    }
                }
                else
                {
                    schemesSynchronizer.DownloadWithoutSynchronization(schemeLoader);
                }
            });
        }

        private void SetNotificationAlertWidth(object sender, AlertFormWidthEventArgs e)
        {
            // A temporary notification control with its radio hidden is translated and measured,
            // so the alert width follows the translated layout: its minimum width plus the
            // horizontal padding.
            var gc = new SchemeUpdatedNotificationControl();
            gc.RadioVisible = false;
            TranslateExtendersUi.TranslateForm(gc);
            e.Width = gc.MinSize.Width + SchemeUpdatedNotificationControlPadding.Horizontal;
        }
        #endregion
    }
}
