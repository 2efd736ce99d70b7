/*
 * Handles the main form's scheme and layout menu actions. Each action ends in
 * AppState.ImportSchemeAsync, with an open mode that fits the action. Clicking a scheme, creating
 * one, changing shell settings, closing a layout, renaming a layout and pressing the save button
 * all reload the current or chosen scheme this way. Closing a layout first points the desktop name
 * at another layout, reloads, and then removes the closed layout from AppState.Layouts.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        public async void SchemeItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            AGScheme scheme = (AGScheme)e.Item.Tag;
            // Picking a scheme other than the current one opens it; picking the current one
            // reopens it.
            await AppState.ImportSchemeAsync(scheme.GUID, scheme != AppState.AppSettings.CurrentScheme ? SchemeOpenMode.Open : SchemeOpenMode.Reopen, null);
        }

        private async void CreateNewScheme()
        {
            await AppState.ImportSchemeAsync(Guid.NewGuid(), SchemeOpenMode.Open, null);
            // The constructor form opens only after the import of the new, freshly generated GUID
            // has finished.
            this.OpenConstructorForm();
        }

        private async void btnShellSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            await this.ShowShellSettingsAsync();
        }

        private async Task<bool> ShowShellSettingsAsync()
        {
            // Nothing after this runs unless the settings dialog returns true.
            bool result = this.ShowShellSettings();
            if (result)
            {
                if (AppState.AppSettings.CurrentScheme != null)
                {
                    // A modified, non-default scheme gets an information message and is not
                    // reloaded.
                    if (AppState.AppSettings.CurrentScheme.WasModified && !AppState.AppSettings.IsDefaultScheme())
                    {
                        XtraMessageBox.Show(GlobalSettings.CommonFields.str_ReopenSchemeInformation, AppState.AppSettings.GetLocalizedApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Reopen, null);
                    }
                }
                else
                {
                    // With no current scheme, nothing is reloaded; only the directories are
                    // initialized.
                    AutoGRAPHShell.UI.Classes.GlobalSettings.InitializeDirectories();
                }
            }
            return result;
        }

        public async void DoCloseCurrentScheme()
        {
            // Closing needs at least two layouts, so that another one can become the desktop.
            if (AppState.Layouts.Count > 1)
            {
                Layout layoutControl = this.desktopLookupItem.EditValue as Layout;
                if (layoutControl != null)
                {
                    // The first layout becomes the desktop, or the second if the first is the one
                    // being closed; for layouts [A, B] with A selected, B is shown.
                    Layout item = AppState.Layouts[0];
                    if (item == layoutControl)
                    {
                        item = AppState.Layouts[1];
                    }
                    this.CurrentDesktopName = item.LayoutCaption;
                    await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Default, null);
                    // The reload happens before this search, so it matches the closed layout by
                    // IndividualCaption instead of keeping the old reference.
                    Layout layoutC = AppState.Layouts.FirstOrDefault((Layout x) => x.LayoutCaption.IndividualCaption == layoutControl.LayoutCaption.IndividualCaption);
                    if (layoutC != null)
                    {
                        GlobalSettings.LogInfo("close Layout " + layoutControl.LayoutCaption.IndividualCaption + ".", Array.Empty<object>());
                        AppState.Layouts.Remove(layoutC);
                        AppState.RefreshSchemeState();
                    }
                }
            }
        }

        public async void btnRenameLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarEditItem barEditItem = sender as BarEditItem;
            if (barEditItem != null)
            {
                Layout layout = barEditItem.EditValue as Layout;
                if (layout != null)
                {
                    // The scheme is saved in sync-only mode before the Update import, so the
                    // rename is stored before the scheme reloads.
                    AppState.SaveCurrentScheme(AppState.AppSettings, SchemeSaveMode.SyncOnly);
                    StoreMultiCaption caption = layout.LayoutCaption;
                    GlobalSettings.LogInfo("save on rename layout " + ((caption != null) ? caption.IndividualCaption : null) + ".", Array.Empty<object>());
                    await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Update, null);
                }
            }
        }

        public async void tbtnSaveScheme_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarCheckItem barCheckItem = e.Item as BarCheckItem;
            // The checked state only changes the log text; the scheme is reloaded either way.
            if (barCheckItem != null && barCheckItem.Checked)
            {
                GlobalSettings.LogInfo("tbtnSaveScheme_ItemClick pressed, Checked = true", Array.Empty<object>());
            }
            else
            {
                GlobalSettings.LogInfo("tbtnSaveScheme_ItemClick pressed, Checked = false", Array.Empty<object>());
            }
            await AppState.ImportSchemeAsync(AppState.AppSettings.CurrentScheme.GUID, SchemeOpenMode.Open, null);
        }
    }
}
