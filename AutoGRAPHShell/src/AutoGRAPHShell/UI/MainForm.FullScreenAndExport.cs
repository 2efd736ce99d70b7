/*
 * Handles the main form's full-screen mode, its toolbar commands and scheme file transfer. F11
 * shows or hides a shared full-screen window. In classic desktop mode it moves the map control
 * there, preferring another monitor. Otherwise it moves module captions marked for full screen and
 * hides the visible non-tabbed dock panels, handing both to that window. Export archives a stored
 * scheme into a file, and import loads backup files back into scheme storage. Other helpers switch
 * the form on and off from any thread and save the dock layout.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DryIoc;
using ServerProtocol;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.PartialExportScheme;
using AutoGRAPHShell.UI.SchemeRecovery;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;

    public partial class MainForm : CustomMainForm, IProgressStatus
    {
        /// <summary>
        /// Marks the key as handled so F11 goes no further once it has toggled full screen.
        /// </summary>
        private void HandleFullScreenKey(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                ToggleFullScreen();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Hiding only clears the window's Visible flag here. Showing first fills the window with
        /// content, then makes it visible.
        /// </summary>
        private void ToggleFullScreen()
        {
            var fullScreenForm = AppState.FullScreenWindow;

            if (fullScreenForm.Visible)
            {
                fullScreenForm.Visible = false;
                return;
            }

            // Chooses the target screen in classic mode. On a single monitor it is the screen
            // holding this form. With two monitors and this form on screens[0], it is screens[1].
            // If this form is on any other monitor, it is screens[0].
            if (ClassicDesktopIsOn)
            {
                // The window is set to Normal before moving it, because a maximized window ignores
                // a new Location. It is maximized again once it is on the target screen.
                fullScreenForm.WindowState = FormWindowState.Normal;
                var screens = Screen.AllScreens;
                var currentScreen = Screen.FromRectangle(Bounds);
                bool MultimonitorMode = screens.Length > 1;
                if (MultimonitorMode && screens[0].Bounds == currentScreen.Bounds)
                {
                    currentScreen = screens[1];
                }
                else if (MultimonitorMode)
                {
                    currentScreen = screens[0];
                }
                fullScreenForm.Location = currentScreen.Bounds.Location;
                fullScreenForm.WindowState = FormWindowState.Maximized;


                // Moves the classic map control into the full-screen window and passes along
                // whether several monitors are present.
                fullScreenForm.AttachMapControl(ClassicControlHost.MapControl, MultimonitorMode);

            }
            else
            {
                fullScreenForm.WindowState = FormWindowState.Normal;
                var currentScreen = Screen.FromRectangle(Bounds);
                fullScreenForm.Location = currentScreen.Bounds.Location;
                fullScreenForm.WindowState = FormWindowState.Maximized;

                // Skips modules with no captions and skips null captions. Only captions whose
                // content control has ShowInFullScreen set are kept.
                var uiControls = AppState.AppSettings.installedModules.Cast<InstalledModule>().Where(w => w.ModuleCaptions != null).ToList();

                var panelControls = new List<ModuleCaption>();
                foreach (var installedModule in uiControls)
                {
                    foreach (var c in installedModule.ModuleCaptions.Where(w => w != null))
                    {
                        if (c.ContentControl.ShowInFullScreen)
                        {
                            panelControls.Add(c);
                        }
                    }
                }

                var dockPanels = new List<DockPanel>();
                // Records and hides every visible panel that is not docked as a tabbed document,
                // so the full-screen window receives the exact set that was hidden.
                foreach (var panel in dockManager.Panels.Where(p => p.Visible == true && p.DockedAsTabbedDocument != true))
                {
                    dockPanels.Add(panel);
                    panel.Visible = false;
                }

                // Distinct drops a caption that appears more than once, so it is loaded only once.
                fullScreenForm.LoadModules(panelControls.Distinct().ToList(), dockPanels);


            }

            fullScreenForm.Visible = true;

        }

        private void OnToggleItemClick(object sender, ItemClickEventArgs e)
        {
            CheckForUpdates(false);
        }

        private void OnSyncItemClick(object sender, ItemClickEventArgs e)
        {
            UploadScheme();
        }

        private void OnOpenHelpItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the English help page when the locale is en-GB and the default page for any
            // other locale.
            Process.Start(GlobalSettings.Container.Resolve<ILocale>().Locale == "en-GB" ? "https://app.autograph.pro/wiki/AutoGRAPH2/GUIEng.html#ng184" : "https://app.autograph.pro/wiki/AutoGRAPH2/GUI.html#ng184");
        }

        private void OnExportSchemeItemClick(object sender, ItemClickEventArgs e)
        {
            // The filter text comes from the translation table, and the file name defaults to the
            // current scheme's name. Cancelling does nothing, and a failed save shows an error
            // box.
            saveSchemeFileDialog.Filter = Translator.Translation.Export;
            saveSchemeFileDialog.FileName = AppState.AppSettings.CurrentScheme.Name;
            if (saveSchemeFileDialog.ShowDialog(this) != DialogResult.OK)
                return;
            if (!SaveSchemeToFile(AppState.AppSettings.CurrentScheme.GUID, saveSchemeFileDialog.FileName))
            {
                XtraMessageBox.Show(this, str_ExportError, str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void OnPartialExportItemClick(object sender, ItemClickEventArgs e)
        {
            PartialExportSchemeForm form = new PartialExportSchemeForm();
            form.TranslateForm();
            // Subscribes before the modal ShowDialog, so exports requested inside the dialog reach
            // PartialExportScheme.
            form.Export += this.PartialExportScheme;
            form.ShowDialog();
        }

        /// <summary>
        /// Returns the GUIDs of the schemes imported, or an empty array when the dialog is
        /// cancelled. Files are processed in order. A file that SchemeBackup.Load cannot read shows
        /// an error and stops the loop, but schemes imported before it stay imported and are still
        /// returned.
        /// </summary>
        public IList<Guid> ImportSchemeAsync()
        {
            var storageForSchemes = GlobalSettings.Container.Resolve<ISchemeStorage>();

            openSchemeFileDialog.FileName = null;
            openSchemeFileDialog.Filter = Translator.Translation.Export;

            if (openSchemeFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return new Guid[0];
            }

            var res = new List<Guid>();
            var names = openSchemeFileDialog.FileNames;


            for (int i = 0; i < names.Length; i++)
            {
                var fileName = names[i];
                GlobalSettings.LogInfo(Translator.Translation.ImportError_SchemeFileIsNotCorrect, fileName);
                var schemeOpeningResult = SchemeBackup.Load(fileName);

                if (schemeOpeningResult is null)
                {
                    var s = str_ImportError + Environment.NewLine + fileName +
                            Translator.Translation.ImportError_PossibleReason;
                    XtraMessageBox.Show(
                        this,
                        s, str_Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error
                    );
                    break;
                }

                var newSchemeNumber = schemeOpeningResult.SchemeStore.GUID;

                SchemeBackup.Save(newSchemeNumber, true);

                // Removing before saving replaces any stored scheme with the same GUID. Only GUIDs
                // whose save succeeds are added to the result.
                storageForSchemes.Remove(newSchemeNumber);
                if (storageForSchemes.Save(newSchemeNumber, schemeOpeningResult))
                {
                    res.Add(newSchemeNumber);
                }
            }

            // Runs even after a failed file, so the local list shows every scheme imported up to
            // that point.
            AppState.AppSettings.RefreshLocalSchemesList();
            return res;
        }


        /// <summary>
        /// Forwards the click to whatever handler is assigned now. Once ResetFullScreenItem clears
        /// the handler, clicks are ignored.
        /// </summary>
        private void RaiseItemClick(object sender, ItemClickEventArgs e)
        {
            if (itemClickHandler is null)
                return;
            itemClickHandler(sender, e);
        }

        private void OnUploadToWebItemClick(object sender, ItemClickEventArgs e)
        {
            // The using block disposes the dialog once its modal loop returns.
            using (var uploadSchemaToWebForm = new SyncServer.UploadSchemaToWebForm())
            {
                uploadSchemaToWebForm.TranslateForm();
                uploadSchemaToWebForm.ShowDialog(this);
            }
        }

        private void OnUploadSchemaItemClick(object sender, ItemClickEventArgs e)
        {
            using (var uploadSchemaForm = new SyncServer.UploadSchema())
            {
                uploadSchemaForm.TranslateForm();
                uploadSchemaForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Turns off full screen and hides its item, closes alerts, disables the scheme-updates
        /// menu and clears the data loader selection.
        /// </summary>
        internal override void Clear()
        {
            FullScreen = false;
            ResetFullScreenItem();
            CloseAllAlerts();
            UpdateSchemeUpdatesMenuState(false);
            dataLoaderBinder.ClearSelection();
        }

        private void ResetFullScreenItem()
        {
            this.itemClickHandler = null;
            this.clickItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Loads the scheme by GUID, builds its archive in memory and copies it into the file;
        /// File.Create overwrites an existing file. Exceptions from building or writing the archive
        /// are logged and return false. The load sits outside the try, so its exceptions reach the
        /// caller.
        /// </summary>
        internal bool SaveSchemeToFile(Guid guid, string fileName)
        {
            var storageForSchemes = GlobalSettings.Container.Resolve<ISchemeStorage>();
            var schemeStorage = storageForSchemes.Load(guid);

            try
            {
                var memoryStream = SchemeBackup.CreateSchemeArchive(schemeStorage);
                using (var streamForExport = File.Create(fileName))
                {
                    memoryStream.CopyTo(streamForExport);
                }
            }
            catch (Exception e)
            {
                GlobalSettings.LogError(Translator.Translation.ExportError_NoErrorDescription, e);
                return false;
            }

            return true;

        }

        /// <summary>
        /// Invoke marshals the call to the UI thread and waits for it to finish. The form and every
        /// dock panel are disabled and the wait cursor is shown.
        /// </summary>
        internal void DisablePanels()
        {

            if (InvokeRequired)
            {
                Invoke(new Action(this.DisablePanels));
            }
            else
            {
                this.Enabled = false;

                foreach (DockPanel panel in dockManager.Panels)
                {
                    panel.Enabled = false;
                }

                UseWaitCursor = true;
            }
        }

        /// <summary>
        /// Undoes DisablePanels on the UI thread in the same way, re-enabling the form and each
        /// dock panel and clearing the wait cursor.
        /// </summary>
        internal void EnablePanels()
        {
            if (InvokeRequired)
            {
                Invoke(new Action(this.EnablePanels));
            }
            else
            {

                this.Enabled = true;
                foreach (DockPanel panel in dockManager.Panels)
                {
                    panel.Enabled = true;
                }

                UseWaitCursor = false;
            }
        }

        public override string GetLayoutString()
        {
            // The saved dock and tabbed-view layout bytes are Base64 encoded so the layout can be
            // stored as a string.
            return Convert.ToBase64String(StoreBuilderExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
        }

        private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Always shows the current scheme name, whatever text the control would have shown.
            e.DisplayText = currentSchemeName;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container only when called from Dispose, not from
            // the finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
