using System;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// The first scheme of a run: MainForm.Shown is wired to OnStartupAsync (MainForm.Designer.cs).
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// Once the main window is up: the start form lets the user make a new scheme or open a stored one
        /// (its elements open the scheme themselves); without it, or when the scheme the command line or the
        /// last session names is not stored, the scheme is opened here (a new, empty one for an unknown id).
        /// Closing the start form without a scheme ends the program.
        /// </summary>
        private async void OnStartupAsync(object sender, EventArgs e)
        {
            AppState.SplashScreen?.CloseSplash();

            AppState.Host.ResolveSchemeGuid(SettingsStore, out Guid schemeId);

            if (StartForm.StartForm.ShowAtStartup)
            {
                DialogResult choice = ShowStartForm();
                if (choice == DialogResult.Abort)
                {
                    Close();
                    return;
                }
                // the start form's element opens the scheme chosen there itself (OK), maybe still on its way
                if (choice == DialogResult.OK || AppState.AppSettings.CurrentScheme != null)
                    return;
            }

            await AppState.ImportSchemeAsync(schemeId, SchemeOpenMode.Default, SettingsStore);
        }

        /// <summary>
        /// Shows the start form modally; the updater window is owned by it meanwhile so that it stays on top.
        /// </summary>
        private DialogResult ShowStartForm()
        {
            DialogResult userChoice = default(DialogResult);
            StartForm.StartForm form = new StartForm.StartForm();
            try
            {
                updaterForm.Owner = form;
                TranslateExtendersUi.TranslateForm(form);
                userChoice = form.ShowDialog(this);
            }
            finally
            {
                updaterForm.Hide();
                updaterForm.Owner = this;
            }
            return userChoice;
        }
    }
}
