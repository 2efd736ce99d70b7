/*
 * Settings page for coloring the main track, shown as a module control. Load attaches the lookup
 * arrays and the two settings lists to the editors and grids. GetControlSettings fills the
 * parameter-name sets, editors and lists from a TrackColoringSettings object, and
 * SetControlSettings writes the editor values and lists back to it. Both lists are edited in place
 * through their binding sources, so they are the shared state between the grids and these two
 * handlers. The sample picture shows a gradient built from the default color and the value-color
 * list, and edits to either redraw it through drawSample, which needs samplePictureBox to already
 * hold a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Группы->Окрашивание
    /// Элемент настроек "Трек на главной вкладке". 
    /// </summary>
    public partial class DeviceDataHandlerGrpIndOptMainTrackSheet : AGInterfaces.UI.ModuleControl, AGInterfaces.IWebLookups
    {
        #region Variables and Properties

        /// <summary>
        /// Варианты определения цвета.
        /// </summary>
        [AGInterfaces.TranslatableAttribute()]
        public AGInterfaces.LookUpEditItem[] colorDefinedByComboBoxItems =
        {
            new AGInterfaces.LookUpEditItem(AGInterfaces.ColorDefinedBy.PureColor, "Не определяется"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.ColorDefinedBy.OneParameter, "Одного параметра"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.ColorDefinedBy.FewConditions, "Нескольких условий")
        };

        /// <summary>
        /// Операторы для условий окрашивания.
        /// </summary>
        public AGInterfaces.LookUpEditItem[] operatorLookUpEditItems =
        {
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.Equal, "Равно"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.NotEqual, "Не равно"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.More, "Больше"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.MoreOrEqual, "Больше или равно"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.Less, "Меньше"),
            new AGInterfaces.LookUpEditItem(AGInterfaces.Operator.LessOrEqual, "Меньше или равно")
        };

        /// <summary>
        /// Цвета и условия окрашивания, созданные пользователем в качестве настроек.
        /// </summary>
        private readonly List<AGInterfaces.ColorConditionProps> colorConditionPropsList = new List<AGInterfaces.ColorConditionProps>();

        /// <summary>
        /// Цвета и значения, созданные пользователем в качестве настроек.
        /// </summary>
        private readonly List<AGInterfaces.ColorProps> colorPropsList = new List<AGInterfaces.ColorProps>();

        /// <summary>
        /// Имена числовых параметров модуля.
        /// </summary>
        private readonly SortedSet<string> numericParameterNames = new SortedSet<string>();

        /// <summary>
        /// Имена параметров модуля, имеющих статусы.
        /// </summary>
        private readonly SortedSet<string> statusParameterNames = new SortedSet<string>();
        #endregion

        #region Construction and destruction

        /// <summary>
        /// Конструктор.
        /// </summary>
        public DeviceDataHandlerGrpIndOptMainTrackSheet()
        {
            // InitializeComponent creates the controls and wires the handlers, but data sources
            // stay unset until Load runs.
            InitializeComponent();
        }
        #endregion

        #region Events handling and overriding

        /// <summary>
        /// Задаёт источники данных контролов.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceDataHandlerGrpIndOptMainTrackSheet_Load(object sender, EventArgs e)
        {
            // Setting DropDownRows to the array length opens each lookup without a scrollbar: 3
            // rows for the color modes and 6 for the operators.
            definedByLookUpEdit.Properties.DataSource = colorDefinedByComboBoxItems;
            definedByLookUpEdit.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;
            conditionOperatorLookUpEdit.DataSource = operatorLookUpEditItems;
            conditionOperatorLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;
            // The binding sources wrap the same list instances that GetControlSettings fills and
            // SetControlSettings reads, so grid edits land directly in these fields.
            conditionsBindingSource.DataSource = colorConditionPropsList;
            valueColorsBindingSource.DataSource = colorPropsList;
            drawSample();
        }

        /// <summary>
        /// Заполняет переданный объект настройками с элемента управления.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceDataHandlerGrpIndOptMainTrackSheet_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            // If the settings object is not a TrackColoringSettings, nothing is written.
            if (!(e.SettingsObject is TrackColoringSettings settings))
            {
                return;
            }
            var mainTrackColoring = settings.mainTrackColoring;
            // The unboxing cast requires definedByLookUpEdit to hold a ColorDefinedBy value; a
            // null EditValue makes it throw.
            mainTrackColoring.definedBy = (AGInterfaces.ColorDefinedBy)definedByLookUpEdit.EditValue;
            mainTrackColoring.parameter = (string)parameterComboBoxEdit.EditValue;
            // The designer sets StoreColorAsInteger on defaultColorEdit, so a picked color is held
            // as an Int32; the cast depends on that.
            mainTrackColoring.defaultColor = (Int32)defaultColorEdit.EditValue;
            // An empty condition list is stored as null rather than an empty array, and
            // GetControlSettings treats both alike when reading back.
            mainTrackColoring.fewColors = colorConditionPropsList.Count > 0 ? colorConditionPropsList.ToArray() : null;
            // The value colors go through getUniqueColorProps before storing, the same-named
            // helper the sample drawing applies to this list.
            mainTrackColoring.oneColors = ImageExtenders.getUniqueColorProps(colorPropsList);
        }

        /// <summary>
        /// Отображает настройки элемента управления.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceDataHandlerGrpIndOptMainTrackSheet_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            // When no sample bitmap exists yet, the size-changed handler is called directly to
            // create one, so later drawSample calls have a bitmap to paint into. This happens
            // before the settings type check, so it runs even when the settings object is
            // rejected.
            Image previousImage = samplePictureBox.Image;
            if (previousImage == null)
            {
                samplePictureBox_SizeChanged(samplePictureBox, EventArgs.Empty);
            }
            if (!(e.SettingsObject is TrackColoringSettings settings))
            {
                return;
            }
            // Takes the first settings object from the main device data handler settings,
            // inherited from the plugin, and keeps only parameters listed as numbers whose return
            // type code is 0 to 4, 6 to 8, 12, or equal to Optional. For example, a parameter with
            // code 7 passes the filter, while one with code 5 passes only if Optional has that
            // value.
            var parameters = ((CalcPrmsSettings)e.ShellProvider.GetMySettings(
                AGInterfaces.SettingsType.DeviceDataHandler,
                AGInterfaces.ElementType.DevDataHandlerMain,
                e.Guid, AGInterfaces.InheritType.FromPlugin
            )[0]).parameters.OfType<DeviceParameter>().Where(p => p.list == AGInterfaces.DevPrmsType.InNumbers && ((int)p.returnType >= 0 && (int)p.returnType <= 4 || (int)p.returnType >= 6 && (int)p.returnType <= 8 || p.returnType == AGInterfaces.ReturnType.Optional || (int)p.returnType == 12));
            // Optional parameters never enter the numeric set; they are added only to the status
            // set, and only when they have statuses. A non-Optional parameter with statuses goes
            // into both sets. The sorted sets merge duplicate names and keep them in alphabetical
            // order.
            foreach (var parameter in parameters)
            {
                if (parameter.returnType != AGInterfaces.ReturnType.Optional)
                {
                    numericParameterNames.Add(parameter.name);
                }
                if (parameter.hasStatuses)
                {
                    statusParameterNames.Add(parameter.name);
                }
            }
            // The condition grid's parameter column offers numeric names only. Items are appended
            // here, not replaced.
            conditionParameterComboBox.Items.AddRange(numericParameterNames);
            var colorList = settings.mainTrackColoring;
            definedByLookUpEdit.EditValue = colorList.definedBy;
            parameterComboBoxEdit.EditValue = colorList.parameter;
            // The handler is detached while the stored color is assigned, so loading the value
            // does not redraw the sample; it is reattached right after.
            defaultColorEdit.EditValueChanged -= defaultColorEdit_EditValueChanged;
            defaultColorEdit.EditValue = colorList.defaultColor;
            defaultColorEdit.EditValueChanged += defaultColorEdit_EditValueChanged;
            // Stored arrays are appended to the bound lists; a null or empty array leaves the list
            // unchanged.
            if (colorList.fewColors != null && colorList.fewColors.Length > 0)
            {
                colorConditionPropsList.AddRange(colorList.fewColors);
            }
            if (colorList.oneColors != null && colorList.oneColors.Length > 0)
            {
                colorPropsList.AddRange(colorList.oneColors);
            }
        }

        /// <summary>
        /// Обрабатывает события нажатия клавиш для удобного редактирования с клавиатуры.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conditionsGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Here sender is the conditions grid view; if its control is not bound through a
            // BindingSource, the key is ignored.
            GridView gridView = (GridView)sender;
            if (!(gridView.GridControl.DataSource is BindingSource bindingSource))
            {
                return;
            }
            // The list cast with "as" yields null if the binding source holds another type. No
            // callback is passed because condition rows do not affect the sample.
            gridView.DeleteSelectedRowsOnKey(bindingSource.DataSource as List<AGInterfaces.ColorConditionProps>, e, null);
        }

        /// <summary>
        /// Обрабатывает события нажатия клавиш для удобного редактирования с клавиатуры.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueColorsGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Same pattern as the conditions grid, but for the value-color list.
            GridView gridView = (GridView)sender;
            if (!(gridView.GridControl.DataSource is BindingSource bindingSource))
            {
                return;
            }
            // The callback redraws the sample after rows are deleted, since this list feeds the
            // gradient.
            gridView.DeleteSelectedRowsOnKey(bindingSource.DataSource as List<AGInterfaces.ColorProps>, e, valueColorsGridView_KeyDownCallback);
        }

        /// <summary>
        /// Создает шаблон для новой строки таблицы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void conditionsGridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((AGInterfaces.ColorConditionProps)((GridView)sender).GetRow(e.RowHandle)).color = AGInterfaces.ColorProps.getUniqueColor(colorConditionPropsList, AGInterfaces.ColorProps.normalClorArray);
        }

        /// <summary>
        /// Создает шаблон для новой строки таблицы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueColorsGridView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ((AGInterfaces.ColorProps)((GridView)sender).GetRow(e.RowHandle)).color = AGInterfaces.ColorProps.getUniqueColor(colorPropsList, AGInterfaces.ColorProps.normalClorArray);
        }

        /// <summary>
        /// Обрабатывает нажатие кнопки удаления в редакторе цвета.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void colorEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Both repository color editors share this handler. The in-place editor's Parent is
            // the hosting GridControl, and its focused view tells which grid the button belongs
            // to.
            var gridControl = (GridControl)((ButtonEdit)sender).Parent;
            var gridView = (GridView)gridControl.FocusedView;
            // The resulting action redraws the sample only for the value-color grid, because the
            // condition grid plays no part in the picture.
            gridView.processDeleteButton(e.Button.Kind, view =>
            {
                if (view == valueColorsGridView)
                {
                    drawSample();
                }
            });
        }

        /// <summary>
        /// Изменяет видимость элементов в соответствии с выбранным способом определения цвета.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void definedByLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Each of the three modes sets the visibility of the parameter combo, the conditions
            // grid and the value-colors panel as written below. Any other value leaves the current
            // visibility unchanged.
            switch ((AGInterfaces.ColorDefinedBy)definedByLookUpEdit.EditValue)
            {
                case AGInterfaces.ColorDefinedBy.PureColor:
                    parameterComboBoxEdit.Visible = false;
                    conditionsGrid.Visible = true;
                    valueColorsPanel.Visible = false;
                    return;
                case AGInterfaces.ColorDefinedBy.OneParameter:
                    parameterComboBoxEdit.Visible = true;
                    conditionsGrid.Visible = false;
                    valueColorsPanel.Visible = false;
                    return;
                case AGInterfaces.ColorDefinedBy.FewConditions:
                    parameterComboBoxEdit.Visible = true;
                    valueColorsPanel.Visible = true;
                    conditionsGrid.Visible = false;
                    return;
            }
        }

        /// <summary>
        /// Перерисовывает контрол с примером.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void samplePictureBox_SizeChanged(object sender, EventArgs e)
        {
            // A fresh bitmap matches the picture box's current size, so the gradient spans its
            // full width after a resize. The designer gives it a height of 12.
            Bitmap bitmap = new Bitmap(samplePictureBox.Width, samplePictureBox.Height);
            bitmap.drawGradientPicture(
                defaultColorEdit.EditValue,
                (valueColorsBindingSource.DataSource as List<AGInterfaces.ColorProps>).getUniqueColorProps()
            );
            // The new bitmap replaces the image that drawSample later paints into.
            samplePictureBox.Image = bitmap;
        }

        /// <summary>
        /// Перерисовывает контрол с примером.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void defaultColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Changing the default color alters the gradient, so the sample is redrawn.
            drawSample();
        }

        /// <summary>
        /// Перерисовывает контрол с примером.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void valueColorsGridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Any edit to a value-color cell, whether color or value, can change the gradient.
            drawSample();
        }

        /// <summary>
        /// Очищает список для заполнения доступными параметрами для окрашивания и отображает его только с теми из них, которые соответствуют установленной цветовой схеме.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void parameterComboBoxEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The list is cleared on each popup so it reflects the current mode. OneParameter
            // offers status parameters, FewConditions offers numeric parameters, and any other
            // mode shows an empty list.
            parameterComboBoxEdit.Properties.Items.Clear();
            switch ((AGInterfaces.ColorDefinedBy)definedByLookUpEdit.EditValue)
            {
                case AGInterfaces.ColorDefinedBy.OneParameter:
                    parameterComboBoxEdit.Properties.Items.AddRange(statusParameterNames);
                    return;
                case AGInterfaces.ColorDefinedBy.FewConditions:
                    parameterComboBoxEdit.Properties.Items.AddRange(numericParameterNames);
                    return;
            }
        }
        #endregion

        #region Other methods and functions

        /// <summary>
        /// Перерисовывает пример после удаления строк таблицы.
        /// </summary>
        /// <param name="e">Грид, в котором были удалены строки.</param>
        private void valueColorsGridView_KeyDownCallback(GridView e)
        {
            // The grid argument is ignored; only the redraw matters here.
            drawSample();
        }

        /// <summary>
        /// Перерисовывает картинку примера.
        /// </summary>
        private void drawSample()
        {
            (samplePictureBox.Image as Bitmap).drawGradientPicture(defaultColorEdit.EditValue, (valueColorsBindingSource.DataSource as List<AGInterfaces.ColorProps>).getUniqueColorProps());
            // The bitmap was changed in place, which the PictureBox does not detect on its own, so
            // Invalidate forces a repaint.
            samplePictureBox.Invalidate();
        }
        #endregion
    }
}
