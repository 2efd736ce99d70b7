/*
 * Wires main-form toolbar buttons to scheme file commands: reloading the current scheme, restoring
 * it from local backups, importing a scheme, exporting it and synchronizing it with the server.
 * Each init_ method subscribes one BarButtonItem's ItemClick to a handler. Reload, recovery and
 * import confirm with the user or offer a choice, then pass a scheme GUID to
 * AppState.ImportSchemeAsync with the matching SchemeOpenMode. Export runs CheckSchemeUpdates on a
 * worker task, and synchronization looks up the current scheme in the server list to pick a
 * prompt.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version5.SchemeItems;
using AutoGRAPHShell.UI.Classes;
using Application = System.Windows.Forms.Application;

namespace AutoGRAPHShell.UI
{
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        #region Restore new scheme

        private async void restoreCurrentScheme()
        {
            // Defaults to OK so an unmodified scheme reloads without asking; only a modified
            // scheme brings up the OK/Cancel question.
            var result = DialogResult.OK;
            if ( AppState.AppSettings.CurrentScheme.WasModified )
                result = XtraMessageBox.Show( this, GlobalSettings.CommonFields.str_RestoreCurrentSchemeQuestion, AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question );
            if (result != DialogResult.OK)
            {
                return;
            }

            GlobalSettings.LogInfo(nameof(restoreCurrentScheme));

            // Re-imports the scheme under its current GUID in Reload mode rather than Open mode.
            await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Reload, null);
        }

        private async void showRecoveryForm()
        {
            var files = SchemeRecoveryForm.LoadFiles();
            // With no backup files found, a notice is shown instead of an empty recovery dialog.
            if (!files.Any())
            {
                XtraMessageBox.Show( this, str_NoBackups, str_Recovery );
                return;
            }

            using (var form = new SchemeRecoveryForm(files))
            {
                Extenders.TranslateExtendersUi.TranslateForm( form );
                if (form.ShowDialog( this ) == DialogResult.OK)
                {
                    // Runs only when the recovery form closes with OK; the form is disposed by the
                    // using block after this await finishes.
                    await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Open, null);
                }
            }
        }
        #endregion

        #region Import Scheme

        private async void showSelectSchemeFormForSchemesImport()
        {
            // Called synchronously and read as a list of new scheme GUIDs; only exactly one import
            // leads to the open offer, so zero or several imports end here silently.
            var newSchemesList = ImportSchemeAsync();
            if ( false == newSchemesList.Count.Equals( 1 ))
                return;

            var newSchemeGuid  = newSchemesList.FirstOrDefault();
            // A GUID that is not among includedSchemes ends the command without a prompt.
            var scheme = AppState.AppSettings.includedSchemes.FirstOrDefault( p => p.GUID == newSchemeGuid );
            if (null == scheme)
                return;

            // Builds the question, a line break, then the scheme name in double quotes followed by
            // a question mark.
            var label = this.str_OpenSchemeQuestion + Environment.NewLine + '\"' + scheme.Name + "\"?";
            if ( DialogResult.Yes != XtraMessageBox.Show( this, label, this.str_Import,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
                return;

            await AppState.ImportSchemeAsync(scheme.GUID, SchemeOpenMode.Open, null);
        }
        #endregion

        #region Export Scheme

        protected async void exportScheme( bool directlyToTheServer )
        {
            // CheckSchemeUpdates runs on a thread-pool task so the UI thread is not blocked while
            // it works.
            await Task.Factory.StartNew( () => CheckSchemeUpdates( directlyToTheServer ) );
        }

        protected void synchroniseScheme( bool directlyFromTheServer )
        {
            try
            {
                var scheme = AppState.AppSettings.CurrentScheme;
                var schemeLoader = this.GetSchemeLoader();
                var synchronizer = new SchemesSynchronizer();

                // Matches the server entry whose Id equals the current scheme GUID; the result is
                // null when the server has no copy.
                var currentVersionOnTheServer = getSchemesListInternal( schemeLoader )
                    .FirstOrDefault( e => e.Id == scheme.GUID );
                synchronizer.ServerSchemeInfo = currentVersionOnTheServer;

                // With no server copy, a request for the update prompt falls back to
                // ShowDownloadPrompt.
                if ( null == currentVersionOnTheServer )
                    directlyFromTheServer = false;

                if ( directlyFromTheServer )
                    ShowUpdatePrompt( synchronizer, schemeLoader );
                else
                    ShowDownloadPrompt( synchronizer, schemeLoader );
            }
            catch ( Exception ex )
            {
                // Failures anywhere in the lookup or prompts are reported in one dialog, with the
                // inner exception message after a line break or nothing when there is none.
                XtraMessageBox.Show(this, ex.Message + Environment.NewLine + (ex.InnerException?.Message ?? ""), AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        protected void init_barButtonItemRestoreNewScheme( BarButtonItem barButtonItemRestoreNewScheme )
        {
            barButtonItemRestoreNewScheme.ItemClick += ( sender, e ) => restoreCurrentScheme();
        }

        protected void init_barButtonItemRestoreLocalScheme( BarButtonItem barButtonItemRestoreLocalScheme )
        {
            barButtonItemRestoreLocalScheme.ItemClick += ( sender, e ) => showRecoveryForm();
        }
        protected void init_barButtonImportScheme( BarButtonItem barButtonImportScheme)
        {
            barButtonImportScheme.ItemClick += ( sender, e ) => showSelectSchemeFormForSchemesImport();
        }

        protected void init_barButtonExportScheme( BarButtonItem barButtonExportScheme )
        {
            // The export button passes false.
            barButtonExportScheme.ItemClick += (sender, e) => exportScheme(false);
        }

        protected void init_barButtonSynchroniseScheme(BarButtonItem barButtonItemSynchroniseScheme)
        {
            barButtonItemSynchroniseScheme.ItemClick += (sender, e) => synchroniseScheme( false );
        }

        protected void init_barButtonSynchroniseDownloadScheme(BarButtonItem barButtonItemSynchroniseDownloadScheme)
        {
            // This button passes true, which leads to ShowUpdatePrompt when the server holds the
            // scheme; the button above passes false and always gets the download prompt.
            barButtonItemSynchroniseDownloadScheme.ItemClick += (sender, e) => synchroniseScheme( true );
        }

        private sealed partial class DownloadPromptContext
        {
            public MainForm ParentForm;
            public SchemesSynchronizer Synchronizer;
            public ISchemeLoader SchemeLoader;
            public Action RetryAction;
        }
    }
}
