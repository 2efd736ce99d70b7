/*
 * Event handlers for the constructor form's module grid, tree, caption editor and scheme lookup.
 * They check and draw module rows and open panel editing. Caption edits are written to the current
 * scheme and then applied through AppStartup.ApplySchemeChanges. The flags isLocked and
 * isDragging, set elsewhere in the form, decide whether the toggle and lookup handlers act at all.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using FastReport.Design;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList.Nodes.Operations;
using AGInterfaces;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.WindowDialogs;
using AutoGRAPHShell.UI.Modules;

namespace AutoGRAPHShell.UI {
    public partial class ConstructorForm : DevExpress.XtraEditors.XtraForm {
        private void ShowTreeContextMenu(object sender, MouseEventArgs e) {
            TreeList tree = (TreeList)sender;
            // The menu opens only on a right click while the tree is in its Regular state. Among
            // hit areas, it opens only over a cell, the row footer, the column panel or empty
            // space.
            if(e.Button == MouseButtons.Right && tree.State == TreeListState.Regular) {
                TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
                if(hitInfo.HitInfoType == HitInfoType.Cell || hitInfo.HitInfoType == HitInfoType.RowFooter || hitInfo.HitInfoType == HitInfoType.ColumnPanel || hitInfo.HitInfoType == HitInfoType.Empty)
                    contextMenu.ShowPopup(tree.PointToScreen(e.Location));
            }
        }

        private void HandleToggleChanged(object sender, EventArgs e) {
            // While isLocked is set, toggle changes are ignored and no module is added.
            if(isLocked)
                return;
            AddElement(ElementType.Module);
        }

        private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            ApplySelectedModule(false);
        }

        private void ValidateModuleName(object sender, BaseContainerValidateEditorEventArgs e) {
            GridView view = (GridView)sender;
            // Only the name column is checked. A badly formed name returns early, so the
            // uniqueness check runs only for names that pass the format check.
            if(view.FocusedColumn == linkNameColumn) {
                int hitInfo = view.FocusedRowHandle;
                InstalledModule module = (InstalledModule)view.GetRow(hitInfo);
                string s = e.Value != null ? e.Value.ToString() : null;
                if(!globalSettings.IsModuleNameCorrect(s)) {
                    e.Valid = false;
                    e.ErrorText = str_InvalidModuleNameError;
                    return;
                }
                // The focused row's module is passed along with the name to the uniqueness check.
                if(!globalSettings.IsModuleNameUnique(s, module)) {
                    e.Valid = false;
                    e.ErrorText = str_SameModuleNameError;
                }
            }
        }

        private void DrawGridCell(object sender, RowCellCustomDrawEventArgs e) {
            GridView view = (GridView)sender;
            if(e.Column == rowNumberColumn) {
                // The number comes from the visible index, not the data index, so it follows
                // sorting and filtering: visible index 0 shows "1".
                e.DisplayText = (view.GetVisibleIndex(e.RowHandle) + 1).ToString();
                return;
            }
            InstalledModule module = view.GetRow(e.RowHandle) as InstalledModule;
            if(module == null)
                return;
            Image image = null;
            if(e.Column == linkUrlColumn) {
                if(module._LinkedBy != null)
                    image = module._LinkedBy;
            } else if(e.Column == linkOrderColumn) {
                if(module._LinkTo != null)
                    image = module._LinkTo;
            }
            // The image is centred horizontally, for example a 16-pixel image in a 40-pixel cell
            // starts 12 pixels in. The source rectangle takes a band from the middle of the image
            // that is two pixels taller than the cell. The destination starts one pixel above the
            // cell, so the band overlaps the cell edges.
            if(image != null) {
                lock(image)
                    e.Graphics.DrawImage(image, new Rectangle(e.Bounds.Left + (e.Bounds.Width - image.Width) / 2, e.Bounds.Top - 1, image.Width, e.Bounds.Height + 2), new Rectangle(0, (image.Height - e.Bounds.Height) / 2 - 1, image.Width, e.Bounds.Height + 2), GraphicsUnit.Pixel);
            }
        }

        private void FilterModuleRow(object sender, RowFilterEventArgs e) {
            // ListSourceRow indexes globalSettings.installedModules directly, so the grid's source
            // must be that list in the same order. Setting Handled replaces the grid's own filter
            // result.
            InstalledModule installedModule = globalSettings.installedModules[e.ListSourceRow];
            e.Visible = IsModuleVisible(installedModule);
            e.Handled = true;
        }

        private bool IsModuleVisible(InstalledModule module) {
            // Only Native and External modules are listed; every other module type is hidden.
            return module.ModuleInfo.moduleType == ModuleType.Native || module.ModuleInfo.moduleType == ModuleType.External;
        }

        private void UpdateEditorReadOnly(object sender, CancelEventArgs e) {
            GridView view = (GridView)sender;
            // The delete editor becomes read-only whenever HasModuleType is true for the focused
            // row.
            linkDeleteEdit.ReadOnly = HasModuleType(view, view.FocusedRowHandle);
        }

        private void OnModuleButtonPressed(object sender, ButtonPressedEventArgs e) {
            ModulePanelProps panel = (ModulePanelProps)panelsView.GetFocusedRow();
            if(panel != null)
                EditPanel(panel);
        }

        private void OnModulesKeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case Keys.Return:
                    ModulePanelProps panel = (ModulePanelProps)panelsView.GetFocusedRow();
                    if(panel != null)
                        EditPanel(panel);
                    // Enter is marked handled so the grid does not also process it.
                    e.Handled = true;
                    break;
                default:
                    break;
            }
        }

        #region Scheme name changed
        private void OnCaptionTextChanged(object sender, EventArgs e) {
            // The caption is written and the scheme changes applied only when the text differs
            // from the stored caption.
            if(globalSettings.CurrentScheme.Caption != captionEdit.Text) {
                globalSettings.CurrentScheme.Caption = captionEdit.Text;
                AppStartup.ApplySchemeChanges();
            }
        }

        private void EditCaption(object sender, ButtonPressedEventArgs e) {
            ConstructorEditCaptionForm ceC = new ConstructorEditCaptionForm();
            ceC.RightToLeft = this.RightToLeft;
            TranslateExtendersUi.TranslateForm(ceC);
            ceC.multiCaption = globalSettings.CurrentScheme;
            ceC.ShowDialog(this);
            if(ceC.modified) {
                // The handler is detached while the text is set, so the change is not applied a
                // second time through OnCaptionTextChanged. The next line then applies it once.
                captionEdit.TextChanged -= new EventHandler(OnCaptionTextChanged);
                captionEdit.Text = globalSettings.CurrentScheme.Caption;
                captionEdit.TextChanged += new EventHandler(OnCaptionTextChanged);
                AppStartup.ApplySchemeChanges();
            }
            // The form was shown with ShowDialog, and closing a modal dialog does not dispose it,
            // so it is disposed here.
            ceC.Dispose();
        }
        #endregion

        #region LookUpEdit IncludedSchemes
        private void LoadSchemeLookUp(object sender, CancelEventArgs e) {
            if(isDragging) {
                moduleLookUp.Properties.BeginUpdate();
                // The data source is cleared before reassigning it, so the lookup rebinds even
                // when the list is the same object. The flag is then reset so later popups skip
                // the reload.
                moduleLookUp.Properties.DataSource = null;
                moduleLookUp.Properties.DataSource = globalSettings.includedSchemes;
                moduleLookUp.Properties.EndUpdate();
                isDragging = false;
            }
        }
        #endregion
    }
}
