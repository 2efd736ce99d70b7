using System;
using AutoGRAPHShell.Classes;
using DryIoc;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.SchemesSynchronization
{
    public partial class SchemesSynchronizer
    {
        /// <summary>The synchronizer of the scheme open in the shell, over the shell's scheme items storage.</summary>
        public SchemesSynchronizer()
            : this(AppState.AppSettings.CurrentScheme, AppState.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>())
        {
        }

        /// <summary>
        /// Brings the server's changes into the local scheme (keeping the local changes, uploading none) while the
        /// wait dialog stands over the main window; the caller closes the dialog.
        /// </summary>
        public SchemeAccessResult SynchronizeScheme(ISchemeLoader schemeLoader, Action<int, string> progress, WaitReferenceDialog waitDialog)
        {
            if (waitDialog != null && !waitDialog.Visible)
                waitDialog.Show();

            return Synchronize(schemeLoader, false, progress);
        }
    }
}
