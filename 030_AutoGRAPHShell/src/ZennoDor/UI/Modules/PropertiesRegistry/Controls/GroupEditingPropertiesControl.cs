/*
 * Handles the property grid for the selected devices and writes edits back to the properties
 * registry. Cell edits record the row's ID in modifiedIds. SaveChanges gathers every row for each
 * recorded ID and writes it either as a plain value or as a dated table, then empties the set. Row
 * validation drops blank rows and requires a start date and a value. Editor validation rejects
 * date intervals that are reversed or that overlap other rows with the same name. The key handler
 * maps Delete, Insert and Escape.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using AGInterfaces;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Контрол редактирования всех свойств выбранных устройств сразу
    /// </summary>
    public partial class GroupEditingPropertiesControl : XtraUserControl
    {
        private void HandleTabPageChanging(object s, TabPageChangingEventArgs e)
        {
        }

        #region Вызов конверторов
        /// <summary>
        /// Запоминает изменённое свойство и приводит его значение к выбранному типу
        /// </summary>
        private void HandleCellValueChanged(object s, CellValueChangedEventArgs e)
        {
            // Only edits in the value, date, type and name columns count as changes; all other
            // columns are ignored.
            if (e.Column != ValueGridColumn && e.Column != DateFromGridColumn && e.Column != DateToGridColumn && e.Column != gridValueColumn && e.Column != nameColumn2)
                return;

            var prop = (TableDeviceProperty)((GridView)s).GetRow(e.RowHandle);

            // Rows whose ID is Guid.Empty are never recorded, so SaveChanges never sees them.
            if (prop is null || (prop.ID == Guid.Empty))
                return;

            // When the type column changes to a PropType, the existing value is converted to that
            // type before the ID is recorded.
            if (e.Column == gridValueColumn && e.Value is PropType type)
                prop.Value = type.correctByType(prop.Value);

            // Keeps each ID once, so SaveChanges writes each property a single time.
            if (!modifiedIds.Contains(prop.ID))
                modifiedIds.Add(prop.ID);
        }

        /// <summary>
        /// Сохраняет изменения
        /// </summary>
        private void SaveChanges()
        {
            var setStrProps = new Dictionary<Guid, PropertyTableItem[]>();
            foreach (var id in modifiedIds)
            {
                // Guards against an ID appearing twice in modifiedIds.
                if (setStrProps.ContainsKey(id))
                    continue;

                // All rows with the edited ID are collected, so the property is saved with its
                // full set of rows.
                var devicePropsTable = tableDeviceProperties.Where(el => el.ID == id).Select(prop => prop.ToPropertyTableItem()).ToArray();
                setStrProps[id] = devicePropsTable;
            }

            var setProps = new Dictionary<Guid, RegistryProperty[]>();
            var setStrPropsReg = new Dictionary<Guid, RegistryProperty[]>();
            foreach (var entry in setStrProps)
            {
                // A new RegistryProperty is built for each ID and passed to GetPropsTable before
                // its type and value are set here.
                var epRegProperty = new RegistryProperty(propertyName);

                zennoDor.PropertiesRegistry.GetPropsTable(elementType, entry.Key, true, epRegProperty, false);

                // The type comes from the first row with this ID, or the default if there is none.
                epRegProperty.type = tableDeviceProperties.Where(el => el.ID == entry.Key).Select(el => el.type).FirstOrDefault();

                var data = entry.Value;

                // The table form is chosen for more than one row, or for exactly one row with a
                // start or end date. For example, one row with startDT set goes to the table; one
                // undated row goes to the plain value.
                if (data is { } && (data.Length > 1 || data.Length == 1 && (data[0]?.startDT is { } || data[0]?.endDT is { })))
                {
                    var dataNonNull = data.Where(el => el != null).ToArray();

                    // If every row is null, value is not assigned here, but the property is still
                    // stored as a table.
                    if (dataNonNull.Any())
                        epRegProperty.value = new PropertyTable(epRegProperty.type) { items = new SortedSet<PropertyTableItem>(dataNonNull) };

                    setStrPropsReg[entry.Key] = new[] { epRegProperty };
                    continue;
                }
                // Empty data or a null first row is saved as a null value.
                if (data is null || data.Length == 0 || data[0] is null)
                    epRegProperty.value = null;
                else
                    epRegProperty.value = data[0].value;

                setProps[entry.Key] = new[] { epRegProperty };
            }

            // Plain values are written with SetProps, then moved to directoryName if one is set.
            // PropsChanged tells callers that something was written.
            if (setProps.Any())
            {
                zennoDor.PropertiesRegistry.SetProps(elementType, setProps, true, default(DateTime));
                if (!string.IsNullOrWhiteSpace(directoryName))
                    zennoDor.PropertiesRegistry.MovePropsToDirectory(elementType, true, setProps, directoryName);

                PropsChanged = true;
            }

            // Dated tables are written through separate registry calls with the same optional
            // directory move.
            if (setStrPropsReg.Any())
            {
                zennoDor.PropertiesRegistry.SetPropsTable(elementType, setStrPropsReg);
                if (!string.IsNullOrWhiteSpace(directoryName))
                    zennoDor.PropertiesRegistry.MovePropsTableToDirectory(elementType, true, setStrPropsReg, directoryName);

                PropsChanged = true;
            }

            // The set is cleared only after both writes. If a registry call throws, the IDs stay
            // recorded for the next save.
            modifiedIds.Clear();
        }

        #endregion
        #region Валидация

        /// <summary>
        /// Валидирует свойство (имя + значение)
        /// </summary>
        private void HandleValidateRow(object s, ValidateRowEventArgs e)
        {
            // Очищает свойство с пустягами
            var emptyProp = tableDeviceProperties.FirstOrDefault(el => string.IsNullOrWhiteSpace(el.name) && el.value is null && el.UniqueID == Guid.Empty);
            // The first blank row is removed: no name, no value and an empty UniqueID. The current
            // row is then accepted without further checks.
            if (emptyProp != null)
            {
                tableDeviceProperties.Remove(emptyProp);
                return;
            }

            var currentProp = (TableDeviceProperty)e.Row;

            // A row must have a start date when another row with the same ID exists in the table.
            if (!currentProp.DateFrom.HasValue && tableDeviceProperties.FirstOrDefault(el => el.ID == currentProp.ID && el.UniqueID != currentProp.UniqueID) != null)
            {
                (s as GridView).SetColumnError(DateFromGridColumn, StrFieldRequired);
                e.Valid = false;
                return;
            }

            // A value is required even for a single row.
            if (currentProp.Value is null)
            {
                (s as GridView).SetColumnError(ValueGridColumn, StrFieldRequired);
                e.Valid = false;
            }
        }

        /// <summary>
        /// Предотращает стандартное сообщение при ошибке валидации
        /// </summary>
        private void HandleInvalidRowException(object s, InvalidRowExceptionEventArgs e) => e.ExceptionMode = ExceptionMode.NoAction;

        /// <summary>
        /// Верификация времени в редакторе значений
        /// </summary>
        private void HandleValidateTimeInterval(object s, BaseContainerValidateEditorEventArgs e)
        {
            GridView View = (GridView)s;

            // Only edits to the start and end date columns are checked.
            if (View.FocusedColumn != DateFromGridColumn && View.FocusedColumn != DateToGridColumn)
                return;

            DateTime? dtTime = (DateTime?)e.Value;

            if (!dtTime.HasValue)
                return;

            TableDeviceProperty focussed = (TableDeviceProperty)View.GetFocusedRow();

            // Other rows are matched by name, not ID, and the focused row is left out by
            // reference.
            var getProps = tableDeviceProperties.Where(f => f.name == focussed.name && !ReferenceEquals(f, focussed));  // Получение свойств для валидации

            DateTime? from;  // Промежуток нового свойства (передаваемый через e)
            DateTime? to;

            // Editing the end date with no start date treats the start as DateTime.MinValue.
            if (View.FocusedColumn == DateToGridColumn)
            {
                from = focussed.DateFrom;

                if (from is null)
                    from = DateTime.MinValue;

                to = dtTime;
            }
            else
            {
                from = dtTime;
                to = focussed.DateTo;

                // With no end date, the interval is taken as one second long. For example, a start
                // of 10:00 gives [10:00, 10:00:01).
                if (to is null)
                    to = from.Value.AddSeconds(1);
            }

            // A start equal to or later than the end is rejected before any overlap is checked.
            if (from >= to)
            {
                e.Valid = false;
                e.ErrorText = StrIncorrectTimeInterval;

                return;
            }

            foreach (TableDeviceProperty item in getProps)
            {
                // Rows with no dates at all never clash.
                if (!item.DateFrom.HasValue && !item.DateTo.HasValue)
                    continue;

                var start = item.DateFrom ?? DateTime.MinValue;
                var end = item.DateTo ?? item.DateFrom.Value.AddSeconds(1);

                // The intervals overlap if the new start lies in [start, end), the new end lies in
                // (start, end], or the new interval contains the other one. Example: an existing
                // row 10:00–12:00 rejects 11:00–13:00, but 12:00–13:00 passes because the ends
                // only touch.
                if (start <= from && from < end || start < to && to <= end || from <= start && end <= to)
                {
                    e.Valid = false;
                    e.ErrorText = StrIntersectTimeInterval;

                    return;
                }
            }
        }

        #endregion

        /// <summary>
        /// Обработка клавиш Del, Ins, Esc
        /// </summary>
        private void HandleKeyDown(object s, KeyEventArgs e)
        {
            Keys key = e.KeyCode;

            var view = (GridView)s;

            // Delete clears the selected properties and Insert clears the selection; both keys are
            // then marked handled.
            if (key == Keys.Delete)
                ClearSelectedProperties(view);
            else if (key == Keys.Insert)
                view.ClearSelection();
            else if (key == Keys.Escape)
            {
                // Escape is swallowed only while the grid has column errors; otherwise it passes
                // on.
                if (view.HasColumnErrors)
                    e.Handled = true;
                return;
            }
            else
                return;
            e.Handled = true;
        }
    }
}
