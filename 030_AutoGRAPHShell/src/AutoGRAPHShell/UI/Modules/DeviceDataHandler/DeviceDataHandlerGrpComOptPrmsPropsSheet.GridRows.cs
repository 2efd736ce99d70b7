/*
 * Supplies the event handlers behind the sheet's grids, tree, tabs and expression editor. Grid
 * handlers edit a row's multi-language caption in a modal form, delete rows by key or button and
 * set defaults on new rows. The tab handler shows or hides panel pairs according to the selected
 * change-detection type. The expression handlers build the autocomplete menu once and move the
 * focused parameter's expression between the tree cell and the text box. The tree gives parameter
 * nodes their own editors per column, and a helper maps three check boxes to a parameter type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Classes;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Extenders;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;

using FastColoredTextBoxNS;

using AutoGRAPHShell.UI.Classes;

using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Acts only for the Close-kind button. The sender is a ButtonEdit hosted in the grid, so
        /// its parent gives the focused view and row.
        /// </summary>
        private void OnCaptionButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Close)
                return;

            var eventView = ((GridControl)((ButtonEdit)sender).Parent).FocusedView as GridView;

            SwitchStatusProps row = (SwitchStatusProps)eventView.GetFocusedRow();

            if (row == null)
                return;

            // Posting and then hiding the editor commits any pending cell text into the row before
            // its description is read below.
            eventView.PostEditor();

            DeviceMultiCaption storage;

            eventView.HideEditor();

            // The caption store is filled from the row's stored description, and the dialog edits
            // that same object.
            storage = new DeviceMultiCaption(string.Empty);
            storage.LoadMultiCaption(row.description);

            ConstructorEditCaptionForm winFrm = new ConstructorEditCaptionForm();
            winFrm.RightToLeft = RightToLeft;
            TranslateExtendersUi.TranslateForm(winFrm);
            winFrm.multiCaption = storage;
            winFrm.ShowDialog(this);
            // The description is rewritten only when the form reports a change, so cancelling
            // keeps the old value.
            if (winFrm.modified)
            {
                row.description = storage.CreateStore();
            }
        }

        /// <summary>
        /// Deletion is left to the shared extender. If the binding source does not hold a List of
        /// SwitchStatusProps, the list argument is null.
        /// </summary>
        private void OnParametersGridKeyUp(object sender, KeyEventArgs e)
        {
            GridView view = (GridView)sender;
            System.Windows.Forms.BindingSource gridDS = view.GridControl.DataSource as System.Windows.Forms.BindingSource;

            if (gridDS == null)
                return;

            GridViewExtenders.DeleteSelectedRowsOnKey(view, gridDS.DataSource as List<SwitchStatusProps>, e, null);
        }

        private void UpdateNewItemRowPosition(object sender, EventArgs e)
        {
            System.Windows.Forms.BindingSource evsDS = ((GridView)sender).GridControl.DataSource as System.Windows.Forms.BindingSource;

            if (evsDS == null)
                return;

            List<SwitchStatusProps> evSwitches = evsDS.DataSource as List<SwitchStatusProps>;
            // A missing or non-list source counts as zero rows.
            int newRowCount = evSwitches != null ? evSwitches.Count : 0;

            // With zero rows, the new-item row is placed at the bottom. As soon as one row exists,
            // it is hidden.
            OptionsGrid.OptionsView.NewItemRowPosition = newRowCount > 0 ? NewItemRowPosition.None : NewItemRowPosition.Bottom;
        }

        #region Change Detection
        private void OnTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            UpdateVisiblePanels();
        }

        /// <summary>
        /// On the General tab, the value comes from SourceLookUp and the panels are PrimaryPanel
        /// and LeftPanel. On other tabs, it comes from opt and the panels are RightPanel and
        /// SecondaryPanel.
        /// </summary>
        void UpdateVisiblePanels()
        {
            var curPage = SettingsTabs.SelectedTabPage;

            PanelControl panelToHide; PanelControl panelToShow;

            if (curPage == GeneralTab)
            {
                panelToHide = PrimaryPanel; panelToShow = LeftPanel;
            }
            else
            {
                panelToHide = RightPanel; panelToShow = SecondaryPanel;
            }

            {
                object visibility = curPage == GeneralTab ? SourceLookUp.EditValue : opt.EditValue;

                // A null or non-enum value leaves every panel as it is.
                if (visibility is ChangesDetectionType)
                {
                    switch ((ChangesDetectionType)visibility)
                    {
                        // Fixed hides both panels, Difference shows only panelToShow, and Versus
                        // shows only panelToHide.
                        case ChangesDetectionType.Fixed:
                            {
                                panelToShow.Hide();

                                panelToHide.Hide();

                                break;
                            }
                        case ChangesDetectionType.Difference:
                            {
                                panelToShow.Show();

                                panelToHide.Hide();

                                break;
                            }
                        case ChangesDetectionType.Versus:
                            {
                                panelToHide.Show();

                                panelToShow.Hide();

                                break;
                            }
                        default:
                            {
                                return;
                            }
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// Keeps the spin editor usable only while its check box is ticked. SyncTimeoutEnabled
        /// below works the same way for the timeout.
        /// </summary>
        private void SyncDelayEnabled(object sender, EventArgs e)
        {
            DelaySpin.Enabled = EnableDelayCheck.Checked;
        }

        private void SyncTimeoutEnabled(object sender, EventArgs e)
        {
            TimeoutSpin.Enabled = TimeoutEnableCheck.Checked;
        }
        #endregion

        #region Switches Auxiliary Methods
        private void OnDeleteRowButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Delete row
            if (e.Button.Index == 1)
            {
                // Only the button at index 1 deletes the focused row. Other buttons in the same
                // editor do nothing here.
                ParametersGrid.DeleteRow(ParametersGrid.FocusedRowHandle);
            }
        }

        private void OnParametersGridKeyDown(object sender, KeyEventArgs e)
        {
            // Needs Ctrl+Delete and a non-negative handle, so DevExpress group rows and the
            // new-item row, which carry negative handles, are not deleted.
            if (e.KeyCode == Keys.Delete && e.Control && ParametersGrid.FocusedRowHandle >= 0)
            {
                ParametersGrid.DeleteRow(ParametersGrid.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Rows that are not DisplaySettingsStripe are left untouched. A new stripe starts as
        /// opaque red stored as an ARGB integer, with lines off, opacity 40 and hatch style -1.
        /// </summary>
        private void OnInitNewParameterRow(object sender, InitNewRowEventArgs e)
        {
            var newRow = ParametersGrid.GetRow(e.RowHandle) as DisplaySettingsStripe;
            if (newRow != null)
            {
                newRow.FillColor = Color.Red.ToArgb();

                newRow.ShowLines = false;

                newRow.Opacity = 40;

                newRow.HatchStyle = -1;
            }
        }
        #endregion

        #region Expression Auxliary Methods
        private void OnExpressionEditorClosing(object sender, CancelEventArgs e)
        {
            // The menu has to exist before the box is edited again, and the call builds it only
            // the first time.
            LoadAutocompleteItems();

            // Commits the tree editor so the parameter read next reflects the edit.
            ParamTree.PostEditor();

            // Get current parameter
            DeviceParameter prm = pbo();

            // A null parameter or null expression leaves the box empty.
            ExpressionBox.Text = prm != null && prm.expression != null ? prm.expression : string.Empty;
        }

        private void OnExpressionQueryValue(object sender, QueryResultValueEventArgs e)
        {
            // Empty text is returned as null, so a cleared expression is stored as null rather
            // than as an empty string.
            e.Value = string.IsNullOrEmpty(ExpressionBox.Text) ? null : (object)ExpressionBox.Text;
        }

        void LoadAutocompleteItems()
        {
            // Returns early once the menu exists, so members are fetched and the menu is built
            // only once per control.
            if (CodeAutocomplete != null)
                return;

            DevPrmsType prmContext = DevPrmsType.All;

            ExpressionBox.members = this.Shell.GetBaseMembers(prmContext, true, MemberTypes.Field | MemberTypes.Method | MemberTypes.Property | MemberTypes.Custom, AGInfoGroupType.All);

            List<AutocompleteItem> allItems = new List<AutocompleteItem>();

            // Each member becomes one snippet whose text, type and tooltip title are its name,
            // sorted alphabetically by text.
            allItems.AddRange(ExpressionBox.members.Select(m => new DeclarationSnippet
            {
                Text = m.name,
                Type = m.name,
                ToolTipTitle = m.name,
                ToolTipText = m.toText()
            }).OrderBy(m => m.Text).ToList());

            CodeAutocomplete = new AutocompleteMenu(ExpressionBox, 0, 0)
            {
                SearchPattern = StringResolver.Decode("", 61823),
                AllowTabKey = true
            };

            // The menu reuses the expression box's colours so it matches the editor.
            CodeAutocomplete.Items.SetAutocompleteItems(allItems);

            CodeAutocomplete.BackColor = this.ExpressionBox.BackColor;

            CodeAutocomplete.ForeColor = this.ExpressionBox.ForeColor;

            CodeAutocomplete.SelectedColor = this.ExpressionBox.SelectionColor;

            // Joins the names of each member kind with symbolSeparator. For example, fields a and
            // b give "a", then symbolSeparator, then "b".
            FieldNames = Shell.GetBaseMembers(prmContext, true, MemberTypes.Field, AGInfoGroupType.All).Select(m => m.A123()).Aggregate((prev, curr) => prev + symbolSeparator + curr);

            PropertyNames = Shell.GetBaseMembers(prmContext, true, MemberTypes.Property, AGInfoGroupType.All).Select(m => m.A123()).Aggregate((prev, curr) => prev + symbolSeparator + curr);

            MethodNames = Shell.GetBaseMembers(prmContext, true, MemberTypes.Method, AGInfoGroupType.All).Select(m => m.A123()).Aggregate((prev, curr) => prev + symbolSeparator + curr);
        }
        #endregion

        /// <summary>
        /// Parameter nodes get a column-specific editor, and any other node gets
        /// defaultRepositoryItem. Columns not listed keep their normal editor.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            bool isParameter = e.Node.Tag is DeviceParameter;

            if (e.Column == expressionColumn)
            {
                e.RepositoryItem = isParameter ? ExpressionEditor : defaultRepositoryItem;
            }
            else if (e.Column == nameColumn)
            {
                e.RepositoryItem = isParameter ? ValueTextRepository : defaultRepositoryItem;
            }
            else if (e.Column == typeColumn)
            {
                e.RepositoryItem = isParameter ? TypeLookUpRepository : defaultRepositoryItem;
            }
            else if (e.Column == listColumn)
            {
                e.RepositoryItem = isParameter ? UnitLookUpRepository : defaultRepositoryItem;
            }
            else if (e.Column == aliasColumn)
            {
                e.RepositoryItem = isParameter ? ActionRepository : defaultRepositoryItem;
            }
        }

        /// <summary>
        /// Checks Constant first, then Scalar, then Array, so the first ticked box wins. With none
        /// ticked, Constant is returned.
        /// </summary>
        private DevPrmsType GetSelectedDevPrmsType()
        {
            if (ConstantCheck.Checked)
                return DevPrmsType.Constant;

            if (ScalarCheck.Checked)
                return DevPrmsType.Scalar;

            if (ArrayCheck.Checked)
                return DevPrmsType.Array;

            return DevPrmsType.Constant;
        }
    }
}
