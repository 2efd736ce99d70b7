/*
 * Lets the user set the main track's width and how the track is colored, as a ModuleControl
 * settings page. The shell raises GetControlSettings to fill the editors from a
 * TrackColoringSettings object. That handler also collects device parameter names from the
 * inherited calc settings into two sorted sets. SetControlSettings copies the editor values back
 * into that object's mainTrackColoring. The coloring-mode lookup decides which of the condition
 * grid, the parameter combo and the color-list panel is visible. Two lists back two grids through
 * binding sources, and a bitmap strip under the color list is redrawn in place when the default
 * color or those rows change, so that bitmap must exist before any redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

// ReSharper disable SuggestVarOrType_Elsewhere

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Контрол для настройки заливки трека
    /// </summary>
    public class DeviceDataHandlerGrpIndOptMainTrackSheet : ModuleControl, IWebLookups
    {
        #region Controls

        /// <summary>
        /// Owns the binding sources created with it in initializeComponent, so Dispose releases
        /// them together with this container.
        /// </summary>
        private IContainer components;
        private LabelControl defaultColorLabelControl;
        /// <summary>
        /// Despite its name this is a grid, not a group box; it shows the condition rows held in
        /// fewColorsCollection through fewColorsBindingSource and is visible only in the
        /// AccurateValues mode.
        /// </summary>
        private GridControl coloringByParamConditionGroupControl;
        private GridView fewColorsColorConditions;
        private GridColumn conditionColorGridColumn;
        private GridColumn conditionParameterGridColumn;
        /// <summary>
        /// Wraps fewColorsCollection once OnLoad assigns it, so rows added to or removed from that
        /// list appear in the condition grid.
        /// </summary>
        private BindingSource fewColorsBindingSource;
        private ColorEdit defaultColorColorPickEdit;
        private RepositoryItemColorEdit conditionColorRepositoryItemColorEdit;
        private RepositoryItemComboBox parameterRepositoryItemComboBox;
        private GridColumn operatorGridColumn;
        private RepositoryItemLookUpEdit operatorRepositoryItemLookUpEdit;
        private GridColumn conditionValueGridColumn;
        private RepositoryItemSpinEdit conditionValueRepositoryItemSpinEdit;
        /// <summary>
        /// Panel that stacks the single-color grid above the gradient preview strip; it is shown
        /// only in the Statuses mode.
        /// </summary>
        private PanelControl colorCollorsGroupControl;
        private LabelControl goToElementLabelControl;
        /// <summary>
        /// Selects the coloring mode; its EditValue is cast to ColorDefinedBy when switching
        /// panels, filling the parameter combo and saving.
        /// </summary>
        private LookUpEdit goToElementeLookUpEdit;
        /// <summary>
        /// Chooses the device parameter the track is colored by; its items are rebuilt each time
        /// its drop-down opens.
        /// </summary>
        private ComboBoxEdit colorByDeviceParamCmbBx;
        private GridControl oneColorsGridControl;
        private GridView oneColorsColorGridView;
        private GridColumn oneColorGridColumn;
        private RepositoryItemColorEdit oneColorRepositoryItemColorEdit;
        private GridColumn oneColorValueGridColumn;
        private RepositoryItemSpinEdit oneColorValueRepositoryItemSpinEdit;
        /// <summary>
        /// Preview strip whose bitmap is created on resize and then redrawn in place from the
        /// default color and the single-color rows.
        /// </summary>
        private PictureBox colorGradientPicture;
        private BindingSource oneColorsBindingSource;
        private TableLayoutPanel trackWidthTableLayoutPanel;
        private LabelControl trackWidthLabelControl;
        private SpinEdit trackWidthSpinEdit;
        private GroupControl trackColoringGroupControl;
        private PanelControl coloringTypePanelControl;

        #endregion

        #region Inner properties

        /// <summary>
        /// Each display text is a resource key built with nameof, so the first item's key is
        /// "AutoGRAPHShell.accurateValues"; the same pattern builds the keys of the operator items
        /// below.
        /// </summary>
        [TranslatableAttribute]
        /// <summary>
        /// Коллекция для комбобокса типа окрашивания
        /// </summary>
        public LookUpEditItem[] colorDefinedByComboBoxItems = new[]
        {
            new LookUpEditItem(ColorDefinedBy.AccurateValues, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.accurateValues)),
            new LookUpEditItem(ColorDefinedBy.UnicParamValues, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.uniqueOptionValues)),
            new LookUpEditItem(ColorDefinedBy.Statuses, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.statuses))
        };

        /// <summary>
        /// Массив для комбобоксов вводов операторов
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new[]
        {
            new LookUpEditItem(Operator.Equal, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.equal)),
            new LookUpEditItem(Operator.Greater, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.greater)),
            new LookUpEditItem(Operator.GreaterOrEqual, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.greaterOrEqual)),
            new LookUpEditItem(Operator.Less, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.less)),
            new LookUpEditItem(Operator.LessOrEqual, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.lessOrEqual)),
            new LookUpEditItem(Operator.NotEqual, nameof(AutoGRAPHShell) + "." + nameof(Properties.Resources.notEqual))
        };

        /// <summary>
        /// Коллекция условного цветового окрашивания
        /// </summary>
        private readonly List<ColorConditionProps> fewColorsCollection = new List<ColorConditionProps>();

        /// <summary>
        /// Коллекция единичного цветового окрашивания
        /// </summary>
        private readonly List<ColorProps> oneColorsCollection = new List<ColorProps>();

        /// <summary>
        /// коллекция параметров прибора с определённым типом возвращаемого значения
        /// </summary>
        private readonly SortedSet<string> typedParamsCollection = new SortedSet<string>();

        /// <summary>
        /// коллекция параметров прибора, имеющих статусы
        /// </summary>
        private readonly SortedSet<string> paramsWithStatusesCollection = new SortedSet<string>();
        
        #endregion

        #region Event handlers

        /// <inheritdoc />
        /// <summary>
        /// В конструкторе заполняются контролы для окрашивания
        /// </summary>
        public DeviceDataHandlerGrpIndOptMainTrackSheet() => initializeComponent();

        /// <summary>
        /// обработчик загрузки контрола
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoad(object sender, EventArgs e)
        {
            // DropDownRows equals the item count, so the mode list opens with all 3 entries
            // visible and the operator list with all 6.
            goToElementeLookUpEdit.Properties.DataSource = colorDefinedByComboBoxItems;
            goToElementeLookUpEdit.Properties.DropDownRows = colorDefinedByComboBoxItems.Length;
            operatorRepositoryItemLookUpEdit.DataSource = operatorLookUpEditItems;
            operatorRepositoryItemLookUpEdit.DropDownRows = operatorLookUpEditItems.Length;
            // The binding sources wrap the same list instances that OnGetControlSettings fills and
            // OnSetControlSettings reads, so the grids always edit the data that gets saved.
            fewColorsBindingSource.DataSource = fewColorsCollection;
            oneColorsBindingSource.DataSource = oneColorsCollection;
            // Draws into the existing preview bitmap, so it relies on
            // OnColorGradientPictureSizeChanged having already created that image.
            UpdateColorGradientPicture();
        }

        /// <summary>
        /// Сохранение настроек из контрола
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any settings object other than TrackColoringSettings is ignored and nothing is
            // written.
            if (!(e.SettingsObject is TrackColoringSettings ces)) return;
            var settings = ces.mainTrackColoring;
            // The unboxing cast needs a mode to be selected in the lookup, because a null
            // EditValue cannot be cast to the enum.
            settings.definedBy = (ColorDefinedBy) goToElementeLookUpEdit.EditValue;
            settings.parameter = (string) colorByDeviceParamCmbBx.EditValue;
            // The cast to int works because the color editor has StoreColorAsInteger set, so its
            // EditValue holds an int rather than a Color.
            settings.defaultColor = (int) defaultColorColorPickEdit.EditValue;
            // An empty condition list is saved as null rather than as an empty array, matching the
            // null-or-empty check used when loading.
            settings.fewColors = fewColorsCollection.Count > 0 ? fewColorsCollection.ToArray() : null;
            // The single-color rows go through getUniqueColorProps, the same call that feeds the
            // gradient preview, so saved and previewed rows come from the same step.
            settings.oneColors = oneColorsCollection.getUniqueColorProps();
        }

        /// <summary>
        /// Заполнение контрола 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Creates the preview bitmap by calling the resize handler directly if it has not
            // fired yet, so later calls to UpdateColorGradientPicture have an image to draw into.
            if (colorGradientPicture.Image == null)
            {
                OnColorGradientPictureSizeChanged(colorGradientPicture, EventArgs.Empty);
            }
            
            // The preview bitmap is prepared before this type check, so it exists even when the
            // settings object is of another type.
            if (!(e.SettingsObject is TrackColoringSettings ces)) return;
            
            // Takes the first entry of the inherited Calc settings for the chart element with this
            // Guid and keeps device parameters from the DParam list whose return type is Boolean,
            // an integer type or Undefined. For example, an Int32 parameter with statuses lands in
            // both sets, an Undefined one with statuses only in paramsWithStatusesCollection, and
            // a parameter of any other return type in neither.
            foreach (var p in ((CalcPrmsSettings)((IAutoGRAPHShell)e.ShellProvider).GetMySettings(SettingsType.Calc, ElementType.Chart, e.Guid, InheritType.Inherited)[0]).parameters.OfType<DeviceParameter>()
                         .Where(m => m.list == DevPrmsType.DParam
                                     && (m.returnType == ReturnType.Boolean
                                         || m.returnType == ReturnType.Byte
                                         || m.returnType == ReturnType.SByte
                                         || m.returnType == ReturnType.Int16
                                         || m.returnType == ReturnType.UInt16
                                         || m.returnType == ReturnType.Int32
                                         || m.returnType == ReturnType.UInt32
                                         || m.returnType == ReturnType.Int64
                                         || m.returnType == ReturnType.Undefined
                                         || m.returnType == ReturnType.UInt64)))
            {
                // Undefined return types are excluded here, so typedParamsCollection holds only
                // parameters with a known Boolean or integer type; being a SortedSet, it drops
                // repeated names and keeps them alphabetical.
                if (p.returnType != ReturnType.Undefined) typedParamsCollection.Add(((DeviceParametersGroup)p).name);
                if (p.hasStatuses) paramsWithStatusesCollection.Add(((DeviceParametersGroup)p).name);
            }
            // The parameter column of the condition grid offers only the typed parameter names.
            parameterRepositoryItemComboBox.Items.AddRange(typedParamsCollection);

            // Setting the mode raises the lookup's EditValueChanged handler, which shows or hides
            // the panels to match the loaded mode.
            goToElementeLookUpEdit.EditValue = ces.mainTrackColoring.definedBy;
            colorByDeviceParamCmbBx.EditValue = ces.mainTrackColoring.parameter;
            // The redraw handler is detached while the stored default color is assigned and then
            // reattached, so loading the value does not trigger a preview redraw.
            defaultColorColorPickEdit.EditValueChanged -= OnDefaultColorColorPickEditEditValueChanged;
            defaultColorColorPickEdit.EditValue = ces.mainTrackColoring.defaultColor;
            defaultColorColorPickEdit.EditValueChanged += OnDefaultColorColorPickEditEditValueChanged;

            // Null or empty stored arrays are skipped; otherwise the stored rows are appended to
            // the bound lists the grids display.
            if (ces.mainTrackColoring.fewColors != null && ces.mainTrackColoring.fewColors.Length > 0)
                fewColorsCollection.AddRange(ces.mainTrackColoring.fewColors);
            if (ces.mainTrackColoring.oneColors != null && ces.mainTrackColoring.oneColors.Length > 0)
                oneColorsCollection.AddRange(ces.mainTrackColoring.oneColors);
        }

        /// <summary>
        /// обработка нажания клавиш в гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConditionColorGridViewKeyDown(object sender, KeyEventArgs e)
        {
            // The list comes from the grid's BindingSource; if the grid is bound any other way the
            // key is not handled.
            var gv = (GridView) sender;
            if (!(gv.GridControl.DataSource is BindingSource bind)) return;
            // No callback is passed because condition rows play no part in the gradient preview.
            GridViewExtenders.HandleDeleteKey(gv, bind.DataSource as List<ColorConditionProps>, e, null);
        }

        /// <summary>
        /// обработка нажания клавиш в гриде
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNormalColorGridViewKeyDown(object sender, KeyEventArgs e)
        {
            var gv = (GridView) sender;
            if (!(gv.GridControl.DataSource is BindingSource bind)) return;
            // OnOneColorsRowsDeleted is passed as the callback so deleting single-color rows with
            // the keyboard also redraws the preview.
            GridViewExtenders.HandleDeleteKey(gv, bind.DataSource as List<ColorProps>, e, OnOneColorsRowsDeleted);
        }

        /// <summary>
        /// обработка добавления новой строки в грид
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnConditionColorGridViewInitNewRow(object sender, InitNewRowEventArgs e)
        {

            ((ColorConditionProps)((GridView)sender).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(fewColorsCollection, ColorProps.normalClorArray);

        }

        /// <summary>
        /// обработка добавления новой строки в грид
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNormalColorGridViewInitNewRow(object sender, InitNewRowEventArgs e)
        {

            ((ColorProps)((GridView)sender).GetRow(e.RowHandle)).color = ColorProps.getUniqueColor(oneColorsCollection, ColorProps.normalClorArray);

        }

        /// <summary>
        /// Удаление строчек в гриде по кнопке
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // The in-place color editor is hosted inside the GridControl, so its Parent gives the
            // grid and FocusedView gives the view whose row is being edited.
            GridControl ctrl = (GridControl) ((ButtonEdit) sender).Parent;
            var gridView = (GridView) ctrl.FocusedView;
            // Both color repository items have a Close button; processDeleteButton receives the
            // pressed button's kind, and the callback redraws the preview only when the view is
            // the single-color grid.
            GridViewExtenders.processDeleteButton(gridView, e.Button.Kind, view =>
            {
                // Compares against the captured gridView rather than the callback's view argument;
                // both refer to the focused view here.
                if (gridView == oneColorsColorGridView) UpdateColorGradientPicture();
            });
        }


        /// <summary>
        /// Обработка из комбобокса выбора окрашивания трека
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGoToElementLookUpEditEditValueChanged(object sender, EventArgs e)
        {
            // Switches which editors are visible for the selected mode; a value with no matching
            // case leaves visibility unchanged.
            var cdb = (ColorDefinedBy) goToElementeLookUpEdit.EditValue;
            switch (cdb)
            {
                // AccurateValues shows the condition grid and hides both the parameter combo and
                // the color-list panel.
                case ColorDefinedBy.AccurateValues:
                    colorByDeviceParamCmbBx.Visible = false;
                    coloringByParamConditionGroupControl.Visible = true;
                    colorCollorsGroupControl.Visible = false;
                    break;
                // UnicParamValues shows only the parameter combo, with neither grid visible.
                case ColorDefinedBy.UnicParamValues:
                    colorByDeviceParamCmbBx.Visible = true;
                    coloringByParamConditionGroupControl.Visible = false;
                    colorCollorsGroupControl.Visible = false;
                    break;
                // Statuses shows the parameter combo together with the color-list panel and its
                // preview strip.
                case ColorDefinedBy.Statuses:
                    colorByDeviceParamCmbBx.Visible = true;
                    coloringByParamConditionGroupControl.Visible = false;
                    colorCollorsGroupControl.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// Обрабочик эвента о изменении размера панели подсвечивания
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorGradientPictureSizeChanged(object sender, EventArgs e)
        {
            // A new bitmap sized to the picture box replaces the old one on every resize, so the
            // in-place redraws always work on an image of the current size.
            var bm = new Bitmap(colorGradientPicture.Width, colorGradientPicture.Height);
            // The preview combines the default color editor's value with the single-color rows
            // after getUniqueColorProps, the same inputs UpdateColorGradientPicture uses.
            bm.drawGradientPicture(defaultColorColorPickEdit.EditValue, (oneColorsBindingSource.DataSource as List<ColorProps>).getUniqueColorProps());

            // Assigning the new Image makes the picture box repaint, so no Invalidate call is
            // needed here.
            colorGradientPicture.Image = bm;
        }

        /// <summary>
        /// Обрабочик эвента о изменении цвета подсвечиваемой панели окрашивания трека для варианта одного косного
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDefaultColorColorPickEditEditValueChanged(object sender, EventArgs e)
        {
            // A default color change repaints the preview because the default color is one of its
            // inputs.
            UpdateColorGradientPicture();
        }

        /// <summary>
        /// Обработчик изменения или заполнения таблицы окрашивания трека
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorConditionGridViewCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Wired only to the single-color grid, since only those rows feed the preview.
            UpdateColorGradientPicture();
        }

        /// <summary>
        /// Перерисовка панели подсвечивания окрашивания трека
        /// </summary>
        private void UpdateColorGradientPicture()
        {
            (colorGradientPicture.Image as Bitmap).drawGradientPicture(defaultColorColorPickEdit.EditValue, (oneColorsBindingSource.DataSource as List<ColorProps>).getUniqueColorProps());
            // The bitmap is changed in place, which the picture box does not notice, so Invalidate
            // forces it to repaint with the new content.
            colorGradientPicture.Invalidate();
        }

        /// <summary>
        /// Обработчик удаления строк из таблицы цветов
        /// </summary>
        /// <param name="gridView"></param>
        private void OnOneColorsRowsDeleted(GridView gridView)
        {
            // Runs after rows are removed through the Delete key in the single-color grid, keeping
            // the preview in step with the list.
            UpdateColorGradientPicture();
        }

        /// <summary>
        /// Обработчик заполнения комбобокса для выбора параметра окрашивания трека
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnColorByDeviceParamCmbBxQueryPopUp(object sender, CancelEventArgs e)
        {
            // The list is cleared and refilled on every popup, so it always matches the mode
            // selected at that moment; in AccurateValues mode no case matches and the drop-down
            // opens empty.
            colorByDeviceParamCmbBx.Properties.Items.Clear();
            switch ((ColorDefinedBy)goToElementeLookUpEdit.EditValue)
            {
                case ColorDefinedBy.UnicParamValues:
                    colorByDeviceParamCmbBx.Properties.Items.AddRange(paramsWithStatusesCollection);
                    break;
                case ColorDefinedBy.Statuses:
                    colorByDeviceParamCmbBx.Properties.Items.AddRange(typedParamsCollection);
                    break;
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only an explicit dispose releases the components container; on the finalizer path
            // managed objects are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void initializeComponent()
        {
            // The container must exist before the binding sources, which are registered with it as
            // they are created.
            components = new Container();
            defaultColorColorPickEdit = new ColorEdit();
            defaultColorLabelControl = new LabelControl();
            colorByDeviceParamCmbBx = new ComboBoxEdit();
            goToElementeLookUpEdit = new LookUpEdit();
            goToElementLabelControl = new LabelControl();
            coloringByParamConditionGroupControl = new GridControl();
            fewColorsBindingSource = new BindingSource(components);
            fewColorsColorConditions = new GridView();
            conditionColorGridColumn = new GridColumn();
            conditionColorRepositoryItemColorEdit = new RepositoryItemColorEdit();
            conditionParameterGridColumn = new GridColumn();
            parameterRepositoryItemComboBox = new RepositoryItemComboBox();
            operatorGridColumn = new GridColumn();
            operatorRepositoryItemLookUpEdit = new RepositoryItemLookUpEdit();
            conditionValueGridColumn = new GridColumn();
            conditionValueRepositoryItemSpinEdit = new RepositoryItemSpinEdit();
            colorCollorsGroupControl = new PanelControl();
            oneColorsGridControl = new GridControl();
            oneColorsBindingSource = new BindingSource(components);
            oneColorsColorGridView = new GridView();
            oneColorGridColumn = new GridColumn();
            oneColorRepositoryItemColorEdit = new RepositoryItemColorEdit();
            oneColorValueGridColumn = new GridColumn();
            oneColorValueRepositoryItemSpinEdit = new RepositoryItemSpinEdit();
            colorGradientPicture = new PictureBox();
            trackWidthTableLayoutPanel = new TableLayoutPanel();
            trackWidthSpinEdit = new SpinEdit();
            trackWidthLabelControl = new LabelControl();
            trackColoringGroupControl = new GroupControl();
            coloringTypePanelControl = new PanelControl();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)defaultColorColorPickEdit.Properties).BeginInit();
            ((ISupportInitialize)colorByDeviceParamCmbBx.Properties).BeginInit();
            ((ISupportInitialize)goToElementeLookUpEdit.Properties).BeginInit();
            ((ISupportInitialize)coloringByParamConditionGroupControl).BeginInit();
            ((ISupportInitialize)fewColorsBindingSource).BeginInit();
            ((ISupportInitialize)fewColorsColorConditions).BeginInit();
            ((ISupportInitialize)conditionColorRepositoryItemColorEdit).BeginInit();
            ((ISupportInitialize)parameterRepositoryItemComboBox).BeginInit();
            ((ISupportInitialize)operatorRepositoryItemLookUpEdit).BeginInit();
            ((ISupportInitialize)conditionValueRepositoryItemSpinEdit).BeginInit();
            ((ISupportInitialize)colorCollorsGroupControl).BeginInit();
            colorCollorsGroupControl.SuspendLayout();
            ((ISupportInitialize)oneColorsGridControl).BeginInit();
            ((ISupportInitialize)oneColorsBindingSource).BeginInit();
            ((ISupportInitialize)oneColorsColorGridView).BeginInit();
            ((ISupportInitialize)oneColorRepositoryItemColorEdit).BeginInit();
            ((ISupportInitialize)oneColorValueRepositoryItemSpinEdit).BeginInit();
            ((ISupportInitialize)colorGradientPicture).BeginInit();
            trackWidthTableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)trackWidthSpinEdit.Properties).BeginInit();
            ((ISupportInitialize)trackColoringGroupControl).BeginInit();
            trackColoringGroupControl.SuspendLayout();
            ((ISupportInitialize)coloringTypePanelControl).BeginInit();
            coloringTypePanelControl.SuspendLayout();
            SuspendLayout();
            // 
            // defaultColorColorPickEdit
            // 
            defaultColorColorPickEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The editor starts with an empty color; OnGetControlSettings then assigns the stored
            // default color as an int.
            defaultColorColorPickEdit.EditValue = Color.Empty;
            defaultColorColorPickEdit.Location = new Point(96, 24);
            defaultColorColorPickEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            defaultColorColorPickEdit.Name = StringDecoder.DecodeString("", 62439);
            defaultColorColorPickEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            // Storing colors as integers lets OnSetControlSettings cast EditValue straight to int.
            defaultColorColorPickEdit.Properties.StoreColorAsInteger = true;
            defaultColorColorPickEdit.Size = new Size(140, 20);
            defaultColorColorPickEdit.TabIndex = 4;
            // Wired here, so any later assignment of EditValue redraws the preview unless the
            // handler is detached first, as OnGetControlSettings does.
            defaultColorColorPickEdit.EditValueChanged += OnDefaultColorColorPickEditEditValueChanged;
            defaultColorColorPickEdit.Properties.ShowSystemColors = false;
            // 
            // defaultColorLabelControl
            // 
            defaultColorLabelControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            defaultColorLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            defaultColorLabelControl.Location = new Point(0, 24);
            defaultColorLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            defaultColorLabelControl.Name = StringDecoder.DecodeString("", 61171);
            defaultColorLabelControl.Size = new Size(96, 20);
            defaultColorLabelControl.TabIndex = 3;
            defaultColorLabelControl.Text = StringDecoder.DecodeString("", 59488);
            // 
            // colorByDeviceParamCmbBx
            // 
            colorByDeviceParamCmbBx.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            colorByDeviceParamCmbBx.Location = new Point(240, 0);
            colorByDeviceParamCmbBx.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            colorByDeviceParamCmbBx.Name = StringDecoder.DecodeString("", 63541);
            colorByDeviceParamCmbBx.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            // Up to 16 parameter names are shown before the drop-down list scrolls.
            colorByDeviceParamCmbBx.Properties.DropDownRows = 16;
            colorByDeviceParamCmbBx.Size = new Size(100, 20);
            colorByDeviceParamCmbBx.TabIndex = 2;
            // Fills the item list on demand as the drop-down opens, instead of once at load.
            colorByDeviceParamCmbBx.QueryPopUp += OnColorByDeviceParamCmbBxQueryPopUp;
            // 
            // goToElementeLookUpEdit
            // 
            goToElementeLookUpEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            goToElementeLookUpEdit.Location = new Point(96, 0);
            goToElementeLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            goToElementeLookUpEdit.Name = StringDecoder.DecodeString("", 58984);
            goToElementeLookUpEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            // A single display column with header and footer hidden makes the lookup behave like a
            // plain drop-down list; the value member must yield a ColorDefinedBy, since the
            // handlers cast EditValue to that enum.
            goToElementeLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 62588), StringDecoder.DecodeString("", 57810)) });
            goToElementeLookUpEdit.Properties.DisplayMember = StringDecoder.DecodeString("", 62588);
            goToElementeLookUpEdit.Properties.NullText = "";
            goToElementeLookUpEdit.Properties.PopupFormMinSize = new Size(20, 0);
            goToElementeLookUpEdit.Properties.ShowFooter = false;
            goToElementeLookUpEdit.Properties.ShowHeader = false;
            goToElementeLookUpEdit.Properties.ValueMember = StringDecoder.DecodeString("", 60194);
            goToElementeLookUpEdit.Size = new Size(140, 20);
            goToElementeLookUpEdit.TabIndex = 1;
            // Switching modes immediately changes which coloring editors are shown.
            goToElementeLookUpEdit.EditValueChanged += OnGoToElementLookUpEditEditValueChanged;
            // 
            // goToElementLabelControl
            // 
            goToElementLabelControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            goToElementLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            goToElementLabelControl.Location = new Point(0, 0);
            goToElementLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            goToElementLabelControl.Name = StringDecoder.DecodeString("", 60927);
            goToElementLabelControl.Size = new Size(96, 20);
            goToElementLabelControl.TabIndex = 0;
            goToElementLabelControl.Text = StringDecoder.DecodeString("", 62871);
            // 
            // coloringByParamConditionGroupControl
            // 
            coloringByParamConditionGroupControl.DataSource = fewColorsBindingSource;
            // Fills its parent just like colorCollorsGroupControl, so the two overlap and only the
            // visibility set per mode decides which one is seen.
            coloringByParamConditionGroupControl.Dock = DockStyle.Fill;
            coloringByParamConditionGroupControl.Location = new Point(10, 81);
            coloringByParamConditionGroupControl.MainView = fewColorsColorConditions;
            coloringByParamConditionGroupControl.Name = StringDecoder.DecodeString("", 61418);
            coloringByParamConditionGroupControl.RepositoryItems.AddRange(new RepositoryItem[]
            {
                conditionColorRepositoryItemColorEdit,
                parameterRepositoryItemComboBox,
                operatorRepositoryItemLookUpEdit,
                conditionValueRepositoryItemSpinEdit
            });
            coloringByParamConditionGroupControl.Size = new Size(340, 174);
            coloringByParamConditionGroupControl.TabIndex = 2;
            coloringByParamConditionGroupControl.ViewCollection.AddRange(new BaseView[] { fewColorsColorConditions });
            // 
            // fewColorsColorConditions
            // 
            fewColorsColorConditions.Columns.AddRange(new GridColumn[]
            {
                conditionColorGridColumn,
                conditionParameterGridColumn,
                operatorGridColumn,
                conditionValueGridColumn
            });
            fewColorsColorConditions.FocusRectStyle = DrawFocusRectStyle.None;
            fewColorsColorConditions.GridControl = coloringByParamConditionGroupControl;
            fewColorsColorConditions.Name = StringDecoder.DecodeString("", 60459);
            // Rows are added through the new-item row at the bottom and can be deleted; sorting,
            // grouping, filtering and column moving are disabled below, so the rows always appear
            // in list order.
            fewColorsColorConditions.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            fewColorsColorConditions.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            fewColorsColorConditions.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            fewColorsColorConditions.OptionsBehavior.FocusLeaveOnTab = true;
            fewColorsColorConditions.OptionsCustomization.AllowColumnMoving = false;
            fewColorsColorConditions.OptionsCustomization.AllowFilter = false;
            fewColorsColorConditions.OptionsCustomization.AllowGroup = false;
            fewColorsColorConditions.OptionsCustomization.AllowQuickHideColumns = false;
            fewColorsColorConditions.OptionsCustomization.AllowSort = false;
            fewColorsColorConditions.OptionsMenu.EnableColumnMenu = false;
            fewColorsColorConditions.OptionsMenu.EnableFooterMenu = false;
            fewColorsColorConditions.OptionsMenu.EnableGroupPanelMenu = false;
            fewColorsColorConditions.OptionsMenu.ShowAutoFilterRowItem = false;
            fewColorsColorConditions.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            fewColorsColorConditions.OptionsMenu.ShowGroupSortSummaryItems = false;
            // Tab leaves the grid instead of moving between cells, as set by FocusLeaveOnTab with
            // UseTabKey off.
            fewColorsColorConditions.OptionsNavigation.UseTabKey = false;
            fewColorsColorConditions.OptionsSelection.EnableAppearanceFocusedCell = false;
            // Several rows can be selected at once.
            fewColorsColorConditions.OptionsSelection.MultiSelect = true;
            fewColorsColorConditions.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            fewColorsColorConditions.OptionsView.ShowGroupPanel = false;
            fewColorsColorConditions.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            fewColorsColorConditions.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // New condition rows get a starting color before the user edits them.
            fewColorsColorConditions.InitNewRow += OnConditionColorGridViewInitNewRow;
            // Handles the Delete key for this grid's rows.
            fewColorsColorConditions.KeyDown += OnConditionColorGridViewKeyDown;
            // 
            // conditionColorGridColumn
            // 
            conditionColorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            conditionColorGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            conditionColorGridColumn.Caption = StringDecoder.DecodeString("", 63461);
            conditionColorGridColumn.ColumnEdit = conditionColorRepositoryItemColorEdit;
            conditionColorGridColumn.FieldName = StringDecoder.DecodeString("", 57660);
            conditionColorGridColumn.Name = StringDecoder.DecodeString("", 60480);
            // The color column keeps a fixed width of 120 so the swatch editor does not shrink.
            conditionColorGridColumn.OptionsColumn.AllowSize = false;
            conditionColorGridColumn.OptionsColumn.FixedWidth = true;
            // The color editor's buttons appear only on the focused row.
            conditionColorGridColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            conditionColorGridColumn.Visible = true;
            conditionColorGridColumn.VisibleIndex = 0;
            conditionColorGridColumn.Width = 120;
            // 
            // conditionColorRepositoryItemColorEdit
            // 
            conditionColorRepositoryItemColorEdit.AutoHeight = false;
            // Combo opens the color picker; Close is the button that OnButtonPressed passes to
            // processDeleteButton.
            conditionColorRepositoryItemColorEdit.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Close)
            });
            conditionColorRepositoryItemColorEdit.Name = StringDecoder.DecodeString("", 61875);
            // Colors are kept as integers in the row objects, as in the default color editor.
            conditionColorRepositoryItemColorEdit.StoreColorAsInteger = true;
            // The same handler serves both grids' color editors; it tells them apart through the
            // focused view.
            conditionColorRepositoryItemColorEdit.ButtonPressed += OnButtonPressed;
            conditionColorRepositoryItemColorEdit.ShowSystemColors = false;
            // 
            // conditionParameterGridColumn
            // 
            conditionParameterGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            conditionParameterGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            conditionParameterGridColumn.Caption = StringDecoder.DecodeString("", 60068);
            // The parameter column uses the combo filled with typed parameter names in
            // OnGetControlSettings.
            conditionParameterGridColumn.ColumnEdit = parameterRepositoryItemComboBox;
            conditionParameterGridColumn.FieldName = StringDecoder.DecodeString("", 61512);
            conditionParameterGridColumn.Name = StringDecoder.DecodeString("", 57586);
            conditionParameterGridColumn.Visible = true;
            conditionParameterGridColumn.VisibleIndex = 1;
            conditionParameterGridColumn.Width = 107;
            // 
            // parameterRepositoryItemComboBox
            // 
            parameterRepositoryItemComboBox.AutoHeight = false;
            parameterRepositoryItemComboBox.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            // Shows up to 16 parameter names before scrolling, as in the main parameter combo.
            parameterRepositoryItemComboBox.DropDownRows = 16;
            parameterRepositoryItemComboBox.Name = StringDecoder.DecodeString("", 59475);
            // 
            // operatorGridColumn
            // 
            operatorGridColumn.AppearanceCell.Options.UseTextOptions = true;
            operatorGridColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            operatorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            operatorGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            operatorGridColumn.Caption = StringDecoder.DecodeString("", 59602);
            // The operator column uses the lookup whose items are set in OnLoad.
            operatorGridColumn.ColumnEdit = operatorRepositoryItemLookUpEdit;
            operatorGridColumn.FieldName = StringDecoder.DecodeString("", 60461);
            operatorGridColumn.Name = StringDecoder.DecodeString("", 58977);
            operatorGridColumn.OptionsColumn.AllowSize = false;
            operatorGridColumn.OptionsColumn.FixedWidth = true;
            operatorGridColumn.ToolTip = StringDecoder.DecodeString("", 60173);
            operatorGridColumn.Visible = true;
            operatorGridColumn.VisibleIndex = 2;
            // A narrow fixed width of 44 suits the short operator entries.
            operatorGridColumn.Width = 44;
            // 
            // operatorRepositoryItemLookUpEdit
            // 
            operatorRepositoryItemLookUpEdit.AllowNullInput = DefaultBoolean.False;
            operatorRepositoryItemLookUpEdit.AutoHeight = false;
            operatorRepositoryItemLookUpEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            // The lookup column, display member and value member use the same decoded names as the
            // mode lookup, because both are fed LookUpEditItem arrays.
            operatorRepositoryItemLookUpEdit.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 62588), StringDecoder.DecodeString("", 60173)) });
            operatorRepositoryItemLookUpEdit.DisplayMember = StringDecoder.DecodeString("", 62588);
            operatorRepositoryItemLookUpEdit.Name = StringDecoder.DecodeString("", 61612);
            operatorRepositoryItemLookUpEdit.NullText = "";
            operatorRepositoryItemLookUpEdit.ValueMember = StringDecoder.DecodeString("", 60194);
            // 
            // conditionValueGridColumn
            // 
            conditionValueGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            conditionValueGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            conditionValueGridColumn.Caption = StringDecoder.DecodeString("", 60194);
            conditionValueGridColumn.ColumnEdit = conditionValueRepositoryItemSpinEdit;
            conditionValueGridColumn.FieldName = StringDecoder.DecodeString("", 62227);
            conditionValueGridColumn.Name = StringDecoder.DecodeString("", 63082);
            conditionValueGridColumn.OptionsColumn.AllowSize = false;
            conditionValueGridColumn.OptionsColumn.FixedWidth = true;
            conditionValueGridColumn.ToolTip = StringDecoder.DecodeString("", 63489);
            conditionValueGridColumn.Visible = true;
            conditionValueGridColumn.VisibleIndex = 3;
            // 
            // conditionValueRepositoryItemSpinEdit
            // 
            conditionValueRepositoryItemSpinEdit.AllowNullInput = DefaultBoolean.False;
            conditionValueRepositoryItemSpinEdit.AutoHeight = false;
            conditionValueRepositoryItemSpinEdit.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            // Values are displayed with the editor's mask format.
            conditionValueRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            conditionValueRepositoryItemSpinEdit.Name = StringDecoder.DecodeString("", 58030);
            // 
            // colorCollorsGroupControl
            // 
            colorCollorsGroupControl.BorderStyle = BorderStyles.NoBorder;
            // The grid fills the panel and the preview strip docks at the bottom. The strip was
            // added later, so it docks first and the grid takes the remaining 162 of the panel's
            // 174 pixels.
            colorCollorsGroupControl.Controls.Add(oneColorsGridControl);
            colorCollorsGroupControl.Controls.Add(colorGradientPicture);
            colorCollorsGroupControl.Dock = DockStyle.Fill;
            colorCollorsGroupControl.Location = new Point(10, 81);
            colorCollorsGroupControl.Name = StringDecoder.DecodeString("", 63678);
            colorCollorsGroupControl.Size = new Size(340, 174);
            colorCollorsGroupControl.TabIndex = 1;
            // 
            // oneColorsGridControl
            // 
            oneColorsGridControl.DataSource = oneColorsBindingSource;
            oneColorsGridControl.Dock = DockStyle.Fill;
            oneColorsGridControl.Location = new Point(0, 0);
            oneColorsGridControl.MainView = oneColorsColorGridView;
            oneColorsGridControl.Margin = new System.Windows.Forms.Padding(0);
            oneColorsGridControl.Name = StringDecoder.DecodeString("", 61272);
            oneColorsGridControl.RepositoryItems.AddRange(new RepositoryItem[]
            {
                oneColorRepositoryItemColorEdit,
                oneColorValueRepositoryItemSpinEdit
            });
            oneColorsGridControl.Size = new Size(340, 162);
            oneColorsGridControl.TabIndex = 0;
            oneColorsGridControl.ViewCollection.AddRange(new BaseView[] { oneColorsColorGridView });
            // 
            // oneColorsColorGridView
            // 
            oneColorsColorGridView.Columns.AddRange(new GridColumn[]
            {
                oneColorGridColumn,
                oneColorValueGridColumn
            });
            oneColorsColorGridView.FocusRectStyle = DrawFocusRectStyle.None;
            oneColorsColorGridView.GridControl = oneColorsGridControl;
            oneColorsColorGridView.Name = StringDecoder.DecodeString("", 58674);
            // The same row options as the condition grid: add at the bottom, delete, and no
            // sorting or grouping, so rows stay in list order.
            oneColorsColorGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            oneColorsColorGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            oneColorsColorGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            oneColorsColorGridView.OptionsBehavior.FocusLeaveOnTab = true;
            oneColorsColorGridView.OptionsCustomization.AllowColumnMoving = false;
            oneColorsColorGridView.OptionsCustomization.AllowFilter = false;
            oneColorsColorGridView.OptionsCustomization.AllowGroup = false;
            oneColorsColorGridView.OptionsCustomization.AllowQuickHideColumns = false;
            oneColorsColorGridView.OptionsCustomization.AllowSort = false;
            oneColorsColorGridView.OptionsMenu.EnableColumnMenu = false;
            oneColorsColorGridView.OptionsMenu.EnableFooterMenu = false;
            oneColorsColorGridView.OptionsMenu.EnableGroupPanelMenu = false;
            oneColorsColorGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            oneColorsColorGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            oneColorsColorGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            oneColorsColorGridView.OptionsNavigation.UseTabKey = false;
            oneColorsColorGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            oneColorsColorGridView.OptionsSelection.MultiSelect = true;
            oneColorsColorGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            oneColorsColorGridView.OptionsView.ShowGroupPanel = false;
            oneColorsColorGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            oneColorsColorGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            // New single-color rows get a starting color drawn from the same palette as condition
            // rows.
            oneColorsColorGridView.InitNewRow += OnNormalColorGridViewInitNewRow;
            // Any cell edit in this grid redraws the preview.
            oneColorsColorGridView.CellValueChanged += OnColorConditionGridViewCellValueChanged;
            // Delete key handling here also redraws the preview after rows are removed.
            oneColorsColorGridView.KeyDown += OnNormalColorGridViewKeyDown;
            // 
            // oneColorGridColumn
            // 
            oneColorGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            oneColorGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            oneColorGridColumn.Caption = StringDecoder.DecodeString("", 63461);
            oneColorGridColumn.ColumnEdit = oneColorRepositoryItemColorEdit;
            // Uses the same field names as the condition grid's color column, so both row types
            // expose the color under one name.
            oneColorGridColumn.FieldName = StringDecoder.DecodeString("", 57660);
            oneColorGridColumn.Name = StringDecoder.DecodeString("", 59220);
            oneColorGridColumn.OptionsColumn.AllowSize = false;
            oneColorGridColumn.OptionsColumn.FixedWidth = true;
            oneColorGridColumn.ShowButtonMode = ShowButtonModeEnum.ShowForFocusedRow;
            oneColorGridColumn.Visible = true;
            oneColorGridColumn.VisibleIndex = 0;
            oneColorGridColumn.Width = 120;
            // 
            // oneColorRepositoryItemColorEdit
            // 
            oneColorRepositoryItemColorEdit.AutoHeight = false;
            // Combo and Close buttons as in the condition color editor; Close is routed through
            // OnButtonPressed.
            oneColorRepositoryItemColorEdit.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo),
                new EditorButton(ButtonPredefines.Close)
            });
            oneColorRepositoryItemColorEdit.Name = StringDecoder.DecodeString("", 62282);
            // Stored as integers, matching the condition grid's color editor.
            oneColorRepositoryItemColorEdit.StoreColorAsInteger = true;
            // Deleting through this button redraws the preview, because the focused view is the
            // single-color grid.
            oneColorRepositoryItemColorEdit.ButtonPressed += OnButtonPressed;
            oneColorRepositoryItemColorEdit.ShowSystemColors = false;
            // 
            // oneColorValueGridColumn
            // 
            oneColorValueGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            oneColorValueGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            // The value column reuses the caption, field name and tooltip of the condition value
            // column.
            oneColorValueGridColumn.Caption = StringDecoder.DecodeString("", 60194);
            oneColorValueGridColumn.ColumnEdit = oneColorValueRepositoryItemSpinEdit;
            oneColorValueGridColumn.FieldName = StringDecoder.DecodeString("", 62227);
            oneColorValueGridColumn.Name = StringDecoder.DecodeString("", 60239);
            oneColorValueGridColumn.ToolTip = StringDecoder.DecodeString("", 63489);
            oneColorValueGridColumn.Visible = true;
            oneColorValueGridColumn.VisibleIndex = 1;
            // 
            // oneColorValueRepositoryItemSpinEdit
            // 
            oneColorValueRepositoryItemSpinEdit.AllowNullInput = DefaultBoolean.False;
            oneColorValueRepositoryItemSpinEdit.AutoHeight = false;
            oneColorValueRepositoryItemSpinEdit.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            oneColorValueRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            oneColorValueRepositoryItemSpinEdit.Name = StringDecoder.DecodeString("", 60947);
            // 
            // colorGradientPicture
            // 
            colorGradientPicture.Dock = DockStyle.Bottom;
            colorGradientPicture.Location = new Point(0, 162);
            colorGradientPicture.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            colorGradientPicture.Name = StringDecoder.DecodeString("", 60085);
            colorGradientPicture.Size = new Size(340, 12);
            colorGradientPicture.TabIndex = 3;
            colorGradientPicture.TabStop = false;
            // Each resize replaces the preview bitmap with one of the new size.
            colorGradientPicture.SizeChanged += OnColorGradientPictureSizeChanged;
            // 
            // trackWidthTableLayoutPanel
            // 
            trackWidthTableLayoutPanel.ColumnCount = 2;
            trackWidthTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            trackWidthTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76f));
            trackWidthTableLayoutPanel.Controls.Add(trackWidthSpinEdit, 0, 0);
            trackWidthTableLayoutPanel.Controls.Add(trackWidthLabelControl, 0, 0);
            // Added to the form after the coloring group, so it docks first at the top and the
            // group fills the remaining height from y = 29.
            trackWidthTableLayoutPanel.Dock = DockStyle.Top;
            trackWidthTableLayoutPanel.Location = new Point(0, 0);
            trackWidthTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            trackWidthTableLayoutPanel.Name = StringDecoder.DecodeString("", 63489);
            trackWidthTableLayoutPanel.RowCount = 1;
            trackWidthTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            trackWidthTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 29f));
            trackWidthTableLayoutPanel.Size = new Size(360, 29);
            trackWidthTableLayoutPanel.TabIndex = 0;
            // 
            // trackWidthSpinEdit
            // 
            trackWidthSpinEdit.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 61906), bs, StringDecoder.DecodeString("", 59723), true));
            trackWidthSpinEdit.Dock = DockStyle.Top;
            // new decimal(new int[] { 15, 0, 0, 0 }) builds the value 15 from its low, middle and
            // high bits and a zero scale, so the default width is 15.
            trackWidthSpinEdit.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            trackWidthSpinEdit.Location = new Point(288, 0);
            trackWidthSpinEdit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 9);
            trackWidthSpinEdit.Name = StringDecoder.DecodeString("", 59733);
            trackWidthSpinEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            trackWidthSpinEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            trackWidthSpinEdit.Properties.Mask.EditMask = StringDecoder.DecodeString("", 62774);
            trackWidthSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            // Width is limited to 5 through 30; values outside that range are clamped by the spin
            // editor.
            trackWidthSpinEdit.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            trackWidthSpinEdit.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            trackWidthSpinEdit.Size = new Size(72, 20);
            trackWidthSpinEdit.TabIndex = 1;
            // 
            // trackWidthLabelControl
            // 
            trackWidthLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            // Docked to the top of its cell, so the label lines up with the spin editor.
            trackWidthLabelControl.Dock = DockStyle.Top;
            trackWidthLabelControl.Location = new Point(0, 0);
            trackWidthLabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            trackWidthLabelControl.Name = StringDecoder.DecodeString("", 60848);
            trackWidthLabelControl.Size = new Size(284, 20);
            trackWidthLabelControl.TabIndex = 0;
            trackWidthLabelControl.Text = StringDecoder.DecodeString("", 60020);
            // 
            // trackColoringGroupControl
            // 
            trackColoringGroupControl.Controls.Add(colorCollorsGroupControl);
            trackColoringGroupControl.Controls.Add(coloringByParamConditionGroupControl);
            trackColoringGroupControl.Controls.Add(coloringTypePanelControl);
            trackColoringGroupControl.Dock = DockStyle.Fill;
            trackColoringGroupControl.Location = new Point(0, 29);
            trackColoringGroupControl.Name = StringDecoder.DecodeString("", 61929);
            // The padding of 8 plus the group's border places the inner panels at x = 10, as their
            // locations show.
            trackColoringGroupControl.Padding = new System.Windows.Forms.Padding(8);
            trackColoringGroupControl.Size = new Size(360, 265);
            trackColoringGroupControl.TabIndex = 1;
            trackColoringGroupControl.Text = StringDecoder.DecodeString("", 62384);
            // 
            // coloringTypePanelControl
            // 
            coloringTypePanelControl.BorderStyle = BorderStyles.NoBorder;
            coloringTypePanelControl.Controls.Add(goToElementLabelControl);
            coloringTypePanelControl.Controls.Add(goToElementeLookUpEdit);
            coloringTypePanelControl.Controls.Add(colorByDeviceParamCmbBx);
            coloringTypePanelControl.Controls.Add(defaultColorLabelControl);
            coloringTypePanelControl.Controls.Add(defaultColorColorPickEdit);
            // Holds the mode lookup, parameter combo and default color editor in two rows that are
            // 53 pixels tall in total.
            coloringTypePanelControl.Dock = DockStyle.Top;
            coloringTypePanelControl.Location = new Point(10, 28);
            coloringTypePanelControl.Name = StringDecoder.DecodeString("", 58863);
            coloringTypePanelControl.Size = new Size(340, 53);
            coloringTypePanelControl.TabIndex = 0;
            // 
            // DeviceDataHandlerGrpIndOptMainTrackSheet
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(trackColoringGroupControl);
            Controls.Add(trackWidthTableLayoutPanel);
            Name = StringDecoder.DecodeString("", 57585);
            SettingsGroupIndex = 1;
            Size = new Size(360, 294);
            Text = StringDecoder.DecodeString("", 59737);
            // The ModuleControl settings events: GetControlSettings loads the editors from a
            // settings object and SetControlSettings writes them back.
            SetControlSettings += OnSetControlSettings;
            GetControlSettings += OnGetControlSettings;
            // Load attaches the item arrays and lists to the editors and grids and draws the first
            // preview.
            Load += OnLoad;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)defaultColorColorPickEdit.Properties).EndInit();
            ((ISupportInitialize)colorByDeviceParamCmbBx.Properties).EndInit();
            ((ISupportInitialize)goToElementeLookUpEdit.Properties).EndInit();
            ((ISupportInitialize)coloringByParamConditionGroupControl).EndInit();
            ((ISupportInitialize)fewColorsBindingSource).EndInit();
            ((ISupportInitialize)fewColorsColorConditions).EndInit();
            ((ISupportInitialize)conditionColorRepositoryItemColorEdit).EndInit();
            ((ISupportInitialize)parameterRepositoryItemComboBox).EndInit();
            ((ISupportInitialize)operatorRepositoryItemLookUpEdit).EndInit();
            ((ISupportInitialize)conditionValueRepositoryItemSpinEdit).EndInit();
            ((ISupportInitialize)colorCollorsGroupControl).EndInit();
            // Layout resumes only after all child properties are set; the false argument defers
            // the actual layout pass to the outer ResumeLayout.
            colorCollorsGroupControl.ResumeLayout(false);
            ((ISupportInitialize)oneColorsGridControl).EndInit();
            ((ISupportInitialize)oneColorsBindingSource).EndInit();
            ((ISupportInitialize)oneColorsColorGridView).EndInit();
            ((ISupportInitialize)oneColorRepositoryItemColorEdit).EndInit();
            ((ISupportInitialize)oneColorValueRepositoryItemSpinEdit).EndInit();
            ((ISupportInitialize)colorGradientPicture).EndInit();
            trackWidthTableLayoutPanel.ResumeLayout(false);
            // PerformLayout makes the table arrange the label and spin editor right away.
            trackWidthTableLayoutPanel.PerformLayout();
            ((ISupportInitialize)trackWidthSpinEdit.Properties).EndInit();
            ((ISupportInitialize)trackColoringGroupControl).EndInit();
            trackColoringGroupControl.ResumeLayout(false);
            ((ISupportInitialize)coloringTypePanelControl).EndInit();
            coloringTypePanelControl.ResumeLayout(false);
            // Resuming the form's layout last applies the whole docking order in a single pass.
            ResumeLayout(false);
        }
    }
}
