/*
 * Edits the cursor blinking condition and the cursor coloring options held in a
 * CursorColouringSettings object. When the host raises GetControlSettings, the sheet asks the
 * shell for the device's analog parameters and collects the usable names into two sorted sets that
 * feed the parameter drop-downs. It then copies the blinking and coloring values into the editors
 * and appends the stored color rows to two lists. SetControlSettings writes the editor values and
 * those lists back. The coloring mode look-up decides which of the parameter box, condition grid
 * and one-color panel is visible. A bitmap strip under the one-color grid previews the default
 * color together with the list bound to oneColorsBindingSource, and is redrawn whenever either
 * changes.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static AutoGRAPHShell.UI.Extenders.ImageExtenders;
using static AutoGRAPHShell.UI.Extenders.GridViewExtenders;
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorGrpComOptCursorColorsSheet : ModuleControl, IWebLookups
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl colorParameterLabel_LabelControl;
        private DevExpress.XtraGrid.GridControl coloring_GridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView coloring_GridView;
        private DevExpress.XtraGrid.Columns.GridColumn coloringValue_GridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn coloringParameter_GridColumn;
        /// <summary>
        /// Data source of the condition grid, whose columns bind the color, parameter, oper and
        /// value fields.
        /// </summary>
        private System.Windows.Forms.BindingSource fewColorsBindingSource;
        /// <summary>
        /// Default color editor; its change handler redraws the preview, and it is unhooked while
        /// GetControlSettings loads a stored value.
        /// </summary>
        private DevExpress.XtraEditors.ColorEdit defaultColor_ColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit coloringColor_RepositoryItemColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox coloringParameter_ComboBoxColumn;
        private DevExpress.XtraGrid.Columns.GridColumn coloringOperator_GridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit coloringOperator_GridColumn_RepositoryItemLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn coloringConditionValue_GridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit coloringConditionValue_GridColumn_RepositoryItemSpinEdit;
        private DevExpress.XtraEditors.PanelControl oneColorType_PanelControl;
        private DevExpress.XtraEditors.LabelControl colorDefinedByLabel_LabelControl;
        private DevExpress.XtraEditors.LookUpEdit coloringDefinedBy_LookUpEdit;
        private DevExpress.XtraEditors.ComboBoxEdit coloringParameter_ComboBoxEdit;
        private DevExpress.XtraGrid.GridControl oneColors_GridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView oneColors_GridView;
        private DevExpress.XtraGrid.Columns.GridColumn oneColorValue_GridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit oneColorColor_RepositoryItemColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn OneColorConditionValue_GridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit oneColorConditionValue_RepositoryItemSpinEdit;
        /// <summary>
        /// Thin strip docked under the one-color grid that shows the gradient preview bitmap.
        /// </summary>
        private System.Windows.Forms.PictureBox imageDrawPictureBox;
        /// <summary>
        /// Data source of the one-color grid; the preview reads its DataSource as a List of
        /// ColorProps.
        /// </summary>
        private System.Windows.Forms.BindingSource oneColorsBindingSource;
        private DevExpress.XtraEditors.GroupControl settingsGroupControl;
        private DevExpress.XtraEditors.PanelControl comparisonParametersPanelControl;
        private DevExpress.XtraEditors.LabelControl blinkParameterName_label;
        /// <summary>
        /// The three editors here hold the blinking condition: the parameter name, the operator
        /// look-up and the numeric value.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit twoPropertiesLayoutControlItem_0;
        private DevExpress.XtraEditors.LookUpEdit twoPropertiesLayoutControlItem_1;
        private DevExpress.XtraEditors.SpinEdit twoPropertiesLayoutControlItem_2;

        /// <summary>
        /// Condition-based color rows. They are written back as fewColors, or as null when the list
        /// is empty.
        /// </summary>
        private readonly List<ColorConditionProps> colorConditionProps
            = new List<ColorConditionProps>();

        /// <summary>
        /// Single-parameter color rows. They are written back as oneColors after passing through
        /// getUniqueColorProps.
        /// </summary>
        private readonly List<ColorProps> oneColors
            = new List<ColorProps>();

        /// <summary>
        /// Names of accepted parameters other than units. The SortedSet keeps them ordered and
        /// drops names reported more than once across modules.
        /// </summary>
        private readonly SortedSet<string> fewColorDataCollection
            = new SortedSet<string>();

        /// <summary>
        /// Names of accepted parameters, units included, that report hasStatuses. They are offered
        /// when the coloring is defined by a single parameter.
        /// </summary>
        private readonly SortedSet<string> oneColorDataCollection
            = new SortedSet<string>();

        /// <summary>
        /// Items for the coloring mode look-up; each pairs a ColorDefinedBy member (value) with the
        /// text shown (caption).
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] colorDefinedByComboBoxItems
            = new LookUpEditItem[] { new LookUpEditItem(ColorDefinedBy.afterConnection, "после подключения"),
                                     new LookUpEditItem(ColorDefinedBy.parameter, "параметру") ,
                                     new LookUpEditItem(ColorDefinedBy.few, "нескольким") };

        /// <summary>
        /// Items for the operator look-ups, pairing each Operator member with its symbol.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem(Operator.greaterThan, ">"),
            new LookUpEditItem(Operator.equal, "="),
            new LookUpEditItem(Operator.notEqual, "≠"),
            new LookUpEditItem(Operator.lessThan, "<"),
            new LookUpEditItem(Operator.greaterThanOrEqual, "≥"),
            new LookUpEditItem(Operator.lessThanOrEqual, "≤") };

        #region Constructors

        /// <summary>
        /// Only builds the controls; the values arrive later through GetControlSettings.
        /// </summary>
        public ElementSelectorGrpComOptCursorColorsSheet()
        {
            InitializeComponent();
        }

        #endregion
        #region Event handlers

        /// <summary>
        /// Copies the editor values into the settings object, and does nothing for any other
        /// settings type. The direct casts need each editor to hold a value of the matching type.
        /// </summary>
        private void ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            CursorColouringSettings cursorColouringSettings = e.SettingsObject as CursorColouringSettings;

            if (cursorColouringSettings != null)
            {
                ConditionProps blinking = cursorColouringSettings.blinking;
                blinking.parameter = (string)twoPropertiesLayoutControlItem_0.EditValue;
                blinking.oper = (Operator)twoPropertiesLayoutControlItem_1.EditValue;
                // The spin edit holds a decimal, so the value is unboxed as decimal first and then
                // converted to double.
                blinking.value = (double)(decimal)twoPropertiesLayoutControlItem_2.EditValue;

                ColoringSettings coloring = cursorColouringSettings.cursorColoring;
                coloring.definedBy = (ColorDefinedBy)coloringDefinedBy_LookUpEdit.EditValue;
                coloring.parameter = (string)coloringParameter_ComboBoxEdit.EditValue;
                coloring.defaultColor = (int)defaultColor_ColorEdit.EditValue;
                // An empty list is saved as null; GetControlSettings treats null and an empty
                // array alike as no rows.
                coloring.fewColors = colorConditionProps.Count > 0 ? colorConditionProps.ToArray() : null;
                coloring.oneColors = oneColors.getUniqueColorProps();
            }

        }

        /// <summary>
        /// Fills the sheet from a CursorColouringSettings. The shell lookup is optional: without an
        /// IAutoGRAPHShell provider or parameter info, the drop-downs get no names but the stored
        /// values are still loaded.
        /// </summary>
        private void ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // processOneColorDataChanged draws into the existing image, so the first bitmap is
            // created here before any edit can trigger a redraw.
            if (imageDrawPictureBox.Image == null)
                imageDrawPictureBox_SizeChanged(imageDrawPictureBox, EventArgs.Empty);

            var settings = e.SettingsObject as CursorColouringSettings;

            if (settings == null) return;

            var shellProvider = e.ShellProvider as AGInterfaces.IAutoGRAPHShell;

            if (shellProvider != null)
            {
                // Each entry's Value is an array whose items are either a single DevPrmInfo or a
                // group carrying devPrmInfoArray.
                var deviceDataHandlersDevPrmsInfo = shellProvider.GetDeviceDataHandlersDevPrmInfo(e.Guid, DevPrmsType.analog, ImagesSize.small);

                if (deviceDataHandlersDevPrmsInfo != null)
                {
                    foreach (var moduleDevPrmsGroup in deviceDataHandlersDevPrmsInfo)
                    {
                        var devPrmsGroupInfoArray = moduleDevPrmsGroup.Value;

                        int i = 0;

                        DevPrmsGroupInfo devPrmsGroupInfo;

                        while (i < devPrmsGroupInfoArray.Length)
                        {
                            devPrmsGroupInfo = devPrmsGroupInfoArray[i];

                            if (devPrmsGroupInfo is DevPrmInfo devPrmInfo)
                            {
                                // Both branches accept the same ten return types. Units names
                                // never reach fewColorDataCollection and enter
                                // oneColorDataCollection only when hasStatuses is set.
                                if (devPrmInfo.returnType == ReturnType.number
                                    || devPrmInfo.returnType == ReturnType.plcNumber
                                    || devPrmInfo.returnType == ReturnType.checkBox
                                    || devPrmInfo.returnType == ReturnType.maskEdit
                                    || devPrmInfo.returnType == ReturnType.hexNumber
                                    || devPrmInfo.returnType == ReturnType.time
                                    || devPrmInfo.returnType == ReturnType.date
                                    || devPrmInfo.returnType == ReturnType.dateTime
                                    || devPrmInfo.returnType == ReturnType.units
                                    || devPrmInfo.returnType == ReturnType.duration)
                                {
                                    if (devPrmInfo.returnType != ReturnType.units)
                                        fewColorDataCollection.Add(devPrmInfo.name);

                                    if (devPrmInfo.hasStatuses)
                                        oneColorDataCollection.Add(devPrmInfo.name);
                                }
                            }
                            else
                            {
                                // Groups are flattened: each member passes the same return-type
                                // filter as a single parameter.
                                foreach (var item in devPrmsGroupInfo.devPrmInfoArray.Where((item) =>
                                    item.returnType == ReturnType.number
                                 || item.returnType == ReturnType.plcNumber
                                 || item.returnType == ReturnType.units
                                 || item.returnType == ReturnType.maskEdit
                                 || item.returnType == ReturnType.time
                                 || item.returnType == ReturnType.dateTime
                                 || item.returnType == ReturnType.date
                                 || item.returnType == ReturnType.hexNumber
                                 || item.returnType == ReturnType.checkBox
                                 || item.returnType == ReturnType.duration))
                                {
                                    if (item.returnType != ReturnType.units)
                                        fewColorDataCollection.Add(item.name);

                                    if (item.hasStatuses)
                                        oneColorDataCollection.Add(item.name);

                                }

                            }

                            i++;
                        }

                    }

                    // The blinking parameter box and the condition grid's parameter column both
                    // get fewColorDataCollection here. The standalone parameter box is filled on
                    // popup instead.
                    twoPropertiesLayoutControlItem_0.Properties.Items.AddRange(fewColorDataCollection);

                    coloringParameter_ComboBoxColumn.Items.AddRange(fewColorDataCollection);
                }


            }

            ConditionProps blinking = settings.blinking;
            twoPropertiesLayoutControlItem_0.EditValue = blinking.parameter;
            twoPropertiesLayoutControlItem_1.EditValue = blinking.oper;
            // Cast to decimal to match the spin edit's value type, the reverse of the conversion
            // in SetControlSettings.
            twoPropertiesLayoutControlItem_2.EditValue = (decimal)blinking.value;

            ColoringSettings coloring = settings.cursorColoring;
            coloringDefinedBy_LookUpEdit.EditValue = coloring.definedBy;
            coloringParameter_ComboBoxEdit.EditValue = coloring.parameter;
            // The change handler is detached while the stored color is loaded, so loading does not
            // redraw the preview; it is reattached right after.
            defaultColor_ColorEdit.EditValueChanged -= defaultColor_ColorEdit_EditValueChanged;
            defaultColor_ColorEdit.EditValue = coloring.defaultColor;
            defaultColor_ColorEdit.EditValueChanged += defaultColor_ColorEdit_EditValueChanged;

            // Stored rows are appended to the lists, not swapped in for them.
            if (coloring.fewColors != null && coloring.fewColors.Length != 0)
                colorConditionProps.AddRange(coloring.fewColors);

            if (coloring.oneColors != null && coloring.oneColors.Length != 0)
                oneColors.AddRange(coloring.oneColors);

        }

        /// <summary>
        /// Shared by the color editors of both grids. The in-place editor's parent is the grid
        /// control, and its focused view handles the Delete button through processDeleteButton.
        /// Only the one-color view then redraws the preview, because condition rows take no part in
        /// it.
        /// </summary>
        private void repositoryItemColorEdit_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridControl gridControl;
            GridView gridView = null;

            gridControl = (GridControl)((ButtonEdit)sender).Parent;

            gridView = (GridView)gridControl.FocusedView;

            gridView.processDeleteButton(e.Button.Kind, (GridView gView) =>
            {
                if (ReferenceEquals(gridView, oneColors_GridView))
                    processOneColorDataChanged();
            });

        }

        /// <summary>
        /// Shows the editors for the chosen mode. With afterConnection only the condition grid is
        /// shown, with parameter only the parameter box, and with few the parameter box plus the
        /// one-color panel and its preview. Any other value leaves visibility unchanged.
        /// </summary>
        private void coloringDefinedBy_LookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            ColorDefinedBy definedBy = (ColorDefinedBy)coloringDefinedBy_LookUpEdit.EditValue;

            switch (definedBy)
            {
                case ColorDefinedBy.afterConnection:
                    coloringParameter_ComboBoxEdit.Visible = false;
                    coloring_GridControl.Visible = true;
                    oneColorType_PanelControl.Visible = false;
                    break;
                case ColorDefinedBy.parameter:
                    coloringParameter_ComboBoxEdit.Visible = true;
                    coloring_GridControl.Visible = false;
                    oneColorType_PanelControl.Visible = false;
                    break;
                case ColorDefinedBy.few:
                    coloringParameter_ComboBoxEdit.Visible = true;
                    oneColorType_PanelControl.Visible = true;
                    coloring_GridControl.Visible = false;
                    break;
            }
        }


        /// <summary>
        /// Allocates a new bitmap at the picture box's current size and draws the preview into it;
        /// for example, the designer size 340×12 gives a 340×12 bitmap. GetControlSettings also
        /// calls this to create the first image.
        /// </summary>
        private void imageDrawPictureBox_SizeChanged(object sender, EventArgs e)
        {
            Bitmap image = new Bitmap(imageDrawPictureBox.Width, imageDrawPictureBox.Height);

            image.drawGradientPicture(defaultColor_ColorEdit.EditValue, (oneColorsBindingSource.DataSource as List<ColorProps>).getUniqueColorProps());

            imageDrawPictureBox.Image = image;
        }
        /// <summary>
        /// Each change of the default color redraws the preview.
        /// </summary>
        private void defaultColor_ColorEdit_EditValueChanged(object sender, EventArgs e)
        {
            processOneColorDataChanged();
        }

        /// <summary>
        /// Wired to the one-color grid only, so edits to its rows refresh the preview.
        /// </summary>
        private void coloringColors_GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            processOneColorDataChanged();
        }

        /// <summary>
        /// Refills the drop-down from the current mode each time it opens. The few mode lists
        /// fewColorDataCollection, the parameter mode lists oneColorDataCollection, and
        /// afterConnection leaves the list empty.
        /// </summary>
        private void coloringParameter_ComboBoxEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (sender is ComboBoxEdit comboBoxEdit)
            {
                ColorDefinedBy definedBy = (ColorDefinedBy)coloringDefinedBy_LookUpEdit.EditValue;

                comboBoxEdit.Properties.Items.Clear();

                if (definedBy == ColorDefinedBy.few)
                    comboBoxEdit.Properties.Items.AddRange(fewColorDataCollection);
                else if (definedBy == ColorDefinedBy.parameter)
                    comboBoxEdit.Properties.Items.AddRange(oneColorDataCollection);
            }
        }

        /// <summary>
        /// A new condition row gets its color from getUniqueColor, which is given the existing
        /// condition rows and normalClorArray.
        /// </summary>
        private void coloringColors_GridView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;

            ColorConditionProps row = (ColorConditionProps)view.GetRow(e.RowHandle);

            row.color = ColorProps.getUniqueColor(colorConditionProps, ColorProps.normalClorArray);
        }

        /// <summary>
        /// A new one-color row gets its color from getUniqueColor, which is given the oneColors
        /// rows and normalClorArray.
        /// </summary>
        private void oneColors_GridView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            GridView view = (GridView)sender;

            ColorProps row = (ColorProps)view.GetRow(e.RowHandle);

            row.color = ColorProps.getUniqueColor(oneColors, ColorProps.normalClorArray);
        }

        /// <summary>
        /// Passes key presses to HandleDeleteKey with the list behind the grid's BindingSource and
        /// a callback that redraws the preview. It returns at once if the grid is not bound through
        /// a BindingSource.
        /// </summary>
        private void oneColors_GridView_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gridView = (GridView)sender;

            if (!(gridView.GridControl.DataSource is BindingSource bs)) return;

            gridView.HandleDeleteKey<ColorProps>(bs.DataSource as List<ColorProps>, e, (_) => processOneColorDataChanged());

        }

        /// <summary>
        /// Works like the one-color handler but with no redraw callback, since condition rows are
        /// not part of the preview.
        /// </summary>
        private void coloringColors_GridView_KeyDown(object sender, KeyEventArgs e)
        {
            GridView gridView = (GridView)sender;

            if (!(gridView.GridControl.DataSource is BindingSource bs)) return;

            gridView.HandleDeleteKey<ColorConditionProps>(bs.DataSource as List<ColorConditionProps>, e);

        }

        #endregion
        #region Private methods

        /// <summary>
        /// Redraws into the existing bitmap instead of allocating one, so the image must already
        /// exist, created by GetControlSettings or SizeChanged. Invalidate then makes the picture
        /// box repaint the changed pixels.
        /// </summary>
        private void processOneColorDataChanged()
        {
            (imageDrawPictureBox.Image as Bitmap)
                .drawGradientPicture(defaultColor_ColorEdit.EditValue, (oneColorsBindingSource.DataSource as List<ColorProps>).getUniqueColorProps());

            imageDrawPictureBox.Invalidate();
        }

        #endregion

        #region Overriden

        /// <summary>
        /// When disposing is true, disposes the designer container, which owns both binding
        /// sources, and then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a top row with the blinking condition (label, parameter, operator, value) above a
        /// group that holds the mode editors. The condition grid and the one-color panel both fill
        /// the same area, so the visibility switching in the mode handler decides which one shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.defaultColor_ColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.colorDefinedByLabel_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.coloringParameter_ComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.coloringDefinedBy_LookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.colorParameterLabel_LabelControl = new DevExpress.XtraEditors.LabelControl();
            this.coloring_GridControl = new DevExpress.XtraGrid.GridControl();
            this.fewColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.coloring_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.coloringValue_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coloringColor_RepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.coloringParameter_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coloringParameter_ComboBoxColumn = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.coloringOperator_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.coloringConditionValue_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.oneColorType_PanelControl = new DevExpress.XtraEditors.PanelControl();
            this.oneColors_GridControl = new DevExpress.XtraGrid.GridControl();
            this.oneColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.oneColors_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.oneColorValue_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.oneColorColor_RepositoryItemColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.OneColorConditionValue_GridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.oneColorConditionValue_RepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.imageDrawPictureBox = new System.Windows.Forms.PictureBox();
            this.settingsGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.comparisonParametersPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.blinkParameterName_label = new DevExpress.XtraEditors.LabelControl();
            this.twoPropertiesLayoutControlItem_0 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.twoPropertiesLayoutControlItem_1 = new DevExpress.XtraEditors.LookUpEdit();
            this.twoPropertiesLayoutControlItem_2 = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.mainTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.defaultColor_ColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringParameter_ComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringDefinedBy_LookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloring_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloring_GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringColor_RepositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringParameter_ComboBoxColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringOperator_GridColumn_RepositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorType_PanelControl)).BeginInit();
            this.oneColorType_PanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.oneColors_GridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColors_GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorColor_RepositoryItemColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorConditionValue_RepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDrawPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroupControl)).BeginInit();
            this.settingsGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comparisonParametersPanelControl)).BeginInit();
            this.comparisonParametersPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_2.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.ColumnCount = 4;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.mainTableLayoutPanel.Controls.Add(this.twoPropertiesLayoutControlItem_2, 3, 0);
            this.mainTableLayoutPanel.Controls.Add(this.twoPropertiesLayoutControlItem_1, 2, 0);
            this.mainTableLayoutPanel.Controls.Add(this.twoPropertiesLayoutControlItem_0, 1, 0);
            this.mainTableLayoutPanel.Controls.Add(this.blinkParameterName_label, 0, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 1;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(360, 29);
            this.mainTableLayoutPanel.TabIndex = 0;
            // 
            // defaultColor_ColorEdit
            // 
            this.defaultColor_ColorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultColor_ColorEdit.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.defaultColor_ColorEdit.Location = new System.Drawing.Point(96, 24);
            this.defaultColor_ColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.defaultColor_ColorEdit.Name = "defaultColor_ColorEdit";
            this.defaultColor_ColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.defaultColor_ColorEdit.Properties.StoreColorAsInteger = true;
            this.defaultColor_ColorEdit.Properties.ShowSystemColors = false;
            this.defaultColor_ColorEdit.Size = new System.Drawing.Size(140, 20);
            this.defaultColor_ColorEdit.TabIndex = 4;
            this.defaultColor_ColorEdit.EditValueChanged += new System.EventHandler(this.defaultColor_ColorEdit_EditValueChanged);
            // 
            // colorDefinedByLabel_LabelControl
            // 
            this.colorDefinedByLabel_LabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorDefinedByLabel_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.colorDefinedByLabel_LabelControl.Location = new System.Drawing.Point(0, 0);
            this.colorDefinedByLabel_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colorDefinedByLabel_LabelControl.Name = "colorDefinedByLabel_LabelControl";
            this.colorDefinedByLabel_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.colorDefinedByLabel_LabelControl.TabIndex = 0;
            this.colorDefinedByLabel_LabelControl.Text = "Цвет задается по:";
            // 
            // coloringParameter_ComboBoxEdit
            // 
            this.coloringParameter_ComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coloringParameter_ComboBoxEdit.Location = new System.Drawing.Point(240, 0);
            this.coloringParameter_ComboBoxEdit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.coloringParameter_ComboBoxEdit.Name = "coloringParameter_ComboBoxEdit";
            this.coloringParameter_ComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.coloringParameter_ComboBoxEdit.Properties.DropDownRows = 16;
            this.coloringParameter_ComboBoxEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.coloringParameter_ComboBoxEdit.Size = new System.Drawing.Size(100, 20);
            this.coloringParameter_ComboBoxEdit.TabIndex = 2;
            this.coloringParameter_ComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.coloringParameter_ComboBoxEdit_QueryPopUp);
            // 
            // coloringDefinedBy_LookUpEdit
            // 
            this.coloringDefinedBy_LookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.coloringDefinedBy_LookUpEdit.Location = new System.Drawing.Point(96, 0);
            this.coloringDefinedBy_LookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.coloringDefinedBy_LookUpEdit.Name = "coloringDefinedBy_LookUpEdit";
            this.coloringDefinedBy_LookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.coloringDefinedBy_LookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Параметр2")});
            this.coloringDefinedBy_LookUpEdit.Properties.DisplayMember = "caption";
            this.coloringDefinedBy_LookUpEdit.Properties.NullText = "";
            this.coloringDefinedBy_LookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.coloringDefinedBy_LookUpEdit.Properties.ShowFooter = false;
            this.coloringDefinedBy_LookUpEdit.Properties.ShowHeader = false;
            this.coloringDefinedBy_LookUpEdit.Properties.ValueMember = "value";
            this.coloringDefinedBy_LookUpEdit.Size = new System.Drawing.Size(140, 20);
            this.coloringDefinedBy_LookUpEdit.TabIndex = 1;
            this.coloringDefinedBy_LookUpEdit.EditValueChanged += new System.EventHandler(this.coloringDefinedBy_LookUpEdit_EditValueChanged);
            // 
            // colorParameterLabel_LabelControl
            // 
            this.colorParameterLabel_LabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.colorParameterLabel_LabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.colorParameterLabel_LabelControl.Location = new System.Drawing.Point(0, 24);
            this.colorParameterLabel_LabelControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.colorParameterLabel_LabelControl.Name = "colorParameterLabel_LabelControl";
            this.colorParameterLabel_LabelControl.Size = new System.Drawing.Size(96, 20);
            this.colorParameterLabel_LabelControl.TabIndex = 3;
            this.colorParameterLabel_LabelControl.Text = "Цвет по умолч.:";
            // 
            // coloring_GridControl
            // 
            this.coloring_GridControl.DataSource = this.fewColorsBindingSource;
            this.coloring_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coloring_GridControl.Location = new System.Drawing.Point(10, 81);
            this.coloring_GridControl.MainView = this.coloring_GridView;
            this.coloring_GridControl.Name = "coloring_GridControl";
            this.coloring_GridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.coloringColor_RepositoryItemColorEdit,
            this.coloringParameter_ComboBoxColumn,
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit,
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit});
            this.coloring_GridControl.Size = new System.Drawing.Size(340, 174);
            this.coloring_GridControl.TabIndex = 2;
            this.coloring_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.coloring_GridView});
            // 
            // coloring_GridView
            // 
            this.coloring_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.coloringValue_GridColumn,
            this.coloringParameter_GridColumn,
            this.coloringOperator_GridColumn,
            this.coloringConditionValue_GridColumn});
            this.coloring_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.coloring_GridView.GridControl = this.coloring_GridControl;
            this.coloring_GridView.Name = "coloring_GridView";
            this.coloring_GridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.coloring_GridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.coloring_GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.coloring_GridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.coloring_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.coloring_GridView.OptionsCustomization.AllowFilter = false;
            this.coloring_GridView.OptionsCustomization.AllowGroup = false;
            this.coloring_GridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.coloring_GridView.OptionsCustomization.AllowSort = false;
            this.coloring_GridView.OptionsMenu.EnableColumnMenu = false;
            this.coloring_GridView.OptionsMenu.EnableFooterMenu = false;
            this.coloring_GridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.coloring_GridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.coloring_GridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.coloring_GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.coloring_GridView.OptionsNavigation.UseTabKey = false;
            this.coloring_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.coloring_GridView.OptionsSelection.MultiSelect = true;
            this.coloring_GridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.coloring_GridView.OptionsView.ShowGroupPanel = false;
            this.coloring_GridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.coloring_GridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.coloring_GridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.coloringColors_GridView_InitNewRow);
            this.coloring_GridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.coloringColors_GridView_KeyDown);
            // 
            // coloringValue_GridColumn
            // 
            this.coloringValue_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.coloringValue_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coloringValue_GridColumn.Caption = "Цвет";
            this.coloringValue_GridColumn.ColumnEdit = this.coloringColor_RepositoryItemColorEdit;
            this.coloringValue_GridColumn.FieldName = "color";
            this.coloringValue_GridColumn.Name = "coloringValue_GridColumn";
            this.coloringValue_GridColumn.OptionsColumn.AllowSize = false;
            this.coloringValue_GridColumn.OptionsColumn.FixedWidth = true;
            this.coloringValue_GridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.coloringValue_GridColumn.Visible = true;
            this.coloringValue_GridColumn.VisibleIndex = 0;
            this.coloringValue_GridColumn.Width = 120;
            // 
            // coloringColor_RepositoryItemColorEdit
            // 
            this.coloringColor_RepositoryItemColorEdit.AutoHeight = false;
            this.coloringColor_RepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.coloringColor_RepositoryItemColorEdit.Name = "coloringColor_RepositoryItemColorEdit";
            this.coloringColor_RepositoryItemColorEdit.StoreColorAsInteger = true;
            this.coloringColor_RepositoryItemColorEdit.ShowSystemColors = false;
            this.coloringColor_RepositoryItemColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorEdit_ButtonPressed);
            // 
            // coloringParameter_GridColumn
            // 
            this.coloringParameter_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.coloringParameter_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coloringParameter_GridColumn.Caption = "Параметр";
            this.coloringParameter_GridColumn.ColumnEdit = this.coloringParameter_ComboBoxColumn;
            this.coloringParameter_GridColumn.FieldName = "parameter";
            this.coloringParameter_GridColumn.Name = "coloringParameter_GridColumn";
            this.coloringParameter_GridColumn.Visible = true;
            this.coloringParameter_GridColumn.VisibleIndex = 1;
            this.coloringParameter_GridColumn.Width = 107;
            // 
            // coloringParameter_ComboBoxColumn
            // 
            this.coloringParameter_ComboBoxColumn.AutoHeight = false;
            this.coloringParameter_ComboBoxColumn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.coloringParameter_ComboBoxColumn.DropDownRows = 16;
            this.coloringParameter_ComboBoxColumn.Name = "coloringParameter_ComboBoxColumn";
            // 
            // coloringOperator_GridColumn
            // 
            this.coloringOperator_GridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.coloringOperator_GridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coloringOperator_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.coloringOperator_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coloringOperator_GridColumn.Caption = "Усл.";
            this.coloringOperator_GridColumn.ColumnEdit = this.coloringOperator_GridColumn_RepositoryItemLookUpEdit;
            this.coloringOperator_GridColumn.FieldName = "oper";
            this.coloringOperator_GridColumn.Name = "coloringOperator_GridColumn";
            this.coloringOperator_GridColumn.OptionsColumn.AllowSize = false;
            this.coloringOperator_GridColumn.OptionsColumn.FixedWidth = true;
            this.coloringOperator_GridColumn.ToolTip = "Условие";
            this.coloringOperator_GridColumn.Visible = true;
            this.coloringOperator_GridColumn.VisibleIndex = 2;
            this.coloringOperator_GridColumn.Width = 44;
            // 
            // coloringOperator_GridColumn_RepositoryItemLookUpEdit
            // 
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.AutoHeight = false;
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Условие")});
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.DisplayMember = "caption";
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.Name = "coloringOperator_GridColumn_RepositoryItemLookUpEdit";
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.NullText = "";
            this.coloringOperator_GridColumn_RepositoryItemLookUpEdit.ValueMember = "value";
            // 
            // coloringConditionValue_GridColumn
            // 
            this.coloringConditionValue_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.coloringConditionValue_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coloringConditionValue_GridColumn.Caption = "Знач.";
            this.coloringConditionValue_GridColumn.ColumnEdit = this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit;
            this.coloringConditionValue_GridColumn.FieldName = "value";
            this.coloringConditionValue_GridColumn.Name = "coloringConditionValue_GridColumn";
            this.coloringConditionValue_GridColumn.OptionsColumn.AllowSize = false;
            this.coloringConditionValue_GridColumn.OptionsColumn.FixedWidth = true;
            this.coloringConditionValue_GridColumn.ToolTip = "Значение";
            this.coloringConditionValue_GridColumn.Visible = true;
            this.coloringConditionValue_GridColumn.VisibleIndex = 3;
            // 
            // coloringConditionValue_GridColumn_RepositoryItemSpinEdit
            // 
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit.AutoHeight = false;
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit.Name = "coloringConditionValue_GridColumn_RepositoryItemSpinEdit";
            // 
            // oneColorType_PanelControl
            // 
            this.oneColorType_PanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.oneColorType_PanelControl.Controls.Add(this.oneColors_GridControl);
            this.oneColorType_PanelControl.Controls.Add(this.imageDrawPictureBox);
            this.oneColorType_PanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oneColorType_PanelControl.Location = new System.Drawing.Point(10, 81);
            this.oneColorType_PanelControl.Name = "oneColorType_PanelControl";
            this.oneColorType_PanelControl.Size = new System.Drawing.Size(340, 174);
            this.oneColorType_PanelControl.TabIndex = 1;
            // 
            // oneColors_GridControl
            // 
            this.oneColors_GridControl.DataSource = this.oneColorsBindingSource;
            this.oneColors_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oneColors_GridControl.Location = new System.Drawing.Point(0, 0);
            this.oneColors_GridControl.MainView = this.oneColors_GridView;
            this.oneColors_GridControl.Margin = new System.Windows.Forms.Padding(0);
            this.oneColors_GridControl.Name = "oneColors_GridControl";
            this.oneColors_GridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.oneColorColor_RepositoryItemColorEdit,
            this.oneColorConditionValue_RepositoryItemSpinEdit});
            this.oneColors_GridControl.Size = new System.Drawing.Size(340, 162);
            this.oneColors_GridControl.TabIndex = 0;
            this.oneColors_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.oneColors_GridView});
            // 
            // oneColors_GridView
            // 
            this.oneColors_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.oneColorValue_GridColumn,
            this.OneColorConditionValue_GridColumn});
            this.oneColors_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.oneColors_GridView.GridControl = this.oneColors_GridControl;
            this.oneColors_GridView.Name = "oneColors_GridView";
            this.oneColors_GridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.oneColors_GridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.oneColors_GridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.oneColors_GridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.oneColors_GridView.OptionsCustomization.AllowColumnMoving = false;
            this.oneColors_GridView.OptionsCustomization.AllowFilter = false;
            this.oneColors_GridView.OptionsCustomization.AllowGroup = false;
            this.oneColors_GridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.oneColors_GridView.OptionsCustomization.AllowSort = false;
            this.oneColors_GridView.OptionsMenu.EnableColumnMenu = false;
            this.oneColors_GridView.OptionsMenu.EnableFooterMenu = false;
            this.oneColors_GridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.oneColors_GridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.oneColors_GridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.oneColors_GridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.oneColors_GridView.OptionsNavigation.UseTabKey = false;
            this.oneColors_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.oneColors_GridView.OptionsSelection.MultiSelect = true;
            this.oneColors_GridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.oneColors_GridView.OptionsView.ShowGroupPanel = false;
            this.oneColors_GridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.oneColors_GridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.oneColors_GridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.oneColors_GridView_InitNewRow);
            this.oneColors_GridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.coloringColors_GridView_CellValueChanged);
            this.oneColors_GridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.oneColors_GridView_KeyDown);
            // 
            // oneColorValue_GridColumn
            // 
            this.oneColorValue_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.oneColorValue_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oneColorValue_GridColumn.Caption = "Цвет";
            this.oneColorValue_GridColumn.ColumnEdit = this.oneColorColor_RepositoryItemColorEdit;
            this.oneColorValue_GridColumn.FieldName = "color";
            this.oneColorValue_GridColumn.Name = "oneColorValue_GridColumn";
            this.oneColorValue_GridColumn.OptionsColumn.AllowSize = false;
            this.oneColorValue_GridColumn.OptionsColumn.FixedWidth = true;
            this.oneColorValue_GridColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.oneColorValue_GridColumn.Visible = true;
            this.oneColorValue_GridColumn.VisibleIndex = 0;
            this.oneColorValue_GridColumn.Width = 120;
            // 
            // oneColorColor_RepositoryItemColorEdit
            // 
            this.oneColorColor_RepositoryItemColorEdit.AutoHeight = false;
            this.oneColorColor_RepositoryItemColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.oneColorColor_RepositoryItemColorEdit.Name = "oneColorColor_RepositoryItemColorEdit";
            this.oneColorColor_RepositoryItemColorEdit.StoreColorAsInteger = true;
            this.oneColorColor_RepositoryItemColorEdit.ShowSystemColors = false;
            this.oneColorColor_RepositoryItemColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemColorEdit_ButtonPressed);
            // 
            // OneColorConditionValue_GridColumn
            // 
            this.OneColorConditionValue_GridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.OneColorConditionValue_GridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.OneColorConditionValue_GridColumn.Caption = "Параметр";
            this.OneColorConditionValue_GridColumn.ColumnEdit = this.oneColorConditionValue_RepositoryItemSpinEdit;
            this.OneColorConditionValue_GridColumn.FieldName = "value";
            this.OneColorConditionValue_GridColumn.Name = "OneColorConditionValue_GridColumn";
            this.OneColorConditionValue_GridColumn.ToolTip = "Значение";
            this.OneColorConditionValue_GridColumn.Visible = true;
            this.OneColorConditionValue_GridColumn.VisibleIndex = 1;
            // 
            // oneColorConditionValue_RepositoryItemSpinEdit
            // 
            this.oneColorConditionValue_RepositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.oneColorConditionValue_RepositoryItemSpinEdit.AutoHeight = false;
            this.oneColorConditionValue_RepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.oneColorConditionValue_RepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.oneColorConditionValue_RepositoryItemSpinEdit.Name = "oneColorConditionValue_RepositoryItemSpinEdit";
            // 
            // imageDrawPictureBox
            // 
            this.imageDrawPictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.imageDrawPictureBox.Location = new System.Drawing.Point(0, 162);
            this.imageDrawPictureBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.imageDrawPictureBox.Name = "imageDrawPictureBox";
            this.imageDrawPictureBox.Size = new System.Drawing.Size(340, 12);
            this.imageDrawPictureBox.TabIndex = 3;
            this.imageDrawPictureBox.TabStop = false;
            this.imageDrawPictureBox.SizeChanged += new System.EventHandler(this.imageDrawPictureBox_SizeChanged);
            // 
            // settingsGroupControl
            // 
            this.settingsGroupControl.Controls.Add(this.coloring_GridControl);
            this.settingsGroupControl.Controls.Add(this.oneColorType_PanelControl);
            this.settingsGroupControl.Controls.Add(this.comparisonParametersPanelControl);
            this.settingsGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsGroupControl.Location = new System.Drawing.Point(0, 29);
            this.settingsGroupControl.Name = "settingsGroupControl";
            this.settingsGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.settingsGroupControl.Size = new System.Drawing.Size(360, 265);
            this.settingsGroupControl.TabIndex = 1;
            this.settingsGroupControl.Text = "Выбрать тип задания цвета";
            // 
            // comparisonParametersPanelControl
            // 
            this.comparisonParametersPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comparisonParametersPanelControl.Controls.Add(this.colorDefinedByLabel_LabelControl);
            this.comparisonParametersPanelControl.Controls.Add(this.coloringDefinedBy_LookUpEdit);
            this.comparisonParametersPanelControl.Controls.Add(this.coloringParameter_ComboBoxEdit);
            this.comparisonParametersPanelControl.Controls.Add(this.colorParameterLabel_LabelControl);
            this.comparisonParametersPanelControl.Controls.Add(this.defaultColor_ColorEdit);
            this.comparisonParametersPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.comparisonParametersPanelControl.Location = new System.Drawing.Point(10, 28);
            this.comparisonParametersPanelControl.Name = "comparisonParametersPanelControl";
            this.comparisonParametersPanelControl.Size = new System.Drawing.Size(340, 53);
            this.comparisonParametersPanelControl.TabIndex = 0;
            // 
            // blinkParameterName_label
            // 
            this.blinkParameterName_label.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.blinkParameterName_label.Dock = System.Windows.Forms.DockStyle.Top;
            this.blinkParameterName_label.Location = new System.Drawing.Point(0, 0);
            this.blinkParameterName_label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.blinkParameterName_label.Name = "blinkParameterName_label";
            this.blinkParameterName_label.Size = new System.Drawing.Size(120, 20);
            this.blinkParameterName_label.TabIndex = 0;
            this.blinkParameterName_label.Text = "Мерцать если:";
            // 
            // twoPropertiesLayoutControlItem_0
            // 
            this.twoPropertiesLayoutControlItem_0.Dock = System.Windows.Forms.DockStyle.Top;
            this.twoPropertiesLayoutControlItem_0.Location = new System.Drawing.Point(120, 0);
            this.twoPropertiesLayoutControlItem_0.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.twoPropertiesLayoutControlItem_0.Name = "twoPropertiesLayoutControlItem_0";
            this.twoPropertiesLayoutControlItem_0.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.twoPropertiesLayoutControlItem_0.Properties.DropDownRows = 16;
            this.twoPropertiesLayoutControlItem_0.Size = new System.Drawing.Size(113, 20);
            this.twoPropertiesLayoutControlItem_0.TabIndex = 1;
            // 
            // twoPropertiesLayoutControlItem_1
            // 
            this.twoPropertiesLayoutControlItem_1.Location = new System.Drawing.Point(237, 0);
            this.twoPropertiesLayoutControlItem_1.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.twoPropertiesLayoutControlItem_1.Name = "twoPropertiesLayoutControlItem_1";
            this.twoPropertiesLayoutControlItem_1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.twoPropertiesLayoutControlItem_1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("caption", "Условие")});
            this.twoPropertiesLayoutControlItem_1.Properties.DisplayMember = "caption";
            this.twoPropertiesLayoutControlItem_1.Properties.NullText = "";
            this.twoPropertiesLayoutControlItem_1.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.twoPropertiesLayoutControlItem_1.Properties.ShowFooter = false;
            this.twoPropertiesLayoutControlItem_1.Properties.ShowHeader = false;
            this.twoPropertiesLayoutControlItem_1.Properties.ValueMember = "value";
            this.twoPropertiesLayoutControlItem_1.Size = new System.Drawing.Size(44, 20);
            this.twoPropertiesLayoutControlItem_1.TabIndex = 2;
            // 
            // twoPropertiesLayoutControlItem_2
            // 
            this.twoPropertiesLayoutControlItem_2.Dock = System.Windows.Forms.DockStyle.Top;
            this.twoPropertiesLayoutControlItem_2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.twoPropertiesLayoutControlItem_2.Location = new System.Drawing.Point(285, 0);
            this.twoPropertiesLayoutControlItem_2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.twoPropertiesLayoutControlItem_2.Name = "twoPropertiesLayoutControlItem_2";
            this.twoPropertiesLayoutControlItem_2.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.twoPropertiesLayoutControlItem_2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.twoPropertiesLayoutControlItem_2.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.twoPropertiesLayoutControlItem_2.Size = new System.Drawing.Size(75, 20);
            this.twoPropertiesLayoutControlItem_2.TabIndex = 3;
            // 
            // ElementSelectorGrpComOptCursorColorsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.settingsGroupControl);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Name = "ElementSelectorGrpComOptCursorColorsSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 294);
            this.Text = "Цветовой тест";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.ElementSelectorGrpComOptCursorColorsSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.mainTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.defaultColor_ColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringParameter_ComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringDefinedBy_LookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloring_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fewColorsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloring_GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringColor_RepositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringParameter_ComboBoxColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringOperator_GridColumn_RepositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringConditionValue_GridColumn_RepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorType_PanelControl)).EndInit();
            this.oneColorType_PanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oneColors_GridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColors_GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorColor_RepositoryItemColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.oneColorConditionValue_RepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageDrawPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroupControl)).EndInit();
            this.settingsGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comparisonParametersPanelControl)).EndInit();
            this.comparisonParametersPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.twoPropertiesLayoutControlItem_2.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
