using System;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
    public partial class DeviceDataHandlerGrpIndOptFiltrationSheet: ModuleControl {
        public DeviceDataHandlerGrpIndOptFiltrationSheet() {
            InitializeComponent();
        }

        private void filtrateOutMaximumStartValClb_CheckedChanged(object sender, EventArgs e) {
            filtrateOutMaximumStartValBox.Enabled = filtrateOutMaximumStartValClb.Checked;
        }

        private void filtrateOutConstDevClb_CheckedChanged(object sender, EventArgs e) {
            filtrateOutConstDevBox.Enabled = filtrateOutConstDevClb.Checked;
        }

        private void fltrCorDerivAppClb_CheckedChanged(object sender, EventArgs e) {
            fltrCorDerivValBox.Enabled = fltrCorDerivAppClb.Checked;
        }

        private void filtrateOutMaximumFinalValClb_CheckedChanged(object sender, EventArgs e) {
            filtrateOutMaximumFinalValBox.Enabled = filtrateOutMaximumFinalValClb.Checked;
        }

        private void filtrationSheetControl_SetControlSettings(Object sender, ControlSettingsEventArgs eventArgs) {
            FltrCorrSettings settings = eventArgs.SettingsObject as FltrCorrSettings;
            if (settings == null) return;
            if (settings.timeFiltrationSettings == null)
                settings.timeFiltrationSettings = new TimeFiltrationSettings();
            settings.timeFiltrationSettings.timeFiltrationByFCT = timeFiltrationByFCTChb.Checked;
            settings.timeFiltrationSettings.skipTimeUntilCD = skipTimeUntilCDCdb.Checked;
        }

        private void filtrationSheetControl_GetControlSettings(Object sender, ControlSettingsEventArgs eventArgs) {
            FltrCorrSettings settings = eventArgs.SettingsObject as FltrCorrSettings;
            if (settings == null) return;
            if (settings.timeFiltrationSettings != null) {
                timeFiltrationByFCTChb.Checked = settings.timeFiltrationSettings.timeFiltrationByFCT;
                skipTimeUntilCDCdb.Checked = settings.timeFiltrationSettings.skipTimeUntilCD;
            }
        }

        #region Code generation Designer
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.skipTimeUntilCDCdb = new DevExpress.XtraEditors.CheckEdit();
            this.filtrationSheetControl = new DevExpress.XtraEditors.GroupControl();
            this.timeFiltrationByFCTChb = new DevExpress.XtraEditors.CheckEdit();
            this.propertiesContainer = new DevExpress.XtraEditors.GroupControl();
            this.filtrateOutConstDevBox = new DevExpress.XtraEditors.SpinEdit();
            this.filtrateOutMaximumStartValClb = new DevExpress.XtraEditors.CheckEdit();
            this.filtrateOutMaximumStartValBox = new DevExpress.XtraEditors.SpinEdit();
            this.filtrateOutMaximumFinalValBox = new DevExpress.XtraEditors.SpinEdit();
            this.fltrCorDerivAppClb = new DevExpress.XtraEditors.CheckEdit();
            this.fltrCorDerivSideBox = new DevExpress.XtraEditors.SpinEdit();
            this.fltrCorDerivSideLabel = new DevExpress.XtraEditors.LabelControl();
            this.fltrCorDerivValBox = new DevExpress.XtraEditors.SpinEdit();
            this.filtrateOutMaximumFinalValClb = new DevExpress.XtraEditors.CheckEdit();
            this.fltrCorDerivValLabel = new DevExpress.XtraEditors.LabelControl();
            this.filtrateOutConstDevClb = new DevExpress.XtraEditors.CheckEdit();
            this.fltrCorSpikesClb = new DevExpress.XtraEditors.CheckEdit();
            this.plusminust1panel = new DevExpress.XtraEditors.PanelControl();
            this.plusminust1trackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.plusMinust1Label = new DevExpress.XtraEditors.LabelControl();
            this.minusLabel = new DevExpress.XtraEditors.LabelControl();
            this.dim1ConstFmnLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipTimeUntilCDCdb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationByFCTChb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationSheetControl)).BeginInit();
            this.filtrationSheetControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesContainer)).BeginInit();
            this.propertiesContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutConstDevBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumStartValClb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumStartValBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumFinalValBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivAppClb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivSideBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivValBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumFinalValClb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutConstDevClb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorSpikesClb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1panel)).BeginInit();
            this.plusminust1panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1trackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1trackBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // skipTimeUntilCDCdb
            // 
            this.skipTimeUntilCDCdb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                  | System.Windows.Forms.AnchorStyles.Right));
            this.skipTimeUntilCDCdb.Location = new System.Drawing.Point(10, 53);
            this.skipTimeUntilCDCdb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.skipTimeUntilCDCdb.Name = "skipTimeUntilCDCdb";
            this.skipTimeUntilCDCdb.Properties.Caption = StringDecoder.DecodeString("", 59385);
            this.skipTimeUntilCDCdb.Size = new System.Drawing.Size(340, 19);
            this.skipTimeUntilCDCdb.TabIndex = 1;
            // 
            // filtrationSheetControl
            // 
            this.filtrationSheetControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                       | System.Windows.Forms.AnchorStyles.Right));
            this.filtrationSheetControl.Controls.Add(this.timeFiltrationByFCTChb);
            this.filtrationSheetControl.Controls.Add(this.skipTimeUntilCDCdb);
            this.filtrationSheetControl.Location = new System.Drawing.Point(0, 0);
            this.filtrationSheetControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.filtrationSheetControl.Name = "filtrationSheetControl";
            this.filtrationSheetControl.Padding = new System.Windows.Forms.Padding(8);
            this.filtrationSheetControl.Size = new System.Drawing.Size(360, 87);
            this.filtrationSheetControl.TabIndex = 0;
            this.filtrationSheetControl.Text = StringDecoder.DecodeString("", 60982);
            // 
            // timeFiltrationByFCTChb
            // 
            this.timeFiltrationByFCTChb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                       | System.Windows.Forms.AnchorStyles.Right));
            this.timeFiltrationByFCTChb.Location = new System.Drawing.Point(10, 29);
            this.timeFiltrationByFCTChb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.timeFiltrationByFCTChb.Name = "timeFiltrationByFCTChb";
            this.timeFiltrationByFCTChb.Properties.Caption = StringDecoder.DecodeString("", 60394);
            this.timeFiltrationByFCTChb.Size = new System.Drawing.Size(340, 19);
            this.timeFiltrationByFCTChb.TabIndex = 0;
            // 
            // propertiesContainer
            // 
            this.propertiesContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                    | System.Windows.Forms.AnchorStyles.Right));
            this.propertiesContainer.Controls.Add(this.filtrateOutMaximumFinalValBox);
            this.propertiesContainer.Controls.Add(this.filtrateOutMaximumFinalValClb);
            this.propertiesContainer.Controls.Add(this.fltrCorDerivValBox);
            this.propertiesContainer.Controls.Add(this.fltrCorDerivAppClb);
            this.propertiesContainer.Controls.Add(this.filtrateOutMaximumStartValBox);
            this.propertiesContainer.Controls.Add(this.filtrateOutMaximumStartValClb);
            this.propertiesContainer.Controls.Add(this.filtrateOutConstDevBox);
            this.propertiesContainer.Controls.Add(this.fltrCorDerivValLabel);
            this.propertiesContainer.Controls.Add(this.fltrCorDerivSideBox);
            this.propertiesContainer.Controls.Add(this.fltrCorDerivSideLabel);
            this.propertiesContainer.Controls.Add(this.filtrateOutConstDevClb);
            this.propertiesContainer.Controls.Add(this.fltrCorSpikesClb);
            this.propertiesContainer.Controls.Add(this.plusminust1panel);
            this.propertiesContainer.Controls.Add(this.plusMinust1Label);
            this.propertiesContainer.Location = new System.Drawing.Point(0, 96);
            this.propertiesContainer.Margin = new System.Windows.Forms.Padding(0);
            this.propertiesContainer.Name = "propertiesContainer";
            this.propertiesContainer.Padding = new System.Windows.Forms.Padding(8);
            this.propertiesContainer.Size = new System.Drawing.Size(360, 240);
            this.propertiesContainer.TabIndex = 1;
            this.propertiesContainer.Text = StringDecoder.DecodeString("", 58556);
            // 
            // filtrateOutConstDevBox
            // 
            this.filtrateOutConstDevBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrateOutConstDevBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "filtrateOutConstDevValue", true));
            this.filtrateOutConstDevBox.EditValue = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.filtrateOutConstDevBox.Enabled = false;
            this.filtrateOutConstDevBox.Location = new System.Drawing.Point(278, 133);
            this.filtrateOutConstDevBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.filtrateOutConstDevBox.Name = "filtrateOutConstDevBox";
            this.filtrateOutConstDevBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.filtrateOutConstDevBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.filtrateOutConstDevBox.Properties.Mask.EditMask = "n3";
            this.filtrateOutConstDevBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.filtrateOutConstDevBox.Properties.MaxValue = new decimal(new int[] {
                600,
                0,
                0,
                0});
            this.filtrateOutConstDevBox.Size = new System.Drawing.Size(72, 20);
            this.filtrateOutConstDevBox.TabIndex = 7;
            // 
            // filtrateOutMaximumStartValClb
            // 
            this.filtrateOutMaximumStartValClb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                              | System.Windows.Forms.AnchorStyles.Right));
            this.filtrateOutMaximumStartValClb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "filtrateOutMaximumStartVal", true));
            this.filtrateOutMaximumStartValClb.Location = new System.Drawing.Point(10, 162);
            this.filtrateOutMaximumStartValClb.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.filtrateOutMaximumStartValClb.Name = "filtrateOutMaximumStartValClb";
            this.filtrateOutMaximumStartValClb.Properties.Caption = StringDecoder.DecodeString("", 63403);
            this.filtrateOutMaximumStartValClb.Size = new System.Drawing.Size(264, 19);
            this.filtrateOutMaximumStartValClb.TabIndex = 8;
            this.filtrateOutMaximumStartValClb.CheckedChanged += new System.EventHandler(this.filtrateOutMaximumStartValClb_CheckedChanged);
            // 
            // filtrateOutMaximumStartValBox
            // 
            this.filtrateOutMaximumStartValBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrateOutMaximumStartValBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "filtrateOutMaximumStartValValue", true));
            this.filtrateOutMaximumStartValBox.EditValue = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.filtrateOutMaximumStartValBox.Enabled = false;
            this.filtrateOutMaximumStartValBox.Location = new System.Drawing.Point(278, 162);
            this.filtrateOutMaximumStartValBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.filtrateOutMaximumStartValBox.Name = "filtrateOutMaximumStartValBox";
            this.filtrateOutMaximumStartValBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.filtrateOutMaximumStartValBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.filtrateOutMaximumStartValBox.Properties.Increment = new decimal(new int[] {
                1,
                0,
                0,
                65536});
            this.filtrateOutMaximumStartValBox.Properties.Mask.EditMask = "n3";
            this.filtrateOutMaximumStartValBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.filtrateOutMaximumStartValBox.Properties.MaxValue = new decimal(new int[] {
                90,
                0,
                0,
                0});
            this.filtrateOutMaximumStartValBox.Properties.MinValue = new decimal(new int[] {
                1,
                0,
                0,
                0});
            this.filtrateOutMaximumStartValBox.Size = new System.Drawing.Size(72, 20);
            this.filtrateOutMaximumStartValBox.TabIndex = 9;
            // 
            // filtrateOutMaximumFinalValBox
            // 
            this.filtrateOutMaximumFinalValBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.filtrateOutMaximumFinalValBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "filtrateOutMaximumFinalValValue", true));
            this.filtrateOutMaximumFinalValBox.EditValue = new decimal(new int[] {
                3,
                0,
                0,
                -2147483648});
            this.filtrateOutMaximumFinalValBox.Enabled = false;
            this.filtrateOutMaximumFinalValBox.Location = new System.Drawing.Point(278, 210);
            this.filtrateOutMaximumFinalValBox.Margin = new System.Windows.Forms.Padding(0);
            this.filtrateOutMaximumFinalValBox.Name = "filtrateOutMaximumFinalValBox";
            this.filtrateOutMaximumFinalValBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.filtrateOutMaximumFinalValBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.filtrateOutMaximumFinalValBox.Properties.Increment = new decimal(new int[] {
                1,
                0,
                0,
                65536});
            this.filtrateOutMaximumFinalValBox.Properties.Mask.EditMask = "n3";
            this.filtrateOutMaximumFinalValBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.filtrateOutMaximumFinalValBox.Properties.MaxValue = new decimal(new int[] {
                1,
                0,
                0,
                -2147418112});
            this.filtrateOutMaximumFinalValBox.Properties.MinValue = new decimal(new int[] {
                10,
                0,
                0,
                -2147483648});
            this.filtrateOutMaximumFinalValBox.Size = new System.Drawing.Size(72, 20);
            this.filtrateOutMaximumFinalValBox.TabIndex = 13;
            // 
            // fltrCorDerivAppClb
            // 
            this.fltrCorDerivAppClb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                   | System.Windows.Forms.AnchorStyles.Right));
            this.fltrCorDerivAppClb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "filtrateOutMaximumFinalVal", true));
            this.fltrCorDerivAppClb.Location = new System.Drawing.Point(10, 186);
            this.fltrCorDerivAppClb.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.fltrCorDerivAppClb.Name = "fltrCorDerivAppClb";
            this.fltrCorDerivAppClb.Properties.Caption = StringDecoder.DecodeString("", 59659);
            this.fltrCorDerivAppClb.Size = new System.Drawing.Size(264, 19);
            this.fltrCorDerivAppClb.TabIndex = 10;
            this.fltrCorDerivAppClb.CheckedChanged += new System.EventHandler(this.fltrCorDerivAppClb_CheckedChanged);
            // 
            // fltrCorDerivSideBox
            // 
            this.fltrCorDerivSideBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fltrCorDerivSideBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "derivativeSectionLength", true));
            this.fltrCorDerivSideBox.EditValue = new decimal(new int[] {
                0,
                0,
                0,
                0});
            this.fltrCorDerivSideBox.Enabled = false;
            this.fltrCorDerivSideBox.Location = new System.Drawing.Point(278, 109);
            this.fltrCorDerivSideBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fltrCorDerivSideBox.Name = "fltrCorDerivSideBox";
            this.fltrCorDerivSideBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fltrCorDerivSideBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fltrCorDerivSideBox.Properties.Mask.EditMask = "n3";
            this.fltrCorDerivSideBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fltrCorDerivSideBox.Properties.MaxValue = new decimal(new int[] {
                600,
                0,
                0,
                0});
            this.fltrCorDerivSideBox.Size = new System.Drawing.Size(72, 20);
            this.fltrCorDerivSideBox.TabIndex = 5;
            // 
            // fltrCorDerivSideLabel
            // 
            this.fltrCorDerivSideLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                      | System.Windows.Forms.AnchorStyles.Right));
            this.fltrCorDerivSideLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.fltrCorDerivSideLabel.Enabled = false;
            this.fltrCorDerivSideLabel.Location = new System.Drawing.Point(22, 109);
            this.fltrCorDerivSideLabel.Margin = new System.Windows.Forms.Padding(12, 0, 4, 4);
            this.fltrCorDerivSideLabel.Name = "fltrCorDerivSideLabel";
            this.fltrCorDerivSideLabel.Size = new System.Drawing.Size(252, 20);
            this.fltrCorDerivSideLabel.TabIndex = 4;
            this.fltrCorDerivSideLabel.Text = "Seitlich (s)";
            // 
            // fltrCorDerivValBox
            // 
            this.fltrCorDerivValBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fltrCorDerivValBox.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "derivativeValue", true));
            this.fltrCorDerivValBox.EditValue = new decimal(new int[] {
                15,
                0,
                0,
                65536});
            this.fltrCorDerivValBox.Enabled = false;
            this.fltrCorDerivValBox.Location = new System.Drawing.Point(278, 186);
            this.fltrCorDerivValBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fltrCorDerivValBox.Name = "fltrCorDerivValBox";
            this.fltrCorDerivValBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.fltrCorDerivValBox.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.fltrCorDerivValBox.Properties.Increment = new decimal(new int[] {
                1,
                0,
                0,
                65536});
            this.fltrCorDerivValBox.Properties.Mask.EditMask = "n3";
            this.fltrCorDerivValBox.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fltrCorDerivValBox.Properties.MaxValue = new decimal(new int[] {
                10,
                0,
                0,
                0});
            this.fltrCorDerivValBox.Properties.MinValue = new decimal(new int[] {
                1,
                0,
                0,
                65536});
            this.fltrCorDerivValBox.Size = new System.Drawing.Size(72, 20);
            this.fltrCorDerivValBox.TabIndex = 11;
            // 
            // filtrateOutMaximumFinalValClb
            // 
            this.filtrateOutMaximumFinalValClb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                             | System.Windows.Forms.AnchorStyles.Right));
            this.filtrateOutMaximumFinalValClb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "filtrateOutMaximumFinalVal", true));
            this.filtrateOutMaximumFinalValClb.Location = new System.Drawing.Point(10, 210);
            this.filtrateOutMaximumFinalValClb.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            this.filtrateOutMaximumFinalValClb.Name = "filtrateOutMaximumFinalValClb";
            this.filtrateOutMaximumFinalValClb.Properties.Caption = StringDecoder.DecodeString("", 63698);
            this.filtrateOutMaximumFinalValClb.Size = new System.Drawing.Size(264, 19);
            this.filtrateOutMaximumFinalValClb.TabIndex = 12;
            this.filtrateOutMaximumFinalValClb.CheckedChanged += new System.EventHandler(this.filtrateOutMaximumFinalValClb_CheckedChanged);
            // 
            // fltrCorDerivValLabel
            // 
            this.fltrCorDerivValLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                     | System.Windows.Forms.AnchorStyles.Right));
            this.fltrCorDerivValLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.fltrCorDerivValLabel.Enabled = false;
            this.fltrCorDerivValLabel.Location = new System.Drawing.Point(22, 133);
            this.fltrCorDerivValLabel.Margin = new System.Windows.Forms.Padding(12, 0, 4, 9);
            this.fltrCorDerivValLabel.Name = "fltrCorDerivValLabel";
            this.fltrCorDerivValLabel.Size = new System.Drawing.Size(252, 20);
            this.fltrCorDerivValLabel.TabIndex = 6;
            this.fltrCorDerivValLabel.Text = "Maximaler Verstärkungsfaktor";
            // 
            // filtrateOutConstDevClb
            // 
            this.filtrateOutConstDevClb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                       | System.Windows.Forms.AnchorStyles.Right));
            this.filtrateOutConstDevClb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "filtrateOutConstDevFlag", true));
            this.filtrateOutConstDevClb.Location = new System.Drawing.Point(10, 85);
            this.filtrateOutConstDevClb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.filtrateOutConstDevClb.Name = "filtrateOutConstDevClb";
            this.filtrateOutConstDevClb.Properties.Caption = StringDecoder.DecodeString("", 59553);
            this.filtrateOutConstDevClb.Size = new System.Drawing.Size(340, 19);
            this.filtrateOutConstDevClb.TabIndex = 3;
            this.filtrateOutConstDevClb.CheckedChanged += new System.EventHandler(this.filtrateOutConstDevClb_CheckedChanged);
            // 
            // fltrCorSpikesClb
            // 
            this.fltrCorSpikesClb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                 | System.Windows.Forms.AnchorStyles.Right));
            this.fltrCorSpikesClb.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "filterOutSpikes", true));
            this.fltrCorSpikesClb.Location = new System.Drawing.Point(10, 61);
            this.fltrCorSpikesClb.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.fltrCorSpikesClb.Name = "fltrCorSpikesClb";
            this.fltrCorSpikesClb.Properties.Caption = StringDecoder.DecodeString("", 58326);
            this.fltrCorSpikesClb.Size = new System.Drawing.Size(340, 19);
            this.fltrCorSpikesClb.TabIndex = 2;
            // 
            // plusminust1panel
            // 
            this.plusminust1panel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plusminust1panel.BorderStyle = BorderStyles.NoBorder;
            this.plusminust1panel.Controls.Add(this.plusminust1trackBar);
            this.plusminust1panel.Controls.Add(this.dim1ConstFmnLabel);
            this.plusminust1panel.Controls.Add(this.minusLabel);
            this.plusminust1panel.Location = new System.Drawing.Point(206, 29);
            this.plusminust1panel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.plusminust1panel.Name = "plusminust1panel";
            this.plusminust1panel.Size = new System.Drawing.Size(144, 28);
            this.plusminust1panel.TabIndex = 1;
            // 
            // plusminust1trackBar
            // 
            this.plusminust1trackBar.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "dim1ConstFmnNumP", true));
            this.plusminust1trackBar.Dock = DockStyle.Fill;
            this.plusminust1trackBar.EditValue = 1;
            this.plusminust1trackBar.Location = new System.Drawing.Point(20, 0);
            this.plusminust1trackBar.Margin = new System.Windows.Forms.Padding(0);
            this.plusminust1trackBar.Name = "plusminust1trackBar";
            this.plusminust1trackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.plusminust1trackBar.Properties.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.plusminust1trackBar.Properties.LargeChange = 2;
            this.plusminust1trackBar.Properties.Maximum = 7;
            this.plusminust1trackBar.Properties.Minimum = 1;
            this.plusminust1trackBar.Size = new System.Drawing.Size(104, 28);
            this.plusminust1trackBar.TabIndex = 1;
            this.plusminust1trackBar.Value = 1;
            // 
            // plusMinust1Label
            // 
            this.plusMinust1Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                 | System.Windows.Forms.AnchorStyles.Right));
            this.plusMinust1Label.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.plusMinust1Label.Location = new System.Drawing.Point(13, 29);
            this.plusMinust1Label.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.plusMinust1Label.Name = "plusMinust1Label";
            this.plusMinust1Label.Size = new System.Drawing.Size(193, 28);
            this.plusMinust1Label.TabIndex = 0;
            this.plusMinust1Label.Text = "+-t1";
            // 
            // minusLabel
            // 
            this.minusLabel.Appearance.Options.UseTextOptions = true;
            this.minusLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.minusLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.minusLabel.Dock = DockStyle.Left;
            this.minusLabel.Location = new System.Drawing.Point(0, 0);
            this.minusLabel.Name = "minusLabel";
            this.minusLabel.Size = new System.Drawing.Size(20, 28);
            this.minusLabel.TabIndex = 0;
            this.minusLabel.Text = "-";
            // 
            // dim1ConstFmnLabel
            // 
            this.dim1ConstFmnLabel.Appearance.Options.UseTextOptions = true;
            this.dim1ConstFmnLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.dim1ConstFmnLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.dim1ConstFmnLabel.Dock = DockStyle.Right;
            this.dim1ConstFmnLabel.Location = new System.Drawing.Point(124, 0);
            this.dim1ConstFmnLabel.Name = "dim1ConstFmnLabel";
            this.dim1ConstFmnLabel.Size = new System.Drawing.Size(20, 28);
            this.dim1ConstFmnLabel.TabIndex = 2;
            this.dim1ConstFmnLabel.Text = "+";
            // 
            // FiltrationSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.filtrationSheetControl);
            this.Controls.Add(this.propertiesContainer);
            this.Name = "FiltrationSheet";
            this.Size = new System.Drawing.Size(360, 346);
            this.Text = StringDecoder.DecodeString("", 57810);
            this.SetControlSettings += new ControlSettingsEventHandler(this.filtrationSheetControl_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.filtrationSheetControl_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipTimeUntilCDCdb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeFiltrationByFCTChb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrationSheetControl)).EndInit();
            this.filtrationSheetControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesContainer)).EndInit();
            this.propertiesContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutConstDevBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumStartValClb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumStartValBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumFinalValBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivAppClb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivSideBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorDerivValBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutMaximumFinalValClb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtrateOutConstDevClb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fltrCorSpikesClb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1panel)).EndInit();
            this.plusminust1panel.ResumeLayout(false);
            this.plusminust1panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1trackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.plusminust1trackBar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region controls
        private CheckEdit skipTimeUntilCDCdb;
        private GroupControl filtrationSheetControl;
        private CheckEdit timeFiltrationByFCTChb;
        private GroupControl propertiesContainer;
        private CheckEdit filtrateOutConstDevClb;
        private CheckEdit fltrCorSpikesClb;
        private SpinEdit filtrateOutConstDevBox;
        private LabelControl fltrCorDerivSideLabel;
        private SpinEdit fltrCorDerivSideBox;
        private LabelControl fltrCorDerivValLabel;
        private PanelControl plusminust1panel;
        private TrackBarControl plusminust1trackBar;
        private LabelControl plusMinust1Label;
        private LabelControl minusLabel;
        private LabelControl dim1ConstFmnLabel;
        private SpinEdit filtrateOutMaximumStartValBox;
        private CheckEdit filtrateOutMaximumStartValClb;
        private CheckEdit fltrCorDerivAppClb;
        private CheckEdit filtrateOutMaximumFinalValClb;
        private SpinEdit fltrCorDerivValBox;
        private SpinEdit filtrateOutMaximumFinalValBox;
        #endregion
        #endregion
    }

}
