using System;
using System.ComponentModel;
using AutoGRAPHShell.UI.Controls;
using AGInterfaces.UI;
using DevExpress.LookAndFeel;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    /// <summary>
    /// The handlers InitializeComponent wires that the form's file lacks.
    /// </summary>
    public partial class SchemesManagerForm
    {
        private void XtraForm_Load(object sender, EventArgs e)
        {
            LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
            UpdateHighlightColor(LookAndFeel);
        }

        private void XtraForm_Shown(object sender, EventArgs e)
        {
            LockControls();
        }

        /// <summary>Signed in: the scheme list is read from the server in the background.</summary>
        private void AuthControl_Authenticated(object sender, AuthenticatedEventArgs e)
        {
            _dataLoader = e.DataLoader;
            var worker = new BackgroundWorkerWithToken {WorkerReportsProgress = true};
            worker.DoWork += DataLoader_RetrieveList;
            worker.ProgressChanged += OnSynchronizerProgressChanged;
            worker.RunWorkerCompleted += DataLoader_RetrieveCompleted;
            worker.RunWorkerAsync();
        }

        /// <summary>A new version of the focused scheme: its local changes are merged with the server's and uploaded.</summary>
        private void Synchronizer_AddKeyVersion(object sender, DoWorkEventArgs e)
        {
            var scheme = GetSchemeByRowHandle(_gridView.FocusedRowHandle);
            if (scheme == null) return;
            var worker = sender as BackgroundWorkerWithToken;
            e.Result = scheme.Synchronize(_schemeLoader, true,
                (progress, state) => worker?.ReportProgress(progress, state));
        }
    }
}
