/*
 * Edits the technical-control settings of a device in a wizard step. A master-detail grid lists
 * inspected objects, each with a name and a description, and under each object its controlled
 * parameters with interval, reminder and alert values. The rows live in _inspectedObjects:
 * RestoreSettings fills it from TechControlSettings, and GetSettings turns the named rows back
 * into InspectedObject values. Two lookup lists feed the editors. One holds object data, fetched
 * the first time the name dropdown opens, from a module implementing ITechControl. The other holds
 * parameter choices built from the device's calculation settings, and its count caps how many
 * parameters one object may hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using InspectedObject = AGInterfaces.InspectedObject;
using InspectedObjectData = AGInterfaces.InspectedObjectData;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Представляет элемент управления мастера, предназначенный для настройки
    /// объектов технического контроля и их управляемых параметров.
    /// </summary>
    public partial class TechControlUC : BasicUC
    {
        /// <summary>
        /// Parameter name whose Interval, Reminder and Alert cells are edited with the time-span
        /// editor instead of the spin editor; see GridView_CustomRowCellEdit1.
        /// </summary>
        private const string DateTimeParameterName = "DateTime";

        /// <summary>
        /// View models behind the master rows; every add, delete and restore goes through this
        /// list, and GetSettings reads it.
        /// </summary>
        private readonly BindingList<InspectedObjectViewModel> _inspectedObjects
            = new BindingList<InspectedObjectViewModel>();

        /// <summary>
        /// Objects offered in the name dropdown, filled lazily by
        /// RepositoryItemObjectLookUpEdit_QueryPopUp while the list is still empty.
        /// </summary>
        private readonly BindingList<InspectedObjectData> _inspectedObjectsData
            = new BindingList<InspectedObjectData>();

        /// <summary>
        /// Parameter choices for the detail dropdown. Its count is the most parameters one object
        /// may get, and CustomRowFilter indexes it by the dropdown's list row, so its order must
        /// match the dropdown's data.
        /// </summary>
        private readonly BindingList<LookUpParameter> _lookUpParameters
            = new BindingList<LookUpParameter>();

        private readonly DeviceDataHandlerSynchronizer _synchronizer;

        private readonly IAutoGRAPHShell _shellProvider;

        /// <summary>
        /// Editor swapped into the name cell once an object already holds as many parameters as
        /// there are choices, so the Plus and Delete buttons of the object lookup are not shown.
        /// </summary>
        private readonly RepositoryItemLookUpEdit _dummyRepositoryItem
            = new RepositoryItemLookUpEdit();

        private readonly Guid _currGuid;

        /// <summary>
        /// Largest best width of the parameter column seen so far; it only grows, so every expanded
        /// detail view gets the same minimum width.
        /// </summary>
        private int _minColumnWidth;

        #region Wording

        #region MessageBox

        /// <summary>
        /// User-facing texts; this confirmation pair is shown before deleting an object and before
        /// deleting a parameter row.
        /// </summary>
        [Translatable]
        public string DeleteCaption = "Удаление элемента";

        [Translatable]
        public string DeleteText = "Выбранный объект будет удалён. Вы уверены, "
                                   + "что хотите это сделать?";

        #endregion

        /// <summary>
        /// Captions written onto each detail view's columns when a master row is expanded.
        /// </summary>
        [Translatable]
        public string ParameterStr = "Управляемый параметр";

        [Translatable]
        public string IntervalStr = "Период выполнения";

        [Translatable]
        public string ReminderStr = "Напоминание (Дата, время)";

        [Translatable]
        public string AlertStr = "Предупреждение (Дата, время)";

        [Translatable]
        public string ObjectListStr = "Список управляемых объектов";

        [Translatable]
        public string AddParameterStr = "Добавить управляемый\nпараметр";

        [Translatable]
        public string DeleteStr = "Удалить выбранный\nинтервал";

        [Translatable]
        public string ParameterListStr = "Настройки программного\nуправления";

        /// <summary>
        /// Error text shown when an object name is left blank; NewObjectStr is the base for
        /// generated names.
        /// </summary>
        [Translatable]
        public string NameValidationStr = "Укажите имя объекта";

        [Translatable]
        public string NewObjectStr = "Новый объект";

        #endregion

        /// <summary>
        /// Creates only the designer components; the shell provider, guid and synchronizer stay
        /// unset, so GetLookUpParameters and GetInspectedObjectsData need the other constructor.
        /// </summary>
        public TechControlUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="TechControlUC"/>.
        /// </summary>
        /// <param name="_baseShellProvider">
        /// Кешированный интерфейс базовых параметров.
        /// </param>
        /// <param name="currGuid">Guid, с которым ассоциирован параметр
        /// </param>
        /// <param name="paramsList">
        /// Список, представляющий параметры управления.
        /// </param>
        /// <param name="_currParam">
        /// Выбранный в списке параметр управления.
        /// </param>
        /// <param name="_synchronizer">
        /// Синхронизатор обработчика данных устройства.
        /// </param>
        public TechControlUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid currGuid,
            List<DesignerParam> paramsList,
            DesignerParamExpression _currParam, DeviceDataHandlerSynchronizer _synchronizer)
            : base(_baseShellProvider, currGuid, paramsList, _currParam)
        {
            DeleteCaption = "Удаление элемента";
            DeleteText = "Выбранный объект будет удалён. Вы уверены, что хотите это сделать?";
            ParameterStr = "Управляемый параметр";
            IntervalStr = "Период выполнения";
            ReminderStr = "Напоминание (Дата, время)";
            AlertStr = "Предупреждение (Дата, время)";
            ObjectListStr = "Список управляемых объектов";
            AddParameterStr = "Добавить управляемый\nпараметр";
            DeleteStr = "Удалить выбранный\nинтервал";
            ParameterListStr = "Настройки программного\nуправления";
            NameValidationStr = "Укажите имя объекта";
            NewObjectStr = "Новый объект";
            // The lists are rebuilt before InitializeComponent, so the handlers it wires see the
            // instances this control works with.
            _inspectedObjects = new BindingList<InspectedObjectViewModel>();
            _inspectedObjectsData = new BindingList<InspectedObjectData>();
            _lookUpParameters = new BindingList<LookUpParameter>();
            _dummyRepositoryItem = new RepositoryItemLookUpEdit();
            InitializeComponent();
            this._synchronizer = _synchronizer;
            _shellProvider = _baseShellProvider;
            _currGuid = currGuid;

            var messages = GlobalSettings.CommonFields;
            // Replaces the designer mask "d h m": each character of the localized year, month and
            // day words is prefixed with a backslash so the mask treats it as a literal. For
            // example, a word "ab" becomes "\a\b", giving "d \a\b h ..." The days, hours and
            // minutes fields carry the year, month and day words, matching
            // RepositoryItemTimeSpanEdit2_CustomDisplayText.
            repositoryItemTimeSpanEditInterval.EditMask = string.Concat(
                "d ",
                messages.str_Years.Aggregate(string.Empty, (current, c) => current + "\\" + c),
                " h ",
                messages.str_Months.Aggregate(string.Empty, (current, c) => current + "\\" + c),
                " m ",
                messages.str_Days.Aggregate(string.Empty, (current, c) => current + "\\" + c));
        }

        /// <summary>
        /// Возвращает настройки управления объектом.
        /// </summary>
        /// <returns>
        /// <see cref="BasicSettings"/>
        /// Базовые настройки управления объектом.
        /// </returns>
        public override BasicSettings GetSettings()
        {
            // Rows whose name is null or whitespace are dropped. For example, the names "A", "  "
            // and "B" give two objects; each remaining view model is converted by
            // ToInspectedObject.
            var _settings = new TechControlSettings
            {
                InspectedObjects = _inspectedObjects.Where(x => !string.IsNullOrWhiteSpace(x.Name))
                    .Select(x => x.ToInspectedObject()).ToArray()
            };
            return (_settings);
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // A null or foreign settings type fails the pattern match and leaves the current rows
            // untouched.
            if (!(settings is TechControlSettings _settings))
            {
                return;
            }

            if (_settings.InspectedObjects == null || _settings.InspectedObjects.Length == 0)
            {
                return;
            }

            // Restored objects are appended to whatever rows the list already holds; each one is
            // wrapped in a new view model.
            foreach (InspectedObject inspectedObject in _settings.InspectedObjects)
            {
                _inspectedObjects.Add(new InspectedObjectViewModel(inspectedObject));
            }
        }

        /// <summary>
        /// Раскрывает все строки.
        /// </summary>
        /// <param name="view">Представление, строки которого необходимо
        /// раскрыть.</param>
        public void ExpandAllRows(GridView view)
        {
            // BeginUpdate batches the redraws, and finally guarantees EndUpdate even if an
            // expansion throws. For an ungrouped view, row handles 0 to DataRowCount - 1 are the
            // data rows.
            view.BeginUpdate();
            try
            {
                int dataRowCount = view.DataRowCount;
                for (int rh = 0; rh < dataRowCount; rh++)
                {
                    view.SetMasterRowExpanded(rh, true);
                }
            }
            finally { view.EndUpdate(); }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Adds a row with a unique default name, focuses it and opens the name editor at once,
            // so the user can type over the name.
            InspectedObjectViewModel inspObj = new InspectedObjectViewModel
            {
                Name = GetNewObjectName(),
            };
            _inspectedObjects.Add(inspObj);
            // GetRowHandle maps the list index of the new last item to its row handle, which can
            // differ from the index when the view is sorted.
            gridView3.FocusedRowHandle =
                gridView3.GetRowHandle(this._inspectedObjects.Count - 1);
            gridView3.FocusedColumn = _nameColumn;
            gridView3.ShowEditor();
        }

        /// <summary>
        /// Получает уникальное имя для нового объекта
        /// </summary>
        /// <returns>Уникальное имя для нового объекта</returns>
        private string GetNewObjectName()
        {
            // Tries the base name, then base+"2", base+"3" and so on, ignoring case. With "X" and
            // "x2" taken, it returns "X3". The loop ends because the list is finite.
            for (int i = 1; ; i++)
            {
                var objectName = NewObjectStr;
                if (i > 1)
                {
                    objectName += i.ToString();
                }

                if (_inspectedObjects.All(o => string.Compare(objectName,
                        o.Name,
                        StringComparison.OrdinalIgnoreCase) != 0))
                {
                    return objectName;
                }
            }
        }

        /// <summary>
        /// Detail views are created when a row is expanded, so captions, editors and handlers are
        /// applied here each time rather than once in the designer.
        /// </summary>
        private void GridView3_MasterRowExpanded(object sender,
            CustomMasterRowEventArgs e)
        {
            GridView view = (GridView) sender;
            GridView detailView = view.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;
            if (detailView == null)
            {
                return;
            }

            detailView.CustomRowCellEdit += this.GridView_CustomRowCellEdit1;
            GridColumn column1 = detailView.Columns[_fieldNameColumn.FieldName];
            column1.Caption = ParameterStr;
            int bestWidth = column1.GetBestWidth();
            column1.ColumnEdit = repositoryItemGridLookUpEdit1;
            // A wider new column raises the shared minimum and pushes it to every visible detail
            // view. Otherwise this view adopts the existing minimum, keeping all parameter columns
            // aligned.
            if (_minColumnWidth < bestWidth)
            {
                _minColumnWidth = bestWidth;
                for (int rowHandle = 0; rowHandle < gridView3.RowCount; ++rowHandle)
                {
                    GridView visibleDetailView = (GridView) gridView3.GetVisibleDetailView(rowHandle);
                    if (visibleDetailView == null)
                    {
                        continue;
                    }

                    visibleDetailView.Columns[_fieldNameColumn.FieldName].MinWidth = _minColumnWidth;
                }
            }
            else
            {
                column1.MinWidth = _minColumnWidth;
            }

            detailView.Columns[_intervalColumn.FieldName].Caption = IntervalStr;
            detailView.Columns[ReminderColumn.FieldName].Caption = ReminderStr;
            detailView.Columns[AlertColumn.FieldName].Caption = AlertStr;
            // Removing the handler before adding it keeps one subscription even when the same view
            // is expanded again.
            detailView.RowCellStyle -= this.GridView4_RowCellStyle;
            detailView.RowCellStyle += this.GridView4_RowCellStyle;
        }

        /// <summary>
        /// Styles the parameter-name cells of a detail view: the cell text is matched by name
        /// against the lookup choices, and unmatched names keep the default font.
        /// </summary>
        private void GridView4_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != _fieldNameColumn.FieldName)
            {
                return;
            }

            string str = (string)e.CellValue;
            LookUpParameter lookUpParameter =
                _lookUpParameters.FirstOrDefault(x => x.Name == str);
            if (lookUpParameter != null)
            {
                e.Appearance.Font = StyleParameterCell(lookUpParameter,
                    e.Appearance.Font);
            }
        }

        private void RepositoryItemObjectLookUpEdit_ButtonPressed(object sender,
            ButtonPressedEventArgs e)
        {
            // The focused row handle is turned into an index in _inspectedObjects; out-of-range
            // results, such as a new-item or group row, end the handler.
            int focusedRowHandle = gridView3.FocusedRowHandle;
            int selected = gridView3.ViewRowHandleToDataSourceIndex(focusedRowHandle);
            if (selected < 0 || selected > _inspectedObjects.Count - 1)
            {
                return;
            }

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Delete:
                {
                    if (XtraMessageBox.Show(this, DeleteText, DeleteCaption,
                            System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        _inspectedObjects.RemoveAt(selected);
                    }

                    break;
                }

                case ButtonPredefines.Plus:
                {
                    InspectedObjectViewModel inspObj = _inspectedObjects[selected];
                    if (inspObj == null)
                    {
                        return;
                    }

                    // An object may not hold more parameter rows than there are choices; extra
                    // presses of Plus do nothing.
                    if (inspObj.Parameters.Count >= _lookUpParameters.Count)
                    {
                        return;
                    }

                    // An empty parameter row is added, and the master row is expanded so that the
                    // new detail row is visible for editing.
                    inspObj.Parameters.Add(new ParameterViewModel());
                    gridView3.SetMasterRowExpanded(focusedRowHandle, true);
                    break;
                }
            }
        }

        private void RepositoryItemObjectLookUpEdit_QueryPopUp(object sender,
            CancelEventArgs e)
        {
            // Object data is fetched only while the list is empty. An empty or failed fetch is
            // therefore retried on the next opening.
            if (_inspectedObjectsData.Count == 0)
            {
                InspectedObjectData[] fullData = GetInspectedObjectsData();
                foreach (InspectedObjectData inspObj in fullData)
                {
                    _inspectedObjectsData.Add(inspObj);
                }
            }

            SetMinWidthLookUpEdit((LookUpEdit)sender);
        }

        private InspectedObjectData[] GetInspectedObjectsData()
        {
            // Uses the first module implementing ITechControl; with none, FirstOrDefault yields
            // Guid.Empty, which is passed on as is.
            Guid moduleGuid = _shellProvider.GetModulesGuidArray(x => x is ITechControl)
                .FirstOrDefault();

            InspectedObjectData[] fullData = _shellProvider.ExecuteByAnotherProvider(
                x => (x.module as ITechControl).GetInspectedObjectData(),
                moduleGuid) as InspectedObjectData[];

            // A null result, or one that is not an InspectedObjectData array, becomes an empty
            // array, so callers can enumerate it without checks.
            return fullData ?? new InspectedObjectData[0];
        }

        /// <summary>
        /// Builds the parameter choices from the device's naming-tree settings, inherited upward
        /// from _currGuid.
        /// </summary>
        private IEnumerable<LookUpParameter> GetLookUpParameters()
        {
            List<LookUpParameter> parameters = new List<LookUpParameter>();

            IAutoGRAPHSettings[] autoGraphSettingsArray = _shellProvider.GetMySettings(
                SettingsType.NamingTree, ElementType.Device, _currGuid, InheritType.Up);

            // The calculation settings are cloned before they are handed to the synchronizer and
            // used to derive the tech-control parameters; the correction settings are passed as
            // found.
            CalcPrmsSettings calcPrmsSetting = autoGraphSettingsArray.OfType<CalcPrmsSettings>()
                .FirstOrDefault().CloneObject();
            CorrByPrmsSettings corrByPrmsSetting = autoGraphSettingsArray.OfType<CorrByPrmsSettings>()
                .FirstOrDefault();

            this._synchronizer.setSettings(calcPrmsSetting, corrByPrmsSetting);

            // The month and hour words are passed to getTechControlPrms, and each returned
            // DevPrmInfo becomes one LookUpParameter.
            DevPrmInfo[] devPrmInfoArray = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler
                .getTechControlPrms(calcPrmsSetting, Localization.str_Months, Localization.str_Hours);

            parameters.AddRange(devPrmInfoArray.Select(x => new LookUpParameter(x)));

            return parameters;
        }

        private void RepositoryItemObjectLookUpEdit_EditValueChanged(object sender,
            EventArgs e)
        {
            // Only a choice from the dropdown yields a data row; typed text that matches no object
            // yields null and leaves the description as it is.
            InspectedObjectData inspObjData =
                ((LookUpEdit)sender).GetSelectedDataRow() as InspectedObjectData;
            if (inspObjData == null)
            {
                return;
            }

            int selected = gridView3.GetDataSourceRowIndex(gridView3.FocusedRowHandle);
            // Copies the chosen object's description into the focused row, then PostEditor commits
            // the name so that both values land in the view model.
            _inspectedObjects[selected].Description = inspObjData.Description;
            gridView3.PostEditor();
        }

        /// <summary>
        /// Matches the popup width to the editor and shows at most seven rows: 12 items show 7
        /// rows, 3 items show 3.
        /// </summary>
        private static void SetMinWidthLookUpEdit(LookUpEdit edit)
        {
            var repositoryItem = edit.Properties;
            var width = edit.Width;

            repositoryItem.PopupFormWidth = width;

            if (edit.Properties.DataSource is IList list)
            {
                edit.Properties.DropDownRows =  (list.Count > 7 ? 7 : list.Count);
            }
        }

        private void memoEdit1_QueryPopUp(object sender,
            CancelEventArgs e)
        {
            var memoEdit = (MemoExEdit)sender;

            memoEdit.Properties.PopupFormWidth = memoEdit.Width;
        }

        /// <summary>
        /// Only the name column is checked; a null, empty or whitespace value keeps the editor open
        /// with NameValidationStr.
        /// </summary>
        private void GridView3_ValidatingEditor(object sender,
            BaseContainerValidateEditorEventArgs e)
        {
            if (((GridView) sender).FocusedColumn != _nameColumn)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace((e.Value?.ToString())))
            {
                e.Valid = false;
                e.ErrorText = NameValidationStr;
            }
        }

        private void RemoveDetailButtonClick(object sender,
            ButtonPressedEventArgs e)
        {
            if (e.Button.Kind != ButtonPredefines.Delete)
            {
                return;
            }

            if (XtraMessageBox.Show(this, DeleteText, DeleteCaption,
                    System.Windows.Forms.MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            // The pressed button belongs to a detail view, so the focused view is that detail view
            // and its SourceRowHandle is the owning master row.
            GridView focusedView = (GridView)gridControl1.FocusedView;
            GridView detailView = gridView3.GetDetailView(focusedView.SourceRowHandle, 0)
                as GridView;
            if (detailView == null)
            {
                return;
            }

            // The detail view's data source is the owning object's parameter list, so this removal
            // changes the view model directly.
            IList<ParameterViewModel> parameters =
                (IList<ParameterViewModel>)detailView.DataSource;

            int selected = detailView.GetDataSourceRowIndex(detailView.FocusedRowHandle);
            parameters.RemoveAt(selected);

            // Once the last parameter is removed, the master row is collapsed.
            if (!parameters.Any())
            {
                gridView3.SetMasterRowExpanded(focusedView.SourceRowHandle, false);
            }
        }

        /// <summary>
        /// Hides from the parameter dropdown any choice already used in another row of the same
        /// object. The focused row is skipped so its own current value stays listed. For example,
        /// with rows "A" and "B" and the focus on "B", only "A" is hidden.
        /// </summary>
        private void repositoryItemGridLookUpEdit1View_CustomRowFilter(object sender,
            RowFilterEventArgs e)
        {
            GridView focusedView = (GridView) gridControl1.FocusedView;
            GridView detailView = (GridView) gridView3.GetDetailView(focusedView.SourceRowHandle, 0);
            if (detailView == null)
            {
                return;
            }

            LookUpParameter lookUpParameter = _lookUpParameters[e.ListSourceRow];

            int focusedRowHandle = detailView.FocusedRowHandle;

            for (int i = 0; i < detailView.RowCount; i++)
            {
                if (i == focusedRowHandle)
                {
                    continue;
                }

                string paramName = (string)detailView.GetRowCellValue(i, _fieldNameColumn);

                if (lookUpParameter.Name == paramName)
                {
                    e.Visible = false;
                    break;
                }
            }
            // Handled is set so that this visibility decision replaces the grid's own filtering
            // for every row checked.
            e.Handled = true;
        }

        private void gridView3_CustomRowCellEdit(object sender,
            CustomRowCellEditEventArgs e)
        {
            if (e.Column != _nameColumn)
            {
                return;
            }

            BaseView baseView = ((GridView) sender).GetDetailView(e.RowHandle, 0);

            if (baseView == null)
            {
                return;
            }

            // While an object has fewer parameter rows than there are choices, its name cell uses
            // the lookup with the Plus button; otherwise it gets the plain lookup. A collapsed row
            // has no detail view and keeps the column's own editor.
            e.RepositoryItem = baseView.RowCount < _lookUpParameters.Count
                ? repositoryItemObjectLookUpEdit
                : _dummyRepositoryItem;
        }

        private void repositoryItemGridLookUpEdit1View_RowCellStyle(object sender,
            RowCellStyleEventArgs e)
        {
            LookUpParameter lookUpParameter = (LookUpParameter)((GridView)sender).GetRow(e.RowHandle);
            e.Appearance.Font = StyleParameterCell(lookUpParameter, e.Appearance.Font);
        }

        /// <summary>
        /// Required parameters are bold and designer parameters italic, so a parameter that is both
        /// is bold italic. A new Font is built from the current one on each call.
        /// </summary>
        private static Font StyleParameterCell(LookUpParameter parameter, Font font)
        {
            FontStyle style = FontStyle.Regular;
            if (parameter.IsRequired)
            {
                style |= FontStyle.Bold;
            }

            if (parameter.IsByDesigner)
            {
                style |= FontStyle.Italic;
            }

            return new Font(font, style);
        }

        /// <summary>
        /// The name column keeps its lookup; the other detail cells get the time-span editor only
        /// for the DateTime parameter and the spin editor for everything else.
        /// </summary>
        private void GridView_CustomRowCellEdit1(object sender,
            CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == _fieldNameColumn.FieldName)
            {
                return;
            }

            string str = ((GridView)sender).GetRowCellValue(e.RowHandle, _fieldNameColumn) as string;
            e.RepositoryItem = ((str == DateTimeParameterName)
                                   ? (RepositoryItem) repositoryItemTimeSpanEditInterval
                                   : (RepositoryItem) repositoryItemSpinEditInterval);
        }

        /// <summary>
        /// Builds text such as " : &lt;year word&gt; 2 : &lt;month word&gt; 3" for 2 days and 3
        /// hours. The minutes part is added when it is non-zero or nothing else was written, so a
        /// zero span shows " : &lt;day word&gt; 0".
        /// </summary>
        private void RepositoryItemTimeSpanEdit2_CustomDisplayText(object sender,
            CustomDisplayTextEventArgs e)
        {
            TimeSpan timeSpan = (TimeSpan)e.Value;

            int minutes = timeSpan.Minutes;
            int hours = timeSpan.Hours;
            int days = timeSpan.Days;

            var str1 = GlobalSettings.CommonFields;

            string str = string.Empty;

            if (days > 0)
            {
                str = str + string.Format(" : {1} {0}",
                          days, str1.str_Years);
            }

            if (hours > 0)
            {
                str = str + string.Format(" : {1} {0}", hours,
                          str1.str_Months);
            }

            if (string.IsNullOrWhiteSpace(str) || minutes > 0)
            {
                str = str + string.Format(" : {1} {0}", minutes, str1.str_Days);
            }

            e.DisplayText = str;
        }

        /// <summary>
        /// Rejects null so the time-span cells always keep a value.
        /// </summary>
        private void RepositoryItemTimeEdit1_EditValueChanging(object sender,
            ChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same null rejection for the spin editor shared by the Interval, Reminder and Alert
        /// columns.
        /// </summary>
        private void RepositoryItemTimeEdit2_EditValueChanging(object sender,
            ChangingEventArgs e)
        {
            if (e.NewValue == null)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Appends the choices to the existing list and does not clear it first.
        /// </summary>
        private void LoadLookUpParameters()
        {
            foreach (LookUpParameter lookUpParameter in GetLookUpParameters())
            {
                _lookUpParameters.Add(lookUpParameter);
            }
        }

        /// <summary>
        /// The signature fits a Task continuation; the task argument is not read, and all master
        /// rows of the main view are expanded.
        /// </summary>
        private void ExpandAllRowsAfterLoad(Task task)
        {
            ExpandAllRows(gridView3);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private IContainer components;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private GridView gridView2;
        private GridControl gridControl1;
        /// <summary>
        /// Template for the "Parameters" relation; each expanded object gets a detail view
        /// patterned on it.
        /// </summary>
        private GridView gridView1;
        private GridColumn _fieldNameColumn;
        private RepositoryItemGridLookUpEdit repositoryItemGridLookUpEdit1;
        private GridView repositoryItemGridLookUpEdit1View;
        private GridColumn _intervalColumn;
        private RepositoryItemSpinEdit repositoryItemSpinEditInterval;
        private GridColumn ReminderColumn;
        private GridColumn AlertColumn;
        /// <summary>
        /// Main view of object rows, showing the name and description columns.
        /// </summary>
        private GridView gridView3;
        private GridColumn _nameColumn;
        /// <summary>
        /// Name editor with Combo, Plus and Delete buttons, handled by
        /// RepositoryItemObjectLookUpEdit_ButtonPressed.
        /// </summary>
        private RepositoryItemLookUpEdit repositoryItemObjectLookUpEdit;
        private GridColumn _descriptionColumn;
        private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private LayoutControl layoutControl1;
        private SimpleButton buttonAdd;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private EmptySpaceItem emptySpaceItem1;
        private GridView gridView4;
        private RepositoryItemTimeSpanEdit repositoryItemTimeSpanEditInterval;

        /// <summary>
        /// Builds the layout: the add button above a grid whose main view lists objects and whose
        /// "Parameters" level lists each object's parameters. It also wires the handlers above, and
        /// sets the time-span limits that the constructor's mask relies on.
        /// </summary>
        private void InitializeComponent()
        {
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            this.gridView1 = new GridView();
            this._fieldNameColumn = new GridColumn();
            this.repositoryItemGridLookUpEdit1 = new RepositoryItemGridLookUpEdit();
            this.repositoryItemGridLookUpEdit1View = new GridView();
            this._intervalColumn = new GridColumn();
            this.repositoryItemSpinEditInterval = new RepositoryItemSpinEdit();
            this.ReminderColumn = new GridColumn();
            this.AlertColumn = new GridColumn();
            this.gridControl1 = new GridControl();
            this.gridView3 = new GridView();
            this._nameColumn = new GridColumn();
            this.repositoryItemObjectLookUpEdit = new RepositoryItemLookUpEdit();
            this._descriptionColumn = new GridColumn();
            this.repositoryItemMemoExEdit1 = new RepositoryItemMemoExEdit();
            this.repositoryItemTimeSpanEditInterval = new RepositoryItemTimeSpanEdit();
            this.gridView2 = new GridView();
            this.gridView4 = new GridView();
            this.repositoryItemLookUpEdit1 = new RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new RepositoryItemLookUpEdit();
            this.layoutControl1 = new LayoutControl();
            this.buttonAdd = new SimpleButton();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditInterval)).BeginInit();
            ((ISupportInitialize)(this.gridControl1)).BeginInit();
            ((ISupportInitialize)(this.gridView3)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemObjectLookUpEdit)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemMemoExEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemTimeSpanEditInterval)).BeginInit();
            ((ISupportInitialize)(this.gridView2)).BeginInit();
            ((ISupportInitialize)(this.gridView4)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new GridColumn[] {
            this._fieldNameColumn,
            this._intervalColumn,
            this.ReminderColumn,
            this.AlertColumn});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.GridView_CustomRowCellEdit1);
            // 
            // _fieldNameColumn
            // 
            this._fieldNameColumn.Caption = "Параметр";
            this._fieldNameColumn.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this._fieldNameColumn.FieldName = "Name";
            this._fieldNameColumn.Name = "_fieldNameColumn";
            this._fieldNameColumn.Visible = true;
            this._fieldNameColumn.VisibleIndex = 0;
            // 
            // repositoryItemGridLookUpEdit1
            // 
            this.repositoryItemGridLookUpEdit1.AcceptEditorTextAsNewValue = DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1.AutoHeight = false;
            this.repositoryItemGridLookUpEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo),
            new EditorButton(ButtonPredefines.Delete)});
            this.repositoryItemGridLookUpEdit1.DisplayMember = "Name";
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.NullText = "";
            this.repositoryItemGridLookUpEdit1.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemGridLookUpEdit1.PopupSizeable = false;
            this.repositoryItemGridLookUpEdit1.ShowFooter = false;
            this.repositoryItemGridLookUpEdit1.ValueMember = "Name";
            this.repositoryItemGridLookUpEdit1.View = this.repositoryItemGridLookUpEdit1View;
            this.repositoryItemGridLookUpEdit1.QueryPopUp += new CancelEventHandler(this.RepositoryItemGridLookUpEdit1_QueryPopUp);
            this.repositoryItemGridLookUpEdit1.ButtonPressed += new ButtonPressedEventHandler(this.RemoveDetailButtonClick);
            this.repositoryItemGridLookUpEdit1.EditValueChanged += new EventHandler(this.RepositoryItemGridLookUpEdit1_EditValueChanged);
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            this.repositoryItemGridLookUpEdit1View.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            this.repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.repositoryItemGridLookUpEdit1View.OptionsView.ShowIndicator = false;
            this.repositoryItemGridLookUpEdit1View.RowCellStyle += new RowCellStyleEventHandler(this.repositoryItemGridLookUpEdit1View_RowCellStyle);
            this.repositoryItemGridLookUpEdit1View.CustomRowFilter += new RowFilterEventHandler(this.repositoryItemGridLookUpEdit1View_CustomRowFilter);
            // 
            // _intervalColumn
            // 
            this._intervalColumn.Caption = "Interval";
            this._intervalColumn.ColumnEdit = this.repositoryItemSpinEditInterval;
            this._intervalColumn.FieldName = "Interval";
            this._intervalColumn.Name = "_intervalColumn";
            this._intervalColumn.OptionsEditForm.StartNewRow = true;
            this._intervalColumn.Visible = true;
            this._intervalColumn.VisibleIndex = 1;
            // 
            // repositoryItemSpinEditInterval
            // 
            this.repositoryItemSpinEditInterval.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemSpinEditInterval.AutoHeight = false;
            this.repositoryItemSpinEditInterval.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemSpinEditInterval.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditInterval.Name = "repositoryItemSpinEditInterval";
            this.repositoryItemSpinEditInterval.EditValueChanging += new ChangingEventHandler(this.RepositoryItemTimeEdit2_EditValueChanging);
            // 
            // ReminderColumn
            // 
            this.ReminderColumn.Caption = "Reminder";
            this.ReminderColumn.ColumnEdit = this.repositoryItemSpinEditInterval;
            this.ReminderColumn.FieldName = "Reminder";
            this.ReminderColumn.Name = "ReminderColumn";
            this.ReminderColumn.Visible = true;
            this.ReminderColumn.VisibleIndex = 2;
            // 
            // AlertColumn
            // 
            this.AlertColumn.Caption = "Alert";
            this.AlertColumn.ColumnEdit = this.repositoryItemSpinEditInterval;
            this.AlertColumn.FieldName = "Alert";
            this.AlertColumn.Name = "AlertColumn";
            this.AlertColumn.Visible = true;
            this.AlertColumn.VisibleIndex = 3;
            // 
            // gridControl1
            // 
            gridLevelNode1.LevelTemplate = this.gridView1;
            gridLevelNode1.RelationName = "Parameters";
            this.gridControl1.LevelTree.Nodes.AddRange(new GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new Point(2, 28);
            this.gridControl1.MainView = this.gridView3;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(0);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemSpinEditInterval,
            this.repositoryItemObjectLookUpEdit,
            this.repositoryItemMemoExEdit1,
            this.repositoryItemGridLookUpEdit1,
            this.repositoryItemTimeSpanEditInterval});
            this.gridControl1.Size = new Size(570, 464);
            this.gridControl1.TabIndex = 8;
            this.gridControl1.ViewCollection.AddRange(new BaseView[] {
            this.gridView3,
            this.gridView2,
            this.gridView4,
            this.gridView1});
            // 
            // gridView3
            // 
            this.gridView3.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gridView3.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            this.gridView3.Columns.AddRange(new GridColumn[] {
            this._nameColumn,
            this._descriptionColumn});
            this.gridView3.GridControl = this.gridControl1;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsCustomization.AllowColumnMoving = false;
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsDetail.DetailMode = DetailMode.Embedded;
            this.gridView3.OptionsDetail.ShowDetailTabs = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.OptionsView.ShowIndicator = false;
            this.gridView3.MasterRowExpanded += new CustomMasterRowEventHandler(this.GridView3_MasterRowExpanded);
            this.gridView3.CustomRowCellEdit += new CustomRowCellEditEventHandler(this.gridView3_CustomRowCellEdit);
            this.gridView3.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.GridView3_ValidatingEditor);
            // 
            // _nameColumn
            // 
            this._nameColumn.Caption = "Name";
            this._nameColumn.ColumnEdit = this.repositoryItemObjectLookUpEdit;
            this._nameColumn.FieldName = "Name";
            this._nameColumn.Name = "_nameColumn";
            this._nameColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            this._nameColumn.Visible = true;
            this._nameColumn.VisibleIndex = 0;
            // 
            // repositoryItemObjectLookUpEdit
            // 
            this.repositoryItemObjectLookUpEdit.AcceptEditorTextAsNewValue = DefaultBoolean.True;
            this.repositoryItemObjectLookUpEdit.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemObjectLookUpEdit.AutoHeight = false;
            this.repositoryItemObjectLookUpEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "Выбрать объект", null, null, true),
            new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject2, "Добавить управляемый параметр", null, null, true),
            new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject3, "Удалить объект", null, null, true)});
            this.repositoryItemObjectLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Name", "Name")});
            this.repositoryItemObjectLookUpEdit.DisplayMember = "Name";
            this.repositoryItemObjectLookUpEdit.Name = "repositoryItemObjectLookUpEdit";
            this.repositoryItemObjectLookUpEdit.NullText = "";
            this.repositoryItemObjectLookUpEdit.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemObjectLookUpEdit.PopupSizeable = false;
            this.repositoryItemObjectLookUpEdit.ShowFooter = false;
            this.repositoryItemObjectLookUpEdit.ShowHeader = false;
            this.repositoryItemObjectLookUpEdit.TextEditStyle = TextEditStyles.Standard;
            this.repositoryItemObjectLookUpEdit.ValueMember = "Name";
            this.repositoryItemObjectLookUpEdit.QueryPopUp += new CancelEventHandler(this.RepositoryItemObjectLookUpEdit_QueryPopUp);
            this.repositoryItemObjectLookUpEdit.ButtonPressed += new ButtonPressedEventHandler(this.RepositoryItemObjectLookUpEdit_ButtonPressed);
            this.repositoryItemObjectLookUpEdit.EditValueChanged += new EventHandler(this.RepositoryItemObjectLookUpEdit_EditValueChanged);
            // 
            // _descriptionColumn
            // 
            this._descriptionColumn.Caption = "Description";
            this._descriptionColumn.ColumnEdit = this.repositoryItemMemoExEdit1;
            this._descriptionColumn.FieldName = "Description";
            this._descriptionColumn.Name = "_descriptionColumn";
            this._descriptionColumn.Visible = true;
            this._descriptionColumn.VisibleIndex = 1;
            // 
            // repositoryItemMemoExEdit1
            // 
            this.repositoryItemMemoExEdit1.AutoHeight = false;
            this.repositoryItemMemoExEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemMemoExEdit1.Name = "repositoryItemMemoExEdit1";
            this.repositoryItemMemoExEdit1.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemMemoExEdit1.PopupFormSize = new Size(0, 100);
            this.repositoryItemMemoExEdit1.PopupSizeable = false;
            this.repositoryItemMemoExEdit1.ShowIcon = false;
            this.repositoryItemMemoExEdit1.QueryPopUp += new CancelEventHandler(this.memoEdit1_QueryPopUp);
            // 
            // repositoryItemTimeSpanEditInterval
            // 
            this.repositoryItemTimeSpanEditInterval.AllowEditSeconds = false;
            this.repositoryItemTimeSpanEditInterval.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemTimeSpanEditInterval.AutoHeight = false;
            this.repositoryItemTimeSpanEditInterval.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.repositoryItemTimeSpanEditInterval.Mask.EditMask = "d h m";
            this.repositoryItemTimeSpanEditInterval.MaxDays = 10;
            this.repositoryItemTimeSpanEditInterval.MaxHours = 12;
            this.repositoryItemTimeSpanEditInterval.MaxMinutes = 31;
            this.repositoryItemTimeSpanEditInterval.Name = "repositoryItemTimeSpanEditInterval";
            this.repositoryItemTimeSpanEditInterval.TimeEditStyle = TimeEditStyle.SpinButtons;
            this.repositoryItemTimeSpanEditInterval.EditValueChanging += new ChangingEventHandler(this.RepositoryItemTimeEdit1_EditValueChanging);
            this.repositoryItemTimeSpanEditInterval.CustomDisplayText += new CustomDisplayTextEventHandler(this.RepositoryItemTimeSpanEdit2_CustomDisplayText);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            // 
            // gridView4
            // 
            this.gridView4.GridControl = this.gridControl1;
            this.gridView4.Name = "gridView4";
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AcceptEditorTextAsNewValue = DefaultBoolean.True;
            this.repositoryItemLookUpEdit1.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject4, "Выбрать объект", null, null, true),
            new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject5, "Добавить управляемый параметр", null, null, true),
            new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject6, "Удалить объект", null, null, true)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEdit1.DisplayMember = "Name";
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemLookUpEdit1.PopupSizeable = false;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.TextEditStyle = TextEditStyles.Standard;
            this.repositoryItemLookUpEdit1.ValueMember = "Name";
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AcceptEditorTextAsNewValue = DefaultBoolean.True;
            this.repositoryItemLookUpEdit2.AllowNullInput = DefaultBoolean.False;
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject7, "Выбрать объект", null, null, true),
            new EditorButton(ButtonPredefines.Plus, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject8, "Добавить управляемый параметр", null, null, true),
            new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject9, "Удалить объект", null, null, true)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo("Name", "Name")});
            this.repositoryItemLookUpEdit2.DisplayMember = "Name";
            this.repositoryItemLookUpEdit2.Name = "repositoryItemLookUpEdit2";
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.PopupFormMinSize = new Size(10, 10);
            this.repositoryItemLookUpEdit2.PopupSizeable = false;
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.TextEditStyle = TextEditStyles.Standard;
            this.repositoryItemLookUpEdit2.ValueMember = "Name";
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.buttonAdd);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(665, 106, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(574, 494);
            this.layoutControl1.TabIndex = 9;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new Point(2, 2);
            this.buttonAdd.Margin = new System.Windows.Forms.Padding(0);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new Size(120, 22);
            this.buttonAdd.StyleController = this.layoutControl1;
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Добавить объект";
            this.buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.emptySpaceItem1});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(574, 494);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.buttonAdd;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(124, 26);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControl1;
            this.layoutControlItem2.Location = new Point(0, 26);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(574, 468);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new Point(124, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(450, 26);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // TechControlUC
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "TechControlUC";
            this.Size = new Size(628, 515);
            this.Load += new EventHandler(this.TechControlUC_Load);
            this.Controls.SetChildIndex(this.layoutControl1, 0);
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((ISupportInitialize)(this.repositoryItemSpinEditInterval)).EndInit();
            ((ISupportInitialize)(this.gridControl1)).EndInit();
            ((ISupportInitialize)(this.gridView3)).EndInit();
            ((ISupportInitialize)(this.repositoryItemObjectLookUpEdit)).EndInit();
            ((ISupportInitialize)(this.repositoryItemMemoExEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemTimeSpanEditInterval)).EndInit();
            ((ISupportInitialize)(this.gridView2)).EndInit();
            ((ISupportInitialize)(this.gridView4)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
