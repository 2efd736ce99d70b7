/*
 * Keeps the status-bar menu for scheme updates in step with the data loader, and runs the check
 * that compares the server copy of the current scheme with the local one. Clicks, an auto-check
 * event and ApplySchemeUpdate all end in RunSchemeUpdateCheck or in CheckSchemeUpdatesAsync,
 * followed by UpdateSchemeUpdatesMenuState. RunSchemeUpdateCheck brackets the work with
 * UpdateSchemeCheckState and calls TrySynchronizeScheme. When an update is found, that method
 * either downloads it at once or stores the next action in itemClickHandler (and sometimes
 * pendingDesktopName) and fires it through checkUpdatesItem.PerformClick. The alert-form handlers
 * put a translated notification control inside the alert and size it with the csv padding.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.DataBase;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DryIoc;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5;
using ServerProtocol.Universal.Version5.SchemeItems;
using System;
using System.Linq;

using TKCommon.SystemConfiguration;
using System.Drawing;

using AGInterfaces.UI;
using DevExpress.XtraSplashScreen;
using DevExpress.LookAndFeel;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// With reinitialize set, the synchronizers are reloaded first, keyed by the current scheme
        /// GUID when a scheme is selected. The visibility below is then read from the reloaded
        /// state.
        /// </summary>
        public void UpdateSchemeUpdatesMenuState(bool reinitialize = false)
        {
            if (reinitialize)
            {
                if (AppStartup.AppSettings.CurrentScheme != null)
                    dataLoaderBinding.ReloadSchemeSynchronizers(AppStartup.AppSettings.CurrentScheme.GUID);
                else
                {
                    dataLoaderBinding.ReloadSchemeSynchronizers();
                }
            }

            // x decides whether notifications are shown at all. f selects auto-update mode.
            var x = dataLoaderBinding.SchemeUpdatesNotificationState;
            var f = dataLoaderBinding.IsSchemeAutoUpdatesEnabled;
            this.disabledUpdatesItem.Visibility = BarVisibilityConverter.ToBarItemVisibility(!x);
            this.connectionStatusItem.Visibility = BarVisibilityConverter.ToBarItemVisibility(x);
            // With notifications off, only disabledUpdatesItem stays visible. The caption is
            // cleared and the transfer items are hidden before the early return.
            if (!x)
            {
                this.connectionStatusItem.Caption = string.Empty;
                this.downloadItem.Visibility = BarItemVisibility.Never;
                this.cancelTransferItem.Visibility = BarItemVisibility.Never;
                this.syncedItem.Visibility = BarItemVisibility.Never;
                return;
            }
            // The placeholder picks which period value is shown: "{0} " takes the hours and "{1} "
            // the minutes. For example, hours 2 and minutes 30 with f true give "30 ", which is
            // then put into str_SchemeUpdatesSource.
            string text = "{0} ";
            if (f)
            {
                text = "{1} ";
            }
            string si = string.Format(text, dataLoaderBinding.SchemeUpdatesCheckPeriodHours, dataLoaderBinding.SchemeUpdatesCheckPeriodMinutes);
            this.connectionStatusItem.Caption = string.Format(this.str_SchemeUpdatesSource, si);
            // downloadItem shows only in auto-update mode. cancelTransferItem and syncedItem show
            // only outside it.
            this.downloadItem.Visibility = BarVisibilityConverter.ToBarItemVisibility(f);
            this.cancelTransferItem.Visibility = BarVisibilityConverter.ToBarItemVisibility(!f);
            this.syncedItem.Visibility = BarVisibilityConverter.ToBarItemVisibility(!f);
        }

        /// <summary>
        /// An immediate check runs only when RestartSchemeUpdatesTimer returns true. The menu is
        /// refreshed either way.
        /// </summary>
        private void OnUpdateItemClick(object e, ItemClickEventArgs f)
        {
            if (dataLoaderBinding.RestartSchemeUpdatesTimer())
            {
                CheckSchemeUpdatesAsync(false);
            }

            UpdateSchemeUpdatesMenuState(false);
        }
        
        private void OnSchemeSourceClick(object e, ItemClickEventArgs f)
        {
            dataLoaderBinding.EndSchemeUpdatesMessageVisible();
            UpdateSchemeUpdatesMenuState(false);
        }
        
        /// <summary>
        /// This is the only caller here that passes true; every other call passes false.
        /// </summary>
        private void OnForceUpdateClick(object e, ItemClickEventArgs f)
        {
            CheckSchemeUpdatesAsync(true);
        }

        /// <summary>
        /// Reads CurrentScheme.GUID with no null check, so a current scheme must be set. The
        /// synchronizers are reloaded before the auto-update flag is read and the timer restarted,
        /// then the menu is refreshed and a check is started.
        /// </summary>
        internal void ApplySchemeUpdate()
        {
            dataLoaderBinding.ReloadSchemeSynchronizers(AppStartup.AppSettings.CurrentScheme.GUID);
            if (dataLoaderBinding.IsSchemeAutoUpdatesEnabled)
            {
                dataLoaderBinding.RestartSchemeUpdatesTimer();
            }
            UpdateSchemeUpdatesMenuState(false);
            CheckSchemeUpdatesAsync(false);
        }

        /// <summary>
        /// The auto-check path runs synchronously and never shows popups.
        /// </summary>
        private void OnAutoCheckRequested(object e, EventArgs f)
        {
            CheckSchemeUpdates();
        }

        private void CheckSchemeUpdates()
        {
            RunSchemeUpdateCheck(false);
        }

        /// <summary>
        /// e controls the progress and result popups. UpdateSchemeCheckState(false) is set at the
        /// start, and the finally block sets true again on every exit, including the early return
        /// and exceptions.
        /// </summary>
        private void RunSchemeUpdateCheck(bool e)
        {
            AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Checking scheme updates" + (e ? " (showInfo = True)" : string.Empty));
            UpdateSchemeCheckState(false);
            if (e)
            {
                ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesChecking, PopupType.Info, schemeUpdatesPopupTag);
            }
            try
            {
                var schemeNode = AppStartup.AppSettings.CurrentScheme;
                // A missing scheme, or one absent from SchemeStorage, ends the check with only a
                // log line.
                if ((schemeNode == null) || (!AppStartup.SchemeStorage.Exists(schemeNode.GUID)))
                {
                    AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Scheme not found or config file is absend (exit)");
                    return;
                }
                bool updateFound = false;
                // Only new-format schemes are synchronized. Any other scheme counts as "no
                // update", so with e set the not-found popup appears.
                if (schemeNode.NewFormat)
                    updateFound = TrySynchronizeScheme(schemeNode);

                if (e)
                {
                    ClosePopupsWithTag(schemeUpdatesPopupTag);
                    if (!updateFound)
                        ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesNotFound, PopupType.Info, schemeUpdatesPopupTag);
                }
            }
            catch (Exception ex)
            {
                // Every failure, including one thrown from a download inside TrySynchronizeScheme,
                // is logged here. The error popup appears only when e is set.
                AutoGRAPHShell.Classes.GlobalSettings.LogError("Error while CheckingUpdateAndDownload: " + ex.Message, ex);
                if (e)
                {
                    ShowPopup(str_SchemeUpdatesTitle, str_SchemeUpdatesFailed, PopupType.Error, schemeUpdatesPopupTag);
                }
            }
            finally
            {
                UpdateSchemeCheckState(true);
            }
        }

        /// <summary>
        /// Returns true only when a newer server revision was found and acted on, either by
        /// downloading it or by clicking checkUpdatesItem. Every other exit returns false.
        /// </summary>
        private bool TrySynchronizeScheme(AGScheme schemeNode)
        {
            var dataLoader = dataLoaderBinding.LoadDataLoader();
            if (dataLoader == null)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Data loader not available (exit)");
                return false;
            }
                
            var schemeLoader = dataLoader.GetSchemeLoader();
            var schemeItemsStorage = Classes.GlobalSettings.Container.Resolve<ISchemeItemsStorage>();
            var synchronizer = new SchemesSynchronizer(schemeNode, (Classes.GlobalSettings)AppStartup.AppSettings, schemeItemsStorage);
            // The whole server list is fetched, and the current scheme is matched by name. With
            // duplicate names, the first match is used.
            var schemes = schemeLoader.GetSchemeList(null);
            if (schemes.Result != SchemeAccessResult.Success)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Synchronizer status " + schemes.Result.ToString());
                return false;
            }
                
            var info = schemes.Schemes.FirstOrDefault(x => x.Name == schemeNode.Name);
            if (info == null)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Scheme not found");
                return false;
            }

            synchronizer.ServerSchemeInfo = info;

            // The revisions are compared by value. A server revision 12 against a stored last
            // revision 12 gives "No updates", while 13 continues.
            if (info.Revision <= schemeItemsStorage.GetSchemeLastRevision(info.Id))
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogInfo("No updates");
                UpdateSchemeCheckState(true);
                return false;
            }
            // A ForceUpdate scheme that cannot be edited is downloaded at once without
            // synchronization. The wait form closes in finally even if the download throws. The
            // menu refresh is marshalled through Invoke.
            if (schemeNode.ForceUpdate)
                if (!synchronizer.CanEditScheme)
                {
                    AutoGRAPHShell.Classes.GlobalSettings.LogInfo("Background download");
                    try
                    {
                        splashManager.ShowWaitForm();
                        synchronizer.DownloadWithoutSynchronization(schemeLoader, null, null);
                    }
                    finally
                    {
                        splashManager.CloseWaitForm();
                    }
                    Invoke(new Action(() => UpdateSchemeUpdatesMenuState(false)));
                    return true;
                }

            // Otherwise the next step goes into itemClickHandler and runs via PerformClick. An
            // editable scheme records the desktop name from IsSynchronizeAvailable and switches to
            // it. Any other scheme asks the user first.
            if (synchronizer.CanEditScheme)
            {
                pendingDesktopName = synchronizer.IsSynchronizeAvailable(schemeLoader);
                itemClickHandler = new ItemClickEventHandler((_, __) => SwitchToDesktop(pendingDesktopName));
                checkUpdatesItem.Visibility = BarItemVisibility.Always;
            }
            else
            {
                itemClickHandler = new ItemClickEventHandler((_, __) => PromptSchemeDownload(synchronizer, schemeLoader));
                checkUpdatesItem.Visibility = BarItemVisibility.Always;
            }

            checkUpdatesItem.PerformClick();

            return true;
        }

        /// <summary>
        /// The decision passed to the notification callback selects the branch, and values other
        /// than 0, 1 and 2 do nothing.
        /// </summary>
        private void PromptSchemeDownload(SchemesSynchronizer synchronizer, ISchemeLoader schemeLoader)
        {
            ShowNotification(AppStartup.AppSettings.CurrentScheme.Name, strWantToDownload, (meet, decision) =>
            {
                switch (decision)
                {
                    // Decision 0 repeats the forced background download, wait form and Invoke
                    // refresh included.
                    case 0:
                        {
                            Classes.GlobalSettings.LogInfo("Background download (NoDownload)");
                            try
                            {
                                splashManager.ShowWaitForm();
                                synchronizer.DownloadWithoutSynchronization(schemeLoader, null, null);
                            }
                            finally
                            {
                                splashManager.CloseWaitForm();
                            }
                            Invoke(new Action(() => UpdateSchemeUpdatesMenuState(false)));
                            break;
                        }
                    // Decision 1 re-arms checkUpdatesItem so that clicking it resets the check
                    // state to false.
                    case 1:
                        {
                            Classes.GlobalSettings.LogInfo("Asc UI download (NoDownload)");
                            itemClickHandler = new ItemClickEventHandler((sender, e) => UpdateSchemeCheckState(false));
                            checkUpdatesItem.Visibility = BarItemVisibility.Always;
                            checkUpdatesItem.PerformClick();
                            break;
                        }
                    // Decision 2 takes the same path as an editable scheme: it records the desktop
                    // name and switches to it on click.
                    case 2:
                        {
                            Classes.GlobalSettings.LogInfo("Asc UI download and sync (NoDownload)");
                            pendingDesktopName = synchronizer.IsSynchronizeAvailable(schemeLoader);
                            itemClickHandler = new ItemClickEventHandler((sender, e) => SwitchToDesktop(pendingDesktopName));
                            checkUpdatesItem.Visibility = BarItemVisibility.Always;
                            checkUpdatesItem.PerformClick();
                            break;
                        }
                }
            });
        }

        /// <summary>
        /// The alert's own caption and text are moved into a translated
        /// SchemeUpdatedNotificationControl and then cleared on the alert info. csv is used as
        /// padding: Left/Top place the control, Horizontal narrows the width used for measuring,
        /// and Vertical is added to the height.
        /// </summary>
        private void OnAlertFormLoad(object e, AlertFormLoadEventArgs f)
        {
            SchemeUpdatedNotificationControl suptnc = new SchemeUpdatedNotificationControl();
            Size suptncPrefferedSize = new Size();

            TranslateExtendersUi.TranslateForm(suptnc);
            suptnc.Caption = f.AlertForm.Info.Caption;
            suptnc.Description = f.AlertForm.Info.Text;
            f.AlertForm.Info.Caption = null;
            f.AlertForm.Info.Text = null;

            suptnc.RadioVisible = false;
            // The user's choice in the control is routed to OnSchemeUpdatedAlertClosed.
            suptnc.Choise += OnSchemeUpdatedAlertClosed;

            f.AlertForm.Controls.Add(suptnc);
            suptnc.Location = new Point(csv.Left, csv.Top);
            // For example, a client width of 300 with csv.Horizontal 20 measures the control at
            // 280. The alert height then becomes the preferred height plus csv.Vertical.
            suptncPrefferedSize = suptnc.GetPreferredSize(f.AlertForm.ClientSize.Width - csv.Horizontal);
            suptnc.Size = suptncPrefferedSize;
            f.AlertForm.ClientSize = new Size(f.AlertForm.ClientSize.Width, suptncPrefferedSize.Height + csv.Vertical);
        }

        /// <summary>
        /// A separate control is created and translated only to measure it, so the width is based
        /// on the translated content.
        /// </summary>
        private void OnAlertFormWidth(object e, AlertFormWidthEventArgs f)
        {
            SchemeUpdatedNotificationControl suptnc = new SchemeUpdatedNotificationControl();
            TranslateExtendersUi.TranslateForm(suptnc);
            f.Width = CalculateAlertWidth(suptnc);
        }

        /// <summary>
        /// Minimum control width plus horizontal padding, so MinSize.Width 250 with csv.Horizontal
        /// 20 gives 270.
        /// </summary>
        private static int CalculateAlertWidth(SchemeUpdatedNotificationControl uc)
        {
            return uc.MinSize.Width + csv.Horizontal;
        }
    }
}
