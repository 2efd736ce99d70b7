/*
 * Loads the online track coloring options from a TrackColoringSettings object into the editors
 * (GetControlSettings) and writes the editor values back (SetControlSettings). While loading, it
 * collects parameter names from the calc-parameter settings into two sorted sets. Those sets fill
 * the parameter combo boxes, either when loading or each time a combo's list opens. The color-mode
 * lookup decides which panel is visible. The preview picture is a gradient built from the default
 * color and the one-color list. A resize creates a new bitmap for it, and later edits redraw that
 * same bitmap.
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
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;


namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpIndOptOnlineTrackSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Color conditions for the Constant mode. SetControlSettings stores them as an array, or
        /// as null when the list is empty.
        /// </summary>
        private readonly List<ColorConditionProps> fewColors = new List<ColorConditionProps>();

        /// <summary>
        /// Colors for the Array mode. They also drive the preview, so any change to them is
        /// followed by a redraw.
        /// </summary>
        private readonly List<ColorProps> oneColors = new List<ColorProps>();

        /// <summary>
        /// Names of General parameters whose type is not Flag. The sorted set drops duplicates and
        /// keeps the combo items in alphabetical order.
        /// </summary>
        private readonly SortedSet<string> parametersNames = new SortedSet<string>();

        /// <summary>
        /// Names of General parameters that have statuses, Flag types included. It feeds the
        /// coloring-parameter combo only in ParameterValue mode.
        /// </summary>
        private readonly SortedSet<string> statusParametersNames = new SortedSet<string>();

        /// <summary>
        /// Choices for how the color is defined. The lookup's EditValue becomes the ColorDefinedBy
        /// value that the visibility switch and the popup filler branch on.
        /// </summary>
        [TranslatableAttribute]
        public LookUpEditItem[] colorDefinedByComboBoxItems =
        {
            new LookUpEditItem(AGInterfaces.ColorDefinedBy.Constant, "Константа"),
            new LookUpEditItem(AGInterfaces.ColorDefinedBy.ParameterValue, "Параметр"),
            new LookUpEditItem(AGInterfaces.ColorDefinedBy.Array, "По массиву номеров треков")
        };

        /// <summary>
        /// Condition operators offered both in the top operator lookup and in the fewColors grid's
        /// operator column.
        /// </summary>
        public LookUpEditItem[] operatorLookUpEditItems =
        {
            new LookUpEditItem(Operator.NoCondition, "(Без условия)"),
            new LookUpEditItem(Operator.Equal, "Равно"),
            new LookUpEditItem(Operator.NotEqual, "Не равно"),
            new LookUpEditItem(Operator.Greater, "Больше"),
            new LookUpEditItem(Operator.Less, "Меньше"),
            new LookUpEditItem(Operator.LessOrEqual, "Меньше или равно")
        };

        public DeviceDataHandlerGrpIndOptOnlineTrackSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The while loop with a break runs at most once and works as a type test: any settings
        /// object that is not TrackColoringSettings is left untouched. The casts expect the editors
        /// to hold values of the types GetControlSettings put there.
        /// </summary>
        private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            while (e.SettingsObject is TrackColoringSettings trackColoringSettings)
            {
                ConditionProps onlineTrack = trackColoringSettings.onlineTrack;
                onlineTrack.parameter = (string) comboBoxEditOnlineTrackParameter.EditValue;
                onlineTrack.oper = (Operator) lookUpEditOperator.EditValue;
                // The spin editor holds a decimal, while the condition stores a double.
                onlineTrack.value = Decimal.ToDouble((decimal) textEditConstant.EditValue);
                ColoringSettings onlineTrackColoring = trackColoringSettings.onlineTrackColoring;
                onlineTrackColoring.definedBy = (ColorDefinedBy) lookUpEditColorDefinedBy.EditValue;
                onlineTrackColoring.parameter = (string) comboBoxEditParameterForColoring.EditValue;
                // The color editor is set to StoreColorAsInteger, so its EditValue is an int color
                // rather than a Color.
                onlineTrackColoring.defaultColor = (int) colorEditOneColor.EditValue;
                // An empty list is saved as null, and GetControlSettings treats null as no
                // conditions.
                onlineTrackColoring.fewColors = fewColors.Count > 0 ? fewColors.ToArray() : null;
                // The saved one-color list passes through the same getUniqueColorProps filter that
                // the preview drawing uses.
                onlineTrackColoring.oneColors = oneColors.getUniqueColorProps();
                break;
            }
        }

        private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // DrawColorPicture draws into the existing image. Creating the bitmap here, when none
            // exists yet, gives later edits a bitmap to draw on.
            Image image = pictureBoxPreview.Image;
            while (image == null)
            {
                PictureBoxPreview_SizeChanged(pictureBoxPreview, EventArgs.Empty);
                break;
            }

            while (e.SettingsObject is TrackColoringSettings trackColoringSettings)
            {
                // Takes the first inherited CalcParameters settings object at the root for this
                // element's Guid. It keeps General parameters whose return type is undefined,
                // numeric or Flag.
                foreach (DeviceParameter parameter in ((CalcPrmsSettings) ((IAutoGRAPHShell) e.ShellProvider)
                        .GetMySettings(SettingsType.CalcParameters, ElementType.AGRoot, e.Guid, InheritType.Inherited)[0])
                    .parameters.OfType<DeviceParameter>().Where(parF => parF.list == DevPrmsType.General &&
                                                                        (parF.returnType == ReturnType.Undefined ||
                                                                         parF.returnType == ReturnType.Integer ||
                                                                         parF.returnType == ReturnType.UnsignedInteger ||
                                                                         parF.returnType == ReturnType.Short ||
                                                                         parF.returnType == ReturnType.UnsignedShort ||
                                                                         parF.returnType == ReturnType.Float ||
                                                                         parF.returnType == ReturnType.Double ||
                                                                         parF.returnType == ReturnType.Long ||
                                                                         parF.returnType == ReturnType.Flag ||
                                                                         parF.returnType == ReturnType.Byte)))
                {
                    // For example, a Flag parameter with statuses goes only into the status set,
                    // while an Integer parameter with statuses goes into both sets.
                    if (parameter.returnType != ReturnType.Flag)
                        parametersNames.Add(((DeviceParametersGroup) parameter).name);

                    if (parameter.hasStatuses)
                        statusParametersNames.Add(((DeviceParametersGroup) parameter).name);
                }

                // The top condition combo and the grid's in-cell parameter combo share the
                // non-Flag names. Items are appended, not cleared, on each call.
                comboBoxEditOnlineTrackParameter.Properties.Items.AddRange(parametersNames);
                repositoryItemComboBoxParameterList.Items.AddRange(parametersNames);
                ConditionProps givenCondition = trackColoringSettings.onlineTrack;
                ColoringSettings coloringSettings = trackColoringSettings.onlineTrackColoring;
                comboBoxEditOnlineTrackParameter.EditValue = givenCondition.parameter;
                // Assigning the mode raises EditValueChanged, which shows or hides the panels for
                // that mode.
                lookUpEditColorDefinedBy.EditValue = coloringSettings.definedBy;
                comboBoxEditParameterForColoring.EditValue = coloringSettings.parameter;
                lookUpEditOperator.EditValue = givenCondition.oper;
                textEditConstant.EditValue = givenCondition.value;
                // The handler is detached while the default color is assigned, so no redraw runs
                // before the one-color list below has been filled.
                colorEditOneColor.EditValueChanged -= ColorEditOneColor_EditValueChanged;
                colorEditOneColor.EditValue = coloringSettings.defaultColor;
                colorEditOneColor.EditValueChanged += ColorEditOneColor_EditValueChanged;

                // The lists are appended to, so any rows already present stay. Null or empty
                // arrays from settings add nothing.
                if (coloringSettings.fewColors != null)
                    fewColors.AddRange(coloringSettings.fewColors);
                if (coloringSettings.oneColors != null && coloringSettings.oneColors.Length > 0)
                    oneColors.AddRange(coloringSettings.oneColors);

                break;
            }
        }

        /// <summary>
        /// Delete-key handling for the condition grid. It works on the list behind the grid's
        /// BindingSource and needs no follow-up, because this grid does not feed the preview.
        /// </summary>
        private void GridViewFewColors_KeyDown(object sender, KeyEventArgs e)
        {
            while (sender is GridView gridView)
            {
                while (gridView.GridControl.DataSource is BindingSource dataSource)
                {
                    gridView.HandleDeleteKey<ColorConditionProps>(dataSource.DataSource as List<ColorConditionProps>,
                        e, null);
                    break;
                }

                break;
            }
        }

        /// <summary>
        /// Same as the condition grid, but removing a color changes the preview, so the callback
        /// redraws it.
        /// </summary>
        private void GridViewOneColor_KeyDown(object sender, KeyEventArgs e)
        {
            while (sender is GridView gridView)
            {
                while (gridView.GridControl.DataSource is BindingSource dataSource)
                {
                    gridView.HandleDeleteKey<ColorProps>(dataSource.DataSource as List<ColorProps>, e,
                        _ => DrawColorPicture());
                    break;
                }

                break;
            }
        }

        /// <summary>
        /// A new condition row starts with a color from the normal color array that getUniqueColor
        /// picks against the colors already in fewColors.
        /// </summary>
        private void GridViewFewColors_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ColorProps colorProps = (ColorProps) ((GridView) sender).GetRow(e.RowHandle);
            colorProps.color = ColorProps.getUniqueColor(fewColors, ColorProps.normalClorArray);
        }


        /// <summary>
        /// Same as for conditions, but the pick is checked against the one-color list.
        /// </summary>
        private void GridViewOneColors_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            ColorProps colorProps = (ColorProps) ((GridView) sender).GetRow(e.RowHandle);
            colorProps.color = ColorProps.getUniqueColor(oneColors, ColorProps.normalClorArray);
        }

        /// <summary>
        /// Both grids' color editors raise this, for the combo button and the delete button alike.
        /// The in-place editor's parent is the GridControl, and its focused view tells which grid
        /// it is. Only the one-color grid feeds the preview, so only it triggers a redraw.
        /// </summary>
        private void RepositoryItemButtonEditRemove_ButtonPressed(
            object sender, ButtonPressedEventArgs e)
        {
            GridControl parent = (GridControl) ((ButtonEdit) sender).Parent;
            GridView gridViewWithControl = (GridView) parent.FocusedView;
            gridViewWithControl.processDeleteButton(e.Button.Kind,
                _ =>
                {
                    if (gridViewWithControl == gridViewOneColor)
                        DrawColorPicture();
                }
            );
        }

        /// <summary>
        /// Constant shows the condition grid. ParameterValue shows only the coloring-parameter
        /// combo. Array shows that combo plus the one-color panel with the preview. Any other value
        /// leaves visibility unchanged.
        /// </summary>
        private void LookUpEditColorDefinedBy_EditValueChanged(object sender, EventArgs e)
        {
            ColorDefinedBy colorDefinedByValue = (ColorDefinedBy) lookUpEditColorDefinedBy.EditValue;
            switch (colorDefinedByValue)
            {
                case ColorDefinedBy.Constant:
                    comboBoxEditParameterForColoring.Visible = false;
                    gridControlFewColors.Visible = true;
                    panelControlSetDescriptionOneParameter.Visible = false;
                    break;
                case ColorDefinedBy.ParameterValue:
                    comboBoxEditParameterForColoring.Visible = true;
                    gridControlFewColors.Visible = false;
                    panelControlSetDescriptionOneParameter.Visible = false;
                    break;
                case ColorDefinedBy.Array:
                    comboBoxEditParameterForColoring.Visible = true;
                    panelControlSetDescriptionOneParameter.Visible = true;
                    gridControlFewColors.Visible = false;
                    break;
            }
        }


        /// <summary>
        /// The list is rebuilt each time it opens, so it follows the current mode. ParameterValue
        /// offers status parameters, Array offers all non-Flag names, and Constant leaves the list
        /// empty.
        /// </summary>
        private void LookUpEditColorDefinedBy_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ColorDefinedBy colorDefinedByValue = (ColorDefinedBy) lookUpEditColorDefinedBy.EditValue;
            ComboBoxEdit comboBox = (ComboBoxEdit) sender;
            comboBox.Properties.Items.Clear();

            switch (colorDefinedByValue)
            {
                case ColorDefinedBy.ParameterValue:
                    comboBox.Properties.Items.AddRange(statusParametersNames);
                    break;
                case ColorDefinedBy.Array:
                    comboBox.Properties.Items.AddRange(parametersNames);
                    break;
            }
        }


        /// <summary>
        /// With one shared color checked, the whole coloring group, including the mode selector and
        /// both grids, is disabled.
        /// </summary>
        private void LabelCheckBoxItemSameColor_CheckedChanged(object sender, EventArgs e)
        {
            groupControlOnlineTracksColoringSettings.Enabled = !checkEditSameColor.Checked;
        }

        private void ColorEditOneColor_EditValueChanged(object sender, EventArgs e)
        {
            DrawColorPicture();
        }

        /// <summary>
        /// Wired only to the one-color grid, since only its values affect the preview.
        /// </summary>
        private void GridViewColors_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            DrawColorPicture();
        }

        /// <summary>
        /// A resize needs a bitmap of the new size, so a fresh one replaces the previous image
        /// instead of being redrawn in place.
        /// </summary>
        private void PictureBoxPreview_SizeChanged(object sender, EventArgs e)
        {
            Bitmap bmp = new Bitmap(pictureBoxPreview.Width, pictureBoxPreview.Height);


            bmp.drawGradientPicture(colorEditOneColor.EditValue, (bindingSourceOneColors.DataSource as List<ColorProps>)
                .getUniqueColorProps());
            pictureBoxPreview.Image = bmp;
        }

        /// <summary>
        /// Draws into the bitmap made by the size handler rather than allocating a new one.
        /// </summary>
        private void DrawColorPicture()
        {
            (pictureBoxPreview.Image as Bitmap).drawGradientPicture(colorEditOneColor.EditValue,
                (bindingSourceOneColors.DataSource as List<ColorProps>).getUniqueColorProps());
            // Drawing into the bitmap does not repaint the picture box by itself, so it is
            // invalidated.
            pictureBoxPreview.Invalidate();
        }
    }
}
