/*
 * Edits one selected dashboard layout item in place. A label item gets only its caption edited,
 * while a gauge control is edited through its first gauge, whose runtime type (circular, linear,
 * digital or state indicator) decides which editor rows are shown. SetControl hands the item to
 * SelectComponent, which keeps the width and height spinners in step with the item's size and then
 * loads either the label or the gauge into the editors. The editors' change events write back into
 * the gauge and into its GaugeTag (parameter name, raw min and max, divider exponent, caption
 * text, min/max-from-parameter flag), and RefreshControl rebuilds the gauge's caption label from
 * them. The fields m_Layout, m_Gauge, m_SourceOfElement and m_Label hold that selection for all
 * handlers; most handlers return early while m_Gauge is null, and ShellProvider must be assigned
 * before a gauge is selected because RefreshParameters reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHDashboard.UI
{
    public partial class CustomizationForm : UserCustomizationForm
    {
        #region Constructors

        /// <summary>
        /// The parameter lookup is bound to the m_Parameters list instance itself, which
        /// RefreshParameters clears and refills rather than replaces.
        /// </summary>
        public CustomizationForm()
        {
            this.InitializeComponent();
            this.luiDisplayMode.Properties.DataSource = this.DisplayMode;
            this.teParameterName.Properties.DataSource = this.m_Parameters;
        }
  
        #endregion

        #region Public fields
        /// <summary>
        /// Caption put on the image editor's button each time a gauge is loaded.
        /// </summary>
        [Translatable]
        public string ImageChangeCaption = "Letöltés";
        [Translatable]
        public string FilterOpenFileDialog = "Képek(*.png)|*.png|Minden fájl(*.*)|*.*";
        [Translatable]
        public string Hint = "*Maximális érték adatbázisból kerül kiolvasásra";
        /// <summary>
        /// Each item's Value is a DigitalGaugeDisplayMode; luiDisplayMode uses "Value" as
        /// ValueMember, so SetDisplayMode can cast EditValue straight back to the enum and
        /// SetComponentToGauge finds the row by that value.
        /// </summary>
        [Translatable] 
        public LookUpEditItem[] DisplayMode =
        {
            new LookUpEditItem(DigitalGaugeDisplayMode.SevenSegment, "Szöveg"),
            new LookUpEditItem(DigitalGaugeDisplayMode.FourteenSegment, "Szöveg másolat"),
            new LookUpEditItem(DigitalGaugeDisplayMode.Matrix5x8, "Hétszegmenses"),
            new LookUpEditItem(DigitalGaugeDisplayMode.Matrix8x14, "Tizenkilencszegmenses")
        };
        /// <summary>
        /// RefreshParameters casts this to AGInterfaces.IAutoGRAPHShell without a null check, so it
        /// must be set before a gauge is selected; SetParameterColor tolerates null and then only
        /// skips translating the dialog.
        /// </summary>
        public AGInterfaces.UI.IAutoGRAPHShell ShellProvider;
        /// <summary>
        /// Called with the gauge control after a new parameter name is written into its tag; may be
        /// left null.
        /// </summary>
        public Action<GaugeControl> UpdateParameter;
        #endregion

        #region Internal methods

        /// <summary>
        /// Entry point for the host; SelectComponent does the loading, and an unselected or null
        /// item leaves no gauge to edit.
        /// </summary>
        internal void SetControl(LayoutControlItem currentControl)
        {
            HideLayout();
            this.SelectComponent(currentControl);
        }
        #endregion

        #region Private fields

        /// <summary>
        /// Layout item being edited; its control's SizeChanged is hooked to BoundToSize and
        /// unhooked on reselection and in Dispose.
        /// </summary>
        private LayoutControlItem m_Layout;
        /// <summary>
        /// Gauge control of the selected item, or null for a label or no selection; nearly every
        /// change handler returns early while this is null.
        /// </summary>
        private GaugeControl m_Gauge;
        /// <summary>
        /// First gauge inside m_Gauge; its runtime type picks the visible rows, the scale to update
        /// and the return-type filter for parameters.
        /// </summary>
        private IGauge m_SourceOfElement;
        /// <summary>
        /// Set when the selected item is a SimpleLabelItem; ChangeCaption writes into it when no
        /// gauge is selected.
        /// </summary>
        private SimpleLabelItem m_Label;
        private const string CustomLabel = "CustomLabel";
        /// <summary>
        /// Parameters offered in teParameterName, already filtered by return type for the current
        /// gauge and sorted.
        /// </summary>
        private readonly List<DevPrmInfo> m_Parameters = new List<DevPrmInfo>();
        /// <summary>
        /// Unit step for a move along X; left sets 1, right key sets -1, up and down set 0.
        /// </summary>
        private float m_MouseToolTipShiftX;
        /// <summary>
        /// Unit step for a move along Y; up sets 1 and down sets -1.
        /// </summary>
        private float m_MouseToolTipShiftY;
        /// <summary>
        /// Environment.TickCount taken when a mouse press starts timer1.
        /// </summary>
        private int m_TickTime;
        /// <summary>
        /// Power of ten for each cbDivider index (x1, x10, x100, x1000); m_Multipliers[i] equals
        /// 10^i, so it agrees with the Math.Pow(10, Devider) used by the min/max handlers.
        /// </summary>
        private readonly int[] m_Multipliers = { 1, 10, 100, 1000 };
        /// <summary>
        /// Keyed by the exact runtime type of m_SourceOfElement; a gauge type missing here makes
        /// the lookup in RefreshParameters throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<Type, Func<ReturnType, bool>> m_ReturnTypeFilter = new Dictionary<Type, Func<ReturnType, bool>>
                                                                                           {
                                                                                               {typeof(LinearGauge), IsAnyReturnType},
                                                                                               {typeof(CircularGauge), IsAnyReturnType},
                                                                                               {typeof(DigitalGauge), IsNotBoolReturnType},
                                                                                               {typeof(StateIndicatorGauge), IsStateReturnType}
                                                                                           };
        #endregion

        #region Private methods

        /// <summary>
        /// A null or unselected item only clears m_Gauge; m_Layout and m_Label keep their previous
        /// values.
        /// </summary>
        private void SelectComponent(LayoutControlItem value)
        {
            #region Sync the layout
            if (value == null || !value.Selected)
            {
                m_Gauge = null;
                return;
            }
            // Unhooking the previous item first keeps exactly one SizeChanged subscription, so an
            // old item's resize no longer overwrites the spinners.
            if (this.m_Layout != null && this.m_Layout.Control != null)
                this.m_Layout.Control.SizeChanged -= this.BoundToSize;
            this.m_Layout = value;
            // Pushes the new item's size into the spinners at once instead of waiting for its
            // first resize.
            this.BoundToSize(null, null);
            if (value.Control != null)
                value.Control.SizeChanged += BoundToSize;
            #endregion
            #region Sync the gauge
            // Label items have no gauge, so only the caption row is shown for them and m_Gauge
            // is cleared.
            m_Gauge = null;
            // Label items are tested first; they have no control, so the gauge branch below would
            // find nothing.
            this.m_Label = value as SimpleLabelItem;
            if (this.m_Label != null)
            {
                SetComponentToLabel(this.m_Label);
                return;
            }
            // A control that is not a GaugeControl leaves m_Gauge null and the editors untouched.
            m_Gauge = value.Control as GaugeControl;
            if (m_Gauge != null)
                SetComponentToGauge();
            #endregion
        }

        /// <summary>
        /// SetControlWidth and SetControlHeight see the same value the item already has and return,
        /// so this copy does not loop back into a resize.
        /// </summary>
        private void BoundToSize(object sender, EventArgs e)
        {
            this.nseLayoutControlWidth.Value = this.m_Layout.Width;
            this.nseLayoutControlHeight.Value = this.m_Layout.Height;
        }

        /// <summary>
        /// Only the caption row is switched on, while the gauge rows are hidden in one
        /// Begin/EndUpdate batch; setting meCaption.Text fires ChangeCaption, which writes the text
        /// back to the label because m_Gauge is null.
        /// </summary>
        private void SetComponentToLabel(BaseLayoutItem layout)
        {
            this.lblText.Hide();
            #region Hide and show elements on the form
            this.layoutControl1.BeginUpdate();
            this.ltibCaption.Visibility = LayoutVisibility.Always;
            this.ltibParameterName.Visibility = this.ltibDigitCount.Visibility = this.ltibDisplayMode.Visibility = this.ltibColor.Visibility =
                this.ltibImage.Visibility = this.ltibPosition.Visibility = this.ltibRight.Visibility = this.ltibLeft.Visibility =
                this.ltibDown.Visibility = this.ltibUp.Visibility = this.ltibParameterSetMinMax.Visibility = this.ltibNumericDevider.Visibility =
                this.ltibParameterMax.Visibility = this.ltibParameterMin.Visibility = this.ltibSubTickCount.Visibility = this.ltibTickCount.Visibility = LayoutVisibility.Never;
            this.layoutControl1.EndUpdate();
            #endregion
            this.meCaption.Text = layout.Text;
            this.layoutControl1.Visible = true;
        }

        /// <summary>
        /// Gauges[0] is read directly, so the control must hold at least one gauge. Row rules: min,
        /// max, divider and tick rows for circular and linear; caption and position rows for every
        /// type except state indicator; image and color for circular; display mode and digit count
        /// for digital. Because m_Gauge is already set, each spinner value assigned below fires its
        /// handler, which writes the same value back into the gauge.
        /// </summary>
        private void SetComponentToGauge()
        {
            this.m_SourceOfElement = this.m_Gauge.Gauges[0];
            this.lblText.Hide();
            this.beImage.Properties.Buttons[0].Caption = this.ImageChangeCaption;
            #region Hide and show elements on the form
            this.layoutControl1.BeginUpdate();
            this.ltibParameterName.Visibility = LayoutVisibility.Always;
            IGauge source = this.m_SourceOfElement;
            this.ltibTickCount.Visibility = this.ltibSubTickCount.Visibility = this.ltibParameterMin.Visibility = this.ltibParameterMax.Visibility =
                this.ltibNumericDevider.Visibility = this.ltibParameterSetMinMax.Visibility = ToVisibility(source is CircularGauge || source is LinearGauge);
            this.ltibCaption.Visibility = this.ltibUp.Visibility = this.ltibDown.Visibility = this.ltibLeft.Visibility =
                this.ltibRight.Visibility = this.ltibPosition.Visibility = ToVisibility(!(source is StateIndicatorGauge));
            this.ltibImage.Visibility = this.ltibColor.Visibility = ToVisibility(source is CircularGauge);
            this.ltibDisplayMode.Visibility = this.ltibDigitCount.Visibility = ToVisibility(source is DigitalGauge);
            RefreshParameters();
            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                if (circularGauge.Scales.Any())
                {
                    ArcScaleComponent arcScaleComponent = circularGauge.Scales[0];
                    this.seSMajor.Value = (decimal)arcScaleComponent.MajorTickCount;
                    this.seSMinor.Value = (decimal)arcScaleComponent.MinorTickCount;
                }
                // Color and image rows stay visible only if the circular gauge has a label besides
                // the caption label; otherwise there is nothing for them to restyle.
                if (circularGauge.Labels.FirstOrDefault(l => l.Name != DashboardStaticRepository.CaptionName) != null)
                    this.ceColor.Color = this.m_Gauge.ColorScheme.Color;
                else
                    this.ltibColor.Visibility = this.ltibImage.Visibility = LayoutVisibility.Never;
            }
            else
            {
                DigitalGauge digitalGauge = gauge as DigitalGauge;
                if (digitalGauge != null)
                {
                    // Finds the row whose Value equals the gauge's current display mode, so the
                    // lookup shows the matching caption.
                    this.luiDisplayMode.ItemIndex = this.luiDisplayMode.Properties.GetDataSourceRowIndex("Value", digitalGauge.DisplayMode);
                    this.seDigitCount.Value = digitalGauge.DigitCount;
                }
                else
                {
                    LinearGauge linearGauge = gauge as LinearGauge;
                    if (linearGauge != null && linearGauge.Scales.Any())
                    {
                        LinearScaleComponent linearScaleComponent = linearGauge.Scales[0];
                        this.seSMajor.Value = (decimal)linearScaleComponent.MajorTickCount;
                        this.seSMinor.Value = (decimal)linearScaleComponent.MinorTickCount;
                    }
                }
            }
            this.layoutControl1.EndUpdate();
            #endregion
            // Without a GaugeTag, the editors keep their previous values and the layout is not
            // made visible here.
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag == null)
                return;
            // The saved name must match an entry in the filtered list; a parameter whose type the
            // filter rejects comes back as null, and the checkbox is then left as it was.
            this.teParameterName.EditValue = this.m_Parameters.FirstOrDefault(p => p.name == tag.Parameter);
            if (this.teParameterName.EditValue != null)
                cbSetMinMax.Checked = tag.SetMinMaxFromParameter;
            // Min is restored before max and the divider; SetParameterMinValue then rescales using
            // the current scale maximum and tag.Devider, not the spinner for max.
            this.sePMin.Value = (decimal)tag.MinValue;
            this.sePMax.Value = (decimal)tag.MaxValue;
            // ValueCompute fires here, but the index equals tag.Devider, so its ratio is 1 and
            // nothing is rescaled.
            this.cbDivider.SelectedIndex = tag.Devider;
            this.meCaption.Text = tag.Text;
            RefreshControl();
            this.layoutControl1.Visible = true;
        }

        private void CustomizationForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Always stores the raw minimum in the tag; the scale is changed only when the minimum is
        /// not being taken from the parameter. Example: min 500 with Devider 2 puts 500 / 100 = 5
        /// on the scale, and the three colour bands are then re-split.
        /// </summary>
        private void SetParameterMinValue(object sender, EventArgs e)
        {
            if (m_Gauge == null)
                return;
            float minValue = (float)this.sePMin.Value;
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag == null)
                return;
            tag.MinValue = minValue;
            // When min/max come from the parameter, Check_Changed owns the scale limits, so only
            // the tag is updated.
            if (cbSetMinMax.Enabled && cbSetMinMax.Checked) return;
            float devider = (float)(Math.Pow(10.0, tag.Devider));
            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                ArcScaleComponent arcScaleComponent = circularGauge.Scales.FirstOrDefault();
                if (arcScaleComponent == null)
                    return;
                arcScaleComponent.MinValue = minValue / devider;
                ScaleRangesSetMinMax(arcScaleComponent.Ranges, arcScaleComponent.MinValue, arcScaleComponent.MaxValue);
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            LinearScaleComponent linearScaleComponent = linearGauge.Scales.FirstOrDefault();
            if (linearScaleComponent == null)
                return;
            linearScaleComponent.MinValue = minValue / devider;
            ScaleRangesSetMinMax(linearScaleComponent.Ranges, linearScaleComponent.MinValue, linearScaleComponent.MaxValue);
        }

        /// <summary>
        /// Same as SetParameterMinValue, for the maximum; for example, max 3000 with Devider 3 puts
        /// 3 on the scale.
        /// </summary>
        private void SetParameterMaxValue(object sender, EventArgs e)
        {
            if (m_Gauge == null)
                return;
            float maxValue = (float)this.sePMax.Value;
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag == null)
                return;
            tag.MaxValue = maxValue;
            if (cbSetMinMax.Enabled && cbSetMinMax.Checked) return;
            float devider = (float)(Math.Pow(10.0, tag.Devider));
            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                ArcScaleComponent arcScaleComponent = circularGauge.Scales.FirstOrDefault();
                if (arcScaleComponent == null)
                    return;
                arcScaleComponent.MaxValue = maxValue / devider;
                ScaleRangesSetMinMax(arcScaleComponent.Ranges, arcScaleComponent.MinValue, arcScaleComponent.MaxValue);
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            LinearScaleComponent linearScaleComponent = linearGauge.Scales.FirstOrDefault();
            if (linearScaleComponent == null)
                return;
            linearScaleComponent.MaxValue = maxValue / devider;
            ScaleRangesSetMinMax(linearScaleComponent.Ranges, linearScaleComponent.MinValue, linearScaleComponent.MaxValue);
        }

        /// <summary>
        /// Splits [min, max] into three equal bands. A non-empty list must hold at least three
        /// ranges, and only the first three are set. Example: min 0, max 90 gives bandWidth 30 and
        /// bands 0–30, 30–60, 60–90.
        /// </summary>
        private static void ScaleRangesSetMinMax(BaseReadOnlyList<IRange> ranges, float min, float max)
        {
            if (!ranges.Any())
                return;
            float bandWidth = (max - min) / 3f;
            ranges[0].StartValue = min;
            ranges[0].EndValue = (ranges[1].StartValue = bandWidth + min);
            ranges[1].EndValue = (ranges[2].StartValue = bandWidth * 2f + min);
            ranges[2].EndValue = max;
        }

        /// <summary>
        /// Scales[0] is indexed directly, unlike the Any() guard in SetComponentToGauge, so the
        /// gauge needs at least one scale.
        /// </summary>
        private void SetParameterMajorTickCount(object sender, EventArgs e)
        {
            if (m_Gauge == null)
                return;
            IGauge gauge = m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                circularGauge.Scales[0].MajorTickCount = (int)this.seSMajor.Value;
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            linearGauge.Scales[0].MajorTickCount = (int)this.seSMajor.Value;
        }

        /// <summary>
        /// Mirror of SetParameterMajorTickCount for minor ticks; the designer caps the spinner at
        /// 9.
        /// </summary>
        private void SetParameterMinorTickCount(object sender, EventArgs e)
        {
            if (m_Gauge == null)
                return;
            IGauge gauge = m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                circularGauge.Scales[0].MinorTickCount = (int)this.seSMinor.Value;
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            linearGauge.Scales[0].MinorTickCount = (int)this.seSMinor.Value;
        }

        /// <summary>
        /// For a state indicator, a dialog lets the user pick a replacement gauge; on OK its first
        /// indicator is set to state 2 and it replaces all gauges in the control. Other gauge types
        /// go through StyleChooser, and the first label then takes the tick-text brush so the
        /// caption matches the scale text.
        /// </summary>
        private void SetParameterColor(object sender, EventArgs e)
        {
            if (this.m_SourceOfElement is StateIndicatorGauge)
            {
                StateIndicators stateIndicators = new StateIndicators();
                AGInterfaces.UI.IAutoGRAPHShell shellProvider = this.ShellProvider;
                if (shellProvider != null)
                {
                    shellProvider.TranslateForm(stateIndicators);
                }
                if (stateIndicators.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                    return;
                stateIndicators.SelectedItem.Indicators[0].StateIndex = 2;
                this.m_Gauge.Gauges.Clear();
                this.m_Gauge.Gauges.Add(stateIndicators.SelectedItem);
                this.m_Gauge.Refresh();
                return;
            }
            StyleChooser.Show(this.m_SourceOfElement);
            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                if (circularGauge.Labels.Any() && circularGauge.Scales.Any())
                    circularGauge.Labels[0].AppearanceText.TextBrush = circularGauge.Scales[0].AppearanceTickmarkText.TextBrush;
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            if (linearGauge.Labels.Any() && linearGauge.Scales.Any())
                linearGauge.Labels[0].AppearanceText.TextBrush = linearGauge.Scales[0].AppearanceTickmarkText.TextBrush;
        }

        /// <summary>
        /// Clears the list first, so a null result from the viewer leaves it empty. The casts of
        /// ShellProvider and Viewer throw if the objects do not implement those interfaces.
        /// </summary>
        private void RefreshParameters()
        {
            this.m_Parameters.Clear();
            AGInterfaces.IAutoGRAPHShell shell = (AGInterfaces.IAutoGRAPHShell)this.ShellProvider;
            IViewerProvider viewerProvider = (IViewerProvider)shell.Viewer;
            SourceInfo sourceInfo;
            Guid groupOrDevice = viewerProvider.GetCurrentDSGroupOrDevice(out sourceInfo);
            DevPrmsGroupInfo[] groups;
            // All groups are taken when a TS group or device is current and either source info
            // came back or no DS group or device is set; otherwise only the parameters of the DS
            // group or device are read.
            if (viewerProvider.GetCurrentTSGroupOrDevice() != Guid.Empty && (sourceInfo != null || groupOrDevice == Guid.Empty))
                groups = viewerProvider.GetDevPrmsGroupInfoArray(DevPrmsType.All, ImagesSize.Small);
            else
                groups = shell.Viewer.GetDevPrmsGroupInfoArray(groupOrDevice, DevPrmsType.Parameters, ImagesSize.Small);
            if (groups == null)
                return;
            Type gaugeType = this.m_SourceOfElement.GetType();
            foreach (DevPrmsGroupInfo group in groups)
            {
                // Entries are either single parameters or groups holding devPrmInfoArray; both
                // pass through the return-type filter for the current gauge type.
                DevPrmInfo parameter = group as DevPrmInfo;
                if (parameter != null)
                {
                    if (this.m_ReturnTypeFilter[gaugeType](parameter.returnType))
                        this.m_Parameters.Add(parameter);
                }
                else
                {
                    foreach (DevPrmInfo item in group.devPrmInfoArray.Where(p => this.m_ReturnTypeFilter[gaugeType](p.returnType)))
                        this.m_Parameters.Add(item);
                }
            }
            // Sorted by the param field with ordinal, case-sensitive comparison, while the
            // drop-down shows the name field.
            this.m_Parameters.Sort((first, second) => string.CompareOrdinal(first.param, second.param));
            // The drop-down shows at most 20 rows: 7 parameters show 7 rows, and 35 show 20 with
            // scrolling.
            this.teParameterName.Properties.DropDownRows = this.m_Parameters.Count < 20 ? this.m_Parameters.Count : 20;
        }

        /// <summary>
        /// Digital gauges accept every return type except Bool.
        /// </summary>
        private static bool IsNotBoolReturnType(ReturnType returnType)
        {
            return returnType != ReturnType.Bool;
        }

        /// <summary>
        /// State indicators accept only the integer types Byte, Short, Int and Long.
        /// </summary>
        private static bool IsStateReturnType(ReturnType returnType)
        {
            return returnType == ReturnType.Byte || returnType == ReturnType.Short || returnType == ReturnType.Int || returnType == ReturnType.Long;
        }

        /// <summary>
        /// The checkbox is enabled only for circular or linear gauges whose chosen parameter has a
        /// non-zero min or max; a parameter with min 0 and max 0 disables it. Disabling matters
        /// because the min/max handlers test Enabled together with Checked. Afterwards the new name
        /// goes into the tag, the host is notified and the caption is rebuilt to show the
        /// parameter's unit.
        /// </summary>
        private void ParameterNameChanged(object sender, EventArgs e)
        {
            if (m_Gauge == null)
                return;
            DevPrmInfo parameter = this.teParameterName.EditValue as DevPrmInfo;
            this.cbSetMinMax.Enabled = (this.m_SourceOfElement is CircularGauge || this.m_SourceOfElement is LinearGauge)
                && this.teParameterName.EditValue != null && parameter != null
                && (!parameter.min.Equals(0d) || !parameter.max.Equals(0d));
            if (parameter == null)
                return;
            if (this.teParameterName.EditValue == null)
                return;
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag != null)
                tag.Parameter = parameter.name;
            if (UpdateParameter != null)
                UpdateParameter(m_Gauge);
            RefreshControl();
        }

        /// <summary>
        /// With a gauge, the text goes into the tag and the caption label is rebuilt; with no
        /// gauge, it becomes the selected label item's text directly.
        /// </summary>
        private void ChangeCaption(object sender, EventArgs e)
        {
            MemoExEdit memoExEdit = (MemoExEdit)sender;
            if (this.m_Gauge == null)
            {
                if (this.m_Label != null)
                    this.m_Label.Text = memoExEdit.Text;
                return;
            }
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag != null)
                tag.Text = memoExEdit.Text;
            RefreshControl();
        }

        /// <summary>
        /// Repeats the move on each tick while an arrow button is held; the matching MouseUp
        /// handler stops the timer.
        /// </summary>
        private void TimerTickEvent(object sender, EventArgs e)
        {
            MoveLayoutItem();
        }

        /// <summary>
        /// Up means a step of (0, 1); the timer then repeats MoveLayoutItem until the button is
        /// released.
        /// </summary>
        private void BtnUpMouseDown(object sender, MouseEventArgs e)
        {
            this.m_MouseToolTipShiftX = 0f;
            this.m_MouseToolTipShiftY = 1f;
            this.m_TickTime = Environment.TickCount;
            this.timer1.Start();
        }

        private void BtnUpMouseUp(object sender, MouseEventArgs e)
        {
            this.timer1.Stop();
        }

        /// <summary>
        /// Down means a step of (0, -1).
        /// </summary>
        private void BtnDownMouseDown(object sender, MouseEventArgs e)
        {
            this.m_MouseToolTipShiftX = 0f;
            this.m_MouseToolTipShiftY = -1f;
            this.m_TickTime = Environment.TickCount;
            this.timer1.Start();
        }

        private void BtnDownMouseUp(object sender, MouseEventArgs e)
        {
            this.timer1.Stop();
        }

        /// <summary>
        /// Left means a step of (1, 0).
        /// </summary>
        private void BtnLeftMouseDown(object sender, MouseEventArgs e)
        {
            this.m_MouseToolTipShiftX = 1f;
            this.m_MouseToolTipShiftY = 0f;
            this.m_TickTime = Environment.TickCount;
            this.timer1.Start();
        }

        private void BtnLeftMouseUp(object sender, MouseEventArgs e)
        {
            this.timer1.Stop();
        }

        private void BtnRightMouseUp(object sender, MouseEventArgs e)
        {
            this.timer1.Stop();
        }

        /// <summary>
        /// A key press moves one step at once, with no timer.
        /// </summary>
        private void BtnUpKeyDown(object sender, KeyEventArgs e)
        {
            this.m_MouseToolTipShiftX = 0f;
            this.m_MouseToolTipShiftY = 1f;
            MoveLayoutItem();
        }

        private void BtnLeftKeyDown(object sender, KeyEventArgs e)
        {
            this.m_MouseToolTipShiftX = 1f;
            this.m_MouseToolTipShiftY = 0f;
            MoveLayoutItem();
        }

        /// <summary>
        /// The right key means a step of (-1, 0).
        /// </summary>
        private void BtnRightKeyDown(object sender, KeyEventArgs e)
        {
            this.m_MouseToolTipShiftX = -1f;
            this.m_MouseToolTipShiftY = 0f;
            MoveLayoutItem();
        }

        /// <summary>
        /// Stores the flag, then sets the scale limits either from the selected parameter's min and
        /// max (checked) or from the spinners (unchecked), divided by 10^Devider. Example:
        /// parameter 0..5000 with Devider 1 gives a scale of 0..500. If the box is checked with no
        /// selected row, only the flag is stored. Scales[0] is indexed directly.
        /// </summary>
        private void Check_Changed(object sender, EventArgs e)
        {
            if (this.m_Gauge == null)
                return;
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag == null)
                return;
            tag.SetMinMaxFromParameter = this.cbSetMinMax.Checked;
            if (this.m_Gauge == null)
                return;
            float min, max;
            if (cbSetMinMax.Checked)
            {
                DevPrmInfo selectedParameter = this.teParameterName.GetSelectedDataRow() as DevPrmInfo;
                if (selectedParameter == null)
                    return;
                min = (float)selectedParameter.min;
                max = (float)selectedParameter.max;
            }
            else
            {
                min = (float)this.sePMin.Value;
                max = (float)this.sePMax.Value;
            }
            float multi = (float)(Math.Pow(10.0, tag.Devider));
            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                ArcScaleComponent arcScaleComponent = circularGauge.Scales[0];
                arcScaleComponent.MinValue = min / multi;
                arcScaleComponent.MaxValue = max / multi;
                ScaleRangesSetMinMax(arcScaleComponent.Ranges, arcScaleComponent.MinValue, arcScaleComponent.MaxValue);
                return;
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge == null)
                return;
            LinearScaleComponent linearScaleComponent = linearGauge.Scales[0];
            linearScaleComponent.MinValue = min / multi;
            linearScaleComponent.MaxValue = max / multi;
            ScaleRangesSetMinMax(linearScaleComponent.Ranges, linearScaleComponent.MinValue, linearScaleComponent.MaxValue);
        }

        /// <summary>
        /// Runs when the form is shown; it keeps the window chrome and resizes to the layout root's
        /// minimum width. Example: Width 239 and ClientWidth 223 leave 16 of chrome, so a root
        /// minimum of 200 gives Width 216.
        /// </summary>
        private void done(object sender, EventArgs e)
        {
            int width = Width - layoutControl1.ClientWidth;
            Width = layoutControl1.Root.MinSize.Width + width;
        }

        /// <summary>
        /// Rescales min, max and current value by old multiplier / new multiplier. Example: going
        /// from x1 (index 0) to x100 (index 2) gives 1/100, so 0..5000 becomes 0..50. This matches
        /// the min/max handlers, which divide the raw tag value 5000 by 10^2.
        /// </summary>
        private void ValueCompute(object sender, EventArgs e)
        {
            GaugeTag tag = (this.m_Gauge == null ? null : this.m_Gauge.Tag) as GaugeTag;
            if (tag == null) return;

            RefreshControl();
            // tag.Devider still holds the old index here; it is updated only at the end, because
            // this ratio needs both values.
            float multiplier = (float)m_Multipliers[tag.Devider] / (float)m_Multipliers[this.cbDivider.SelectedIndex];

            IGauge gauge = this.m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                ArcScaleComponent arcScaleComponent = circularGauge.Scales[0];
                arcScaleComponent.MinValue *= multiplier;
                arcScaleComponent.MaxValue *= multiplier;
                arcScaleComponent.Value *= multiplier;
                ScaleRangesSetMinMax(arcScaleComponent.Ranges, arcScaleComponent.MinValue, arcScaleComponent.MaxValue);
            }
            else
            {
                LinearGauge linearGauge = gauge as LinearGauge;
                if (linearGauge != null)
                {
                    LinearScaleComponent linearScaleComponent = linearGauge.Scales[0];
                    linearScaleComponent.MinValue *= multiplier;
                    linearScaleComponent.MaxValue *= multiplier;
                    linearScaleComponent.Value *= multiplier;
                    ScaleRangesSetMinMax(linearScaleComponent.Ranges, linearScaleComponent.MinValue, linearScaleComponent.MaxValue);
                }
            }
            tag.Devider = this.cbDivider.SelectedIndex;
        }

        /// <summary>
        /// Builds the caption label as optional divider text, a space, the unit, a line break, then
        /// the caption. Example: x10, "km/h" and "Speed" give "x10 km/h" above "Speed". Index 0
        /// (x1) adds no divider text.
        /// </summary>
        private void RefreshControl()
        {
            if (this.m_Gauge == null)
                return;
            LabelComponent label = GetLabelComponent();
            if (label != null)
            {
                string unitLine = null;
                if (this.cbDivider.SelectedIndex > 0)
                    unitLine = this.cbDivider.Text;
                DevPrmInfo parameter = this.teParameterName.EditValue as DevPrmInfo;
                if (parameter != null && !string.IsNullOrWhiteSpace(parameter.unit))
                {
                    if (!string.IsNullOrWhiteSpace(unitLine))
                        unitLine += " ";
                    unitLine += parameter.unit;
                }
                if (!string.IsNullOrWhiteSpace(unitLine))
                    unitLine += Environment.NewLine;
                label.Text = unitLine + this.meCaption.Text;
            }
            this.layoutControl1.BeginUpdate();
            // The position rows are shown only when the caption label exists and has visible text,
            // so a gauge without a caption label hides them.
            this.ltibUp.Visibility = this.ltibDown.Visibility = this.ltibLeft.Visibility = this.ltibRight.Visibility =
                this.ltibPosition.Visibility = ToVisibility(!string.IsNullOrWhiteSpace(label != null ? label.Text : null));
            this.layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Each gauge type looks up its caption label by a fixed name; state indicators and any
        /// other types return null.
        /// </summary>
        private LabelComponent GetLabelComponent()
        {
            IGauge gauge = m_SourceOfElement;
            CircularGauge circularGauge = gauge as CircularGauge;
            if (circularGauge != null)
            {
                if (circularGauge.Labels == null || !circularGauge.Labels.Any())
                    return null;
                return circularGauge.Labels.FirstOrDefault(l => l.Name == "circularCaption");
            }
            LinearGauge linearGauge = gauge as LinearGauge;
            if (linearGauge != null)
            {
                if (linearGauge.Labels == null || !linearGauge.Labels.Any())
                    return null;
                return linearGauge.Labels.FirstOrDefault(l => l.Name == "linearCaption");
            }
            DigitalGauge digitalGauge = gauge as DigitalGauge;
            if (digitalGauge != null)
            {
                if (digitalGauge.Labels == null || !digitalGauge.Labels.Any())
                    return null;
                return digitalGauge.Labels.FirstOrDefault(l => l.Name == "digitalCaption");
            }
            return null;
        }

        /// <summary>
        /// Clears the editors of the root group's direct items by editor type; assigning each value
        /// fires that editor's change handler.
        /// </summary>
        private void ResetControls()
        {
            foreach (BaseLayoutItem baseItem in this.layoutControlGroup1.Items)
            {
                LayoutControlItem item = baseItem as LayoutControlItem;
                if (item == null)
                    continue;
                Control control = item.Control;
                LookUpEdit lookUpEdit = control as LookUpEdit;
                if (lookUpEdit != null)
                {
                    lookUpEdit.EditValue = null;
                    continue;
                }
                CheckEdit checkEdit = control as CheckEdit;
                if (checkEdit != null)
                {
                    checkEdit.Checked = false;
                    continue;
                }
                SpinEdit spinEdit = control as SpinEdit;
                if (spinEdit != null)
                {
                    spinEdit.Value = decimal.Zero;
                    continue;
                }
                ComboBoxEdit comboBoxEdit = control as ComboBoxEdit;
                if (comboBoxEdit != null)
                {
                    comboBoxEdit.SelectedIndex = 0;
                    continue;
                }
                MemoExEdit memoExEdit = control as MemoExEdit;
                if (memoExEdit != null)
                    memoExEdit.Text = string.Empty;
            }
        }

        /// <summary>
        /// With no gauge, the editors are reset; otherwise the parameter list is rebuilt for the
        /// current gauge and the saved parameter is reselected, as at the end of
        /// SetComponentToGauge, while other editors keep their values.
        /// </summary>
        public override void Refresh()
        {
            if (this.m_Gauge == null)
            {
                ResetControls();
                return;
            }
            RefreshParameters();
            GaugeTag tag = this.m_Gauge.Tag as GaugeTag;
            if (tag == null)
                return;
            this.teParameterName.EditValue = this.m_Parameters.FirstOrDefault(p => p.name == tag.Parameter);
            if (this.teParameterName.EditValue != null)
                cbSetMinMax.Checked = tag.SetMinMaxFromParameter;
        }

        /// <summary>
        /// The designer limits the spinner to 0..64 digits.
        /// </summary>
        private void SetDigitCount(object sender, EventArgs e)
        {
            DigitalGauge digitalGauge = this.m_SourceOfElement as DigitalGauge;
            if (digitalGauge == null || this.m_Gauge == null)
            {
                return;
            }
            SpinEdit spinEdit = sender as SpinEdit;
            if (spinEdit != null)
            {
                digitalGauge.DigitCount = (int)spinEdit.Value;
            }
        }

        /// <summary>
        /// EditValue is the Value member of the chosen row, a DigitalGaugeDisplayMode.
        /// </summary>
        private void SetDisplayMode(object sender, EventArgs e)
        {
            DigitalGauge digitalGauge = this.m_SourceOfElement as DigitalGauge;
            if (digitalGauge == null || this.m_Gauge == null)
            {
                return;
            }
            LookUpEdit lookUpEdit = sender as LookUpEdit;
            if (lookUpEdit != null)
            {
                digitalGauge.DisplayMode = (DigitalGaugeDisplayMode)lookUpEdit.EditValue;
            }
        }

        private static LayoutVisibility ToVisibility(bool visible)
        {
            return visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }

        #region Setters
        /// <summary>
        /// Writes to the control's color scheme, the same value SetComponentToGauge reads into
        /// ceColor.
        /// </summary>
        private void SetColor(object sender, EventArgs e)
        {
            ColorEdit colorEdit = sender as ColorEdit;
            if (colorEdit != null && this.m_Gauge != null)
            {
                this.m_Gauge.ColorScheme.Color = colorEdit.Color;
            }
        }

        /// <summary>
        /// Handles the caption memo's QueryPopUp, making the popup as wide as the editor.
        /// </summary>
        private void ImageChange(object sender, CancelEventArgs e)
        {
            MemoExEdit memoExEdit = (MemoExEdit)sender;
            memoExEdit.Properties.PopupFormWidth = memoExEdit.Width;
        }

        /// <summary>
        /// Returning on an equal value stops the loop with BoundToSize. After the write, the
        /// spinner is set to whatever width the item actually took, in case it differs from the
        /// request.
        /// </summary>
        private void SetControlWidth(object sender, EventArgs e)
        {
            if (m_Layout == null)
                return;
            SpinEdit spinEdit = (SpinEdit)sender;
            int width;
            if ((width = (int)spinEdit.Value) == m_Layout.Width)
                return;
            m_Layout.Width = width;
            spinEdit.Value = m_Layout.Width;
        }

        /// <summary>
        /// Mirror of SetControlWidth for the height.
        /// </summary>
        private void SetControlHeight(object sender, EventArgs e)
        {
            if (m_Layout == null)
                return;

            SpinEdit spinEdit = (SpinEdit)sender;
            int height;
            if ((height = (int)spinEdit.Value) == m_Layout.Height)
                return;
            m_Layout.Height = height;
            spinEdit.Value = m_Layout.Height;
        }
        #endregion

        #endregion

        /// <summary>
        /// Unhooks SizeChanged so the item's control no longer calls BoundToSize on this form after
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.m_Layout != null && this.m_Layout.Control != null)
                this.m_Layout.Control.SizeChanged -= this.BoundToSize;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// cbDivider's four items line up with m_Multipliers by index, and both cbDivider and
        /// luiDisplayMode use buffered EditValueChanged firing. The spinners cap minor ticks at 9,
        /// major ticks at 30 and digits at 64, and the style row starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizationForm));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.sePMin = new SpinEdit();
            this.layoutControl1 = new LayoutControl();
            this.nseLayoutControlHeight = new SpinEdit();
            this.nseLayoutControlWidth = new SpinEdit();
            this.beImage = new ButtonEdit();
            this.ceColor = new ColorEdit();
            this.lblPosition = new LabelControl();
            this.cbSetMinMax = new CheckEdit();
            this.btnRight = new SimpleButton();
            this.btnLeft = new SimpleButton();
            this.btnDown = new SimpleButton();
            this.btnUp = new SimpleButton();
            this.teParameterName = new LookUpEdit();
            this.btnStyle = new SimpleButton();
            this.seSMinor = new SpinEdit();
            this.seSMajor = new SpinEdit();
            this.sePMax = new SpinEdit();
            this.meCaption = new MemoExEdit();
            this.cbDivider = new ComboBoxEdit();
            this.seDigitCount = new SpinEdit();
            this.luiDisplayMode = new LookUpEdit();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.ltibParameterMin = new LayoutControlItem();
            this.ltibTickCount = new LayoutControlItem();
            this.ltibStyle = new LayoutControlItem();
            this.ltibCaption = new LayoutControlItem();
            this.ltibSubTickCount = new LayoutControlItem();
            this.ltibParameterMax = new LayoutControlItem();
            this.ltibParameterName = new LayoutControlItem();
            this.ltibUp = new LayoutControlItem();
            this.ltibDown = new LayoutControlItem();
            this.ltibLeft = new LayoutControlItem();
            this.ltibRight = new LayoutControlItem();
            this.ltibParameterSetMinMax = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.ltibPosition = new LayoutControlItem();
            this.ltibNumericDevider = new LayoutControlItem();
            this.ltibDigitCount = new LayoutControlItem();
            this.ltibDisplayMode = new LayoutControlItem();
            this.ltibImage = new LayoutControlItem();
            this.ltibColor = new LayoutControlItem();
            this.ltibWidth = new LayoutControlItem();
            this.ltibHeight = new LayoutControlItem();
            this.ltibPositionLabel = new LayoutControlItem();
            this.openFileDialog1 = new OpenFileDialog();
            this.lblText = new LabelControl();
            ((ISupportInitialize)(this.sePMin.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.nseLayoutControlHeight.Properties)).BeginInit();
            ((ISupportInitialize)(this.nseLayoutControlWidth.Properties)).BeginInit();
            ((ISupportInitialize)(this.beImage.Properties)).BeginInit();
            ((ISupportInitialize)(this.ceColor.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbSetMinMax.Properties)).BeginInit();
            ((ISupportInitialize)(this.teParameterName.Properties)).BeginInit();
            ((ISupportInitialize)(this.seSMinor.Properties)).BeginInit();
            ((ISupportInitialize)(this.seSMajor.Properties)).BeginInit();
            ((ISupportInitialize)(this.sePMax.Properties)).BeginInit();
            ((ISupportInitialize)(this.meCaption.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbDivider.Properties)).BeginInit();
            ((ISupportInitialize)(this.seDigitCount.Properties)).BeginInit();
            ((ISupportInitialize)(this.luiDisplayMode.Properties)).BeginInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.ltibParameterMin)).BeginInit();
            ((ISupportInitialize)(this.ltibTickCount)).BeginInit();
            ((ISupportInitialize)(this.ltibStyle)).BeginInit();
            ((ISupportInitialize)(this.ltibCaption)).BeginInit();
            ((ISupportInitialize)(this.ltibSubTickCount)).BeginInit();
            ((ISupportInitialize)(this.ltibParameterMax)).BeginInit();
            ((ISupportInitialize)(this.ltibParameterName)).BeginInit();
            ((ISupportInitialize)(this.ltibUp)).BeginInit();
            ((ISupportInitialize)(this.ltibDown)).BeginInit();
            ((ISupportInitialize)(this.ltibLeft)).BeginInit();
            ((ISupportInitialize)(this.ltibRight)).BeginInit();
            ((ISupportInitialize)(this.ltibParameterSetMinMax)).BeginInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((ISupportInitialize)(this.ltibPosition)).BeginInit();
            ((ISupportInitialize)(this.ltibNumericDevider)).BeginInit();
            ((ISupportInitialize)(this.ltibDigitCount)).BeginInit();
            ((ISupportInitialize)(this.ltibDisplayMode)).BeginInit();
            ((ISupportInitialize)(this.ltibImage)).BeginInit();
            ((ISupportInitialize)(this.ltibColor)).BeginInit();
            ((ISupportInitialize)(this.ltibWidth)).BeginInit();
            ((ISupportInitialize)(this.ltibHeight)).BeginInit();
            ((ISupportInitialize)(this.ltibPositionLabel)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new EventHandler(this.TimerTickEvent);
            // 
            // sePMin
            // 
            this.sePMin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sePMin.Location = new Point(85, 75);
            this.sePMin.Name = "sePMin";
            this.sePMin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.sePMin.Size = new Size(136, 20);
            this.sePMin.StyleController = this.layoutControl1;
            this.sePMin.TabIndex = 4;
            this.sePMin.ValueChanged += new EventHandler(this.SetParameterMinValue);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.nseLayoutControlHeight);
            this.layoutControl1.Controls.Add(this.nseLayoutControlWidth);
            this.layoutControl1.Controls.Add(this.beImage);
            this.layoutControl1.Controls.Add(this.ceColor);
            this.layoutControl1.Controls.Add(this.lblPosition);
            this.layoutControl1.Controls.Add(this.cbSetMinMax);
            this.layoutControl1.Controls.Add(this.btnRight);
            this.layoutControl1.Controls.Add(this.btnLeft);
            this.layoutControl1.Controls.Add(this.btnDown);
            this.layoutControl1.Controls.Add(this.btnUp);
            this.layoutControl1.Controls.Add(this.teParameterName);
            this.layoutControl1.Controls.Add(this.btnStyle);
            this.layoutControl1.Controls.Add(this.seSMinor);
            this.layoutControl1.Controls.Add(this.seSMajor);
            this.layoutControl1.Controls.Add(this.sePMax);
            this.layoutControl1.Controls.Add(this.sePMin);
            this.layoutControl1.Controls.Add(this.meCaption);
            this.layoutControl1.Controls.Add(this.cbDivider);
            this.layoutControl1.Controls.Add(this.seDigitCount);
            this.layoutControl1.Controls.Add(this.luiDisplayMode);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(612, 297, 262, 339);
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(223, 399);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // nseLayoutControlHeight
            // 
            this.nseLayoutControlHeight.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nseLayoutControlHeight.Location = new Point(85, 365);
            this.nseLayoutControlHeight.Name = "nseLayoutControlHeight";
            this.nseLayoutControlHeight.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.nseLayoutControlHeight.Properties.IsFloatValue = false;
            this.nseLayoutControlHeight.Properties.Mask.EditMask = "d";
            this.nseLayoutControlHeight.Size = new Size(136, 20);
            this.nseLayoutControlHeight.StyleController = this.layoutControl1;
            this.nseLayoutControlHeight.TabIndex = 19;
            this.nseLayoutControlHeight.ValueChanged += new EventHandler(this.SetControlHeight);
            // 
            // nseLayoutControlWidth
            // 
            this.nseLayoutControlWidth.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nseLayoutControlWidth.Location = new Point(85, 341);
            this.nseLayoutControlWidth.Name = "nseLayoutControlWidth";
            this.nseLayoutControlWidth.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.nseLayoutControlWidth.Properties.IsFloatValue = false;
            this.nseLayoutControlWidth.Properties.Mask.EditMask = "d";
            this.nseLayoutControlWidth.Size = new Size(136, 20);
            this.nseLayoutControlWidth.StyleController = this.layoutControl1;
            this.nseLayoutControlWidth.TabIndex = 2;
            this.nseLayoutControlWidth.ValueChanged += new EventHandler(this.SetControlWidth);
            // 
            // beImage
            // 
            this.beImage.EditValue = "";
            this.beImage.Location = new Point(85, 243);
            this.beImage.Name = "beImage";
            this.beImage.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Glyph, "Browse", -1, true, true, false, ImageLocation.MiddleLeft, null, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true) });
            this.beImage.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.beImage.Size = new Size(136, 20);
            this.beImage.StyleController = this.layoutControl1;
            this.beImage.TabIndex = 1;
            this.beImage.ButtonClick += new ButtonPressedEventHandler(this.BeImageButtonClick);
            // 
            // ceColor
            // 
            this.ceColor.EditValue = Color.Empty;
            this.ceColor.Location = new Point(85, 267);
            this.ceColor.Name = "ceColor";
            this.ceColor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.ceColor.Size = new Size(136, 20);
            this.ceColor.StyleController = this.layoutControl1;
            this.ceColor.TabIndex = 1;
            this.ceColor.ColorChanged += new EventHandler(this.SetColor);
            this.ceColor.Properties.ShowSystemColors = false;
            // 
            // lblPosition
            // 
            this.lblPosition.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblPosition.Location = new Point(83, 313);
            this.lblPosition.Margin = new System.Windows.Forms.Padding(0);
            this.lblPosition.Name = "lblPosition";
            this.lblPosition.Size = new Size(20, 26);
            this.lblPosition.StyleController = this.layoutControl1;
            this.lblPosition.TabIndex = 1;
            this.lblPosition.Visible = false;
            // 
            // cbSetMinMax
            // 
            this.cbSetMinMax.Location = new Point(2, 52);
            this.cbSetMinMax.Name = "cbSetMinMax";
            this.cbSetMinMax.Properties.Caption = "Min/max from parameter";
            this.cbSetMinMax.Properties.GlyphAlignment = HorzAlignment.Far;
            this.cbSetMinMax.Size = new Size(219, 19);
            this.cbSetMinMax.StyleController = this.layoutControl1;
            this.cbSetMinMax.TabIndex = 1;
            this.cbSetMinMax.CheckedChanged += new EventHandler(this.Check_Changed);
            // 
            // btnRight
            // 
            this.btnRight.AllowGlyphSkinning = DefaultBoolean.True;
            this.btnRight.Anchor = AnchorStyles.Top;
            this.btnRight.AutoWidthInLayoutControl = true;
            this.btnRight.Image = Properties.Resources.right;
            this.btnRight.Location = new Point(195, 315);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new Size(26, 22);
            this.btnRight.StyleController = this.layoutControl1;
            this.btnRight.TabIndex = 18;
            this.btnRight.KeyDown += new KeyEventHandler(this.BtnRightKeyDown);
            this.btnRight.MouseDown += new MouseEventHandler(this.BtnRightMouseDown);
            this.btnRight.MouseUp += new MouseEventHandler(this.BtnRightMouseUp);
            // 
            // btnLeft
            // 
            this.btnLeft.AllowGlyphSkinning = DefaultBoolean.True;
            this.btnLeft.Anchor = AnchorStyles.Top;
            this.btnLeft.AutoWidthInLayoutControl = true;
            this.btnLeft.Image = Properties.Resources.left;
            this.btnLeft.Location = new Point(165, 315);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new Size(26, 22);
            this.btnLeft.StyleController = this.layoutControl1;
            this.btnLeft.TabIndex = 17;
            this.btnLeft.KeyDown += new KeyEventHandler(this.BtnLeftKeyDown);
            this.btnLeft.MouseDown += new MouseEventHandler(this.BtnLeftMouseDown);
            this.btnLeft.MouseUp += new MouseEventHandler(this.BtnLeftMouseUp);
            // 
            // btnDown
            // 
            this.btnDown.AllowGlyphSkinning = DefaultBoolean.True;
            this.btnDown.Anchor = AnchorStyles.Top;
            this.btnDown.AutoWidthInLayoutControl = true;
            this.btnDown.Image = Properties.Resources.down;
            this.btnDown.Location = new Point(135, 315);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(26, 22);
            this.btnDown.StyleController = this.layoutControl1;
            this.btnDown.TabIndex = 16;
            this.btnDown.KeyDown += new KeyEventHandler(this.BtnDownKeyDown);
            this.btnDown.MouseDown += new MouseEventHandler(this.BtnDownMouseDown);
            this.btnDown.MouseUp += new MouseEventHandler(this.BtnDownMouseUp);
            // 
            // btnUp
            // 
            this.btnUp.AllowGlyphSkinning = DefaultBoolean.True;
            this.btnUp.Anchor = AnchorStyles.Top;
            this.btnUp.AutoWidthInLayoutControl = true;
            this.btnUp.Image = ((Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new Point(105, 315);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(26, 22);
            this.btnUp.StyleController = this.layoutControl1;
            this.btnUp.TabIndex = 15;
            this.btnUp.KeyDown += new KeyEventHandler(this.BtnUpKeyDown);
            this.btnUp.MouseDown += new MouseEventHandler(this.BtnUpMouseDown);
            this.btnUp.MouseUp += new MouseEventHandler(this.BtnUpMouseUp);
            // 
            // teParameterName
            // 
            this.teParameterName.Location = new Point(85, 28);
            this.teParameterName.Name = "teParameterName";
            this.teParameterName.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.teParameterName.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("name", "Name") });
            this.teParameterName.Properties.DisplayMember = "name";
            this.teParameterName.Properties.NullText = "";
            this.teParameterName.Properties.ShowFooter = false;
            this.teParameterName.Properties.ShowHeader = false;
            this.teParameterName.Properties.ShowLines = false;
            this.teParameterName.Size = new Size(136, 20);
            this.teParameterName.StyleController = this.layoutControl1;
            this.teParameterName.TabIndex = 14;
            this.teParameterName.EditValueChanged += new EventHandler(this.ParameterNameChanged);
            // 
            // btnStyle
            // 
            this.btnStyle.Location = new Point(2, 2);
            this.btnStyle.Name = "btnStyle";
            this.btnStyle.Size = new Size(219, 22);
            this.btnStyle.StyleController = this.layoutControl1;
            this.btnStyle.TabIndex = 12;
            this.btnStyle.Text = "Style...";
            this.btnStyle.Click += new EventHandler(this.SetParameterColor);
            // 
            // seSMinor
            // 
            this.seSMinor.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seSMinor.Location = new Point(85, 171);
            this.seSMinor.Name = "seSMinor";
            this.seSMinor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seSMinor.Properties.IsFloatValue = false;
            this.seSMinor.Properties.Mask.EditMask = "d";
            this.seSMinor.Properties.MaxValue = new decimal(new int[] { 9, 0, 0, 0 });
            this.seSMinor.Size = new Size(136, 20);
            this.seSMinor.StyleController = this.layoutControl1;
            this.seSMinor.TabIndex = 7;
            this.seSMinor.ValueChanged += new EventHandler(this.SetParameterMinorTickCount);
            // 
            // seSMajor
            // 
            this.seSMajor.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seSMajor.Location = new Point(85, 147);
            this.seSMajor.Name = "seSMajor";
            this.seSMajor.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seSMajor.Properties.IsFloatValue = false;
            this.seSMajor.Properties.Mask.EditMask = "d";
            this.seSMajor.Properties.MaxValue = new decimal(new int[] { 30, 0, 0, 0 });
            this.seSMajor.Size = new Size(136, 20);
            this.seSMajor.StyleController = this.layoutControl1;
            this.seSMajor.TabIndex = 6;
            this.seSMajor.ValueChanged += new EventHandler(this.SetParameterMajorTickCount);
            // 
            // sePMax
            // 
            this.sePMax.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.sePMax.Location = new Point(85, 99);
            this.sePMax.Name = "sePMax";
            this.sePMax.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.sePMax.Size = new Size(136, 20);
            this.sePMax.StyleController = this.layoutControl1;
            this.sePMax.TabIndex = 5;
            this.sePMax.ValueChanged += new EventHandler(this.SetParameterMaxValue);
            // 
            // meCaption
            // 
            this.meCaption.Location = new Point(85, 291);
            this.meCaption.Name = "meCaption";
            this.meCaption.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.meCaption.Properties.PopupFormMinSize = new Size(20, 20);
            this.meCaption.Properties.ShowIcon = false;
            this.meCaption.Size = new Size(136, 20);
            this.meCaption.StyleController = this.layoutControl1;
            this.meCaption.TabIndex = 13;
            this.meCaption.QueryPopUp += new CancelEventHandler(this.ImageChange);
            this.meCaption.EditValueChanged += new EventHandler(this.ChangeCaption);
            // 
            // cbDivider
            // 
            this.cbDivider.EditValue = "";
            this.cbDivider.Location = new Point(85, 123);
            this.cbDivider.Name = "cbDivider";
            this.cbDivider.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.cbDivider.Properties.DropDownRows = 4;
            this.cbDivider.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.cbDivider.Properties.Items.AddRange(new object[] { "x1", "x10", "x100", "x1000" });
            this.cbDivider.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cbDivider.Size = new Size(136, 20);
            this.cbDivider.StyleController = this.layoutControl1;
            this.cbDivider.TabIndex = 6;
            this.cbDivider.EditValueChanged += new EventHandler(this.ValueCompute);
            // 
            // seDigitCount
            // 
            this.seDigitCount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.seDigitCount.Location = new Point(85, 195);
            this.seDigitCount.Name = "seDigitCount";
            this.seDigitCount.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.seDigitCount.Properties.IsFloatValue = false;
            this.seDigitCount.Properties.Mask.EditMask = "d";
            this.seDigitCount.Properties.MaxValue = new decimal(new int[] { 64, 0, 0, 0 });
            this.seDigitCount.Size = new Size(136, 20);
            this.seDigitCount.StyleController = this.layoutControl1;
            this.seDigitCount.TabIndex = 4;
            this.seDigitCount.EditValueChanged += new EventHandler(this.SetDigitCount);
            // 
            // luiDisplayMode
            // 
            this.luiDisplayMode.EditValue = "";
            this.luiDisplayMode.Location = new Point(85, 219);
            this.luiDisplayMode.Name = "luiDisplayMode";
            this.luiDisplayMode.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.luiDisplayMode.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo("Text", "Text") });
            this.luiDisplayMode.Properties.DisplayMember = "Text";
            this.luiDisplayMode.Properties.DropDownRows = 4;
            this.luiDisplayMode.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.luiDisplayMode.Properties.NullText = "";
            this.luiDisplayMode.Properties.PopupSizeable = false;
            this.luiDisplayMode.Properties.ShowFooter = false;
            this.luiDisplayMode.Properties.ShowHeader = false;
            this.luiDisplayMode.Properties.ShowLines = false;
            this.luiDisplayMode.Properties.ValueMember = "Value";
            this.luiDisplayMode.Size = new Size(136, 20);
            this.luiDisplayMode.StyleController = this.layoutControl1;
            this.luiDisplayMode.TabIndex = 6;
            this.luiDisplayMode.EditValueChanged += new EventHandler(this.SetDisplayMode);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "Root";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
                this.ltibParameterMin,
                this.ltibTickCount,
                this.ltibStyle,
                this.ltibCaption,
                this.ltibSubTickCount,
                this.ltibParameterMax,
                this.ltibParameterName,
                this.ltibUp,
                this.ltibDown,
                this.ltibLeft,
                this.ltibRight,
                this.ltibParameterSetMinMax,
                this.emptySpaceItem1,
                this.ltibPosition,
                this.ltibNumericDevider,
                this.ltibDigitCount,
                this.ltibDisplayMode,
                this.ltibImage,
                this.ltibColor,
                this.ltibWidth,
                this.ltibHeight});
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new Size(223, 399);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // ltibParameterMin
            // 
            this.ltibParameterMin.Control = this.sePMin;
            this.ltibParameterMin.CustomizationFormText = "Minimum";
            this.ltibParameterMin.Location = new Point(0, 73);
            this.ltibParameterMin.Name = "ltibParameterMin";
            this.ltibParameterMin.Size = new Size(223, 24);
            this.ltibParameterMin.Text = "Minimum";
            this.ltibParameterMin.TextSize = new Size(80, 13);
            // 
            // ltibTickCount
            // 
            this.ltibTickCount.Control = this.seSMajor;
            this.ltibTickCount.CustomizationFormText = "Major ticks";
            this.ltibTickCount.Location = new Point(0, 145);
            this.ltibTickCount.Name = "ltibTickCount";
            this.ltibTickCount.Size = new Size(223, 24);
            this.ltibTickCount.Text = "Major ticks";
            this.ltibTickCount.TextSize = new Size(80, 13);
            // 
            // ltibStyle
            // 
            this.ltibStyle.Control = this.btnStyle;
            this.ltibStyle.CustomizationFormText = "ltibStyle";
            this.ltibStyle.Location = new Point(0, 0);
            this.ltibStyle.Name = "ltibStyle";
            this.ltibStyle.Size = new Size(223, 26);
            this.ltibStyle.TextSize = new Size(0, 0);
            this.ltibStyle.TextVisible = false;
            this.ltibStyle.Visibility = LayoutVisibility.Never;
            // 
            // ltibCaption
            // 
            this.ltibCaption.Control = this.meCaption;
            this.ltibCaption.CustomizationFormText = "Caption";
            this.ltibCaption.Location = new Point(0, 289);
            this.ltibCaption.Name = "ltibCaption";
            this.ltibCaption.Size = new Size(223, 24);
            this.ltibCaption.Text = "Caption";
            this.ltibCaption.TextSize = new Size(80, 13);
            // 
            // ltibSubTickCount
            // 
            this.ltibSubTickCount.Control = this.seSMinor;
            this.ltibSubTickCount.CustomizationFormText = "Minor ticks";
            this.ltibSubTickCount.Location = new Point(0, 169);
            this.ltibSubTickCount.Name = "ltibSubTickCount";
            this.ltibSubTickCount.Size = new Size(223, 24);
            this.ltibSubTickCount.Text = "Minor ticks";
            this.ltibSubTickCount.TextSize = new Size(80, 13);
            // 
            // ltibParameterMax
            // 
            this.ltibParameterMax.Control = this.sePMax;
            this.ltibParameterMax.CustomizationFormText = "Maximum";
            this.ltibParameterMax.Location = new Point(0, 97);
            this.ltibParameterMax.Name = "ltibParameterMax";
            this.ltibParameterMax.Size = new Size(223, 24);
            this.ltibParameterMax.Text = "Maximum";
            this.ltibParameterMax.TextSize = new Size(80, 13);
            // 
            // ltibParameterName
            // 
            this.ltibParameterName.Control = this.teParameterName;
            this.ltibParameterName.CustomizationFormText = "Parameter";
            this.ltibParameterName.Location = new Point(0, 26);
            this.ltibParameterName.Name = "ltibParameterName";
            this.ltibParameterName.Size = new Size(223, 24);
            this.ltibParameterName.Text = "Parameter";
            this.ltibParameterName.TextSize = new Size(80, 13);
            // 
            // ltibUp
            // 
            this.ltibUp.Control = this.btnUp;
            this.ltibUp.CustomizationFormText = "ltibUp";
            this.ltibUp.Location = new Point(103, 313);
            this.ltibUp.Name = "ltibUp";
            this.ltibUp.Size = new Size(30, 26);
            this.ltibUp.TextSize = new Size(0, 0);
            this.ltibUp.TextVisible = false;
            // 
            // ltibDown
            // 
            this.ltibDown.Control = this.btnDown;
            this.ltibDown.CustomizationFormText = "ltibDown";
            this.ltibDown.Location = new Point(133, 313);
            this.ltibDown.Name = "ltibDown";
            this.ltibDown.Size = new Size(30, 26);
            this.ltibDown.TextSize = new Size(0, 0);
            this.ltibDown.TextVisible = false;
            // 
            // ltibLeft
            // 
            this.ltibLeft.Control = this.btnLeft;
            this.ltibLeft.CustomizationFormText = "ltibLeft";
            this.ltibLeft.Location = new Point(163, 313);
            this.ltibLeft.Name = "ltibLeft";
            this.ltibLeft.Size = new Size(30, 26);
            this.ltibLeft.TextSize = new Size(0, 0);
            this.ltibLeft.TextVisible = false;
            // 
            // ltibRight
            // 
            this.ltibRight.Control = this.btnRight;
            this.ltibRight.CustomizationFormText = "ltibRight";
            this.ltibRight.Location = new Point(193, 313);
            this.ltibRight.Name = "ltibRight";
            this.ltibRight.Size = new Size(30, 26);
            this.ltibRight.TextSize = new Size(0, 0);
            this.ltibRight.TextVisible = false;
            // 
            // ltibParameterSetMinMax
            // 
            this.ltibParameterSetMinMax.Control = this.cbSetMinMax;
            this.ltibParameterSetMinMax.CustomizationFormText = "ltibParameterSetMinMax";
            this.ltibParameterSetMinMax.Location = new Point(0, 50);
            this.ltibParameterSetMinMax.Name = "ltibParameterSetMinMax";
            this.ltibParameterSetMinMax.Size = new Size(223, 23);
            this.ltibParameterSetMinMax.TextSize = new Size(0, 0);
            this.ltibParameterSetMinMax.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0, 387);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new Size(223, 12);
            this.emptySpaceItem1.TextSize = new Size(0, 0);
            // 
            // ltibPosition
            // 
            this.ltibPosition.Control = this.lblPosition;
            this.ltibPosition.ControlAlignment = ContentAlignment.MiddleCenter;
            this.ltibPosition.CustomizationFormText = "Position";
            this.ltibPosition.Location = new Point(0, 313);
            this.ltibPosition.MinSize = new Size(83, 13);
            this.ltibPosition.Name = "ltibPosition";
            this.ltibPosition.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ltibPosition.Size = new Size(103, 26);
            this.ltibPosition.SizeConstraintsType = SizeConstraintsType.Custom;
            this.ltibPosition.Text = "Position";
            this.ltibPosition.TextSize = new Size(80, 13);
            // 
            // ltibNumericDevider
            // 
            this.ltibNumericDevider.Control = this.cbDivider;
            this.ltibNumericDevider.CustomizationFormText = "Divider";
            this.ltibNumericDevider.Location = new Point(0, 121);
            this.ltibNumericDevider.Name = "ltibNumericDevider";
            this.ltibNumericDevider.Size = new Size(223, 24);
            this.ltibNumericDevider.Text = "Divider";
            this.ltibNumericDevider.TextSize = new Size(80, 13);
            // 
            // ltibDigitCount
            // 
            this.ltibDigitCount.Control = this.seDigitCount;
            this.ltibDigitCount.CustomizationFormText = "Digit count";
            this.ltibDigitCount.Location = new Point(0, 193);
            this.ltibDigitCount.Name = "ltibDigitCount";
            this.ltibDigitCount.Size = new Size(223, 24);
            this.ltibDigitCount.Text = "Digit count";
            this.ltibDigitCount.TextSize = new Size(80, 13);
            // 
            // ltibDisplayMode
            // 
            this.ltibDisplayMode.Control = this.luiDisplayMode;
            this.ltibDisplayMode.CustomizationFormText = "Divider";
            this.ltibDisplayMode.Location = new Point(0, 217);
            this.ltibDisplayMode.Name = "ltibDisplayMode";
            this.ltibDisplayMode.Size = new Size(223, 24);
            this.ltibDisplayMode.Text = "Display mode";
            this.ltibDisplayMode.TextSize = new Size(80, 13);
            // 
            // ltibImage
            // 
            this.ltibImage.Control = this.beImage;
            this.ltibImage.Location = new Point(0, 241);
            this.ltibImage.Name = "ltibImage";
            this.ltibImage.Size = new Size(223, 24);
            this.ltibImage.Text = "Image";
            this.ltibImage.TextSize = new Size(80, 13);
            // 
            // ltibColor
            // 
            this.ltibColor.Control = this.ceColor;
            this.ltibColor.Location = new Point(0, 265);
            this.ltibColor.Name = "ltibColor";
            this.ltibColor.Size = new Size(223, 24);
            this.ltibColor.Text = "Color";
            this.ltibColor.TextSize = new Size(80, 13);
            // 
            // ltibWidth
            // 
            this.ltibWidth.Control = this.nseLayoutControlWidth;
            this.ltibWidth.Location = new Point(0, 339);
            this.ltibWidth.Name = "ltibWidth";
            this.ltibWidth.Size = new Size(223, 24);
            this.ltibWidth.Text = "Width";
            this.ltibWidth.TextSize = new Size(80, 13);
            // 
            // ltibHeight
            // 
            this.ltibHeight.Control = this.nseLayoutControlHeight;
            this.ltibHeight.Location = new Point(0, 363);
            this.ltibHeight.Name = "ltibHeight";
            this.ltibHeight.Size = new Size(223, 24);
            this.ltibHeight.Text = "Height";
            this.ltibHeight.TextSize = new Size(80, 13);
            // 
            // ltibPositionLabel
            // 
            this.ltibPositionLabel.Control = this.lblPosition;
            this.ltibPositionLabel.CustomizationFormText = "ltibPositionLabel";
            this.ltibPositionLabel.Location = new Point(0, 193);
            this.ltibPositionLabel.Name = "ltibPositionLabel";
            this.ltibPositionLabel.Size = new Size(73, 26);
            this.ltibPositionLabel.TextSize = new Size(0, 0);
            this.ltibPositionLabel.TextVisible = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // lblText
            // 
            this.lblText.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.lblText.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.lblText.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
            this.lblText.AutoSizeMode = LabelAutoSizeMode.None;
            this.lblText.Dock = DockStyle.Fill;
            this.lblText.Location = new Point(0, 0);
            this.lblText.Name = "lblText";
            this.lblText.Size = new Size(223, 399);
            this.lblText.TabIndex = 1;
            // 
            // CustomizationForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(223, 399);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.lblText);
            this.MinimumSize = new Size(200, 96);
            this.Name = "CustomizationForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new EventHandler(this.CustomizationForm_Load);
            this.Shown += new EventHandler(this.done);
            ((ISupportInitialize)(this.sePMin.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.nseLayoutControlHeight.Properties)).EndInit();
            ((ISupportInitialize)(this.nseLayoutControlWidth.Properties)).EndInit();
            ((ISupportInitialize)(this.beImage.Properties)).EndInit();
            ((ISupportInitialize)(this.ceColor.Properties)).EndInit();
            ((ISupportInitialize)(this.cbSetMinMax.Properties)).EndInit();
            ((ISupportInitialize)(this.teParameterName.Properties)).EndInit();
            ((ISupportInitialize)(this.seSMinor.Properties)).EndInit();
            ((ISupportInitialize)(this.seSMajor.Properties)).EndInit();
            ((ISupportInitialize)(this.sePMax.Properties)).EndInit();
            ((ISupportInitialize)(this.meCaption.Properties)).EndInit();
            ((ISupportInitialize)(this.cbDivider.Properties)).EndInit();
            ((ISupportInitialize)(this.seDigitCount.Properties)).EndInit();
            ((ISupportInitialize)(this.luiDisplayMode.Properties)).EndInit();
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.ltibParameterMin)).EndInit();
            ((ISupportInitialize)(this.ltibTickCount)).EndInit();
            ((ISupportInitialize)(this.ltibStyle)).EndInit();
            ((ISupportInitialize)(this.ltibCaption)).EndInit();
            ((ISupportInitialize)(this.ltibSubTickCount)).EndInit();
            ((ISupportInitialize)(this.ltibParameterMax)).EndInit();
            ((ISupportInitialize)(this.ltibParameterName)).EndInit();
            ((ISupportInitialize)(this.ltibUp)).EndInit();
            ((ISupportInitialize)(this.ltibDown)).EndInit();
            ((ISupportInitialize)(this.ltibLeft)).EndInit();
            ((ISupportInitialize)(this.ltibRight)).EndInit();
            ((ISupportInitialize)(this.ltibParameterSetMinMax)).EndInit();
            ((ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((ISupportInitialize)(this.ltibPosition)).EndInit();
            ((ISupportInitialize)(this.ltibNumericDevider)).EndInit();
            ((ISupportInitialize)(this.ltibDigitCount)).EndInit();
            ((ISupportInitialize)(this.ltibDisplayMode)).EndInit();
            ((ISupportInitialize)(this.ltibImage)).EndInit();
            ((ISupportInitialize)(this.ltibColor)).EndInit();
            ((ISupportInitialize)(this.ltibWidth)).EndInit();
            ((ISupportInitialize)(this.ltibHeight)).EndInit();
            ((ISupportInitialize)(this.ltibPositionLabel)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Repeats MoveLayoutItem while an arrow button is held down.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private SpinEdit sePMin;
        private LayoutControl layoutControl1;
        private CheckEdit cbSetMinMax;
        private SimpleButton btnRight;
        private SimpleButton btnLeft;
        private SimpleButton btnDown;
        private SimpleButton btnUp;
        private LookUpEdit teParameterName;
        private SimpleButton btnStyle;
        private SpinEdit seSMinor;
        private SpinEdit seSMajor;
        private SpinEdit sePMax;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem ltibParameterMin;
        private LayoutControlItem ltibTickCount;
        private LayoutControlItem ltibStyle;
        private LayoutControlItem ltibCaption;
        private LayoutControlItem ltibSubTickCount;
        private LayoutControlItem ltibParameterMax;
        private LayoutControlItem ltibParameterName;
        private LayoutControlItem ltibUp;
        private LayoutControlItem ltibDown;
        private LayoutControlItem ltibLeft;
        private LayoutControlItem ltibRight;
        private LayoutControlItem ltibParameterSetMinMax;
        private EmptySpaceItem emptySpaceItem1;
        private LabelControl lblPosition;
        private LayoutControlItem ltibPosition;
        private LayoutControlItem ltibPositionLabel;
        private MemoExEdit meCaption;
        private LayoutControlItem ltibNumericDevider;
        /// <summary>
        /// Its SelectedIndex is the exponent stored in GaugeTag.Devider.
        /// </summary>
        private ComboBoxEdit cbDivider;
        private SpinEdit seDigitCount;
        private LayoutControlItem ltibDigitCount;
        private LayoutControlItem ltibDisplayMode;
        private LookUpEdit luiDisplayMode;
        private ColorEdit ceColor;
        private LayoutControlItem ltibColor;
        private ButtonEdit beImage;
        private LayoutControlItem ltibImage;
        private OpenFileDialog openFileDialog1;
        /// <summary>
        /// Fills the form behind the layout and is hidden whenever an item is loaded.
        /// </summary>
        private LabelControl lblText;
        private SpinEdit nseLayoutControlHeight;
        private SpinEdit nseLayoutControlWidth;
        private LayoutControlItem ltibWidth;
        private LayoutControlItem ltibHeight;

        #endregion
    }
}
