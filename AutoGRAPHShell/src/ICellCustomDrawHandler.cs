/*
 * Contract for a handler that custom-draws grid cells from DevExpress draw event arguments.
 */
using DevExpress.XtraGrid.Views.Base;

internal interface ICellCustomDrawHandler
{
    void RowCustomDraw(RowCellCustomDrawEventArgs e);
}
