/*
 * Hosts a grid of stages and keeps it in sync with the settings object. On load, the grid is bound
 * to listElements and the lookup and image editors get their items. Reading settings appends the
 * saved stages to that list and collects three sorted name lists from the shell's device data
 * handlers. Writing settings hands the same list back. Grid events pick a Value editor per row,
 * fill its items from the list that matches the row's Filter choice, clear stale values when the
 * Filter changes, and move, delete or rename rows through the Name column's buttons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using AGInterfaces.UI;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Modules.StagesViewer;
using AutoGRAPHShell.UI.Extenders;

namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    public partial class StagesViewerModIndOptTabsSheet : ModuleControl, IWebLookups
    {
        private const string StagesName = "Stages";

        private const string StagesCaption = "Отрезки";

        /// <summary>
        /// Data source of the Filter lookup: the lookup shows each item's name and stores its
        /// filter value in the row, and the Load handler sets DropDownRows to this array's length.
        /// </summary>
        [Translatable]
        public ParametersFilterName[] arrayParametersFilterName = new ParametersFilterName[]
            {
                new ParametersFilterName { name = "-", filter = ParametersFilter.none },
                new ParametersFilterName { name = "Маски", filter = ParametersFilter.mask},
                new ParametersFilterName { name = "Исп. устрой", filter = ParametersFilter.executorDevice},
                new ParametersFilterName { name = "Устрой. обр. данных", filter = ParametersFilter.dataHandlerDevice}
            };

        /// <summary>
        /// Item type of the Filter lookup; its lowercase property names must match the lookup's
        /// DisplayMember "name" and ValueMember "filter".
        /// </summary>
        public class ParametersFilterName
        {
            private ParametersFilter filterValue;

            private string nameValue;

            public ParametersFilter filter { get => filterValue; set => filterValue = value; }

            [Translatable]
            public string name { get => nameValue; set => nameValue = value; }
        }

        /// <summary>
        /// Values offered in the Value column when a row's filter is mask: names of groups that
        /// have at least one parameter with statuses.
        /// </summary>
        private readonly List<string> devicesMeasurementsNames = new List<string>();

        /// <summary>
        /// Values offered for executorDevice: names of parameters that have statuses.
        /// </summary>
        private readonly List<string> statusInfoGroupsNames = new List<string>();

        /// <summary>
        /// Values offered for dataHandlerDevice: non-blank aliases of parameters that have
        /// statuses.
        /// </summary>
        private readonly List<string> statusInfoElementsNames = new List<string>();

        /// <summary>
        /// Rows of the grid, bound through bindingSourceParamTabStages. MoveRow treats grid row
        /// handles as indexes into this list, which only holds while sorting, grouping and
        /// filtering stay disabled.
        /// </summary>
        private readonly List<ParamTabStages> listElements = new List<ParamTabStages>();

        #region Представления View-Model для ComboBox

        //Пустой редактор для значения фильтра, когда фильтр не выбран
        readonly RepositoryItem currentLanguageImageComboBoxSource = new RepositoryItem();

        #endregion Представления View-Model для ComboBox

        public StagesViewerModIndOptTabsSheet()
        {
            InitializeComponent();
        }

        #region Настройки - чтение / запись

        /// <summary>
        /// Заполнение источников данных управляющих элементов.
        /// </summary>
        private void ModIndOptTabsSheet_Load
        (
            object sender,
            EventArgs e
        )
        {
            #region Представления View-Model для ComboBox

            //Добавляем элементы в LookUpEdit
            repositoryItemLookUpEditParameter.DataSource = arrayParametersFilterName;

            // With four filter options the drop-down shows all four without scrolling.
            repositoryItemLookUpEditParameter.DropDownRows = arrayParametersFilterName.Length;

            //Добавляем элементы в repositoryItemImageComboBoxTabStages
            if (AppStartup.ImageResources.StageImages != null)
            {
                repositoryItemImageComboBoxTabStages.LargeImages = AppStartup.ImageResources.StageImages;

                // The first item has image index -1, so it shows no picture.
                repositoryItemImageComboBoxTabStages.Items.Add(new ImageComboBoxItem(string.Empty, -1));

                for (int i = 0; i < AppStartup.ImageResources.StageImages.Images.Count; i++)
                {
                    // Each image key becomes one item: the text is the key without its extension,
                    // the stored value is the full key, and the picture is image i. A key such as
                    // stage.png shows as stage and stores stage.png.
                    repositoryItemImageComboBoxTabStages.Items.Add
                        (
                            new ImageComboBoxItem
                            (
                                System.IO.Path.ChangeExtension(AppStartup.ImageResources.StageImages.Images.Keys[i], null),
                                (object)AppStartup.ImageResources.StageImages.Images.Keys[i],
                                i
                            )
                        );
                }
            }

            #endregion Представления View-Model для ComboBox

            //Устанавливаем источник данных
            bindingSourceParamTabStages.DataSource = listElements;
        }

        /// <summary>
        /// Чтение настроек, установка настроек непосредственно в управляющие элементы, не работающие через привязку.
        /// </summary>
        private void ModIndOptTabsSheet_GetControlSettings
        (
            object sender,
            ControlSettingsEventArgs e
        )
        {
            // Objects that are not ModIndSettings yield null here, and then no stages are loaded.
            var moduleSettings = e.SettingsObject as ModIndSettings;

            // AddRange appends to whatever the list already holds; it does not replace it.
            if (moduleSettings != null && moduleSettings.listParamTabStages != null)
            {
                //Чтение
                listElements.AddRange(moduleSettings.listParamTabStages);
            }

            // Only the first measurement node's GUID is used to query the data handlers below.
            GroupOrElementInfo[] DevicesMeasurements = ((IAutoGRAPHShell)e.ShellProvider).GetElementNodes(ElementType.Measurement, default(Guid), true);

            var deviceDataHandlers = ((IAutoGRAPHShell)e.ShellProvider).GetDeviceDataHandlersDevPrmInfo(DevicesMeasurements[0].GUID, DevPrmsType.AnalogOnData, ImagesSize.Size24x24);

            // Copy and paste is set up before the null check below, so it works even when no
            // handlers are returned. CreateParamTabStages supplies each new row.
            GridCopyPasteHelper<ParamTabStages>.InitializeCopyPaste(GlobalSettings.CommonFields, gridViewStages, barManager1, null, CreateParamTabStages);

            // Without handlers the three name lists stay empty, and the Value combo box offers
            // nothing for any filter.
            if (deviceDataHandlers == null) return;

            foreach (var ElementItem in deviceDataHandlers)
            {
                for (int indexx = 0; indexx < ElementItem.Value.Length; indexx++)
                {
                    // Items matched as DevPrmInfo are single parameters, and every other item is
                    // treated as a group. The Any checks in both branches keep each list free of
                    // duplicates.
                    switch (ElementItem.Value[indexx])
                    {
                        //element
                        case DevPrmInfo element:

                            // A single parameter adds its name and alias only if it has statuses.
                            // Its own name never goes into devicesMeasurementsNames.
                            if (element.hasStatuses)
                            {
                                if (!statusInfoGroupsNames.Any(groups => groups == element.name))
                                {
                                    statusInfoGroupsNames.Add(element.name);
                                }

                                if (!string.IsNullOrWhiteSpace(element.alias))
                                {
                                    if (!statusInfoElementsNames.Any(elementsvent => elementsvent == element.alias))
                                    {
                                        statusInfoElementsNames.Add(element.alias);
                                    }
                                }
                            }

                            break;

                        //group
                        default:

                            DevPrmsGroupInfo capture = ElementItem.Value[indexx];

                            // The group's name is added only if at least one of its parameters has
                            // statuses. Then only those parameters add their names and aliases.
                            var devPrmInfos = capture.devPrmInfoArray.
                                                                        Where(protocol => protocol.hasStatuses);

                            //Если в группе имеются параметры со статусами
                            if (devPrmInfos.Any())
                            {
                                if (!devicesMeasurementsNames.Any(names => names == capture.name))
                                {
                                    //Устройство измерения
                                    devicesMeasurementsNames.Add(capture.name);
                                }

                                foreach (var element in devPrmInfos)
                                {
                                    if (!statusInfoGroupsNames.Any(groups => groups == element.name))
                                    {

                                        statusInfoGroupsNames.Add(element.name);

                                    }

                                    if (!string.IsNullOrWhiteSpace(element.alias))
                                    {
                                        if (!statusInfoElementsNames.Any(elementsvent => elementsvent == element.alias))
                                        {

                                            statusInfoElementsNames.Add(element.alias);
                                        }
                                    }
                                }
                            }
                            break;
                    }

                }

            }

            #region Источник данных для repositoryItemComboBoxParam

            // The lists are sorted once here because ShowingEditor copies them into the combo box
            // in list order.
            devicesMeasurementsNames.Sort();

            statusInfoGroupsNames.Sort();

            statusInfoElementsNames.Sort();

            #endregion Источник данных для repositoryItemComboBoxParam

        }

        /// <summary>
        /// Запись настроек из управляющих элементов, не работающих через привязку.
        /// </summary>
        private void ModIndOptTabsSheet_SetControlSettings
        (
            object sender,
            ControlSettingsEventArgs e
        )
        {
            // Objects that are not ModIndSettings are left untouched.
            var mnSettings = e.SettingsObject as ModIndSettings;

            if (mnSettings != null)
            {
                //Запись
                mnSettings.listParamTabStages = listElements;
            }
        }

        #endregion Настройки - чтение / запись

        #region Методы

        private void repositoryItemLookUpEditParameter_QueryPopUp
        (
            object sender,
            CancelEventArgs e
        )
        {
            var lookUp = (LookUpEdit)sender;

            // The drop-down is made exactly as wide as the cell editor.
            lookUp.Properties.PopupFormWidth = lookUp.Width;
        }

        private void gridViewStages_ShowingEditor
        (
            object sender,
            CancelEventArgs e
        )
        {
            // The combo box items are rebuilt every time a Value cell opens, so each row sees only
            // the names for its own filter.
            if (gridViewStages.FocusedColumn == gridColumnFilter)
            {
                ParamTabStages row = gridViewStages.GetRow(gridViewStages.FocusedRowHandle) as ParamTabStages;

                // The items are cleared before the null check, so rows without an object and
                // unmatched filters get an empty list.
                repositoryItemComboBoxParam.Items.Clear();

                if (row == null)
                {
                    return;
                }

                switch (row.filter)
                {
                    // This covers ParametersFilter.none and any other value and leaves the items
                    // empty.
                    default: return;

                    //Маски
                    case ParametersFilter.mask:
                        repositoryItemComboBoxParam.Items.AddRange(devicesMeasurementsNames);
                        break;

                    //Устройство исполнения
                    case ParametersFilter.executorDevice:
                        repositoryItemComboBoxParam.Items.AddRange(statusInfoGroupsNames);
                        break;

                    //Устройство обработки данных
                    case ParametersFilter.dataHandlerDevice:
                        repositoryItemComboBoxParam.Items.AddRange(statusInfoElementsNames);
                        break;

                }
            }
        }

        private void gridViewStages_CellValueChanging
        (
            object sender,
            CellValueChangedEventArgs e
        )
        {
            // CellValueChanging fires before the grid stores the new value. For a Filter change,
            // the row's current Value is checked against the list for the new filter.
            if (e.Column == gridColumnParameter)
            {
                ParamTabStages row = gridViewStages.GetRow(e.RowHandle) as ParamTabStages;

                // The cast works because the lookup's ValueMember is the ParametersFilter
                // property. For example, a row whose Value is a name found in
                // devicesMeasurementsNames keeps that Value when switched to mask. Otherwise the
                // Value is cleared.
                switch ((ParametersFilter)e.Value)
                {
                    case ParametersFilter.mask:
                        if (row != null && !devicesMeasurementsNames.Contains(row.filterName))
                        {
                            ChangeSelectParameter(row, e);
                        }
                        break;

                    case ParametersFilter.executorDevice:
                        if (row != null && !statusInfoGroupsNames.Contains(row.filterName))
                        {
                            ChangeSelectParameter(row, e);
                        }
                        break;

                    case ParametersFilter.dataHandlerDevice:
                        if (row != null && !statusInfoElementsNames.Contains(row.filterName))
                        {
                            ChangeSelectParameter(row, e);
                        }
                        break;

                    // Switching to none, or to any other value, always clears the Value.
                    default:
                        if (row != null)
                        {
                            ChangeSelectParameter(row, e);
                        }
                        break;
                }
            }
            else if (e.Column == gridColumnFilter)
            {
                var row = gridViewStages.GetRow(e.RowHandle) as ParamTabStages;

                if (row != null)
                {
                    var selectedValue = e.Value as string;
                    // A typed or picked Value containing * or ? marks the row as a mask. For
                    // example, "Dev*" gives true and "Dev1" gives false.
                    row.IsMask = !string.IsNullOrEmpty(selectedValue) && (selectedValue.Contains("*") || selectedValue.Contains("?"));
                }
            }
        }

        /// <summary>
        /// Смена фильтра в строке со сбросом значения фильтра
        /// </summary>
        private void ChangeSelectParameter
        (
            ParamTabStages row,
            CellValueChangedEventArgs e
        )
        {
            // The row gets the new filter at once, before the grid commits it, so RefreshRow can
            // redraw the row with the cleared Value.
            row.filter = (ParametersFilter)e.Value;

            row.filterName = string.Empty;

            gridViewStages.RefreshRow(e.RowHandle);
        }

        /// <summary>
        /// Перемещение и удаление строк
        /// </summary>
        private void repositoryItemButtonEditParam_ButtonPressed
        (
            object sender,
            ButtonPressedEventArgs e
        )
        {
            ParamTabStages focusedRow = gridViewStages.GetFocusedRow() as ParamTabStages;

            if (focusedRow == null) return;

            // The Ellipsis button is handled in repositoryItemButtonEditParam_ButtonClick.
            switch (e.Button.Kind)
            {
                case ButtonPredefines.SpinUp:
                case ButtonPredefines.SpinDown:

                    MoveRow(gridViewStages, e.Button.Kind);

                    break;

                case ButtonPredefines.Delete:

                    // Delete goes through only when more than one stage exists, so this button can
                    // never remove the last row.
                    if (listElements.Count > 1)
                    {
                        GridViewExtenders.processDeleteButton(gridViewStages, e.Button.Kind, UpdateButtonsEnabled);
                    }

                    break;
            }
        }

        private void gridViewStages_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;

            // No name is picked when the new row is started from the Name column.
            if (view.FocusedColumn == gridColumnParam) return;

            var focusedRow = (ParamTabStages)view.GetRow(e.RowHandle);

            Renameable(focusedRow);
        }

        /// <summary>
        /// Подбор уникальных имени и заголовка для нового отрезка
        /// </summary>
        private Tuple<string, string> Renameable()
        {
            string auto = string.Empty;

            //Новые отрезки продолжают нумерацию
            for (int i = 1; true; i++)
            {
                string nameValue = "Untitled_stage";

                string captionValue = "Новый отрезок";

                //Первый отрезок без номера
                if (i > 1)
                {
                    // For example, if an element's description has IndividualCaption
                    // "Untitled_stage", step 1 fails and step 2 returns "Untitled_stage 2" with
                    // "Новый отрезок 2".
                    auto = " " + i.ToString();

                    nameValue += auto;

                    captionValue += auto;
                }

                // A pair is free when no element's IndividualCaption equals the name, and no
                // element with an empty currentLanguage has the caption.
                if (listElements.All(element =>
                        (element.description == null || element.description.IndividualCaption != nameValue)
                        && (element.caption != captionValue || element.currentLanguage != string.Empty)))
                {
                    return new Tuple<string, string>(nameValue, captionValue);
                }
            }
        }

        private void gridViewStages_CustomRowCellEdit
        (
            object sender,
            CustomRowCellEditEventArgs e
        )
        {
            if (e.Column != gridColumnFilter) return;

            var row = gridViewStages.GetRow(e.RowHandle) as ParamTabStages;

            // Rows with no object or with filter none get a plain editor with no drop-down,
            // instead of the combo box.
            e.RepositoryItem = row != null && row.filter != ParametersFilter.none ? (RepositoryItem)repositoryItemComboBoxParam : currentLanguageImageComboBoxSource;
        }

        /// <summary>
        /// Редактирование заголовков отрезка
        /// </summary>
        void repositoryItemButtonEditParam_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var focusedRow = gridViewStages.GetFocusedRow() as ParamTabStages;

            // The first button in the Name column is a default EditorButton, whose kind is
            // Ellipsis. The spin and delete buttons are handled in ButtonPressed.
            if (focusedRow == null || e.Button.Kind != ButtonPredefines.Ellipsis) return;

            // PostEditor stores any text still being typed in the Name cell, so stagesName read
            // below is current. HideEditor then closes the cell editor before the dialog opens.
            gridViewStages.PostEditor();

            gridViewStages.HideEditor();

            StagesMultiCaption multiCaption = new StagesMultiCaption(focusedRow.stagesName);

            multiCaption.LoadMultiCaption(focusedRow.description);

            // The dialog takes this control's text direction and is translated before it is shown.
            var we = new ConstructorEditCaptionForm { RightToLeft = RightToLeft };
            TranslateExtendersUi.TranslateForm(we);
            we.multiCaption = multiCaption;
            we.ShowDialog(this);

            // The description is rebuilt only when the dialog reports changes. Otherwise the
            // stored captions stay as they were.
            if (we.modified)
            {
                focusedRow.description = multiCaption.CreateStore();
            }
        }

        /// <summary>
        /// Перемещение строки на одну позицию вверх или вниз
        /// </summary>
        private void MoveRow(GridView gridView, ButtonPredefines button)
        {
            // Here the handle is used as an index into listElements. For example, handle 2 with
            // SpinUp removes index 2 and inserts the row at index 1.
            var focusedRowHandle = gridView.FocusedRowHandle;

            //На время перемещения отписываемся от смены фокуса
            gridView.FocusedRowChanged -= gridViewStages_FocusedRowChanged;

            // UpdateButtonsEnabled disables the spin buttons at the edges, so the moved index
            // stays inside the list.
            ParamTabStages focusedRow = listElements[focusedRowHandle];

            listElements.RemoveAt(focusedRowHandle);

            if (button == ButtonPredefines.SpinUp)
            {
                focusedRowHandle--;
            }
            else
            {
                focusedRowHandle++;
            }

            listElements.Insert(focusedRowHandle, focusedRow);

            // The BindingSource wraps a plain List, which does not report changes, so the grid is
            // told to reload.
            gridView.GridControl.RefreshDataSource();

            // The row stays focused and selected in its new place. The focus handler was detached
            // above, so these steps do not update the buttons halfway through the move.
            gridView.FocusedRowHandle = focusedRowHandle;

            gridView.ClearSelection();

            gridView.SelectRow(gridView.FocusedRowHandle);

            //Возвращение обработчика
            gridView.FocusedRowChanged += gridViewStages_FocusedRowChanged;

            // The buttons are updated once after the handler is reattached, to match the row's new
            // place.
            UpdateButtonsEnabled(gridView);
        }

        private void gridViewStages_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateButtonsEnabled(gridViewStages);
        }

        /// <summary>
        /// Доступность кнопок перемещения строки
        /// </summary>
        private void UpdateButtonsEnabled(GridView gridView)
        {
            var focusedRowHandle = gridView.FocusedRowHandle;

            // The indexes match the order set in the designer: 1 is SpinUp and 2 is SpinDown.
            EditorButtonCollection buttons = repositoryItemButtonEditParam.Buttons;

            // A negative handle, as for the new-item row or when no row is focused, turns off both
            // move buttons.
            if (focusedRowHandle < 0)
            {
                buttons[1].Enabled = false;

                buttons[2].Enabled = false;

                return;
            }

            buttons[1].Enabled = focusedRowHandle > 0;

            // For example, with three rows and handle 2, Up is enabled and Down is disabled.
            buttons[2].Enabled = focusedRowHandle < gridView.DataRowCount - 1;
        }

        #endregion Методы

        /// <summary>
        /// This is the factory passed to the copy-paste helper for creating rows.
        /// </summary>
        private ParamTabStages CreateParamTabStages()
        {
            ParamTabStages page = new ParamTabStages();

            Renameable(page);

            return page;
        }

    }
}
