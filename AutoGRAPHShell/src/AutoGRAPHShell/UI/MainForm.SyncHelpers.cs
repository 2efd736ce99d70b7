/*
 * Holds the state objects that MainForm's download and synchronization prompts hand out as
 * callbacks. A prompt reports a success flag and a chosen mode.
 * DownloadPromptContext.ApplyDownloadMode and DownloadOnlyWorkflow.RunDownloadOnly act on that
 * pair: they hide clickItem, run a download or synchronization under the splash wait form, clear
 * the scheme-modified flag, reimport the scheme by Synchronizer.SchemeGuid on the form's thread,
 * and then call CompleteDownloadPrompt(true). SchemeCheckResult brings a save-on-close answer back
 * from the UI thread, and the two remaining classes bind arguments so an alert can be shown
 * through a parameterless Action.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using AGInterfaces;
using AGInterfaces.UI;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI
{
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        private sealed partial class DownloadPromptContext
        {
            /// <summary>
            /// When the prompt did not succeed, this returns at once, and the prompt is not
            /// completed either.
            /// </summary>
            internal void ApplyDownloadMode(bool success, int mode)
            {
                if (!success)
                {
                    return;
                }
                ParentForm.clickItem.Visibility = BarItemVisibility.Never;
                // The Invoke calls below fill this in, and only modes 1 and 2 read it.
                SchemeCheckResult check = new SchemeCheckResult();
                // Mode 0 downloads without synchronizing, and modes 1 and 2 synchronize with false
                // and true as the second argument. Any other value skips the switch.
                switch (mode)
                {
                    case 0:
                        GlobalSettings.LogInfo(StringDecoder.DecodeString("", 59199));
                        // The finally closes the wait form even if the download throws, so the
                        // splash never stays open.
                        try
                        {
                            ParentForm.splashManager.ShowWaitForm();
                            Synchronizer.DownloadWithoutSynchronization(SchemeLoader, null, null);
                        }
                        finally
                        {
                            ParentForm.splashManager.CloseWaitForm();
                        }
                        break;
                    case 1:
                        // Invoke runs the check on the form's thread and blocks until it returns,
                        // so IsSchemeAvailable is already set when it is tested.
                        ParentForm.Invoke(new Action(check.CheckSchemeAvailability));
                        if (!check.IsSchemeAvailable)
                        {
                            // When the check fails, the scheme check restarts on a task pool
                            // thread and this returns early, skipping the reset, the import and
                            // CompleteDownloadPrompt.
                            Task.Factory.StartNew(new Action(ParentForm.RunSchemeCheck));
                            return;
                        }
                        GlobalSettings.LogInfo(StringDecoder.DecodeString("", 58133));
                        try
                        {
                            ParentForm.splashManager.ShowWaitForm();
                            Synchronizer.Synchronize(SchemeLoader, false, null, null, null, null);
                        }
                        finally
                        {
                            ParentForm.splashManager.CloseWaitForm();
                        }
                        break;
                    case 2:
                        ParentForm.Invoke(new Action(check.CheckSchemeAvailabilityRetry));
                        if (!check.IsSchemeAvailable)
                        {
                            Task.Factory.StartNew(new Action(ParentForm.RunSchemeCheck));
                            return;
                        }
                        GlobalSettings.LogInfo(StringDecoder.DecodeString("", 57602));
                        try
                        {
                            ParentForm.splashManager.ShowWaitForm();
                            Synchronizer.Synchronize(SchemeLoader, true, null, null, null, null);
                        }
                        finally
                        {
                            ParentForm.splashManager.CloseWaitForm();
                        }
                        break;
                }
                // Every non-negative mode, including values the switch ignores, resets and
                // reimports. A negative mode goes straight to CompleteDownloadPrompt.
                if (mode >= 0)
                {
                    ParentForm.Invoke(new Action(DelegateCache.Instance.ResetSchemeModified));
                    // The import delegate is built once and cached in RetryAction, so later calls
                    // reuse the same instance.
                    ParentForm.Invoke(RetryAction ?? (RetryAction = ApplyDownloadModeAsync));
                }
                ParentForm.CompleteDownloadPrompt(true);
            }

            internal async void ApplyDownloadModeAsync()
            {
                await AppState.ImportSchemeAsync(Synchronizer.SchemeGuid, SchemeOpenMode.Default, null);
            }
        }

        private sealed class SchemeCheckResult
        {
            /// <summary>
            /// The check methods write this on the UI thread, and ApplyDownloadMode reads it after
            /// Invoke returns.
            /// </summary>
            public bool IsSchemeAvailable;

            internal void CheckSchemeAvailability()
            {
                IsSchemeAvailable = AppState.ConfirmSchemeSaveOnClose(AppState.AppSettings, SchemeOpenMode.Default);
            }

            internal void CheckSchemeAvailabilityRetry()
            {
                IsSchemeAvailable = AppState.ConfirmSchemeSaveOnClose(AppState.AppSettings, SchemeOpenMode.Default);
            }
        }

        /// <summary>
        /// Handles a prompt that offers only a plain download, following the same steps as mode 0
        /// but resetting with ResetSchemeModifiedAlt.
        /// </summary>
        private sealed class DownloadOnlyWorkflow
        {
            public MainForm Form;
            public SchemesSynchronizer Synchronizer;
            public ISchemeLoader SchemeLoader;
            public Action RetryAction;

            internal void RunDownloadOnly(bool success, int mode)
            {
                if (!success)
                {
                    return;
                }
                Form.clickItem.Visibility = BarItemVisibility.Never;
                GlobalSettings.LogInfo(StringDecoder.DecodeString("", 57473));
                try
                {
                    Form.splashManager.ShowWaitForm();
                    Synchronizer.DownloadWithoutSynchronization(SchemeLoader, null, null);
                }
                finally
                {
                    Form.splashManager.CloseWaitForm();
                }
                Form.Invoke(new Action(DelegateCache.Instance.ResetSchemeModifiedAlt));
                Form.Invoke(RetryAction ?? (RetryAction = ApplyDownloadOnlyAsync));
                Form.CompleteDownloadPrompt(true);
            }

            internal async void ApplyDownloadOnlyAsync()
            {
                await AppState.ImportSchemeAsync(Synchronizer.SchemeGuid, SchemeOpenMode.Default, null);
            }
        }

        /// <summary>
        /// Captures the arguments for ShowUpdateAlert so the call can be queued as a parameterless
        /// Action. Callback takes the success flag and the mode, matching ApplyDownloadMode and
        /// RunDownloadOnly.
        /// </summary>
        private sealed class PendingFileOperation
        {
            public MainForm Form;
            public string SourcePath;
            public string TargetPath;
            public Action<bool, int> Callback;

            internal void RunFileOperation()
            {
                Form.ShowUpdateAlert(SourcePath, TargetPath, Callback);
            }
        }

        /// <summary>
        /// Does the same capture as PendingFileOperation, but for ShowAlert.
        /// </summary>
        private sealed class AlertShowState
        {
            public MainForm Form;
            public string SourcePath;
            public string TargetPath;
            public Action<bool, int> Callback;

            internal void RunFileOperationSecondary()
            {
                Form.ShowAlert(SourcePath, TargetPath, Callback);
            }
        }
    }
}
