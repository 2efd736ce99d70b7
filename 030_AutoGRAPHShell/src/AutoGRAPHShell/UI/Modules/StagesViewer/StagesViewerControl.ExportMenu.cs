/*
 * Part of the stages viewer control that handles the export menu and some helpers. The menu
 * handlers each call ExportStages with one export format; two other items run a DBF export and a
 * refresh. Excel export passes the stage data and the banded grid to ExcelExporter, which gets
 * each cell's text through a callback. That callback and GetCellDisplayText both feed a blank
 * custom-draw argument to ktf. The part also holds predicates that match lookup-editor items
 * against the current filter fields, and a FilterState enum.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Exporters;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Filtering;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using AutoGRAPHShell.UI.Forms;

#endregion

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        #region Поиск значений в комбиках

        // ReSharper disable once UnusedMember.Local
        private bool MatchesGroupAndAddValueType(LookUpEditItem item)
        {
            // item.Value must be a DevPrmInfo, or the cast throws. An item matches only when its
            // name equals GroupNameFilter and its addValueType equals FilterAddValueType.
            return ((DevPrmInfo) item.Value).name == GroupNameFilter && ((DevPrmInfo) item.Value).addValueType == FilterAddValueType;
        }

        // ReSharper disable once UnusedMember.Local
        private bool MatchesGroupAndAddValueTypeReversed(LookUpEditItem item)
        {
            // Makes the same two checks as MatchesGroupAndAddValueType, with the operands of the
            // second comparison in the other order.
            return ((DevPrmInfo) item.Value).name == GroupNameFilter && FilterAddValueType == ((DevPrmInfo) item.Value).addValueType;
        }

        // ReSharper disable once UnusedMember.Local
        private bool MatchesLevelValue(LookUpEditItem item)
        {
            // Uses lifted nullable equality, so a null item value matches only a null FilterValue.
            // A boxed value of any type other than double throws on the cast.
            return (double?) item.Value == FilterValue;
        }

        #endregion

        #region Клонирование настройки рисования ячеек

        /// <summary>
        ///     Возвращает отображаемый текст ячейки
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="column"></param>
        /// <param name="rowHandle"></param>
        /// <returns>Текст ячейки</returns>
        private string GetCellDisplayText(GridView gridView, GridColumn column, int rowHandle)
        {
            // The draw arguments carry no graphics, empty bounds, an empty appearance and empty
            // text, so only the row handle and column give ktf anything to work from. The field
            // disposable is passed as the context.
            return ktf(gridView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle,
                                                         column, null, string.Empty), disposable);
        }

        #endregion

        #region Обработчики команд меню выгрузки

        /// <summary>
        /// Each menu item maps to one Extension value. The number in a handler's name does not
        /// follow the order of the formats; for example, Extension2 exports Csv.
        /// </summary>
        private void HandleExtension0Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Excel);
        }

        private void HandleExtension1Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Ascii);
        }

        private void HandleExtension5Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.HtmlMhtml);
        }

        private void HandleExtension6Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Rtf);
        }

        private void HandleExtension3Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Text);
        }

        private void HandleExtension4Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Pdf);
        }


        private void HandleExtension2Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Csv);
        }

        /// <summary>
        /// This item writes a DBF file through its own routine and does not go through
        /// ExportStages.
        /// </summary>
        private void HandleClickKwh(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportToDbfFile();
        }

        /// <summary>
        /// Despite sitting among the export handlers, this item only starts a refresh.
        /// </summary>
        private void HandleClickKwg(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            StartRefresh();
        }

        private void HandleExtension7Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ExportStages(Extension.Xml);
        }

        #endregion

        #region Таблица

        #region Обработчики событий

        /// <summary>
        ///     Выгружает данные из таблицы в эксель
        /// </summary>
        private void ExportToExcel()
        {
            // A failure during export is shown to the user in a message box.
            try
            {
                // The object created here is disposed once ToExcel returns or throws.
                // GroupStagesChecked is passed along with the data, the view and the cell-text
                // callback.
                using (var aga2Obj = Shell.CreateAga2Obj(false))
                    ExcelExporter.ToExcel(stageData, bandedGridView, GetExportCellText, GroupStagesChecked, aga2Obj);
            }
            catch (Exception ex) when (!(ex is System.Threading.ThreadAbortException))
            {
                // The message box is owned by this control and shows only the exception message.
                MessageBox.Show(this, ex.Message, "Excel", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Takes a column, a row handle and a context and returns a string, the callback shape
        /// ExcelExporter.ToExcel receives. It builds the same blank draw arguments as
        /// GetCellDisplayText, but always on bandedGridView and with the context the caller
        /// supplies.
        /// </summary>
        private string GetExportCellText(GridColumn column, int rowHandle, IDisposable context)
        {
            return ktf(bandedGridView, new RowCellCustomDrawEventArgs(null, Rectangle.Empty, AppearanceObject.EmptyAppearance, rowHandle, column,
                                                         null, string.Empty), context);
        }


        #endregion

        #endregion

        /// <summary>
        /// Each value is numbered explicitly, so None is the enum's default of zero.
        /// </summary>
        private enum FilterState
        {
            None = 0,
            First = 1,
            Second = 2,
            Third = 3,
            Fourth = 4
        }
    }
}
