/*
 * Handles events for the constructor form's tree list, module grids, scheme lookup and caption
 * editors. Grid handlers check module names against globalSettings, hide all installed modules
 * except Model and Block types, number rows by visible position and draw link images into two
 * columns. Caption and force-update handlers write into globalSettings.CurrentScheme and then call
 * AppState.RefreshSchemeState. The isDirty flag makes the scheme lookup rebind its data source the
 * next time it opens, and isBusy makes refresh requests do nothing. Export writes an HTML table of
 * available modules to the temporary folder and opens it with the shell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using AGInterfaces;
using DevExpress.XtraTreeList;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Classes.Exporters;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : XtraForm
    {
        private void ShowTreeContextMenu(object e, MouseEventArgs f)
        {
            TreeList treeList = (TreeList)e;

            // Only a right click on a tree in its regular state can open the menu; any other
            // button or state returns at once.
            if (f.Button != MouseButtons.Right || treeList.State != TreeListState.Regular)
            {
                return;
            }

            TreeListHitInfo hitInfo = treeList.CalcHitInfo(f.Location);
            DevExpress.XtraTreeList.HitInfoType hitType = hitInfo.HitInfoType;

            // The popup opens only for these four hit types, and a click on any other area is
            // ignored.
            if (hitType == (DevExpress.XtraTreeList.HitInfoType)12
                || hitType == (DevExpress.XtraTreeList.HitInfoType)13
                || hitType == (DevExpress.XtraTreeList.HitInfoType)15
                || hitType == (DevExpress.XtraTreeList.HitInfoType)1)
            {
                contextMenu.ShowPopup(treeList.PointToScreen(f.Location));
            }
        }

        private void OnRefreshRequested(object e, EventArgs f)
        {
            // While isBusy is set, refresh requests are dropped rather than queued, so no settings
            // are applied during that time.
            if (isBusy)
            {
                return;
            }

            ApplyElementSettings((ElementType)1);
        }

        private void OnFocusedRowChanged(object e, FocusedRowChangedEventArgs f) => SelectInstalledModule(false);

        private void OnValidateModuleName(object e, BaseContainerValidateEditorEventArgs f)
        {
            GridView gridView = (GridView)e;

            // Only edits in the group name column are checked, and edits in other columns pass
            // unchanged.
            if (gridView.FocusedColumn != groupNameColumn)
            {
                return;
            }

            int focusedRowHandle = gridView.FocusedRowHandle;
            InstalledModule es = (InstalledModule)gridView.GetRow(focusedRowHandle);
            // A null value gives a null name, which goes to both checks as it is.
            string newModuleName = f.Value?.ToString();

            // The format check runs first, so a badly formed name reports only the format error
            // even if it also matches another module's name.
            if (!globalSettings.IsModuleNameCorrect(newModuleName))
            {
                f.Valid = false;
                f.ErrorText = str_InvalidModuleNameError;
            }
            else if (!globalSettings.IsModuleNameUnique(newModuleName, es))
            {
                f.Valid = false;
                f.ErrorText = str_SameModuleNameError;
            }
        }

        private void OnRowCellCustomDraw(object e, RowCellCustomDrawEventArgs f)
        {
            GridView ew = (GridView)e;

            if (f.Column == orderColumn)
            {
                // The order column shows the 1-based visible position, not a stored value: the
                // third visible row shows "3", and the number moves with the row when sorting or
                // filtering changes its place.
                f.DisplayText = (ew.GetVisibleIndex(f.RowHandle) + 1).ToString();
                return;
            }

            Image image = null;

            // Rows that are not InstalledModule objects get default drawing in every column except
            // order.
            if (ew.GetRow(f.RowHandle) is InstalledModule em)
            {
                if (f.Column == groupVisibleColumn)
                {
                    if (em._LinkedBy != null)
                    {
                        image = em._LinkedBy;
                    }
                }
                else if (f.Column == groupEditColumn)
                {
                    if (em._LinkTo != null)
                    {
                        image = em._LinkTo;
                    }
                }
            }
            else
            {
                return;
            }

            // With no image the cell keeps default drawing, because Handled is never set in this
            // method.
            if (image != null)
            {
                lock (image)
                {
                    // The image is centred across the cell, so a 16-pixel image in a 40-pixel cell
                    // starts 12 pixels in.
                    int x = f.Bounds.Left + (f.Bounds.Width - image.Width) / 2;
                    // OffSet All with 1 pixel so as grid lines are not hidden!
                    int y = f.Bounds.Top - 1;
                    var dest = new Rectangle(x, y, image.Width, f.Bounds.Height + 2);
                    // The crop takes a band one cell height plus 2 pixels tall from the vertical
                    // middle of the image: a 24-pixel image in a 20-pixel cell starts at row
                    // (24-20)/2-1 = 1 and takes 22 rows.
                    var crop = new Rectangle(0, (image.Height - f.Bounds.Height) / 2 - 1, image.Width, f.Bounds.Height + 2);
                    f.Graphics.DrawImage(image, dest, crop, GraphicsUnit.Pixel);
                }
            }
        }

        private void OnRowFilter(object e, RowFilterEventArgs f)
        {
            InstalledModule em = (InstalledModule)globalSettings.installedModules[f.ListSourceRow];
            // ListSourceRow indexes globalSettings.installedModules directly, so the grid's rows
            // must follow that list in the same order, and Handled makes the grid use this
            // visibility result.
            f.Handled = true;
            f.Visible = IsModuleVisible(em);
        }

        bool IsModuleVisible(InstalledModule e)
        {
            // Only Model and Block modules are listed, and every other module type is hidden from
            // the grid.
            return e.ModuleInfo.moduleType == ModuleType.Model || e.ModuleInfo.moduleType == ModuleType.Block;
        }

        private void UpdateEditorReadOnly(object e, CancelEventArgs f)
        {
            GridView ew = (GridView)e;
            // The delete editor becomes read-only on any row where IsXtraModulesViewRowDefault
            // returns true, so that row can't be deleted from the grid.
            groupDeleteRepositoryItem.ReadOnly = IsXtraModulesViewRowDefault(ew, ew.FocusedRowHandle);
        }

        private void OnModulePanelButtonPressed(object e, ButtonPressedEventArgs f)
        {
            ModulePanelProps panelProps = (ModulePanelProps)modulePanelView.GetFocusedRow();

            // With no focused row the button press does nothing.
            if (panelProps == null)
            {
                return;
            }

            EditCaption(panelProps);
        }

        private void OnModulesGridKeyDown(object e, KeyEventArgs f)
        {
            Keys key = f.KeyCode;

            if (key != Keys.Return)
            {
                return;
            }

            ModulePanelProps panelProps = (ModulePanelProps)modulePanelView.GetFocusedRow();

            if (panelProps != null)
            {
                EditCaption(panelProps);
            }

            // Return is marked handled even when no row is focused, so the grid never receives
            // that key.
            f.Handled = true;
        }

        private void OnCustomRowCellEdit(object e, CustomRowCellEditEventArgs f)
        {
            if (f.Column != interfaceColumn)
            {
                return;
            }

            GridView gv = (GridView)e;
            ModuleLink iml = (ModuleLink)gv.GetRow(f.RowHandle);
            RepositoryItemLookUpEdit l;

            // There is one look-up editor per interface type, shared by every row of that type, so
            // the widths set below apply to all those rows.
            l = lookUpEditors[iml.interfaceType];
            // The popup gets half the grid width left after the link name column: a 600-pixel grid
            // with a 200-pixel name column gives 200.
            l.PopupWidth = (gv.GridControl.Width - linkNameColumn.Width) / 2;
            l.Columns[1].Width = actionColumn.Width;
            l.Columns[0].Width = interfaceColumn.Width;

            ModuleLink[] ws = l.DataSource as ModuleLink[];
            // The drop-down button is enabled only when the data source is a non-empty ModuleLink
            // array, and any other source disables it.
            l.Buttons[0].Enabled = (ws != null && ws.Length != 0);
            f.RepositoryItem = l;
        }

        private void OnCaptionTextChanged(object e, EventArgs f)
        {
            // The caption is written only when the text really differs, so setting the same text
            // again triggers no state refresh.
            bool modified = globalSettings.CurrentScheme.Caption != captionEdit.Text;

            if (modified)
            {
                globalSettings.CurrentScheme.Caption = captionEdit.Text;
                AppState.RefreshSchemeState();
            }
        }

        private void OnEditCaptionClicked(object e, ButtonPressedEventArgs f)
        {
            ConstructorEditCaptionForm eecf;
            eecf = new ConstructorEditCaptionForm
            {
                RightToLeft = RightToLeft
            };

            TranslateExtendersUi.TranslateForm(eecf);
            eecf.multiCaption = globalSettings.CurrentScheme;
            eecf.ShowDialog(this);
            // The caption is read back below from globalSettings.CurrentScheme, the object that
            // was given to the dialog as multiCaption.
            bool modified = eecf.modified;

            if (modified)
            {
                // The handler is detached while the text is reset so that OnCaptionTextChanged
                // does not write the caption back and refresh a second time.
                captionEdit.TextChanged -= OnCaptionTextChanged;
                captionEdit.Text = globalSettings.CurrentScheme.Caption;
                captionEdit.TextChanged += OnCaptionTextChanged;
                AppState.RefreshSchemeState();
            }
            eecf.Dispose();
        }

        private void OnSchemeLookUpOpening(object e, CancelEventArgs f)
        {
            if (!isDirty)
            {
                return;
            }

            schemeLookUp.Properties.BeginUpdate();
            // Clearing the data source first makes the lookup rebind even when includedSchemes is
            // the same list object as before.
            schemeLookUp.Properties.DataSource = null;
            schemeLookUp.Properties.DataSource = globalSettings.includedSchemes;
            schemeLookUp.Properties.EndUpdate();
            // Once isDirty is cleared, later openings keep the current binding until something
            // sets the flag again.
            isDirty = false;
        }

        private void OnRefreshClicked(object e, EventArgs f) => RefreshModules();

        private void OnExportHtmlClicked(object e, ItemClickEventArgs f)
        {
            // The name joins the temporary folder, a fixed base name and the lower-case language
            // code, so each language has one file that every export overwrites.
            string tempfilepath = AutoGRAPHShell.Classes.GlobalSettings.temporaryFolder + "\\" + "AvailableModulesTable" + globalSettings.Lang.ToLower() + ".html";

            // The first argument is true when the main window is not right-to-left.
            string txt = GlobalSettingsConstructor.availableModules.ToHtmlTable(AppState.MainWindow.RightToLeft == System.Windows.Forms.RightToLeft.No, arr_AvModulesHeaders, str_BuiltInModules);

            System.IO.File.WriteAllText(tempfilepath, txt);

            // A failure to open the file is written to the error log, and nothing is shown to the
            // user.
            try
            {
                System.Diagnostics.Process.Start(tempfilepath);
            }
            catch (Exception g)
            {
                AutoGRAPHShell.Classes.GlobalSettings.LogError(g.Message);
            }
        }

        private void OnForceUpdateChanged(object e, EventArgs f)
        {
            // The sender is cast to CheckEdit, so this handler can be attached only to check
            // editors.
            globalSettings.CurrentScheme.ForceUpdate = ((CheckEdit)e).Checked;
            AppState.RefreshSchemeState();
        }
    }
}
