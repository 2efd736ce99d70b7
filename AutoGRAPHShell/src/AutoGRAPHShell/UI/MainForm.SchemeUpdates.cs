using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using AGInterfaces;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Members the scheme-update and desktop parts of MainForm (MainForm.Dialogs, FullScreenAndExport,
    /// SchemeSynchronization, Alerts, SchemeOpening, SchemeFileCommands and SyncHelpers) call and no
    /// copy holds.
    /// </summary>
    public partial class MainForm
    {
        /// <summary>Tag of the pop-ups of the scheme update check, so they can be closed together.</summary>
        private readonly object schemeUpdatesPopupTag = new object();

        /// <summary>
        /// Window title of a saved scheme: caption, time of the change, application title (the other
        /// copy's MainForm.UpdateCaptions, 030, formats it so).
        /// </summary>
        [Translatable]
        public string ModifiedSchemeWindowTitle = "{0} (file saved {1}) - {2}";

        /// <summary>Log line written when a desktop layout is saved under a caption (the other copy's, 030).</summary>
        [Translatable]
        public string DesktopNameHasBeenSaved = StringDecoder.DecodeString("", 60239);

        /// <summary>Runs the scheme update check on a worker thread.</summary>
        private void CheckSchemeUpdatesAsync(bool interactive)
        {
            Task.Factory.StartNew(() => CheckSchemeUpdates(interactive));
        }

        /// <summary>
        /// The scheme update menu items are disabled while a check runs; may be called from the
        /// worker thread of the check.
        /// </summary>
        private void SetSchemeUpdatesEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new Action(() => SetSchemeUpdatesEnabled(enabled)));
                return;
            }

            downloadMenuItem.Enabled = enabled;
            autoUpdateMenuItem.Enabled = enabled;
            checkMenuItem.Enabled = enabled;
        }

        /// <summary>
        /// The sync item opens the start form, whose elements get schemes from a server or open a
        /// stored one themselves (the other copy's MainForm, 030, calls it ShowStartDialog).
        /// </summary>
        private void UploadScheme()
        {
            ShowStartForm();
        }

        /// <summary>The scheme loader of the connection chosen for the current scheme.</summary>
        private ISchemeLoader GetSchemeLoader()
        {
            var connection = dataLoaderBinder.GetDataLoader();
            if (connection == null)
                throw new InvalidOperationException("Server connection does not found");

            return connection.GetSchemeLoader();
        }

        /// <summary>The schemes the server offers; an unsuccessful answer is reported as an error.</summary>
        private static IEnumerable<SchemeInfo> getSchemesListInternal(ISchemeLoader schemeLoader)
        {
            var schemeList = schemeLoader.GetSchemeList(null);
            if (schemeList.Result != SchemeAccessResult.Success)
                throw new InvalidOperationException("Can't get scheme list: " + schemeList.Result);

            return schemeList.Schemes;
        }

        /// <summary>After a download prompt was answered, the scheme update menu shows the new state.</summary>
        private void CompleteDownloadPrompt(bool refreshMenu)
        {
            if (refreshMenu)
                Invoke(new Action(() => UpdateSchemeUpdatesMenuState(false)));
        }
    }
}
