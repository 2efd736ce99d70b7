namespace AutoGRAPHShell.UI
{
    using AutoGRAPHShell.Properties;
    using AutoGRAPHShell.UI.Classes;
    using AutoGRAPHShell.UI.UserExceptions;
    using BINParser;
    using DataLoader;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Microsoft.Win32;
    using MsgPack;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class ConstructorForm : XtraForm
    {
        /// <summary>
        /// Only the row with handle 0 gets the link editor in these columns; other rows keep the
        /// column's own editor.
        /// </summary>
        private void ApplyRepositoryItem(object sender, CustomRowCellEditEventArgs e)
        {
            var rowHandle = e.RowHandle;
            if (rowHandle != 0)
                return;

            if (e.Column == this.linkColumn)
                e.RepositoryItem = this.linkEditor;
            if (e.Column == this.autoLinkColumn)
                e.RepositoryItem = this.linkEditor;
        }

        private void ComputeLinks()
        {
            var currentRowHandle = this.installedModulesView.FocusedRowHandle;
            var selectedModule = currentRowHandle < 0
                ? null
                : (InstalledModule)this.installedModulesView.GetRow(currentRowHandle);

            // With no focused row, every module gets the neutral first icons and nothing is
            // highlighted.
            if (selectedModule == null)
            {
                foreach (var item in this.globalSettings.installedModules)
                {
                    item._LinkedBy = this.arrowIcons[0];
                    item._LinkTo = this.errorIcons[0];
                }

                this.installedModulesView.RefreshData();
                return;
            }

            var rowLinkedEl = this.globalSettings.installedModules.Cast<InstalledModule>().ToList();
            // Rows are walked in data-source order, so the focused row is converted from a view
            // handle to its data-source index, which is the position in rowLinkedEl.
            var rowIndex = this.installedModulesView.GetDataSourceRowIndex(currentRowHandle);
            var flagLinked = 0;
            var flaguped = 0;
            int ii;
            // This loop covers rows above the selection, from the top down. The icon index is 0
            // until the first row that links to the selection and 1 afterwards, so every arrays
            // indexed by a flag needs two entries.
            for (ii = 0; ii < rowIndex; ii++)
            {
                var element = rowLinkedEl[ii];
                // Hidden modules are skipped and never change a flag.
                if (!this.IsModuleVisible(element))
                {
                    continue;
                }

                if (element.LinkedModules != null && element.LinkedModules.Any(
                        item => item == selectedModule)
                    || element.AutoLinkedModules != null && element.AutoLinkedModules.Any(
                        item => item == selectedModule
                    ))
                {
                    element._LinkedBy = this.hoverArrowIcons[flagLinked];
                    flagLinked = 1;
                }
                else
                {
                    element._LinkedBy = this.arrowIcons[flagLinked];
                }

                if (selectedModule.LinkedModules != null && selectedModule
                        .LinkedModules.Any(item => item == element) ||
                    selectedModule.AutoLinkedModules != null && selectedModule
                        .AutoLinkedModules.Any(item => item == element))
                {
                    element._LinkTo = this.infoIcons[flaguped];
                    flaguped = 1;
                }
                else
                {
                    element._LinkTo = this.errorIcons[flaguped];
                }
            }

            var flagLinked1 = 0;
            var flaguped1 = 0;
            // This loop covers rows below the selection, walking upward from the last row, so
            // index 1 again means a link was already met further out.
            for (int i = rowLinkedEl.Count - 1; i > rowIndex; i--)
            {
                var element = rowLinkedEl[i];
                if (!this.IsModuleVisible(element))
                {
                    continue;
                }

                if (element.LinkedModules != null && element.LinkedModules.Any(
                        item => item == selectedModule
                    ) || element.AutoLinkedModules != null && element.AutoLinkedModules.Any(
                        item => item == selectedModule
                    ))
                {
                    element._LinkedBy = this.checkIcons[flagLinked1];
                    flagLinked1 = 1;
                }
                else
                {
                    element._LinkedBy = this.arrowIcons[flagLinked1];
                }

                if (selectedModule.LinkedModules != null && selectedModule
                        .LinkedModules.Any(item => item == element) ||
                    selectedModule.AutoLinkedModules != null && selectedModule
                        .AutoLinkedModules.Any(item => item == element))
                {
                    element._LinkTo = this.disabledIcons[flaguped1];
                    flaguped1 = 1;
                }
                else
                {
                    element._LinkTo = this.errorIcons[flaguped1];
                }
            }

            // j is a bit mask: 1 if a row above links to the selection, 2 if the selection lists
            // itself, 4 if a row below links to it. For example, links from above and below
            // without a self-link give 1 + 4 = 5. linkIcons therefore needs eight entries.
            var j = 0;
            if (flagLinked == 1)
            {
                j = j + 1;
            }
            if (selectedModule.LinkedModules != null && selectedModule.LinkedModules.Any(item => item == selectedModule)
                || selectedModule.AutoLinkedModules != null && selectedModule
                    .AutoLinkedModules.Any(item => item == selectedModule))
            {
                j = j + 2;
            }
            if (flagLinked1 == 1)
            {
                j = j + 4;
            }
            rowLinkedEl[rowIndex]._LinkedBy = this.linkIcons[j];

            // LinkTo
            var k = 0;
            if (flaguped == 1)
            {
                k = k + 1;
            }
            if (selectedModule.LinkedModules != null && selectedModule
                    .LinkedModules.Any(item => item == selectedModule) ||
                selectedModule.AutoLinkedModules != null && selectedModule
                    .AutoLinkedModules.Any(item => item == selectedModule))
            {
                k = k + 2;
            }
            if (flaguped1 == 1)
            {
                k = k + 4;
            }
            rowLinkedEl[rowIndex]._LinkTo = this.enabledIcons[k];

            // The icons are set on the data objects, so the view must be refreshed before they
            // show.
            this.installedModulesView.RefreshData();
        }

        /// <summary>
        /// The skin's control color is kept at alpha 153 out of 255, which is about 60% opacity.
        /// </summary>
        private void ApplySkinColor(UserLookAndFeel lookAndFeel)
        {
            var color = CommonSkins.GetSkin(lookAndFeel).Colors[CommonColors.Control];
            this.controlColor = Color.FromArgb(153, color);
        }

        /// <summary>
        /// This commits any pending in-cell edit in the three grids, so their values reach the data
        /// before the code reads it.
        /// </summary>
        private void CloseGridEditors(object sender, EventArgs e)
        {
            this.groupsGridControl.FocusedView.CloseEditor();
            this.linkedModulesGrid.FocusedView.CloseEditor();
            this.autoLinkGrid.FocusedView.CloseEditor();
        }

        /// <summary>
        /// Invoke re-enters on the UI thread, so it can be called from the worker in RunAsync.
        /// </summary>
        internal void ShowWaitCursor()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.ShowWaitCursor));
            }
            else
            {
                // isBusy is set before the controls are disabled and AssemblyWork runs, so
                // AssemblyWork sees the busy state.
                this.isBusy = true;

                this.schemeLookUp.Enabled = false;
                this.actionButton.Enabled = false;
                this.UseWaitCursor = true;
                AssemblyWork();
            }
        }

        internal void HideWaitCursor()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(this.HideWaitCursor));
            }
            else
            {
                // The action button gets back the state saved in buttonWasEnabled, not a fixed
                // true.
                base.UseWaitCursor = false;
                this.schemeLookUp.Enabled = true;
                this.actionButton.Enabled = this.buttonWasEnabled;
                
                this.isBusy = false;
                AssemblyWork();
            }
        }

#if false // this RunAsync repeats ConstructorForm.ModuleRemoval.cs's, which is the copy built (it runs the work as a scheme change)
        /// <summary>
        /// The work runs on a pool thread. Only AGSLPException is logged and shown here; any other
        /// exception reaches the awaited task. In every case the finally block restores the
        /// controls.
        /// </summary>
        private async Task RunAsync(Action visualProc)
        {
            await Task.Run(() => {
                try
                {
                    this.ShowWaitCursor();

                    visualProc();

                    this.buttonWasEnabled = true;
                }
                catch (AGSLPException ex)
                {
                    Logger.Error(ex);
                    this.HideWaitCursor();
                    this.ShowError(ex.Message);
                }
                finally
                {
                    this.HideWaitCursor();
                }
            }).ConfigureAwait(true);
        }
#endif

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
