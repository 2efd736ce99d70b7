/*
 * Manages the banded grid of the stages viewer: it rebuilds grouping while keeping the focused
 * record, adds one column per parameter, builds status color arrays from the current skin, and
 * paints group rows with those colors. AddParameterColumn is called once per parameter and carries
 * state between calls through its ref arguments, so parameter order decides which columns share a
 * header band. UpdateStatusColors fills the arrays that OnGroupRowCustomDraw indexes by status
 * value, so it has to run after stageData changes and before group rows are drawn.
 * OnLookAndFeelChanged reruns it whenever the skin changes.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;

using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using AutoGRAPHShell.UI.Modules.TripsSelector;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        #region Методы таблицы

        /// <summary>
        /// Перестраивает группировку строк в таблице данных и восстанавливает выделенную строку
        /// </summary>
        void RebuildGroupedGrid(BandedGridView gridView, FocusedRowChangedEventHandler foreAction)
        {
            // BeginUpdate suspends repainting until EndUpdate below, so detaching and reattaching
            // the data source does not show an empty or half-grouped grid.
            var gridControl = gridView.GridControl;
            gridControl.BeginUpdate();

            // Focus is remembered as a data source index, not a row handle, because handles change
            // when grouping changes; if a group row or nothing is focused, index 0 is used and the
            // first record gets focus afterwards.
            int oldRowIndex = gridView.IsDataRow(gridView.FocusedRowHandle) ? gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle) : 0;

            var dataSource = gridControl.DataSource;

            // The handler is detached so that resetting the data source, which moves focus, does
            // not fire foreAction for intermediate rows; it is attached again only after focus is
            // restored.
            gridView.FocusedRowChanged -= foreAction;
            // The data source is cleared before GroupIndex changes so that reassigning it makes
            // the grid regroup the same data from scratch.
            gridControl.DataSource = null;

            //установить параметры для изменения колонок
            groupColumn.GroupIndex = GroupStagesChecked ? 1 : -1;

            gridControl.DataSource = dataSource;
            // After a rebuild every group starts collapsed.
            gridView.CollapseAllGroups();
            gridControl.EndUpdate();

            //для колонок с наименованием
            var dyDevPrmWidth = cellSize.Width;
            // The name column is four pixels wider than the measured cell, e.g. a cell width of 20
            // gives 24; a width of zero or less gives 0 and keeps the column hidden.
            int nameColumnWidth = dyDevPrmWidth <= 0 ? 0 : (dyDevPrmWidth + 4);
            groupColumn.Width = nameColumnWidth;
            // While stages are grouped the group column is hidden, because its value is already
            // shown in the group rows.
            groupColumn.Visible = !GroupStagesChecked && dyDevPrmWidth > 0;
            // The first column takes the rest of availableWidth so the columns exactly fill the
            // band, e.g. availableWidth 300 with a visible name column of 24 gives 276.
            firstColumn.Width = availableWidth - (groupColumn.Visible ? nameColumnWidth : 0);
            gridBand.Width = availableWidth;

            if (oldRowIndex >= 0)
            {
                // A negative handle means no row exists for the old index, and focus is then left
                // where the grid put it.
                int focusedRowHandle = gridView.GetRowHandle(oldRowIndex);
                if (focusedRowHandle >= 0)
                {
                    // Selection is cleared first so that only the restored row ends up selected.
                    gridView.ClearSelection();
                    gridView.FocusedRowHandle = focusedRowHandle;
                    gridView.SelectRow(focusedRowHandle);
                }
            }

            gridView.FocusedRowChanged += foreAction;

            // Called after the handler is reattached and focus is restored, so it sees the final
            // focused row.
            SyncStagePosition();
        }

        /// <summary>
        /// Добавляет в таблицу данных колонку параметра и при необходимости новую полосу заголовка
        /// </summary>
        void AddParameterColumn(DevPrmInfo devPrmInfo,
                                GridBandCollection gridView_Bands,
                                BandedGridColumnCollection gridViewColumns,
                                GridGroupSummaryItemCollection gridViewGroupSummaryItemCollection,
                                ref int indexOffset,
                                ref AddValueType addValueType,
                                ref string addName,
                                ref GridBand addBand,
                                ref Size minImgSize)
        {
            //скрытые параметры не отображаются
            if (devPrmInfo.row == ValueRow.Hidden)
            {
                // Hidden parameters add nothing and leave all ref state unchanged, so the next
                // parameter is compared with the last shown one.
                return;
            }

            #region Создаем новую колонку с нужными атрибутами и параметрами
            //Создаем базовую колонку
            BandedGridColumn gridBandedColumn = gridViewColumns
                .AddField(devPrmInfo.name + '_' + devPrmInfo.addValueType.ToString());

            #region установка свойств колонки
            //достанем колонку
            BandedGridColumn column = gridBandedColumn;

            //создаем заголовок
            var hColName = string.IsNullOrWhiteSpace(devPrmInfo.alias)
                ? devPrmInfo.name + arr_columnNameAdd[(int) devPrmInfo.addValueType]
                : $"{devPrmInfo.alias}{Environment.NewLine}{arr_columnNameAdd[(int) devPrmInfo.addValueType]}";
            // With an alias the caption is the alias and, on a new line, the suffix for the value
            // type; without one the suffix follows the name directly.
            column.Caption = hColName;
            #region Свойства отображаемого столбца

            // Заголовок колонки
            column.OptionsColumn.ShowCaption = true;
            column.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // В таблице
            switch (devPrmInfo.hAlignment)
            {
                case HAlignment.Automatic:
                    // Automatic alignment centers Status values, right-aligns other non-text
                    // values, and left-aligns String and Text values as well as any format wrapped
                    // in square brackets, e.g. a numeric parameter with format "[x]" is
                    // left-aligned.
                    column.AppearanceCell.TextOptions.HAlignment =
                        devPrmInfo.returnType == ReturnType.Status
                            ? HorzAlignment.Center
                            : devPrmInfo.returnType != ReturnType.String && devPrmInfo.returnType != ReturnType.Text &&
                              (string.IsNullOrEmpty(devPrmInfo.format) || devPrmInfo.format.First() != '[' ||
                               devPrmInfo.format.Last() != ']')
                                ? HorzAlignment.Far
                                : HorzAlignment.Near;
                    break;
                case HAlignment.Near:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    break;
                case HAlignment.Center:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    break;
                case HAlignment.Far:
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
                    break;
            }

            // Текст
            column.Caption = devPrmInfo.caption + arr_columnNameAdd[(int) devPrmInfo.addValueType];
            // Итоги
            if (devPrmInfo.addValueType != AddValueType.Normal || devPrmInfo.totalValueType != TotalValueType.NonShown)
            {
                // A custom summary is used for Start, Add and Min values and for parameters whose
                // totals are shown; the group summary is keyed by the same field name as the
                // column.
                column.SummaryItem.SummaryType = SummaryItemType.Custom;
                gridViewGroupSummaryItemCollection.Add(SummaryItemType.Custom,
                    devPrmInfo.name + '_' + devPrmInfo.addValueType.ToString(), column);
            }

            column.Width = devPrmInfo.columnWidth;

            #endregion

            #endregion

            #region Устанавливаем глобальные параметры

            // Decides how the column is placed: Normal by default, Combined only when the previous
            // shown parameter had a different name.
            ValueRow valourRowGlob = ValueRow.Normal;

            if (devPrmInfo.row == ValueRow.Combined && addName != devPrmInfo.name)
            {
                valourRowGlob = devPrmInfo.row;
            }

            // A chain of value types is tracked across calls: Start begins it, Add continues it
            // only right after a Start of the same name, and Min only right after an Add of the
            // same name; anything else resets it to Normal. E.g. A Start, A Add, A Min keeps the
            // chain, but A Start followed by B Add gives Normal.
            switch (devPrmInfo.addValueType)
            {
                case AddValueType.Start:
                    addValueType = devPrmInfo.addValueType;
                    break;
                case AddValueType.Add:
                    addValueType = (addValueType == AddValueType.Start && addName == devPrmInfo.name)
                        ? devPrmInfo.addValueType
                        : AddValueType.Normal;
                    break;
                case AddValueType.Min:
                    addValueType = (addValueType == AddValueType.Add && addName == devPrmInfo.name)
                        ? devPrmInfo.addValueType
                        : AddValueType.Normal;
                    valourRowGlob = devPrmInfo.row;
                    break;
                default:
                    addValueType = AddValueType.Normal;
                    valourRowGlob = devPrmInfo.row;
                    break;
            }

            // ready becomes true when the column has joined the existing band, so no new band is
            // created.
            var ready = false;
            switch (addValueType)
            {
                // An Add value goes into the second row of the band created for the preceding
                // Start, and that band is then captioned with the plain parameter caption.
                case AddValueType.Add:
                    addBand.Caption = devPrmInfo.caption;
                    column.RowIndex = 1;
                    indexOffset = 2;
                    ready = true;
                    break;
                case AddValueType.Min:
                    // A Min value spans both rows, and it still gets a new band because ready
                    // stays false.
                    column.RowCount = 2;
                    break;
            }

            if (!ready)
            {
                switch (valourRowGlob)
                {
                    // An AsNew parameter spans both rows in its own band.
                    case ValueRow.AsNew:
                        column.RowCount = 2;
                        break;
                    case ValueRow.Combined:
                        // Выдаем в описание колонки
                        if (addBand != null)
                        {
                            // A combined parameter joins the previous band only if that band's
                            // last column sits alone in the first row; its parameter is read from
                            // the Tag set by the earlier call.
                            var cd = addBand.Columns[addBand.Columns.Count - 1];
                            if (cd.RowIndex == 0 && cd.RowCount == 1)
                            {
                                var dp = cd.Tag is TagObject to ? to.devPrmInfo : null;
                                // The band caption then names both parameters with referenceName
                                // between them.
                                addBand.Caption = string.Format(@"{0}  \~/  {1}  \~/  {2}",
                                    dp.caption + arr_columnNameAdd[(int) dp.addValueType],
                                    referenceName,
                                    devPrmInfo.caption + arr_columnNameAdd[(int) devPrmInfo.addValueType]);
                                // The combined column takes the second row, under the previous
                                // column.
                                column.RowIndex = 1;
                                ready = true;
                                indexOffset = 2;
                                if (devPrmInfo.toolTip != null)
                                {
                                    // A band without a tooltip takes this parameter's tooltip and
                                    // shows image 0; otherwise the text is appended to the
                                    // existing tooltip.
                                    if (string.IsNullOrEmpty(addBand.ToolTip))
                                    {
                                        addBand.ToolTip = devPrmInfo.toolTip;
                                        addBand.ImageIndex = 0;
                                    }
                                    else
                                    {
                                        addBand.ToolTip += string.Format(@"{0}  \~/  {1}  \~/  {2}",
                                            @"CommonNameRowTrip""Measurement""", Environment.NewLine, devPrmInfo.toolTip);
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            if (!ready)
            {
                // The new band becomes addBand, so a following Add or combined parameter can join
                // it.
                addBand = gridView_Bands.AddBand(devPrmInfo.caption + arr_columnNameAdd[(int) devPrmInfo.addValueType]);
                addBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;

                // для изображения состояний
                addBand.ImageAlignment = StringAlignment.Far;
                // Image 0 is shown only on bands that have a tooltip, at the far side as set
                // above.
                if (devPrmInfo.toolTip != null)
                {
                    addBand.ToolTip = devPrmInfo.toolTip;
                    addBand.ImageIndex = 0;
                }
            }

            // Remembered for the next call's same-name checks in the chain and combined logic.
            addName = devPrmInfo.name;

            column.Visible = true;

            // Stored so that a later combined parameter can read this column's parameter from its
            // Tag.
            column.Tag = new TagObject(devPrmInfo, null);

            // Goes into either the joined band or the one just created.
            addBand.Columns.Add(column);

            #endregion
            #endregion

            #region Определение столбца и его параметров
            //объявляем массив статусных значений
            DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfo = null;

            // Statuses from the configuration are used unless the parameter has dynamic statuses
            // and stage data is loaded.
            if (!devPrmInfo.hasDynamicStatuses || stageData == null)
            {
                //берем переопределенные параметры конфигурации
                devSwitchPrmStatusInfo = devPrmInfo.onStatusesInfo;
            }
            else
            {
                // The listed sources look up a per-parameter array by name, and a missing key
                // leaves the array null; OnlyTrend and OnlyDevice use the stage-wide arrays, and
                // any other value leaves it null.
                switch (devPrmInfo.onStatusesDefined)
                {
                    case StatusesDefinedType.Stage:
                    case StatusesDefinedType.Workbook:
                    case StatusesDefinedType.Page:
                    case StatusesDefinedType.Control:
                    case StatusesDefinedType.Graph:
                    case StatusesDefinedType.ParameterComparison:
                    case StatusesDefinedType.CommonParameter:
                    case StatusesDefinedType.CommonTripAndParameter:

                        if (stageData.valArrays != null)
                        {
                            stageData.valArrays.TryGetValue(devPrmInfo.name, out devSwitchPrmStatusInfo);
                        }

                        break;

                    case StatusesDefinedType.OnlyTrend:
                        devSwitchPrmStatusInfo = stageData.gfArray;
                        break;

                    case StatusesDefinedType.OnlyDevice:
                        devSwitchPrmStatusInfo = stageData.dvArray;
                        break;
                }
            }

            // Both the chosen on-status set and the off-status info go through the same
            // minImgSize, which is passed in by the caller and carried across all columns.
            DevSwitchPrmStatusInfoExtender.updateImageSize(devSwitchPrmStatusInfo, ref minImgSize);
            DevSwitchPrmStatusInfoExtender.updateImageSize(devPrmInfo.offStatusInfo, ref minImgSize);
            #endregion
        }

        /// <summary>
        /// Метод переопределяет (перечитывает) отображение статуса параметра
        /// </summary>
        void OnRowCellCustomDraw(object source, RowCellCustomDrawEventArgs e)
        {
            prv_drawItem(source, e, disposable);
        }

        /// <summary>
        /// Обработка изменения оформления
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnLookAndFeelChanged(object sender, EventArgs e)
        {
            // Row colors and status colors both come from the skin, so both are recalculated on
            // every look-and-feel change.
            ReCalculatingRowColors((UserLookAndFeel) sender, Shell);
            UpdateStatusColors(bandedGridView);
        }

        /// <summary>
        /// Пересчитывает цвета состояний
        /// </summary>
        /// <param name="gridView"></param>
        void UpdateStatusColors(BandedGridView gridView)
        {
            var gridControl = gridView.GridControl;
            // Without a grid control the existing color arrays are left as they are.
            if (gridControl == null)
            {
                return;
            }

            UserLookAndFeel lookandFeel = gridView.GridControl.LookAndFeel;
            Skin skin = CommonSkins.GetSkin(lookandFeel);
            //Для выделенной
            Color onSelectedColor = skin.Colors[CommonColors.HighlightText];
            Color selectedColor = GridSkins.GetSkin(lookandFeel)[GridSkins.SkinGridRow].Color.ForeColor;

            Color defaultColor = selectedColor;
            // When the skin's row text is not pure white, unselected colors are mixed with the
            // skin's window text color; otherwise they are mixed with the white row color itself.
            bool isDarkText = selectedColor != Color.White;
            if (isDarkText)
            {
                defaultColor = skin.Colors[CommonColors.WindowText];
            }
            if (stageData?.onStatusesInfo != null)
            {
                //Для не выделенной
                OnStatusColors = new Color[stageData.onStatusesInfo.Length];
                onSelectedColors = new Color[stageData.onStatusesInfo.Length];
                onUnselectedColors = new Color[stageData.onStatusesInfo.Length];
                var i = 0;
                while (i < stageData.onStatusesInfo.Length)
                {
                    var rColor = Color.FromArgb(stageData.onStatusesInfo[i].color);

                    OnStatusColors[i] = rColor;
                    onSelectedColors[i] = onSelectedColor.mixedColor(rColor, 40);
                    onUnselectedColors[i] = defaultColor.mixedColor(rColor, 40);

                    i++;
                }
            }
            else
            {
                OnStatusColors =
                onSelectedColors =
                onUnselectedColors = null;
            }

            // Off-status colors exist only when UseOffStatusText is on and off-status info is
            // loaded; otherwise all three arrays are null.
            if (!UseOffStatusText ||
                stageData?.offStatusInfo == null)
            {
                OffStatusColors =
                footerColors =
                gridColors = null;
            }
            else
            {
                OffStatusColors = new Color[stageData.offStatusInfo.Length];
                footerColors = new Color[stageData.offStatusInfo.Length];
                gridColors = new Color[stageData.offStatusInfo.Length];

                var i = 0;
                while (i < stageData.offStatusInfo.Length)
                {
                    var rColor = Color.FromArgb(stageData.offStatusInfo[i].color);

                    OffStatusColors[i] = rColor;
                    // footerColors serve selected group rows and gridColors unselected ones, as
                    // OnGroupRowCustomDraw reads them.
                    footerColors[i] = onSelectedColor.mixedColor(rColor, 40);
                    gridColors[i] = defaultColor.mixedColor(rColor, 40);

                    i++;
                }
            }
        }

        /// <summary>
        /// Пользовательская отрисовка для групп
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGroupRowCustomDraw(object sender, RowObjectCustomDrawEventArgs e)
        {
            var view = (GridView) sender;

            var info = (GridGroupRowInfo) e.Info;

            if (!HasDisplayError)
            {
                //Выводим в описание группы
                try
                {
                    bool isRowSelected = view.IsRowSelected(e.RowHandle);

                    #region Определяем значение статуса и его описание

                    string statusDescription = null;
                    // The group value is the status number: positive values are 1-based indexes
                    // into the on-status list.
                    var statusValue = (Int32)info.EditValue;

                    // E.g. value 3 with five statuses takes description and color at index 2; a
                    // value larger than the list leaves the description null and the default color
                    // in place.
                    if (statusValue > 0)
                    {
                        //Это статус прибора
                        if (stageData.onStatusesInfo != null &&
                            stageData.onStatusesInfo.Length >= statusValue)
                        {
                            statusDescription = stageData.onStatusesInfo[statusValue - 1].description;
                            e.Appearance.ForeColor =
                                    isRowSelected
                                    ? onSelectedColors[statusValue - 1]
                                    : onUnselectedColors[statusValue - 1];
                        }
                    }
                    else if (UseOffStatusText)
                    {
                        //Это статус прибора
                        if (stageData.offStatusInfo != null)
                        {
                            statusDescription = stageData.offStatusInfo[0].description;
                            e.Appearance.ForeColor =
                                    isRowSelected
                                    ? footerColors[0]
                                    : gridColors[0];
                        }
                    }

                    #endregion

                    // Without a description only the child row count is formatted; with one, both
                    // the description and the count are.
                    info.GroupText =
                                string.IsNullOrEmpty(statusDescription)
                                ? string.Format("CommonNameHelpRow",
                                                view.GetChildRowCount(info.RowHandle))
                                : string.Format("CommonNameCompleteRow",
                                                statusDescription, view.GetChildRowCount(info.RowHandle));
                }
                catch
                {
                    // After the first failure every later group row shows str_Error without trying
                    // again, until HasDisplayError is reset.
                    HasDisplayError = true;
                    info.GroupText = str_Error;
                }
            }
            else //Происходит вывод заголовка ошибки
            {
                info.GroupText = str_Error;
            }
        }
        #endregion
    }
}
