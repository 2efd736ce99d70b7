/*
 * Handles part of the main window's behaviour: showing selected content in a separate full-screen
 * window, the menu actions for scheme export, upload and sync, locking and unlocking the window
 * during long work, serialising the dock layout, and resetting state. ToggleFullScreen builds the
 * full-screen content and hands it to AppStartup.FullScreenWindow. The F11 handler and the menu
 * handlers only open dialogs or forward to other methods. DisablePanelsWithWaitCursor and
 * EnablePanels are meant to be called as a pair, and both move themselves onto the UI thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.SchemeStorage;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.PartialExportScheme;
using AutoGRAPHShell.UI.SchemeRecovery;
using AutoGRAPHShell.UI.SyncServer;
using AGInterfaces;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DryIoc;

namespace AutoGRAPHShell.UI
{
    public partial class MainForm : CustomMainForm, IProgressStatus
    {
		#region FullScreen

		/// <summary>
		/// Calling it again while the full-screen window is visible only hides that window.
		/// </summary>
		private void ToggleFullScreen()
		{
			if (AppStartup.FullScreenWindow.Visible)
			{
				AppStartup.FullScreenWindow.Visible = false;
				return;
			}

			// In classic mode, the classic host's content is shown, on another monitor when more
			// than one exists.
			if (ClassicDesktopIsOn)
			{
				// The window is restored before it is moved, because a maximized form ignores a
				// new Location; it is then maximized on the target screen.
				AppStartup.FullScreenWindow.WindowState = FormWindowState.Normal;

				var screens = Screen.AllScreens;
				var currentScreen = Screen.FromRectangle(Bounds);

				bool isSpecialDisplay = false;
				if (screens.Length > 1)
				{
					isSpecialDisplay = true;
					// Picks a screen other than the form's own: with two monitors and the form on
					// screens[0], the full-screen window goes to screens[1]; with three monitors
					// and the form on screens[2], it goes to screens[0].
					currentScreen = screens[0].Bounds == currentScreen.Bounds ? screens[1] : screens[0];
				}

				AppStartup.FullScreenWindow.Location = currentScreen.Bounds.Location;
				AppStartup.FullScreenWindow.WindowState = FormWindowState.Maximized;
				AppStartup.FullScreenWindow.SetElementsData(classicControlHost.Content, isSpecialDisplay);
			}
			else
			{
				AppStartup.FullScreenWindow.WindowState = FormWindowState.Normal;

				var currentScreen = Screen.FromRectangle(Bounds);
				AppStartup.FullScreenWindow.Location = currentScreen.Bounds.Location;
				AppStartup.FullScreenWindow.WindowState = FormWindowState.Maximized;

				List<InstalledModule> modules = AppStartup.AppSettings.installedModules.Cast<InstalledModule>().ToList();
				var elements = new List<ModuleCaption>();
				// Only captions whose hosted control allows full screen are gathered from every
				// installed module.
				foreach (InstalledModule module in modules.Where(m => m.ModuleCaptions != null))
				{
					foreach (ModuleCaption caption in module.ModuleCaptions.Where(c => c.HostedControl != null))
					{
						if (caption.HostedControl.ShowInFullScreen)
							elements.Add(caption);
					}
				}

				var panels = new List<DockPanel>();
				// Visible left-docked panels, except those docked as tabbed documents, are hidden
				// and passed on with the captions.
				foreach (DockPanel panel in dockManager.Panels.Where(p => p.Dock == DockingStyle.Left))
				{
					if (panel.Visible && !panel.DockedAsTabbedDocument)
					{
						panels.Add(panel);
						panel.Visible = false;
					}
				}

				// Distinct drops captions that were collected more than once before they reach the
				// full-screen window.
				AppStartup.FullScreenWindow.SetElementsData(elements.Distinct().ToList(), panels);
			}

			AppStartup.FullScreenWindow.Visible = true;
		}

		#endregion

		/// <summary>
		/// F11 toggles full screen, and the key is marked handled so other controls do not also
		/// process it.
		/// </summary>
		private void OnFullScreenKeyDown(object sender, KeyEventArgs e)
        {
			if (e.KeyCode == Keys.F11)
			{
				ToggleFullScreen();
				e.Handled = true;
			}
		}

		private void OnSimpleItemClick(object sender, ItemClickEventArgs e) => ShowUpdaterIfNeeded(false);

		/// <summary>
		/// Opens the Russian guide only when the locale is exactly "ru-RU"; every other locale gets
		/// the English guide. The file name is relative.
		/// </summary>
		private void OpenLocaleWebsite(object sender, ItemClickEventArgs e)
		{
			System.Diagnostics.Process.Start(DryIoc.Resolver.Resolve<ILocale>(GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope))
			                                                 .Locale == "ru-RU"
													   ? "UserGuide.pdf"
													   : "UserGuideEn.pdf");
		}

		private void OnExportSchemeItemClick(object sender, ItemClickEventArgs e)
		{
			saveSchemeFileDialog.Filter = "Файл схемы АЦП (*.scheme)|*.scheme";
			saveSchemeFileDialog.FileName = AppStartup.AppSettings.CurrentScheme.Name;
			if (saveSchemeFileDialog.ShowDialog(this) != DialogResult.OK)
				return;
			// Any failure while archiving or writing is logged inside TrySaveSchemeToFile and
			// reported here as a generic error box.
			if (!TrySaveSchemeToFile(AppStartup.AppSettings.CurrentScheme.GUID, saveSchemeFileDialog.FileName))
				XtraMessageBox.Show(this, str_ExportError,
				                    str_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		private void OnPartialExportItemClick(object sender, ItemClickEventArgs e)
		{
			PartialExportSchemeForm partialExportSchemeForm = new PartialExportSchemeForm();
			partialExportSchemeForm.TranslateForm();
			partialExportSchemeForm.Export += PartialExportSchemeForm_PartialExportEvent;
			partialExportSchemeForm.ShowDialog();
		}

		/// <summary>
		/// Copying the field to a local first means a concurrent reset to null cannot occur between
		/// the check and the call.
		/// </summary>
		private void RaiseItemClick(object sender, ItemClickEventArgs e)
		{
			ItemClickEventHandler handler = itemClickHandler;
			if (handler != null) handler(sender, e);
		}

		private void OnUploadToWebItemClick(object sender, ItemClickEventArgs e)
		{
			using (var uploadSchemaToWebForm = new UploadSchemaToWebForm())
			{
				uploadSchemaToWebForm.TranslateForm();
				uploadSchemaToWebForm.ShowDialog(this);
			}
		}

        private void OnSyncItemClick(object sender, ItemClickEventArgs e) => ShowStartDialog();

        private void OnUploadSchemaItemClick(object sender, ItemClickEventArgs e)
		{
			using (var uploadSchema = new UploadSchema())
			{
				uploadSchema.TranslateForm();
				uploadSchema.ShowDialog(this);
			}
		}

        /// <summary>
        /// Leaves full screen, drops the item-click handler, hides the update item, closes alerts,
        /// leaves visualization mode, then clears the data-loader binding.
        /// </summary>
        internal override void Clear()
		{
			FullScreen = false;
			ClearItemClickHandler();
			CloseAllAlerts();
			SetVisualizationMode(false);
			dataLoaderBinding.Clear();
		}

		private void ClearItemClickHandler()
		{
			itemClickHandler = null;
			checkUpdatesItem.Visibility = BarItemVisibility.Never;
		}

		internal bool TrySaveSchemeToFile(Guid guid, string path)
		{
			// The load runs outside the try block, so its exceptions reach the caller instead of
			// returning false.
			SchemeOpeningResult scheme = DryIoc.Resolver.Resolve<ISchemeStorage>(GlobalSettings.Container).Load(guid);
			try
			{
				MemoryStream stream = SchemeBackup.ArchiveScheme(scheme);
				// File.Create overwrites an existing file, and the archive is copied from the
				// stream's current position.
				using (var file = File.Create(path))
					stream.CopyTo(file);
				return true;
			}
			catch (Exception ex)
			{
				GlobalSettings.LogError("Ошибка записи сохраняемой схемы", ex);
				return false;
			}
		}

		internal void DisablePanelsWithWaitCursor()
		{
			// Invoke runs the method on the UI thread and blocks the caller until it finishes.
			if (InvokeRequired)
			{
				this.Invoke(new Action(this.DisablePanelsWithWaitCursor));
				return;
			}

			Enabled = false;

			foreach (DockPanel dockPanel in dockManager.Panels)
			{
				dockPanel.Enabled = false;
			}

			UseWaitCursor = true;
		}

		internal void EnablePanels()
		{
			if (InvokeRequired)
			{
				this.Invoke(new Action(this.EnablePanels));
				return;
			}

			Enabled = true;
			foreach (DockPanel dockPanel in dockManager.Panels)
			{
				dockPanel.Enabled = true;
			}

			UseWaitCursor = false;
		}

		/// <summary>
		/// Produces the dock and tabbed-view layout as Base64 text, so it can be stored as a
		/// string.
		/// </summary>
		public override string GetLayoutString()
		{
			return Convert.ToBase64String(DesktopStoreExtensions.SaveDockLayout(dockManager, tabbedView).ToArray());
		}

		/// <summary>
		/// The editor always shows currentSchemeText, whatever its actual edit value.
		/// </summary>
		private void OnCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
		{
			e.DisplayText = currentSchemeText;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
