using System;
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm
    {
        /// <summary>
        /// A new maximum of the shell's progress bar (IProgressStatus.Max), carried to the UI thread:
        /// the bar starts again from zero and is shown only while the maximum is above zero; the splash
        /// screen scales its bar to the same maximum.
        /// </summary>
        private sealed class MaxUpdateState
        {
            public MainForm owner;
            public int progressValue;
            public Action<int> progressCallback;

            internal void ReportProgress(int maximum)
            {
                owner.progressBarRepository.Maximum = maximum;
                owner.progressEditItem.EditValue = 0;
                owner.progressEditItem.Visibility = maximum > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
                SplashForm splash = AppState.SplashScreen;
                if (splash != null)
                    splash.progressMaximum = maximum;
            }

            internal void InvokeProgress()
            {
                progressCallback(progressValue);
            }
        }
    }
}
