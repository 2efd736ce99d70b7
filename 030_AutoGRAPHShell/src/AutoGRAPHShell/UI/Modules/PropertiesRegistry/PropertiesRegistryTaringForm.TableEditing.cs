/*
 * Handles editing of the tare table grid and keeps the chart in step with it. Row edits in
 * bindingList raise OnListChanged, which clears autoCheck, sets hasCustomChanges and redraws. Row
 * deletion, focus changes and approximation changes also go through RefreshChart, which renders
 * the table into a new bitmap with DrawTareChart. Clipboard copy and paste move rows as text, and
 * the selection timer marks the chart's constant lines for the selected rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        #region Event handlers
        /// <summary>
        /// Writes 1-based row numbers into the indicator column. The width is the measured text of
        /// bindingList.Count plus 19 pixels, so the column widens as the count gains digits. For
        /// example, going from 99 to 100 rows means measuring "100" instead of "99". Cells that are
        /// not indicators, and negative handles, are left as drawn.
        /// </summary>
        private void DrawRowIndicator ( object sender, RowIndicatorCustomDrawEventArgs e ) {
            if ( !e.Info.IsRowIndicator )
                return;

            if ( e.RowHandle < 0 )
                return;

            var indicatorAppearance = gridView.Appearance.GetIndicatorAppearance ();
            int current = bindingList.Count;

            var size = e.Graphics.MeasureString ( current.ToString (), indicatorAppearance.Font );
            int newSize = (int)size.Width + 19;

            // Refreshes only when the width actually changes, and puts the focused row handle back
            // afterwards so the user's position survives the refresh.
            if ( gridView.IndicatorWidth != newSize ) {
                gridView.IndicatorWidth = newSize;

                int oldFocusedRow = gridView.FocusedRowHandle;
                gridView.RefreshData ();

                gridView.FocusedRowHandle = oldFocusedRow;
            }

            e.Info.DisplayText = ( e.RowHandle + 1 ).ToString ();
        }
        /// <summary>
        /// Reacts only to the Delete button. If the deleted row was the last one, focus moves to
        /// the new last row. For example, with 5 rows and index 4 deleted, DataRowCount becomes 4,
        /// and 4 &gt;= 4 puts focus on 3.
        /// </summary>
        private void OnEditorButtonPressed ( object sender, ButtonPressedEventArgs e ) {
            if ( e.Button.Kind != ButtonPredefines.Delete )
                return;

            int index = gridView.FocusedRowHandle;
            gridView.DeleteRow ( index );

            if ( index >= gridView.DataRowCount )
                gridView.FocusedRowHandle = gridView.DataRowCount - 1;

            gridView.SelectRow ( gridView.FocusedRowHandle );
            RefreshChart ();
        }
        private void OnFocusedRowChanged ( object sender, FocusedRowChangedEventArgs e ) {
            RefreshChart ();
        }
        /// <summary>
        /// Commits the typed value, then reopens the editor and restores the caret position and
        /// selection length captured before posting, so typing continues where it was.
        /// </summary>
        private void PostEditorPreservingSelection ( object sender, EventArgs e ) {
            var editor = gridView.ActiveEditor as TextEdit;

            int selectionStart = editor.SelectionStart;
            int nextIndex = editor.SelectionLength;

            gridView.PostEditor ();
            gridView.ShowEditor ();

            editor.SelectionStart = selectionStart;
            editor.SelectionLength = nextIndex;
        }
        /// <summary>
        /// Moves are ignored, and while isDirty is set no change is handled at all, not even a
        /// redraw.
        /// </summary>
        private void OnListChanged ( object sender, ListChangedEventArgs e ) {
            if ( e.ListChangedType == ListChangedType.ItemMoved )
                return;

            if ( isDirty )
                return;

            var propertyDescriptor = e.PropertyDescriptor;
            // An item change on a property with no grid column only redraws. Adds, deletes, resets
            // and edits of shown columns count as user changes.
            if ( e.ListChangedType == ListChangedType.ItemChanged ) {
                if ( propertyDescriptor == null || !gridView.Columns.Any (
                        column => column.FieldName == propertyDescriptor.Name
                    ) ) {
                    RefreshChart ();
                    return;
                }
            }

            autoCheck.Checked = false;
            hasCustomChanges = true;

            RefreshChart ();
        }
        private void UpdateErrorTooltip ( object sender, EventArgs e ) {
            // Puts the table error message and the error icon on the cancel button while
            // bindingList reports errors, and clears both otherwise.
            if ( bindingList.HasError ) {
                cancelButton.ToolTip = str_ErrorMessageTareTableHasSomeErrors;
                cancelButton.ToolTipIconType = ToolTipIconType.None;
                cancelButton.Image = BaseEdit.DefaultErrorIcon;
            } else {
                cancelButton.ToolTip = string.Empty;
                cancelButton.ToolTipIconType = ToolTipIconType.Error;
                cancelButton.Image = null;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Converts the grid's selected row handles through GetSourceRowIndex into the indices used
        /// with bindingList and GetConstantLine.
        /// </summary>
        private int[] GetSelectedRowHandles () {
            return gridView.GetSelectedRows ().Select ( rowHandle => GetSourceRowIndex ( rowHandle ) ).ToArray ();
        }

        private void OnSelectionTimerTick () {
            // Stops the timer so the work runs once per start. It then resets the selection and
            // marks the constant line of each selected row, skipping rows that have none.
            refreshTimer.Stop ();
            ResetSelection ();

            var lines = GetSelectedRowHandles ()
                .Select ( index => GetConstantLine ( index ) )
                .Where ( line => line != null );

            foreach ( var line in lines ) {
                line.Selected = true;
            }
        }

        /// <summary>
        /// Copies each selected row as one text line: output and input separated by spaces, plus
        /// supply only while statusColumn is visible. Nothing reaches the clipboard when no row is
        /// selected.
        /// </summary>
        private void CopyRowsToClipboard () {
            int[] array = GetSelectedRowHandles ();
            if ( array.Length <= 0 )
                return;

            var builder = new StringBuilder ();

            for ( int i = 0 ; i < array.Length ; i++ ) {
                int num = array [ i ];
                var chartTareTableItem = bindingList [ num ];

                builder.Append ( chartTareTableItem.outputVal );
                builder.Append ( " " );
                builder.Append ( chartTareTableItem.inputVal );

                if ( statusColumn.Visible ) {
                    builder.Append ( " " );
                    builder.Append ( chartTareTableItem.supplyVal );
                }

                builder.Append ( Environment.NewLine );
            }

            Clipboard.SetDataObject ( builder.ToString () );
        }

        private void HandleEmptyEvent () {
        }

        private void PasteRowsFromClipboard () {
            string text = Clipboard.GetText ();
            var list = new List<ChartTareTableItem> ();
            // Empty lines are dropped. Each remaining line adds a new row even when none of its
            // cells parse.
            string [] separator = text.Split ( new string [] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries );

            gridView.ClearSelection ();

            int num2 = gridView.Columns.Count;
            for ( int num = 0 ; num < separator.Length ; num++ ) {
                var chartTareTableItem = new ChartTareTableItem ();

                bindingList.Add ( chartTareTableItem );
                list.Add ( chartTareTableItem );

                string [] array2 = separator [ num ].Split ( '\t' );
                // Caps the cells read at the number of grid columns.
                num2 = Math.Min ( array2.Length, num2 );

                for ( int i = 0 ; i < num2 ; i++ ) {
                    // Both comma and dot are turned into the current culture's decimal separator
                    // before parsing. For example, "1.5" becomes "1,5" under a comma culture and
                    // parses to 1.5. Cells that fail to parse leave their field unset. Cells map
                    // in order to output, input and supply.
                    if ( !double.TryParse ( array2 [ i ].Replace ( ",", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ).Replace ( ".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator ), out double result ) )
                        continue;

                    switch ( i ) {
                        case 0:
                            chartTareTableItem.outputVal = result;
                            break;
                        case 1:
                            chartTareTableItem.inputVal = result;
                            break;
                        case 2:
                            chartTareTableItem.supplyVal = result;
                            break;
                    }
                }
            }

            // Focuses the first pasted row and selects every pasted row.
            if ( list.Count <= 0 )
                return;

            gridView.FocusedRowHandle = gridView.FindRow ( list [ 0 ] );

            foreach ( var item in list ) {
                gridView.SelectRow ( gridView.GetRowHandle ( bindingList.IndexOf ( item ) ) );
            }
        }

        private void OnApproximationPopup ( object sender, System.ComponentModel.CancelEventArgs e ) {
            // Makes the dropdown as wide as the editor itself.
            var cb = (LookUpEdit)sender;
            cb.Properties.PopupWidth = cb.Width;
        }

        private void OnApproximationChanged ( object sender, EventArgs e ) {
            RefreshChart ();
        }

        private void RefreshChart () {
            // No chart is drawn until an approximation type is chosen.
            if ( approximationEdit.EditValue == null )
                return;

            var bitmap = new Bitmap ( chartPictureBox.Width, chartPictureBox.Height );
            ChartTareTableItem current = FocusedRow;

            double? markerValue = null;
            // With approximation on, the marker is input divided by supply; for example, input 50
            // and supply 200 gives 0.25. It stays null when supply is missing or zero. Otherwise
            // the marker is the raw input value.
            if ( approximationCheckEdit.Checked ) {
                if ( current?.inputVal != null && current.supplyVal != null && current.supplyVal.Value != 0.0 )
                    markerValue = current.inputVal.Value / current.supplyVal.Value;
            } else {
                markerValue = current?.inputVal;
            }

            DrawTareChart (
                bitmap,
                approximationCheckEdit.Checked,
                (ApproximationType)approximationEdit.EditValue,
                bindingList,
                Font,
                linePen,
                fillBrush,
                backgroundBrush, selectColumn.Caption, outputColumn.Caption,
                markerValue,
                current?.inputVal, current?.outputVal,
                dashedPen
            );

            chartPictureBox.Image = bitmap;
        }
        #endregion
    }
}
