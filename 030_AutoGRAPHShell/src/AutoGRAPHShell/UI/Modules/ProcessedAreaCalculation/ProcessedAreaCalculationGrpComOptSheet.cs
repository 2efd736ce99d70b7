/*
 * Edits an ordered list of Unit objects in a grid and draws a trace of them in the preview panel.
 * The settings host calls GetControlSettings to append the units from a GrpComSettings object to
 * UIUnits, which is the grid's data source, and SetControlSettings to write the list back as an
 * array. Between those calls, editing a cell, moving focus, changing the row count, or resizing or
 * painting the preview all go through UpdateTrace, which redraws using the focused row. The first
 * column's buttons reorder or delete units in the list directly, then refresh the grid and restore
 * the focus.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.ProcessedAreaCalculation;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationPreview;
using DevExpress.XtraEditors;

namespace AutoGRAPHShell.UI.Modules.ProcessedAreaCalculation
{
    public partial class ProcessedAreaCalculationGrpComOptSheet : ModuleControl
    {
        private Guid _settingsId;
        private const uint DefaultTraceColour = 0xff00ff00;

        /// <summary>
        /// Bound to the grid once in the constructor. It is changed in place, and a List&lt;T&gt;
        /// raises no change events, so each structural edit is followed by RefreshDataSource.
        /// </summary>
        private readonly List<Unit> UIUnits = new List<Unit>();

        private readonly IAutoGRAPHShell _shell;
        /// <summary>
        /// True until the first Paint, so the first paint draws the whole trace and later paints
        /// only repaint their clip rectangle.
        /// </summary>
        private bool _redrawPreview = true;

        /// <summary>
        /// Marked as an error, so code cannot call it. It neither initialises components nor binds
        /// the grid.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public ProcessedAreaCalculationGrpComOptSheet() { }

        public ProcessedAreaCalculationGrpComOptSheet(IAutoGRAPHShell shell)
        {
            InitializeComponent();

            _shell = shell;
            shapesGridControl.DataSource = UIUnits;
        }

        private void ProcessedAreaCalculationGrpComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            _settingsId = e.Guid;

            // Appends rather than replaces, so the units already in the list stay in front of the
            // loaded ones.
            if (e.SettingsObject is GrpComSettings settings && settings.Units != null)
                UIUnits.AddRange(settings.Units);
        }

        private void ProcessedAreaCalculationGrpComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is GrpComSettings settings)) return;

            settings.Units = UIUnits.ToArray();

            OnSettingsStored();
        }

        private void UpdateTrace()
        {
            // Passes the focused row handle so the preview can tell which unit is selected.
            Preview.DrawTrace(_shell, UIUnits, shapesGridView.FocusedRowHandle, DefaultTraceColour);
        }

        private void Control_KnotConfigMRUView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            
            {

                // Absolute index 0 is colID, the first column added. Changes there do not redraw
                // the trace.
                if (e.Column.AbsoluteIndex != 0) UpdateTrace();
            }
        }

        private void Control_Preview_Paint(object sender, PaintEventArgs e)
        {
            if (_redrawPreview)
            {
                UpdateTrace();
                _redrawPreview = false;
            }
            else
                Preview.Repaint(e.ClipRectangle);
        }

        private void Control_Preview_Resize(object sender, EventArgs e)
        {
            UpdateTrace();
        }

        private void Control_KnotConfigMRUView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateTrace();
        }

        private void ShapesGridView_RowCountChanged(object sender, EventArgs e)
        {
            UpdateTrace();
        }

        private void repositoryOpacity_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            Unit currentUnit = shapesGridView.GetFocusedRow() as Unit;
            
            if (currentUnit == null)
                return;


            // The code uses the focused row handle directly as the index into UIUnits.
            int rowHandle = shapesGridView.FocusedRowHandle;
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:

                    // Moves the unit up one place. For example, handle 3 removes index 3, inserts
                    // at 2, and focus follows to 2. The top row is ignored.
                    if (rowHandle > 0)
                    {
                        UIUnits.RemoveAt(rowHandle);
                        UIUnits.Insert(--rowHandle, currentUnit);
                    }
                    break;
                case ButtonPredefines.Down:

                    // Moves the unit down one place. The last row is ignored.
                    if (rowHandle < UIUnits.Count - 1)
                    {
                        UIUnits.RemoveAt(rowHandle);
                        UIUnits.Insert(++rowHandle, currentUnit);
                    }
                    break;
                case ButtonPredefines.OK:
                    break;
                case ButtonPredefines.Clear:
                    break;
                case ButtonPredefines.Minus:

                    UIUnits.RemoveAt(rowHandle);

                    // Checked after removal. Deleting the last of three units leaves a count of 2,
                    // so handle 2 becomes 1.
                    if (rowHandle >= UIUnits.Count - 1)
                        --rowHandle;

                    break;
            }

            shapesGridControl.RefreshDataSource();

            shapesGridView.FocusedRowHandle = rowHandle;
            shapesGridView.ClearSelection();
            shapesGridView.SelectRow(rowHandle);
            shapesGridView.CloseEditor();
        }

        private void btnAddShape_Click(object sender, EventArgs e)
        {
            UIUnits.Add(new Unit());

            shapesGridControl.RefreshDataSource();
        }

        private void ProcessedAreaCalculationGrpComOptSheet_Load(object sender, EventArgs e)
        {

            // Sets up copy and paste on the grid, using barManager1 from the designer.
            GridCopyPasteHelper<Unit>.InitializeCopyPaste(GlobalSettings.CommonFields, shapesGridView, barManager1);
        }

        private void repositoryItemColorEdit1_ColorChanged(object sender, EventArgs e)
        {
            if (!(((ColorEdit) sender).Parent is GridControl grid)) return;
            if (!(grid.FocusedView is GridView gridControl)) return;
            // Posts the colour to the row while the editor is still open, so the new value is
            // saved immediately instead of when the editor closes.
            gridControl.PostEditor();
        }

        private void repositoryItemColorEdit_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Hides the colour value text in the cell.
            e.DisplayText = string.Empty;
        }

        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            if (!(((CheckEdit)sender).Parent is GridControl grid)) return;
            if (!(grid.FocusedView is GridView gridControl)) return;
            gridControl.PostEditor();
        }
    }
}
