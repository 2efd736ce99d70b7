/*
 * Hosts an editable dashboard of gauge controls inside a layout control. Toolbar and context-menu
 * handlers add gauges, state indicators, labels and empty space, set alignment, background color
 * and pattern, and save or restore the whole arrangement. GetAllSettings captures a dashboard into
 * ModIndSettings: background, pattern index, each gauge's layout and style as GZip-compressed
 * Base64 strings, and the layout control's own layout. ApplySettings rebuilds it, clearing the
 * panel first. Settings travel through the shell, keyed by currentElementGUID or its parent node,
 * or through .dashboard XML files written by SharpSerializer. UpdateParameters pulls live values
 * from the shell's viewer, and UpdateGaugeScales resets scales, ranges and labels from each
 * control's GaugeTag.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHDashboard.UI.Properties;
using DevExpress.Utils.Serializing;
using DevExpress.XtraBars;
using DevExpress.XtraGauges.Base;
using DevExpress.XtraGauges.Core.Base;
using DevExpress.XtraGauges.Core.Drawing;
using DevExpress.XtraGauges.Core.Model;
using DevExpress.XtraGauges.Presets.PresetManager;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Base;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using DevExpress.XtraLayout;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DevSwitchPrmStatusInfo = AGInterfaces.DevSwitchPrmStatusInfo;

namespace AutoGRAPHDashboard.UI
{
    public partial class DashboardPanel : ModuleControl
    {
        /// <summary>
        /// Shell services for translation, settings storage, the element tree and viewer data. Only
        /// the parameterized constructor assigns it, so it is null after the parameterless one.
        /// </summary>
        private readonly AGInterfaces.UI.IAutoGRAPHShell m_Shell;

        [Translatable]
        public string Gauge = "Gauge";
        [Translatable]
        public string Pattern = "Pattern";
        /// <summary>
        /// Caption given to each new label item by _OnAddLabel. It is public and marked
        /// Translatable, so its text can be replaced before labels are added.
        /// </summary>
        [Translatable]
        public string Label = "Label";
        /// <summary>
        /// Name of the empty LabelComponent that _OnAdd and AddDefGaugeControl put into a gauge.
        /// UpdateGaugeScales later writes the prefix and tag text into a gauge's first label.
        /// </summary>
        private const string NameStrForLabelValue = "CustomLabel";

        /// <summary>
        /// Widget element whose settings _OnSave, _OnLoad and _OnPanelLoad read and write. While it
        /// is Guid.Empty, _OnPanelLoad skips loading saved settings.
        /// </summary>
        private Guid currentElementGUID = Guid.Empty;
        /// <summary>
        /// Multiplier text for the label prefix, indexed by GaugeTag.Devider. Each entry equals 10
        /// to that power, so Devider 2 shows x100. Index 0 never appears, because the prefix is
        /// only built when Devider is above 0.
        /// </summary>
        private readonly int[] divderCats = new[] { 1, 10, 100, 1000 };

        /// <summary>
        /// Shared by label items and digital gauge labels. Being static, every panel uses the same
        /// Font instance.
        /// </summary>
        private static readonly Font labelFont = new Font("Times New Roman", 12);
        /// <summary>
        /// Parameter info keyed by parameter name. UpdateGaugeScales looks up GaugeTag.Parameter
        /// here to take min, max and unit.
        /// </summary>
        private readonly Dictionary<string, DevPrmInfo> curParams = new Dictionary<string, DevPrmInfo>();
        /// <summary>
        /// Brushes handed out by GetGaugeIndFonts, so digital gauge labels on every panel point to
        /// these same two objects.
        /// </summary>
        private static readonly SolidBrushObject whiteBrush = new SolidBrushObject(Color.White);
        private static readonly SolidBrushObject blackBrush = new SolidBrushObject(Color.Black);

        /// <summary>
        /// Built once for the type. _OnSaveToFile and _OnLoadFromFile both use these settings, so
        /// files written by one are read with the same type-name rules by the other.
        /// </summary>
        public static readonly SharpSerializerXmlSettings SerializerXmlSettings = GetSerializerXmlSettings();

        /// <summary>
        /// Obsolete with error set to true, so calling it from code does not compile. It only
        /// builds the designer controls and leaves m_Shell null.
        /// </summary>
        [Obsolete("Use constructor with parameters", true)]
        public DashboardPanel()
        {
            InitializeComponent();
        }

        public DashboardPanel(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            InitializeComponent();
            // The cast throws InvalidCastException when the shell does not also implement the UI
            // shell interface, so a mismatched shell fails here rather than later in a handler.
            m_Shell = (AGInterfaces.UI.IAutoGRAPHShell)shellProvider;
        }


        #region EventHandlers
        /// <summary>
        /// Reached from barButtonItemSetup. It lets the user pick a preset in PresetManagerForm,
        /// loads the preset's binary layout into a fresh GaugeControl, then adds the control and an
        /// empty custom label to the dashboard. Cancelling the dialog returns before anything is
        /// added.
        /// </summary>
        private void _OnAdd(object sender, ItemClickEventArgs e)
        {
            IGauge curGauge;
            GaugeControl gc = new GaugeControl();
            using (PresetManagerForm pmf = new PresetManagerForm(gc))
            {
                if (pmf.ShowDialog(this) != DialogResult.OK) return;
                using (var layoutStream = new MemoryStream(pmf.TargetPreset.LayoutInfo))
                {
                    new BinaryXtraSerializer().DeserializeObject(gc, layoutStream, "GAUGE");
                    gc.Invalidate();
                }
            }
            var label = new LabelComponent(NameStrForLabelValue) { Text = string.Empty };
            // Only the first gauge in the preset receives the label. If the preset holds none,
            // curGauge is null and the label is never attached.
            curGauge = gc.Gauges.FirstOrDefault();
            if (curGauge is CircularGauge circularGauge)
            {
                // The scale named GaugeLabelsHelper.MainScaleName is removed before Scales[0] is
                // read. The label therefore copies its brush, font and spacing from whichever
                // scale is first after the removal.
                var scale = circularGauge.Scales.FirstOrDefault(x => x.Name == GaugeLabelsHelper.MainScaleName);
                if (scale != null) circularGauge.Scales.Remove(scale);
                label.AppearanceText.TextBrush = circularGauge.Scales[0].AppearanceTickmarkText.TextBrush;
                label.AppearanceText.Font = circularGauge.Scales[0].AppearanceTickmarkText.Font;
                label.AppearanceText.Spacing = circularGauge.Scales[0].AppearanceTickmarkText.Spacing;
            }
            else if (curGauge is LinearGauge linearGauge)
            {
                label.AppearanceText.TextBrush = linearGauge.Scales[0].AppearanceTickmarkText.TextBrush;
                label.AppearanceText.Font = linearGauge.Scales[0].AppearanceTickmarkText.Font;
                label.AppearanceText.Spacing = linearGauge.Scales[0].AppearanceTickmarkText.Spacing;
            }
            else if (curGauge is DigitalGauge)
            {
                // Digital gauges take the shared label font and a brush chosen from the panel
                // background, the same pair _OnBackColorChanged reapplies later.
                label.AppearanceText.Font = labelFont;
                label.AppearanceText.TextBrush = GetGaugeIndFonts();
            }
            _AddToLayoutControl(gc);
            // The null-conditional call skips the label when the preset had no gauge.
            curGauge?.AddGaugeElement(label);
        }

        /// <summary>
        /// Picks a label brush that contrasts with the panel: white when BackColor is transparent
        /// or darker than brightness 0.5, black otherwise. Color.Transparent has the RGB of white,
        /// so without the ARGB check GetBrightness would return 1.0 and pick black. Navy (0,0,128)
        /// gives about 0.25, so it gets white.
        /// </summary>
        private BrushObject GetGaugeIndFonts()
        {
            return BackColor.ToArgb() == Color.Transparent.ToArgb() || BackColor.GetBrightness() < 0.5 ? whiteBrush : blackBrush;
        }

        /// <summary>
        /// Applies the same rule as GetGaugeIndFonts but returns a Color for label items. Both must
        /// change together to keep labels and digital gauges matching.
        /// </summary>
        private Color GetFontsColor()
        {
            return BackColor.ToArgb() == Color.Transparent.ToArgb() || BackColor.GetBrightness() < 0.5 ? Color.White : Color.Black;
        }

        /// <summary>
        /// Reached from barButtonItemAdd. It shows the translated StateIndicators dialog and moves
        /// the chosen gauge into a new GaugeControl. StateIndex 2 is set on its first indicator
        /// before adding; UpdateGaugeScales later resets it to 1.
        /// </summary>
        private void _OnAddStateIndicator(object sender, ItemClickEventArgs e)
        {
            StateIndicators grfrm = new StateIndicators();
            m_Shell.TranslateForm(grfrm);
            if (grfrm.ShowDialog(this) != DialogResult.OK) return;
            var gc = new GaugeControl();
            grfrm.SelectedItem.Indicators[0].StateIndex = 2;
            gc.Gauges.Add(grfrm.SelectedItem);
            _AddToLayoutControl(gc);
        }

        /// <summary>
        /// Reached from barButtonItemCustomize. It adds a caption-only SimpleLabelItem with the
        /// translatable Label text, the shared font and a fore color that contrasts with the
        /// background. Its 0x0 limits with SupportHorzAlignment match none of the cases in
        /// _OnAlignmentPopup, so no alignment shows as checked until one is chosen.
        /// </summary>
        private void _OnAddLabel(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();

            var label = layoutControl1.AddItem(new SimpleLabelItem());
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            label.MaxSize = size;
            label.MinSize = size;
            label.Text = Label;
            label.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
            label.AppearanceItemCaption.Font = labelFont;
            label.AppearanceItemCaption.ForeColor = GetFontsColor();
            label.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            // Opening the customization form lets the user place the new item right away. The call
            // sits inside BeginUpdate/EndUpdate with the other changes.
            layoutControl1.ShowCustomizationForm();
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Reached from barButtonItem6. It adds an EmptySpaceItem to Root with the same 0x0
        /// SupportHorzAlignment limits as a new label, then opens the customization form.
        /// </summary>
        private void _OnAddEmptySpace(object sender, ItemClickEventArgs e)
        {
            layoutControl1.BeginUpdate();
            var empty = layoutControl1.AddItem(new EmptySpaceItem(Root));
            empty.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            empty.MaxSize = size;
            empty.MinSize = size;
            layoutControl1.ShowCustomizationForm();
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Common path for gauges added by the user. It clears the current selection and attaches a
        /// default GaugeTag: no parameter and a fixed range up to 100. It then names the control
        /// with a new GUID and adds it as the selected layout item. The name is also the item text
        /// and the value GetAllSettings stores in GaugeSettings.Name.
        /// </summary>
        private void _AddToLayoutControl(GaugeControlBase gaugeControlBase)
        {
            foreach (var layoutItem in Root.Items.OfType<LayoutControlItem>())
            {
                layoutItem.Selected = false;
            }
            gaugeControlBase.Tag = new GaugeTag
            {
                SetMinMaxFromParameter = false,
                Parameter = string.Empty,
                MaxValue = 100
            };

            gaugeControlBase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            gaugeControlBase.Parent = this;
            gaugeControlBase.Name = Guid.NewGuid().ToString();
            // A transparent back color lets the panel's background color or pattern show around
            // the gauge.
            gaugeControlBase.BackColor = Color.Transparent;

            layoutControl1.BeginUpdate();
            var item = layoutControl1.AddItem(gaugeControlBase.Name, gaugeControlBase);
            item.TextVisible = false;
            item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            item.Selected = true;
            // Custom constraints with 0x0 limits are what _OnAlignmentPopup reads as Justify, so a
            // new gauge starts justified.
            item.SizeConstraintsType = SizeConstraintsType.Custom;
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            item.MaxSize = size;
            item.MinSize = size;
            layoutControl1.ShowCustomizationForm();
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Registers the project's CustomizationForm type with the layout control, calls
        /// InitializeDashboard, then applies saved settings for currentElementGUID read with
        /// InheritType.Merge. The handler unsubscribes itself at the end, so a later Load event
        /// does not rebuild the dashboard.
        /// </summary>
        private void _OnPanelLoad(object sender, EventArgs e)
        {
            layoutControl1.RegisterUserCustomizationForm(typeof(CustomizationForm));
            InitializeDashboard();
            if (currentElementGUID != Guid.Empty)
            {
                var settings = m_Shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Widget, currentElementGUID, InheritType.Merge);
                // Missing settings, an empty array, or a first entry that is not ModIndSettings
                // all leave the dashboard as InitializeDashboard set it up.
                if (settings != null && settings.Length >= 1)
                {
                    var modSettings = settings[0] as ModIndSettings;
                    if (modSettings != null)
                    {
                        ApplySettings(modSettings);
                    }
                }
            }
            Load -= _OnPanelLoad;
        }

        /// <summary>
        /// Keeps the toolbar check item in step with the open form. It then wires the project's
        /// CustomizationForm to the shell and to UpdateParameters, so the form can request fresh
        /// parameter values. Forms of any other type are left untouched.
        /// </summary>
        private void _OnShowCustomization(object sender, EventArgs e)
        {
            barCheckItemRepairMode.Checked = true;
            var lc = sender as LayoutControl;
            if (lc == null) return;
            var cform = lc.CustomizationForm as CustomizationForm;
            if (cform == null) return;
            m_Shell.TranslateForm(cform);
            cform.ShellProvider = m_Shell;
            cform.UpdateParameter = UpdateParameters;
            cform.HideLayout();
        }

        private void _OnHideCustomization(object sender, EventArgs e)
        {
            // Mirrors the closed form in the toolbar check item.
            barCheckItemRepairMode.Checked = false;
        }

        /// <summary>
        /// Index -1 means no list entry and is ignored. Setting BackColor to Transparent raises
        /// BackColorChanged, whose handler resets ItemIndex to -1 and recolors labels. ItemIndex is
        /// therefore restored only afterwards, so the chosen pattern stays checked.
        /// </summary>
        private void _OnBackgroudImagesListItemClick(object sender, ListItemClickEventArgs e)
        {
            if (e.Index == -1) return;
            BackgroundImage = GetTemplateBackImages(e.Index);
            barColorItemBackcolor.EditValue = BackColor = Color.Transparent;
            barBackgroundImagesPatterns.ItemIndex = e.Index;
        }

        /// <summary>
        /// Maps list positions 0 to 2 to the pattern resources. Any other index, including -1 after
        /// a plain color choice, returns null, which clears BackgroundImage.
        /// </summary>
        private static System.Drawing.Bitmap GetTemplateBackImages(int index)
        {
            switch (index)
            {
                case 0:
                    return Resources.pattern1;
                case 1:
                    return Resources.pattern2;
                case 2:
                    return Resources.pattern3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Handles barCheckItemRepairMode. A checked item shows the layout customization form;
        /// anything else, including a sender that is not a BarCheckItem, hides it.
        /// </summary>
        private void _OnShowCustomizationCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = sender as BarCheckItem;
            if (check != null && check.Checked)
            {
                layoutControl1.ShowCustomizationForm();
                return;
            }
            layoutControl1.HideCustomizationForm();
        }

        /// <summary>
        /// Each item appears once in popupMenu1, so Links[0] is its link there. Clear, Hide and
        /// Alignment are shown only while the customization form is open. Hide and Alignment are
        /// enabled only when Root has a selected item.
        /// </summary>
        private void _OnPopupMenuBeforePopup(object sender, CancelEventArgs e)
        {
            BarItemLink hideSelectedItemsLink = barButtonItem5.Links[0];
            BarItemLink clearLink = barButtonItem1.Links[0];
            BarItemLink alignmentLink = barSubItem1.Links[0];

            bool enabled = layoutControl1.CustomizationForm != null && layoutControl1.CustomizationForm.Visible;
            clearLink.Visible = alignmentLink.Visible = enabled;
            hideSelectedItemsLink.Visible = enabled;

            barButtonItem5.Enabled = barSubItem1.Enabled = Root.SelectedItems.Any();
        }


        /// <summary>
        /// Shows which alignment the selected items share by decoding their size constraints.
        /// Custom is Justify (0). Under SupportHorzAlignment, MaxSize width x height is Left (1),
        /// width x 0 is Right (2), and 0 x height is Center (3). A 200x150 item set to Right has
        /// MaxSize 200x0 and checks Right. Items with other constraint types or 0x0 limits add no
        /// code.
        /// </summary>
        private void _OnAlignmentPopup(object sender, EventArgs e)
        {
            barCheckItem1.Checked = barCheckItem4.Checked = barCheckItem3.Checked = barCheckItem2.Checked = false;
            List<int> alignmentList = new List<int>();
            foreach (var layoutItem in Root.SelectedItems.OfType<LayoutControlItem>())
            {
                if (layoutItem.SizeConstraintsType == SizeConstraintsType.Custom)
                {
                    barCheckItem1.Checked = true;
                    alignmentList.Add(0);
                    continue;
                }
                if (layoutItem.SizeConstraintsType != SizeConstraintsType.SupportHorzAlignment)
                    continue;
                var size = layoutItem.MaxSize;
                if (size.Width != 0 && size.Height != 0)
                {
                    barCheckItem4.Checked = true;
                    alignmentList.Add(1);
                }
                else if (size.Width != 0 && size.Height == 0)
                {
                    barCheckItem3.Checked = true;
                    alignmentList.Add(2);
                }
                else if (size.Width == 0 && size.Height != 0)
                {
                    barCheckItem2.Checked = true;
                    alignmentList.Add(3);
                }
            }
            // Two different codes, for example Justify and Center, mean there is no common
            // alignment, so every check is cleared.
            if (alignmentList.Distinct().Count() > 1)
            {
                barCheckItem1.Checked = barCheckItem4.Checked = barCheckItem3.Checked = barCheckItem2.Checked = false;
            }
        }

        /// <summary>
        /// A left or right click without Ctrl selects only the item under the pointer, hit-tested
        /// against each Root item's location and size. Ctrl clicks return without changing the
        /// selection. A right click on an already selected item keeps the selection, so the context
        /// menu acts on all of it.
        /// </summary>
        private void _OnLayoutControlMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left && e.Button != MouseButtons.Right)
            {
                return;
            }
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                return;
            }
            foreach (var li in Root.Items.OfType<LayoutControlItem>())
            {
                Rectangle r = new Rectangle(li.Location, li.Size);
                if (r.Contains(e.Location))
                {
                    if (e.Button == MouseButtons.Right && li.Selected)
                    {
                        return;
                    }
                    SelectItem(li);
                    return;
                }
            }
        }
        /// <summary>
        /// Deselects every LayoutControlItem in Root, then selects aItem, leaving a single
        /// selection.
        /// </summary>
        private void SelectItem(BaseLayoutItem aItem)
        {
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
            {
                item.Selected = false;
            }
            aItem.Selected = true;
        }
        /// <summary>
        /// Ctrl+A selects every LayoutControlItem in Root; any other key is ignored.
        /// </summary>
        private void _OnLayoutControlPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control || e.KeyValue != 65)//65 = A
            {
                return;
            }
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
            {
                item.Selected = true;
            }
        }

        /// <summary>
        /// While the customization form is closed, an item that becomes selected is deselected
        /// again, so no selection survives outside customization. With the form open, the last
        /// selected LayoutControlItem, or the sender when nothing is selected, goes to
        /// CustomizationForm.SetControl.
        /// </summary>
        private void _OnItemSelectionChanged(object sender, EventArgs e)
        {
            var li = sender as LayoutControlItem;
            if (layoutControl1.CustomizationForm == null || !layoutControl1.CustomizationForm.Visible)
            {
                if (li == null)
                    return;
                if (li.Selected)
                {
                    li.Selected = false;
                }
                return;
            }
            var cform = layoutControl1.CustomizationForm as CustomizationForm;
            if (cform == null) return;
            cform.SetControl(Root.SelectedItems.Any() ? Root.SelectedItems.LastOrDefault(x => x is LayoutControlItem) as LayoutControlItem : li);
        }

        private void _OnSizeChanged(object sender, EventArgs e)
        {
            // Shows the layout area as width x height on the toolbar, for example 844x601 at the
            // designer size.
            barStaticItemLayoutSize.Caption = layoutControl1.Width.ToString() + "x" + layoutControl1.Height.ToString();
        }
        #endregion

        /// <summary>
        /// Writes the current dashboard to the shell as this element's own settings. Reading with
        /// InheritType.None updates only the element's own entry. When there is none, or the first
        /// entry is not ModIndSettings, a new one-entry array replaces it; otherwise entries after
        /// the first are written back as they were.
        /// </summary>
        private void _OnSave(object sender, ItemClickEventArgs e)
        {
            var settings = m_Shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Widget, currentElementGUID, InheritType.None);
            if (settings == null || settings.Length < 1 || !(settings[0] is ModIndSettings))
            {
                settings = new IAutoGRAPHSettings[] { new ModIndSettings() };
            }
            ModIndSettings modSettings = settings[0] as ModIndSettings;
            GetAllSettings(modSettings);
            m_Shell.SetMySettings(settings, SettingsType.ModuleIndividual, ElementType.Widget, currentElementGUID);
        }

        /// <summary>
        /// Saves the dashboard as settings of this element's parent node, then clears the stored
        /// settings of every node under that parent. An element without a parent returns before
        /// anything is written.
        /// </summary>
        private void _OnSaveToParentClick(object sender, ItemClickEventArgs e)
        {
            var info = m_Shell.GetElementNodeInfo(ElementType.Widget, currentElementGUID);
            if (info.Parent == null) return;
            Guid guid = info.Parent.GUID;
            var settings = m_Shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Widget, guid, InheritType.None);
            if (settings == null || settings.Length < 1 || !(settings[0] is ModIndSettings))
            {
                settings = new IAutoGRAPHSettings[] { new ModIndSettings() };
            }
            ModIndSettings modSettings = settings[0] as ModIndSettings;
            GetAllSettings(modSettings);
            m_Shell.SetMySettings(settings, SettingsType.ModuleIndividual, ElementType.Widget, guid);
            // Descendants are cleared only after the parent has been written, so none of them
            // keeps its own copy.
            ResetChildrenSettings(info.Parent);
        }

        /// <summary>
        /// Walks depth first: each child's settings are set to null before its own children are
        /// visited. A node whose Children is null ends that branch.
        /// </summary>
        private void ResetChildrenSettings(GroupOrElementInfo settingsInfo)
        {
            var inhChildren = settingsInfo.Children;
            if (inhChildren == null) return;
            foreach (var inhChild in inhChildren)
            {
                m_Shell.SetMySettings(null, SettingsType.ModuleIndividual, ElementType.Widget, inhChild.GUID);
                ResetChildrenSettings(inhChild);
            }
        }

        /// <summary>
        /// Reapplies settings read with InheritType.Merge, so values from parent nodes are
        /// included. Missing or non-ModIndSettings data leaves the panel unchanged.
        /// </summary>
        private void _OnLoad(object sender, ItemClickEventArgs e)
        {
            var settings = m_Shell.GetMySettings(SettingsType.ModuleIndividual, ElementType.Widget, currentElementGUID, InheritType.Merge);
            if (settings == null || settings.Length < 1)
                return;
            var modSettings = settings[0] as ModIndSettings;
            if (modSettings == null)
                return;
            ApplySettings(modSettings);
        }

        private void _OnHideToolbarClick(object sender, ItemClickEventArgs e)
        {
            // Also unchecks barMenuItem1 so the context menu's toolbar toggle matches the hidden
            // bar.
            bar2.Visible = false;
            barMenuItem1.Checked = false;
        }

        private void _OnHideSelectedItemsClick(object sender, ItemClickEventArgs e)
        {
            layoutControl1.HideSelectedItems();
        }

        private void _OnBarVisibleChanged(object sender, EventArgs e)
        {
            // Hiding the toolbar also closes the customization form; becoming visible changes
            // nothing.
            var bar = sender as Bar;
            if (bar != null && bar.Visible)
                return;
            layoutControl1.HideCustomizationForm();
        }

        private void _OnItemRemoved(object sender, EventArgs e)
        {
            // Every item removal discards all hidden items as well. It then calls HideLayout when
            // the form in use is the project's CustomizationForm.
            if (layoutControl1.HiddenItems == null)
                return;
            layoutControl1.HiddenItems.Clear();
            var cform = layoutControl1.CustomizationForm as CustomizationForm;
            if (cform != null)
                cform.HideLayout();
        }

        /// <summary>
        /// Reached from barButtonItem3. It snapshots the dashboard before the save dialog opens
        /// and, if confirmed, writes it as XML with SharpSerializer. Cancelling discards the
        /// snapshot without touching shell settings.
        /// </summary>
        private void _OnSaveToFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            var modSettings = new ModIndSettings();

            GetAllSettings(modSettings);

            // FileName is reset each time so the dialog does not offer the previous path.
            saveFileDialog1.FileName = null;
            saveFileDialog1.DefaultExt = ".dashboard";
            saveFileDialog1.Filter = "Dashboard files (*.dashboard)|*.dashboard";
            if (saveFileDialog1.ShowDialog(this) != DialogResult.OK)
                return;

            var serializer = new SharpSerializer(SerializerXmlSettings);
            serializer.Serialize(modSettings, saveFileDialog1.FileName);
        }

        /// <summary>
        /// Reached from barButtonItem4. It reads a .dashboard file, applies it and resets gauge
        /// scales. It then clicks barButtonItemSave, which runs _OnSave and stores the loaded
        /// dashboard as this element's settings. A file that does not deserialize to ModIndSettings
        /// is ignored.
        /// </summary>
        private void _OnLoadFromFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            openFileDialog1.FileName = null;
            openFileDialog1.DefaultExt = ".dashboard";
            openFileDialog1.Filter = "Dashboard files (*.dashboard)|*.dashboard";
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            var defRnd = new SharpSerializer(SerializerXmlSettings);
            var mds = defRnd.Deserialize(openFileDialog1.FileName) as ModIndSettings;
            if (mds == null)
                return;

            ApplySettings(mds);
            UpdateGaugeScales();
            barButtonItemSave.PerformClick();
        }

        /// <summary>
        /// The alignment handlers act like radio buttons: a click that unchecks the item just
        /// re-checks it and stops. Justify puts Custom constraints with 0x0 limits on every
        /// selected item, which _OnAlignmentPopup reads back as code 0.
        /// </summary>
        private void _OnJustifyCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = e.Item as BarCheckItem;
            if (check == null) return;
            if (!check.Checked)
            {
                check.Checked = true;
                return;
            }
            foreach (var item in Root.SelectedItems.OfType<LayoutControlItem>())
            {
                item.SizeConstraintsType = SizeConstraintsType.Custom;
                item.MaxSize = item.MinSize = new System.Drawing.Size(0, 0);
            }

            barCheckItem4.Checked = barCheckItem3.Checked = barCheckItem2.Checked = false;
        }

        /// <summary>
        /// Center keeps each selected item's height and writes width 0, so a 200x150 item becomes
        /// 0x150 under SupportHorzAlignment. The other three checks are then cleared.
        /// </summary>
        private void _OnCenterCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = e.Item as BarCheckItem;
            if (check == null) return;
            if (!check.Checked)
            {
                check.Checked = true;
                return;
            }
            foreach (var item in Root.SelectedItems.OfType<LayoutControlItem>())
            {
                item.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
                item.MaxSize = item.MinSize = new System.Drawing.Size(0, item.Height);
            }

            barCheckItem1.Checked = barCheckItem4.Checked = barCheckItem3.Checked = false;
        }

        /// <summary>
        /// Right keeps the width and writes height 0, so a 200x150 item becomes 200x0, which
        /// _OnAlignmentPopup reads as Right.
        /// </summary>
        private void _OnRightCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = e.Item as BarCheckItem;
            if (check == null) return;
            if (!check.Checked)
            {
                check.Checked = true;
                return;
            }
            foreach (var item in Root.SelectedItems.OfType<LayoutControlItem>())
            {
                item.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
                item.MaxSize = item.MinSize = new System.Drawing.Size(item.Width, 0);
            }

            barCheckItem1.Checked = barCheckItem4.Checked = barCheckItem2.Checked = false;
        }

        /// <summary>
        /// Left fixes both limits to the item's current size, the only case where both dimensions
        /// are non-zero.
        /// </summary>
        private void _OnLeftCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = e.Item as BarCheckItem;
            if (check == null) return;
            if (!check.Checked)
            {
                check.Checked = true;
                return;
            }
            foreach (var item in Root.SelectedItems.OfType<LayoutControlItem>())
            {
                item.SizeConstraintsType = SizeConstraintsType.SupportHorzAlignment;
                item.MaxSize = item.MinSize = item.Size;
            }

            barCheckItem1.Checked = barCheckItem3.Checked = barCheckItem2.Checked = false;
        }

        /// <summary>
        /// Handles barMenuItem1: its check state drives the toolbar's visibility, and hiding the
        /// toolbar closes the customization form.
        /// </summary>
        private void _OnCheckedChanged(object sender, ItemClickEventArgs e)
        {
            var check = sender as BarCheckItem;
            if (check == null) return;
            bar2.Visible = check.Checked;
        }

        /// <summary>
        /// Removes all items from the layout control and from Root without saving the gauges first.
        /// </summary>
        private void _OnClear(object sender, ItemClickEventArgs e)
        {
            layoutControl1.Clear();
            Root.Clear();
        }

        /// <summary>
        /// Copies the picker's color to BackColor. The BackColorChanged handler then clears the
        /// pattern selection and recolors labels.
        /// </summary>
        private void _OnColorChanged(object sender, EventArgs e)
        {
            var edit = sender as DevExpress.XtraEditors.ColorPickEdit;
            if (edit == null) return;
            BackColor = edit.Color;
        }

        /// <summary>
        /// Runs on every BackColor change. It clears the pattern check and recolors label items
        /// with GetFontsColor. For each gauge control, the first label of its first DigitalGauge
        /// gets the shared font and the contrasting brush. Labels on circular, linear and state
        /// gauges are not touched.
        /// </summary>
        private void _OnBackColorChanged(object sender, EventArgs e)
        {
            barBackgroundImagesPatterns.ItemIndex = -1;
            var brush = GetGaugeIndFonts();
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
            {
                if (item is SimpleLabelItem)
                {
                    item.AppearanceItemCaption.ForeColor = GetFontsColor();
                    continue;
                }
                var ctrl = item.Control as GaugeControl;
                var gauge = ctrl?.Gauges.FirstOrDefault(g => g is DigitalGauge) as DigitalGauge;
                var label = gauge?.Labels.FirstOrDefault();
                if (label == null) continue;
                label.AppearanceText.Font = labelFont;
                label.AppearanceText.TextBrush = brush;
            }
        }

        /// <summary>
        /// Rebuilds the panel from saved settings, hiding the customization form during the rebuild
        /// and reopening it if it was open. Background color is set before the pattern index
        /// because its change handler resets that index. All items and controls are cleared and
        /// each gauge is recreated. The dashboard layout is restored last, over the recreated
        /// controls.
        /// </summary>
        private void ApplySettings(ModIndSettings modIndSettings)
        {
            var oldVis = layoutControl1.CustomizationForm != null && layoutControl1.CustomizationForm.Visible;
            if (oldVis)
                layoutControl1.HideCustomizationForm();
            // BackColor is stored as the int from Color.ToArgb, so FromArgb returns the same
            // color, alpha included.
            BackColor = Color.FromArgb(modIndSettings.BackColor);
            barColorItemBackcolor.EditValue = BackColor;
            barBackgroundImagesPatterns.ItemIndex = modIndSettings.PatternIndex;
            BackgroundImage = GetTemplateBackImages(modIndSettings.PatternIndex);
            layoutControl1.HiddenItems.Clear();
            layoutControl1.Clear(true, true);
            layoutControl1.Controls.Clear();
            Root.Clear();
            // The outer catch swallows remaining errors, so the dashboard layout step still runs
            // and the customization form is still reopened.
            try
            {
                // A null list adds the default speed gauge; an empty array adds nothing.
                if (modIndSettings.GaugeSettingsList != null)
                {
                    foreach (var g in modIndSettings.GaugeSettingsList)
                    {
                        // Each gauge has its own try, so a damaged entry is logged through the
                        // shell's logger and skipped while the rest still load.
                        try
                        {
                        var gc = new GaugeControl();
                        // LayoutString is Base64 of GZip data. It is fully decompressed into a
                        // MemoryStream in 4096-byte reads until Read returns 0, then rewound to
                        // position 0 before the gauge reads it.
                        using (var layoutStream = new MemoryStream(Convert.FromBase64String(g.LayoutString)))
                        using (var layoutGz = new GZipStream(layoutStream, CompressionMode.Decompress))
                        using (var layoutMemStream = new MemoryStream())
                        {
                            int tempByte;
                            byte[] buf = new byte[4096];
                            do
                            {
                                tempByte = layoutGz.Read(buf, 0, buf.Length);
                                layoutMemStream.Write(buf, 0, tempByte);
                            }
                            while (tempByte > 0);
                            layoutMemStream.Position = 0;
                            gc.RestoreLayoutFromStream(layoutMemStream);
                        }
                        // Style data uses the same Base64 and GZip encoding and the same copy loop
                        // as the layout above.
                        using (var styleStream = new MemoryStream(Convert.FromBase64String(g.StyleString)))
                        using (var styleGz = new GZipStream(styleStream, CompressionMode.Decompress))
                        using (var styleMemStream = new MemoryStream())
                        {
                            int tempByte;
                            byte[] buf = new byte[4096];
                            do
                            {
                                tempByte = styleGz.Read(buf, 0, buf.Length);
                                styleMemStream.Write(buf, 0, tempByte);
                            }
                            while (tempByte > 0);
                            styleMemStream.Position = 0;
                            gc.RestoreStyleFromStream(styleMemStream);
                        }
                        // Tag, name, border and transparent back color are set the same way
                        // _AddToLayoutControl sets them for new gauges. The saved GUID name
                        // becomes the item text again.
                        gc.Tag = g.Tag;
                        gc.Name = g.Name;
                        gc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
                        gc.Parent = this;
                        gc.BackColor = Color.Transparent;
                        var item = layoutControl1.AddItem(gc.Name, gc);
                        item.TextVisible = false;
                        item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
                        // Each restored item starts with the Justify encoding: Custom constraints
                        // and 0x0 limits.
                        item.SizeConstraintsType = SizeConstraintsType.Custom;
                        System.Drawing.Size size = new System.Drawing.Size(0, 0);
                        item.MaxSize = size;
                        item.MinSize = size;
                        }
                        catch (Exception ex)
                        {
                            ((AGInterfaces.IAutoGRAPHShell)m_Shell).Logger.LogError(ex.Message, ex);
                        }
                    }
                }
                else AddDefGaugeControl();
            }
            catch (Exception)
            {
            }

            // Layout is suspended while the dashboard layout is restored. A null string leaves the
            // items as added above, and a string that fails to decode is ignored.
            SuspendLayout();
            try
            {
                if (modIndSettings.DashboardLayoutString != null)
                {
                    // The dashboard layout is read straight from the GZipStream, unlike the gauge
                    // streams above, which are copied to memory first.
                    using (var layoutMemStream = new MemoryStream(Convert.FromBase64String(modIndSettings.DashboardLayoutString)))
                    using (var layoutGz = new GZipStream(layoutMemStream, CompressionMode.Decompress))
                    {
                        layoutControl1.RestoreLayoutFromStream(layoutGz);
                    }
                }
            }
            catch (Exception)
            {

            }
            ResumeLayout();
            if (oldVis)
                layoutControl1.ShowCustomizationForm();
        }

        /// <summary>
        /// Fills modIndSettings from the panel, the reverse of ApplySettings. It stores the
        /// background as an ARGB int and the pattern index, which is -1 after a plain color. Each
        /// GaugeControl in Root becomes one GaugeSettings, with layout and style each
        /// GZip-compressed then Base64 encoded. The layout control's own layout is stored the same
        /// way.
        /// </summary>
        private void GetAllSettings(ModIndSettings modIndSettings)
        {
            modIndSettings.BackColor = BackColor.ToArgb();
            modIndSettings.PatternIndex = barBackgroundImagesPatterns.ItemIndex;
            var gaugeSettings = new List<GaugeSettings>();
            try
            {
                foreach (BaseLayoutItem item in Root.Items)
                {
                    var li = item as LayoutControlItem;
                    var cntrl = li?.Control;
                    var gc = cntrl as GaugeControl;
                    // Items without a GaugeControl, such as labels and empty space, get no
                    // GaugeSettings entry.
                    if (gc == null) continue;
                    GaugeSettings g = new GaugeSettings();
                    using (var layoutStream = new MemoryStream())
                    {
                        // The GZipStream is disposed before ToArray so its final compressed block
                        // is written out. ToArray still works on the MemoryStream after the
                        // GZipStream closes it.
                        using (var layoutGz = new GZipStream(layoutStream, CompressionMode.Compress))
                        {
                            gc.SaveLayoutToStream(layoutGz);
                        }
                        g.LayoutString = Convert.ToBase64String(layoutStream.ToArray());
                    }
                    using (var styleStream = new MemoryStream())
                    {
                        using (var styleGz = new GZipStream(styleStream, CompressionMode.Compress))
                        {
                            gc.SaveStyleToStream(styleGz);
                        }
                        g.StyleString = Convert.ToBase64String(styleStream.ToArray());
                    }
                    g.Name = gc.Name;
                    // The tag is stored only when it is a GaugeTag; any other tag becomes null.
                    g.Tag = gc.Tag as GaugeTag;
                    gaugeSettings.Add(g);
                }
            }
            catch (Exception)
            {
            }
            // If an error stops the loop, the gauges collected up to that point are still stored.
            modIndSettings.GaugeSettingsList = gaugeSettings.ToArray();

            SuspendLayout();
            try
            {
                // Written in the same GZip-then-Base64 form that ApplySettings decodes.
                using (var layoutStream = new MemoryStream())
                {
                    using (var layoutGz = new GZipStream(layoutStream, CompressionMode.Compress))
                    {
                        layoutControl1.SaveLayoutToStream(layoutGz);
                    }
                    modIndSettings.DashboardLayoutString = Convert.ToBase64String(layoutStream.ToArray());
                }
            }
            catch (Exception)
            {
            }
            ResumeLayout();
        }

        /// <summary>
        /// Default content when saved settings have no gauge list. It builds one circular gauge
        /// with 7 major and 3 minor ticks and an empty custom label at (125, 160). Its tag takes
        /// the range from the Speed parameter, falling back to a fixed maximum of 120.
        /// </summary>
        private void AddDefGaugeControl()
        {
            var gc = new GaugeControl();
            var gauge = gc.AddCircularGauge();
            gauge.AddDefaultElements();
            var scale = gauge.Scales[0];
            scale.MajorTickCount = 7;
            scale.MinorTickCount = 3;
            var label = new LabelComponent(NameStrForLabelValue)
            {
                UseColorScheme = true,
                Text = string.Empty,
                Position = new PointF2D(125f, 160f)
            };
            gauge.Labels.Add(label);
            gc.Tag = new GaugeTag
            {
                SetMinMaxFromParameter = true,
                Parameter = "Speed",
                MaxValue = 120
            };
            gc.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            gc.Parent = this;
            gc.Name = Guid.NewGuid().ToString();
            gc.BackColor = Color.Transparent;
            layoutControl1.BeginUpdate();
            var item = layoutControl1.AddItem(gc.Name, gc);
            item.TextVisible = false;
            item.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            item.SizeConstraintsType = SizeConstraintsType.Custom;
            System.Drawing.Size size = new System.Drawing.Size(0, 0);
            item.MaxSize = size;
            item.MinSize = size;
            layoutControl1.EndUpdate();
        }

        /// <summary>
        /// Fetches current parameter values and switch statuses from the shell's viewer. It pushes
        /// them to one gauge, or to every gauge when gaugeControl is null. CustomizationForm
        /// receives this method as its UpdateParameter callback.
        /// </summary>
        internal void UpdateParameters(GaugeControl gaugeControl = null)
        {
            var target = ((IViewerProvider)m_Shell.Viewer).GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo);
            var src = ((IViewerProvider)m_Shell.Viewer).GetCurrentTSGroupOrDevice();
            SortedDictionary<string, object> finalParams = null;
            SortedDictionary<string, DevSwitchPrmStatusInfo> finalStatuses = null;
            // With a current TS source and either source info or no DS target, values come
            // straight from the viewer; otherwise the newest online record for the target is used.
            if (src != Guid.Empty && (sourceInfo != null || target == Guid.Empty))
            {
                finalParams = ((IViewerProvider)m_Shell.Viewer).GetParams(true, null);
                finalStatuses = AsStatuses(((IViewerProvider)m_Shell.Viewer).GetStatuses(true, null));
            }
            else
            {
                OnlineInfo info = null;
                var res = ((IViewerProvider)m_Shell.Viewer).GetOnlineInfoArray(target);
                // Sorting ascending by LastUDT and taking the last entry picks the most recent
                // record. On equal times, the further orderings make the last one the lowest
                // sourceType, highest binFormatType and lowest dataBaseGuid. With no records, both
                // dictionaries stay null and are passed on as null.
                if (res != null) info = res.OrderBy(x => x.finalFields.LastUDT).ThenByDescending(x => x.sourceType).ThenBy(x => x.binFormatType).ThenByDescending(x => x.dataBaseGuid).LastOrDefault();
                if (info != null)
                {
                    finalParams = info.finalParams;
                    finalStatuses = info.finalStatuses;
                }
            }
            if (gaugeControl == null)
            {
                SetGaugesParams(finalParams, finalStatuses);
                return;
            }
            SetGaugeParam(finalParams, finalStatuses, gaugeControl);
        }

        private void SetGaugesParams(IDictionary<string, object> finalParams, IDictionary<string, DevSwitchPrmStatusInfo> finalStatuses)
        {
            // Applies the same values to every GaugeControl held directly by an item in Root;
            // other items are skipped.
            foreach (var li in Root.Items.OfType<LayoutControlItem>())
            {
                if (!(li.Control is GaugeControl gc)) continue;

                SetGaugeParam(finalParams, finalStatuses, gc);
            }
        }

        /// <summary>
        /// Resets each gauge to a resting state from its GaugeTag. Circular and linear scales get a
        /// min and max, three equal ranges and a value at the minimum. Digital gauges show 0 and
        /// state indicators go to state 1. Only circular and linear gauges get label text, built
        /// from the multiplier, the unit and the tag text.
        /// </summary>
        private void UpdateGaugeScales()
        {
            foreach (var item in Root.Items.OfType<LayoutControlItem>())
            {
                var gc = item.Control as GaugeControl;
                var gt = gc?.Tag as GaugeTag;
                if (gt == null) continue;
                var g = gc.Gauges[0];
                if (g == null) continue;
                LabelComponent l = null;
                DevPrmInfo val = null;
                if (g is CircularGauge cGauge)
                {
                    var arc = cGauge.Scales[0];
                    // Devider is a power of ten: 0 divides by 1 and 2 divides by 100, so a
                    // parameter max of 12000 shows as 120.
                    var devider = (float)Math.Pow(10, gt.Devider);
                    if (curParams.ContainsKey(gt.Parameter))
                    {
                        val = curParams[gt.Parameter];
                        // Parameter limits win only when SetMinMaxFromParameter is set and at
                        // least one of min and max is non-zero. A 0..0 parameter, or one missing
                        // from curParams, falls back to the tag's MinValue and MaxValue.
                        if (gt.SetMinMaxFromParameter && (!val.min.Equals(0D) || !val.max.Equals(0D)))
                        {
                            arc.MinValue = (float)val.min / devider;
                            arc.MaxValue = (float)val.max / devider;
                        }
                        else
                        {
                            arc.MinValue = gt.MinValue / devider;
                            arc.MaxValue = gt.MaxValue / devider;
                        }
                    }
                    else
                    {
                        arc.MinValue = gt.MinValue / devider;
                        arc.MaxValue = gt.MaxValue / devider;
                    }
                    SetRangesForLinDigGauges(arc.Ranges, arc.MinValue, arc.MaxValue);
                    arc.Value = arc.MinValue;
                    if (cGauge.Labels.Any())
                        l = cGauge.Labels.FirstOrDefault();
                }
                else if (g is DigitalGauge dGauge)
                {
                    dGauge.Text = "0";
                }
                else if (g is LinearGauge lGauge)
                {
                    // Follows the same range rules as the circular branch, applied to the first
                    // linear scale.
                    var linScale = lGauge.Scales[0];
                    var devider = (float)Math.Pow(10, gt.Devider);
                    if (curParams.ContainsKey(gt.Parameter))
                    {
                        val = curParams[gt.Parameter];
                        if (gt.SetMinMaxFromParameter && (!val.min.Equals(0D) || !val.max.Equals(0D)))
                        {
                            linScale.MinValue = (float)val.min / devider;
                            linScale.MaxValue = (float)val.max / devider;
                        }
                        else
                        {
                            linScale.MinValue = gt.MinValue / devider;
                            linScale.MaxValue = gt.MaxValue / devider;
                        }
                    }
                    else
                    {
                        linScale.MinValue = gt.MinValue / devider;
                        linScale.MaxValue = gt.MaxValue / devider;
                    }

                    SetRangesForLinDigGauges(linScale.Ranges, linScale.MinValue, linScale.MaxValue);
                    linScale.Value = linScale.MinValue;
                    if (lGauge.Labels.Any())
                        l = lGauge.Labels.FirstOrDefault();
                }
                else if (g is StateIndicatorGauge sGauge)
                {
                    sGauge.Indicators[0].StateIndex = 1;
                }
                // A gauge without a label, or of a type that sets none, is finished here.
                if (l == null) continue;
                // For example, Devider 1 and unit km/h give "x10 km/h" plus a line break before
                // the tag text. With neither, the label is just the tag text.
                string prefix = null;
                if (gt.Devider > 0)
                {
                    prefix = "x" + divderCats[gt.Devider].ToString();
                }
                if (!string.IsNullOrWhiteSpace(val?.unit))
                {
                    if (!string.IsNullOrWhiteSpace(prefix))
                    {
                        prefix += " ";
                    }
                    prefix += val.unit;
                }
                if (!string.IsNullOrWhiteSpace(prefix))
                {
                    prefix += Environment.NewLine;
                }

                l.Text = prefix + gt.Text;
            }
        }

        #region Gauges settings and layout

        /// <summary>
        /// Splits the scale into three equal ranges, so min 0 and max 120 give 0-40, 40-80 and
        /// 80-120. An empty range list is left alone.
        /// </summary>
        private static void SetRangesForLinDigGauges(BaseReadOnlyList<IRange> ranges, float min, float max)
        {
            if (!ranges.Any()) return;

            var devider = (max - min) / 3;

            ranges[0].StartValue = min;
            ranges[0].EndValue = ranges[1].StartValue = devider + min;
            ranges[1].EndValue = ranges[2].StartValue = devider * 2 + min;
            ranges[2].EndValue = max;
        }
        #endregion
        #region Serialize settings
        /// <summary>
        /// Type names are written without assembly version, culture or public key token, so they
        /// carry only the type and assembly name.
        /// </summary>
        public static SharpSerializerXmlSettings GetSerializerXmlSettings()
        {
            var settings = new SharpSerializerXmlSettings();
            settings.IncludeAssemblyVersionInTypeName = false;
            settings.IncludeCultureInTypeName = false;
            settings.IncludePublicKeyTokenInTypeName = false;
            return settings;
        }
        #endregion
    }
}
