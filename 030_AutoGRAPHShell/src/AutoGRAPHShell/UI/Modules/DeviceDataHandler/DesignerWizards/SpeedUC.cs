/*
 * A wizard page for a speed-group parameter: the first checked list offers the speed-group
 * expressions, the second offers graph-type descriptions, and a top group edits graph color,
 * ordinate caption and line thickness of the current expression. RestoreSettings pushes a
 * SpeedSettings object and the current expression into the controls. GetSettings reads them back
 * into a new SpeedSettings and also writes the graph fields onto the current expression. The lists
 * gate other controls: with nothing checked in the first, the second list and two check boxes are
 * disabled, and checkEdit5 also needs a checked entry in the second list.
 */
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DryIoc;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class SpeedUC : BasicUC
    {
        /// <summary>
        /// Speed-group expressions taken from the parameter list; the first checked list binds to
        /// it, and both GetSettings and RestoreSettings keep only GUIDs found here.
        /// </summary>
        readonly List<DesignerParamExpression> SpeedParams;
        /// <summary>
        /// Stays null when the shell returns no settings, and is then passed to
        /// getGFTypeDescriptions as is.
        /// </summary>
        internal GFTypeDescription[] graphTypes;
        System.ComponentModel.IContainer _components;
        PanelControl panelMain;
        LabelControl labelMinValue;
        SpinEdit spinEditMinValue;
        LabelControl labelGeoFences;
        CheckedComboBoxEdit imlookUpEdit1;
        CheckEdit checkEdit3;
        CheckEdit checkEdit2;
        SpinEdit spinEditFixationTime;
        LabelControl labelFixationTime;
        GroupControl groupControlGraph;
        LabelControl labelThickness;
        SpinEdit spinEditThickness;
        ButtonEdit _ordinateButtonEdit;
        LabelControl labelOrdinate;
        LabelControl labelColor;
        ColorEdit colorColorEdit;
        CheckEdit checkEdit5;
        CheckedComboBoxEdit imlookUpEdit5;
        LabelControl labelGeoFenceTypes;

        /// <summary>
        /// Builds the controls only, leaving SpeedParams and both list data sources unset.
        /// </summary>
        public SpeedUC()
        {
            InitializeComponent();
        }

        public SpeedUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
            List<DesignerParam> ParamsList,
            DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();

            SpeedParams = ParamsList.GetExpressionListByType(ParamGroupType.Speed);
            imlookUpEdit1.Properties.DataSource = SpeedParams;
            // With fewer than seven items the drop-down shows the count plus one rows, e.g. 3
            // parameters give 4 rows; otherwise the control's own row count stays.
            if (SpeedParams.Count < 7)
                imlookUpEdit1.Properties.DropDownRows = SpeedParams.Count + 1;

            var settings = baseShellProvider.GetMySettings(SettingsType.Data_Interpretation,
                ElementType.Device);
            if(settings != null)
                graphTypes = ((ModComSettings)settings[0]).types;
            LookUpEditItem[] lookUpEditItems = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(graphTypes);
            imlookUpEdit5.Properties.DataSource = lookUpEditItems;
            // Caps the drop-down at 20 rows, e.g. 35 types show 20 and 12 show 12.
            imlookUpEdit5.Properties.DropDownRows = lookUpEditItems.Length <= 20 ? lookUpEditItems.Length : 20;
        }

        void SpeedUC_Load(object sender, EventArgs e)
        {
            // Hides the base page's bottom and right panels when the page loads.
            SetBottomPanelVisibility(false);
            SetRightPanelVisibility(false);
        }

        /// <summary>
        /// Writes color, caption and thickness straight onto the current expression as a side
        /// effect, then returns a new SpeedSettings filled from the controls.
        /// </summary>
        public override BasicSettings GetSettings()
        {
            var sett = new SpeedSettings();
            // The color editor stores colors as integers, so its EditValue unboxes to int.
            currentParamExpression.GraphColor = (int)colorColorEdit.EditValue;
            currentParamExpression.OrdinateCaption = _ordinateButtonEdit.EditValue?.ToString();
            // Spin editors hold boxed decimals, so the value is unboxed to decimal before
            // narrowing to int.
            currentParamExpression.Thickness = (int)(decimal)spinEditThickness.EditValue;
            // An empty spin editor is read as 0.
            sett.MaximumLimit = (decimal)(spinEditMinValue.EditValue ?? 0m);
            sett.ControlMinSpeedInGF = checkEdit3.Checked;
            sett.UseExternalBase = checkEdit2.Checked;
            foreach (CheckedListBoxItem val in imlookUpEdit1.Properties.Items)
            {
                if (val.CheckState != CheckState.Checked)
                    continue;
                // A checked GUID that is not among SpeedParams is dropped.
                DesignerParamExpression obj = SpeedParams.FirstOrDefault(e => e.ParamGuid == (Guid) val.Value);
                if (obj != null)
                    sett.GeoFencesList.Add(obj.ParamGuid);
            }

            foreach (CheckedListBoxItem val in imlookUpEdit5.Properties.Items)
                if (val.CheckState == CheckState.Checked)
                    sett.GeoFencesTypesList.Add((int)(decimal)val.Value);

            sett.ControlMinSpeedWithImplements = checkEdit5.Checked;
            sett.FixationTime = (int)(decimal)(spinEditFixationTime.EditValue ?? 0m);
            return sett;
        }

        /// <summary>
        /// The graph fields load only when a current expression exists; the rest loads only when
        /// the argument is a SpeedSettings.
        /// </summary>
        public override void RestoreSettings(BasicSettings settings)
        {
            if(currentParamExpression != null)
            {
                colorColorEdit.EditValue = currentParamExpression.GraphColor;
                DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
                multiCaption.LoadMultiCaption(currentParamExpression.Ordinate);
                // Loading and re-storing puts the ordinate into the multi-caption store format
                // before it is shown.
                currentParamExpression.Ordinate = multiCaption.CreateStore();
                // The change handler is detached so that showing the caption does not write back
                // into OrdinateCaption, and is reattached right after.
                _ordinateButtonEdit.EditValueChanged -= _ordinateButtonEdit_EditValueChanged;
                _ordinateButtonEdit.EditValue = MultiCaptionExtenders.get(currentParamExpression.Ordinate, string.Empty,
                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
                _ordinateButtonEdit.EditValueChanged += _ordinateButtonEdit_EditValueChanged;
                spinEditThickness.EditValue = (decimal)currentParamExpression.Thickness;
            }

            if (!(settings is SpeedSettings speedSettings))
                return;
            spinEditMinValue.EditValue = speedSettings.MaximumLimit;
            checkEdit2.Checked = speedSettings.UseExternalBase;
            checkEdit3.Checked = speedSettings.ControlMinSpeedInGF;
            string id = "";
            // Builds a comma-separated GUID string with a trailing comma, e.g. "g1,g2,", skipping
            // GUIDs not in SpeedParams.
            foreach (Guid geoFences in speedSettings.GeoFencesList)
            {
                DesignerParamExpression obj = SpeedParams.FirstOrDefault(e => e.ParamGuid == geoFences);
                if (obj != null)
                    id = id + obj.ParamGuid.ToString() + ',';
            }

            imlookUpEdit1.SetEditValue(id);
            // Called directly so the enable state follows the restored selection.
            imlookUpEdit1_EditValueChanged(imlookUpEdit1, EventArgs.Empty);
            string val = "";
            foreach (int geoFencesType in speedSettings.GeoFencesTypesList)
                val = val + geoFencesType + ',';
            imlookUpEdit5.SetEditValue(val);

            // Runs after the type list is set and after the first handler, so checkEdit5's final
            // enable state follows the type list; the handler ignores its sender.
            imlookUpEdit5_EditValueChanged(imlookUpEdit1, EventArgs.Empty);
            checkEdit5.Checked = speedSettings.ControlMinSpeedWithImplements;
            spinEditFixationTime.EditValue = (decimal)speedSettings.FixationTime;
        }

        /// <summary>
        /// Opens the caption form on a multi-caption loaded from the ordinate and writes it back
        /// only when the form reports a change, then shows the caption for the current locale
        /// without firing the change handler.
        /// </summary>
        void _ordinateButtonEdit_ButtonPressed(
            object sender,
            ButtonPressedEventArgs e)
        {
            DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
            multiCaption.LoadMultiCaption(currentParamExpression.Ordinate);
            ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm();
            constructorEditCaptionForm.RightToLeft = this.RightToLeft;
            TranslateExtendersUi.TranslateForm(constructorEditCaptionForm);
            constructorEditCaptionForm.multiCaption = multiCaption;
            constructorEditCaptionForm.ShowDialog(this);
            bool modified = constructorEditCaptionForm.modified;
            if (!modified)
                return;
            currentParamExpression.Ordinate = multiCaption.CreateStore();
            _ordinateButtonEdit.EditValueChanged -= _ordinateButtonEdit_EditValueChanged;
            _ordinateButtonEdit.EditValue = MultiCaptionExtenders.get(currentParamExpression.Ordinate, string.Empty,
                GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILocale>().Locale);
            _ordinateButtonEdit.EditValueChanged += _ordinateButtonEdit_EditValueChanged;
        }

        /// <summary>
        /// A null edit value is ignored, so the previous caption is kept.
        /// </summary>
        void _ordinateButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (_ordinateButtonEdit.EditValue != null)
                currentParamExpression.OrdinateCaption = _ordinateButtonEdit.EditValue.ToString();
        }

        /// <summary>
        /// Any checked parameter enables the type list and both check boxes, none disables all
        /// three.
        /// </summary>
        void imlookUpEdit1_EditValueChanged(object sender, EventArgs e)
        {
            bool flag;
            imlookUpEdit5.Enabled = flag =
                checkEdit5.Enabled =
                imlookUpEdit1.Properties.Items.Cast<CheckedListBoxItem>()
                    .Any(item => item.CheckState == CheckState.Checked);
            checkEdit3.Enabled = flag;
        }

        /// <summary>
        /// checkEdit5 is enabled only while at least one type is checked.
        /// </summary>
        void imlookUpEdit5_EditValueChanged(object sender, EventArgs e) =>
            checkEdit5.Enabled = imlookUpEdit5.Properties.Items.Cast<CheckedListBoxItem>()
                .Any(item => item.CheckState == CheckState.Checked);

        void spinEditThickness_EditValueChanged(object sender, EventArgs e)
        {
            // A null edit value is skipped; the editor caps thickness at 10.
            if (spinEditThickness.EditValue != null)
                currentParamExpression.Thickness = (int)spinEditThickness.Value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _components != null)
                _components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls: a graph group docked at the top with color, ordinate and thickness
        /// editors (thickness up to 10, default 1), and a filling panel with the limit spin editor
        /// (5 to 9999, default 90), the check boxes, both checked lists and a fixation time editor
        /// (up to 3600, default 0); it also wires the change handlers and the Load handler.
        /// </summary>
        void InitializeComponent()
        {
            panelMain = new PanelControl();
            checkEdit5 = new CheckEdit();
            imlookUpEdit5 = new CheckedComboBoxEdit();
            labelGeoFenceTypes = new LabelControl();
            spinEditFixationTime = new SpinEdit();
            labelFixationTime = new LabelControl();
            checkEdit3 = new CheckEdit();
            imlookUpEdit1 = new CheckedComboBoxEdit();
            labelGeoFences = new LabelControl();
            checkEdit2 = new CheckEdit();
            spinEditMinValue = new SpinEdit();
            labelMinValue = new LabelControl();
            groupControlGraph = new GroupControl();
            labelThickness = new LabelControl();
            spinEditThickness = new SpinEdit();
            _ordinateButtonEdit = new ButtonEdit();
            labelOrdinate = new LabelControl();
            labelColor = new LabelControl();
            colorColorEdit = new ColorEdit();
            ((ISupportInitialize)panelMain).BeginInit();
            panelMain.SuspendLayout();
            ((ISupportInitialize)checkEdit5.Properties).BeginInit();
            ((ISupportInitialize)imlookUpEdit5.Properties).BeginInit();
            ((ISupportInitialize)spinEditFixationTime.Properties).BeginInit();
            ((ISupportInitialize)checkEdit3.Properties).BeginInit();
            ((ISupportInitialize)imlookUpEdit1.Properties).BeginInit();
            ((ISupportInitialize)checkEdit2.Properties).BeginInit();
            ((ISupportInitialize)spinEditMinValue.Properties).BeginInit();
            ((ISupportInitialize)groupControlGraph).BeginInit();
            groupControlGraph.SuspendLayout();
            ((ISupportInitialize)spinEditThickness.Properties).BeginInit();
            ((ISupportInitialize)_ordinateButtonEdit.Properties).BeginInit();
            ((ISupportInitialize)colorColorEdit.Properties).BeginInit();
            SuspendLayout();

            panelMain.Controls.Add(checkEdit5);
            panelMain.Controls.Add(imlookUpEdit5);
            panelMain.Controls.Add(labelGeoFenceTypes);
            panelMain.Controls.Add(spinEditFixationTime);
            panelMain.Controls.Add(labelFixationTime);
            panelMain.Controls.Add(checkEdit3);
            panelMain.Controls.Add(imlookUpEdit1);
            panelMain.Controls.Add(labelGeoFences);
            panelMain.Controls.Add(checkEdit2);
            panelMain.Controls.Add(spinEditMinValue);
            panelMain.Controls.Add(labelMinValue);
            panelMain.Dock = DockStyle.Fill;
            panelMain.Location = new Point(0, 57);
            panelMain.Name = StringResolver.Decode("", 60438);
            panelMain.Size = new Size(570, 283);
            panelMain.TabIndex = 0;

            checkEdit5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkEdit5.Location = new Point(11, 192);
            checkEdit5.Name = StringResolver.Decode("", 59152);
            checkEdit5.Properties.Caption = StringResolver.Decode("", 61957);
            checkEdit5.Size = new Size(552, 19);
            checkEdit5.TabIndex = 10;

            imlookUpEdit5.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            imlookUpEdit5.Location = new Point(11, 166);
            imlookUpEdit5.Name = StringResolver.Decode("", 62889);
            imlookUpEdit5.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            imlookUpEdit5.Properties.DisplayMember = StringResolver.Decode("", 63150);
            imlookUpEdit5.Properties.ValueMember = StringResolver.Decode("", 57468);
            imlookUpEdit5.Size = new Size(552, 20);
            imlookUpEdit5.TabIndex = 9;
            imlookUpEdit5.EditValueChanged += imlookUpEdit5_EditValueChanged;

            labelGeoFenceTypes.Location = new Point(11, 147);
            labelGeoFenceTypes.Margin = new Padding(3, 8, 3, 3);
            labelGeoFenceTypes.Name = StringResolver.Decode("", 62464);
            labelGeoFenceTypes.Size = new Size(302, 13);
            labelGeoFenceTypes.TabIndex = 8;
            labelGeoFenceTypes.Text = StringResolver.Decode("", 61207);

            spinEditFixationTime.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spinEditFixationTime.Location = new Point(284, 242);
            spinEditFixationTime.Name = StringResolver.Decode("", 61513);
            spinEditFixationTime.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spinEditFixationTime.Properties.IsFloatValue = false;
            spinEditFixationTime.Properties.Mask.EditMask = StringResolver.Decode("", 62599);
            spinEditFixationTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEditFixationTime.Properties.MaxLength = 4;
            spinEditFixationTime.Properties.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
            spinEditFixationTime.Size = new Size(65, 20);
            spinEditFixationTime.TabIndex = 7;

            labelFixationTime.Location = new Point(12, 245);
            labelFixationTime.Name = StringResolver.Decode("", 59308);
            labelFixationTime.Size = new Size(219, 13);
            labelFixationTime.TabIndex = 6;
            labelFixationTime.Text = StringResolver.Decode("", 59422);

            checkEdit3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkEdit3.Location = new Point(12, 111);
            checkEdit3.Name = StringResolver.Decode("", 63597);
            checkEdit3.Properties.Caption = StringResolver.Decode("", 57488);
            checkEdit3.Size = new Size(552, 19);
            checkEdit3.TabIndex = 5;

            imlookUpEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            imlookUpEdit1.Location = new Point(12, 85);
            imlookUpEdit1.Name = StringResolver.Decode("", 59789);
            imlookUpEdit1.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            imlookUpEdit1.Properties.DisplayMember = StringResolver.Decode("", 62557);
            imlookUpEdit1.Properties.ValueMember = StringResolver.Decode("", 57633);
            imlookUpEdit1.Size = new Size(552, 20);
            imlookUpEdit1.TabIndex = 4;
            imlookUpEdit1.EditValueChanged += imlookUpEdit1_EditValueChanged;

            labelGeoFences.Location = new Point(12, 66);
            labelGeoFences.Margin = new Padding(3, 8, 3, 3);
            labelGeoFences.Name = StringResolver.Decode("", 58157);
            labelGeoFences.Size = new Size(182, 13);
            labelGeoFences.TabIndex = 3;
            labelGeoFences.Text = StringResolver.Decode("", 63463);

            checkEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            checkEdit2.Location = new Point(12, 36);
            checkEdit2.Name = StringResolver.Decode("", 59242);
            checkEdit2.Properties.Caption = StringResolver.Decode("", 63046);
            checkEdit2.Size = new Size(552, 19);
            checkEdit2.TabIndex = 2;

            spinEditMinValue.EditValue = new decimal(new int[] { 90, 0, 0, 0 });
            spinEditMinValue.Location = new Point(174, 10);
            spinEditMinValue.Name = StringResolver.Decode("", 62630);
            spinEditMinValue.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spinEditMinValue.Properties.IsFloatValue = false;
            spinEditMinValue.Properties.Mask.EditMask = StringResolver.Decode("", 62599);
            spinEditMinValue.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEditMinValue.Properties.MaxLength = 4;
            spinEditMinValue.Properties.MaxValue = new decimal(new int[] { 9999, 0, 0, 0 });
            spinEditMinValue.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            spinEditMinValue.Size = new Size(65, 20);
            spinEditMinValue.TabIndex = 1;

            labelMinValue.Location = new Point(12, 13);
            labelMinValue.Name = StringResolver.Decode("", 61363);
            labelMinValue.Size = new Size(99, 13);
            labelMinValue.TabIndex = 0;
            labelMinValue.Text = StringResolver.Decode("", 58314);

            groupControlGraph.Controls.Add(labelThickness);
            groupControlGraph.Controls.Add(spinEditThickness);
            groupControlGraph.Controls.Add(_ordinateButtonEdit);
            groupControlGraph.Controls.Add(labelOrdinate);
            groupControlGraph.Controls.Add(labelColor);
            groupControlGraph.Controls.Add(colorColorEdit);
            groupControlGraph.Dock = DockStyle.Top;
            groupControlGraph.Location = new Point(0, 0);
            groupControlGraph.Name = StringResolver.Decode("", 62551);
            groupControlGraph.Size = new Size(570, 57);
            groupControlGraph.TabIndex = 8;
            groupControlGraph.Text = StringResolver.Decode("", 61431);

            labelThickness.Location = new Point(440, 28);
            labelThickness.Name = StringResolver.Decode("", 61677);
            labelThickness.Size = new Size(28, 13);
            labelThickness.TabIndex = 43;
            labelThickness.Text = StringResolver.Decode("", 62034);

            spinEditThickness.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            spinEditThickness.Location = new Point(501, 25);
            spinEditThickness.Margin = new Padding(0, 0, 0, 4);
            spinEditThickness.Name = StringResolver.Decode("", 60066);
            spinEditThickness.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            spinEditThickness.Properties.IsFloatValue = false;
            spinEditThickness.Properties.Mask.EditMask = StringResolver.Decode("", 63681);
            spinEditThickness.Properties.Mask.UseMaskAsDisplayFormat = true;
            spinEditThickness.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            spinEditThickness.Size = new Size(43, 20);
            spinEditThickness.TabIndex = 42;
            spinEditThickness.EditValueChanged += spinEditThickness_EditValueChanged;

            _ordinateButtonEdit.Location = new Point(284, 25);
            _ordinateButtonEdit.Margin = new Padding(0, 0, 0, 4);
            _ordinateButtonEdit.Name = StringResolver.Decode("", 62553);
            _ordinateButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            _ordinateButtonEdit.Size = new Size(153, 20);
            _ordinateButtonEdit.TabIndex = 41;
            _ordinateButtonEdit.ButtonPressed += _ordinateButtonEdit_ButtonPressed;
            _ordinateButtonEdit.EditValueChanged += _ordinateButtonEdit_EditValueChanged;

            labelOrdinate.Location = new Point(231, 28);
            labelOrdinate.Name = StringResolver.Decode("", 63659);
            labelOrdinate.Size = new Size(46, 13);
            labelOrdinate.TabIndex = 40;
            labelOrdinate.Text = StringResolver.Decode("", 62633);

            labelColor.Location = new Point(11, 28);
            labelColor.Name = StringResolver.Decode("", 59521);
            labelColor.Size = new Size(63, 13);
            labelColor.TabIndex = 39;
            labelColor.Text = StringResolver.Decode("", 62521);

            colorColorEdit.EditValue = Color.Empty;
            colorColorEdit.Location = new Point(102, 25);
            colorColorEdit.Margin = new Padding(0, 0, 0, 4);
            colorColorEdit.Name = StringResolver.Decode("", 60784);
            colorColorEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorColorEdit.Properties.StoreColorAsInteger = true;
            colorColorEdit.Size = new Size(122, 20);
            colorColorEdit.TabIndex = 38;
            colorColorEdit.Properties.ShowSystemColors = false;

            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panelMain);
            Controls.Add(groupControlGraph);
            Name = StringResolver.Decode("", 59091);
            Size = new Size(624, 361);
            Load += SpeedUC_Load;
            Controls.SetChildIndex(groupControlGraph, 0);
            Controls.SetChildIndex(panelMain, 0);
            ((ISupportInitialize)panelMain).EndInit();
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ((ISupportInitialize)checkEdit5.Properties).EndInit();
            ((ISupportInitialize)imlookUpEdit5.Properties).EndInit();
            ((ISupportInitialize)spinEditFixationTime.Properties).EndInit();
            ((ISupportInitialize)checkEdit3.Properties).EndInit();
            ((ISupportInitialize)imlookUpEdit1.Properties).EndInit();
            ((ISupportInitialize)checkEdit2.Properties).EndInit();
            ((ISupportInitialize)spinEditMinValue.Properties).EndInit();
            ((ISupportInitialize)groupControlGraph).EndInit();
            groupControlGraph.ResumeLayout(false);
            groupControlGraph.PerformLayout();
            ((ISupportInitialize)spinEditThickness.Properties).EndInit();
            ((ISupportInitialize)_ordinateButtonEdit.Properties).EndInit();
            ((ISupportInitialize)colorColorEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
