/*
 * Provides an options sheet for filtration and specimen-recovery settings. Most editors are tied
 * to the binding source `bs` through data bindings set up in InitializeComponent. The two check
 * boxes in the top group are not bound; instead the SetControlSettings and GetControlSettings
 * handlers copy them to and from the timeFiltrationSettings of a FltrCorrSettings object. Several
 * check boxes switch the Enabled state of their paired spin editors and labels through
 * CheckedChanged handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpIndOptFiltrationSheet : AGInterfaces.UI.ModuleControl
    {
        public DeviceDataHandlerGrpIndOptFiltrationSheet()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// Enables the leading and trailing spin editors and both of their labels together, so the
        /// four controls never get out of step with this check box.
        /// </summary>
        private void chkFltrByTime_CheckedChanged(object sender, EventArgs e)
        {
            // The cast assumes the sender is a CheckEdit, which holds because InitializeComponent
            // wires this handler only to chkFltrByTime.
            bool chkBxChecked = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
            this.spnFltrByTimeLeadingThreshold.Enabled = chkBxChecked;
            this.spnFltrByTimeTrailingThreshold.Enabled = chkBxChecked;
            this.txtTimeFilterTrailingTheshold.Enabled = chkBxChecked;
            this.txtTimeFilterLeadingTheshold.Enabled = chkBxChecked;
        }

        /// <summary>
        /// Wired to chkTimeSkipUntilCD, not chkSkipTimeUntilCD; only the first one gates
        /// numSkipTimeUntilCD.
        /// </summary>
        private void chkTimeSkipUntilCD_CheckedChanged(object sender, EventArgs e)
        {
            this.numSkipTimeUntilCD.Enabled = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void chkCommandTimeout_CheckedChanged(object sender, EventArgs e)
        {
            this.numCommandTimeout.Enabled = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        private void chkFltrDurationMin_CheckedChanged(object sender, EventArgs e)
        {
            this.spnFltrDurationMin.Enabled = ((DevExpress.XtraEditors.CheckEdit)sender).Checked;
        }

        /// <summary>
        /// Writes the two unbound check boxes into the settings object. Objects that are not
        /// FltrCorrSettings are ignored without error.
        /// </summary>
        private void DgiOptSheetCtrl_SetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is FltrCorrSettings settingsObj))
            {
                return;
            }
            // Creates the sub-settings object when it is absent, so the two values below are
            // always stored rather than lost.
            if (settingsObj.timeFiltrationSettings == null)
            {
                settingsObj.timeFiltrationSettings = new TimeFiltrationSettings();
            }
            settingsObj.timeFiltrationSettings.timeFiltrationByFCT = this.chkTimeFiltrationByFCT.Checked;
            settingsObj.timeFiltrationSettings.skipTimeUntilCD = this.chkSkipTimeUntilCD.Checked;
        }

        /// <summary>
        /// Loads the two unbound check boxes from the settings object. When timeFiltrationSettings
        /// is null, the check boxes keep whatever state they already had.
        /// </summary>
        private void DgiOptSheetCtrl_GetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is FltrCorrSettings settingsObj))
            {
                return;
            }
            if (settingsObj.timeFiltrationSettings != null)
            {
                this.chkTimeFiltrationByFCT.Checked = settingsObj.timeFiltrationSettings.timeFiltrationByFCT;
                this.chkSkipTimeUntilCD.Checked = settingsObj.timeFiltrationSettings.skipTimeUntilCD;
            }
        }


        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose. The base class is
            // disposed in every case.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSkipTimeUntilCD = new DevExpress.XtraEditors.CheckEdit();
            this.chkTimeFiltrationByFCT = new DevExpress.XtraEditors.CheckEdit();
            this.grpFiltrationOptions = new DevExpress.XtraEditors.GroupControl();
            this.grpFltrRecover = new DevExpress.XtraEditors.GroupControl();
            this.spnFltrDurationMin = new DevExpress.XtraEditors.SpinEdit();
            this.chkFltrDurationMin = new DevExpress.XtraEditors.CheckEdit();
            this.numCommandTimeout = new DevExpress.XtraEditors.SpinEdit();
            this.chkCommandTimeout = new DevExpress.XtraEditors.CheckEdit();
            this.numSkipTimeUntilCD = new DevExpress.XtraEditors.SpinEdit();
            this.chkTimeSkipUntilCD = new DevExpress.XtraEditors.CheckEdit();
            this.spnFltrByTimeTrailingThreshold = new DevExpress.XtraEditors.SpinEdit();
            this.txtTimeFilterTrailingTheshold = new DevExpress.XtraEditors.LabelControl();
            this.spnFltrByTimeLeadingThreshold = new DevExpress.XtraEditors.SpinEdit();
            this.txtTimeFilterLeadingTheshold = new DevExpress.XtraEditors.LabelControl();
            this.chkFltrByTime = new DevExpress.XtraEditors.CheckEdit();
            this.chkRejDevDisabled = new DevExpress.XtraEditors.CheckEdit();
            this.panSliderDisplayHolder = new DevExpress.XtraEditors.PanelControl();
            this.sldBeginSpecimenRecoveryAfter = new DevExpress.XtraEditors.TrackBarControl();
            this.lblSliderRightEnd = new DevExpress.XtraEditors.LabelControl();
            this.lblSliderLeftEnd = new DevExpress.XtraEditors.LabelControl();
            this.txtBeginSpecimenRecoveryAfter = new DevExpress.XtraEditors.LabelControl();

            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipTimeUntilCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeFiltrationByFCT.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltrationOptions)).BeginInit();
            this.grpFiltrationOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpFltrRecover)).BeginInit();
            this.grpFltrRecover.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrDurationMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFltrDurationMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommandTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSkipTimeUntilCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeSkipUntilCD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrByTimeTrailingThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrByTimeLeadingThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFltrByTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRejDevDisabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSliderDisplayHolder)).BeginInit();
            this.panSliderDisplayHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldBeginSpecimenRecoveryAfter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sldBeginSpecimenRecoveryAfter.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkSkipTimeUntilCD
            // 
            this.chkSkipTimeUntilCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSkipTimeUntilCD.Location = new System.Drawing.Point(10, 53);
            this.chkSkipTimeUntilCD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.chkSkipTimeUntilCD.Name = "chkSkipTimeUntilCD";
            this.chkSkipTimeUntilCD.Properties.Caption = "Skip Data After Critical Damping";
            this.chkSkipTimeUntilCD.Size = new System.Drawing.Size(340, 19);
            this.chkSkipTimeUntilCD.TabIndex = 1;
            // 
            // chkTimeFiltrationByFCT
            // 
            this.chkTimeFiltrationByFCT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTimeFiltrationByFCT.Location = new System.Drawing.Point(10, 29);
            this.chkTimeFiltrationByFCT.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.chkTimeFiltrationByFCT.Name = "chkTimeFiltrationByFCT";
            this.chkTimeFiltrationByFCT.Properties.Caption = "Ignore DataPoints before First Critical Timepoint";
            this.chkTimeFiltrationByFCT.Size = new System.Drawing.Size(340, 19);
            this.chkTimeFiltrationByFCT.TabIndex = 0;
            // 
            // grpFiltrationOptions
            // 
            this.grpFiltrationOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFiltrationOptions.Controls.Add(this.chkTimeFiltrationByFCT);
            this.grpFiltrationOptions.Controls.Add(this.chkSkipTimeUntilCD);
            this.grpFiltrationOptions.Location = new System.Drawing.Point(0, 0);
            this.grpFiltrationOptions.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.grpFiltrationOptions.Name = "grpFiltrationOptions";
            this.grpFiltrationOptions.Padding = new System.Windows.Forms.Padding(8);
            this.grpFiltrationOptions.Size = new System.Drawing.Size(360, 87);
            this.grpFiltrationOptions.TabIndex = 0;
            this.grpFiltrationOptions.Text = "Filtration Options";
            // 
            // grpFltrRecover
            // 
            this.grpFltrRecover.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grpFltrRecover.Controls.Add(this.spnFltrDurationMin);
            this.grpFltrRecover.Controls.Add(this.chkFltrDurationMin);
            this.grpFltrRecover.Controls.Add(this.numCommandTimeout);
            this.grpFltrRecover.Controls.Add(this.chkCommandTimeout);
            this.grpFltrRecover.Controls.Add(this.numSkipTimeUntilCD);
            this.grpFltrRecover.Controls.Add(this.chkTimeSkipUntilCD);
            this.grpFltrRecover.Controls.Add(this.spnFltrByTimeTrailingThreshold);
            this.grpFltrRecover.Controls.Add(this.txtTimeFilterTrailingTheshold);
            this.grpFltrRecover.Controls.Add(this.spnFltrByTimeLeadingThreshold);
            this.grpFltrRecover.Controls.Add(this.txtTimeFilterLeadingTheshold);
            this.grpFltrRecover.Controls.Add(this.chkFltrByTime);
            this.grpFltrRecover.Controls.Add(this.chkRejDevDisabled);
            this.grpFltrRecover.Controls.Add(this.panSliderDisplayHolder);
            this.grpFltrRecover.Controls.Add(this.txtBeginSpecimenRecoveryAfter);
            this.grpFltrRecover.Location = new System.Drawing.Point(0, 96);
            this.grpFltrRecover.Margin = new System.Windows.Forms.Padding(0);
            this.grpFltrRecover.Name = "grpFltrRecover";
            this.grpFltrRecover.Padding = new System.Windows.Forms.Padding(8);
            this.grpFltrRecover.Size = new System.Drawing.Size(360, 240);
            this.grpFltrRecover.TabIndex = 1;
            this.grpFltrRecover.Text = "Specimen Recovery Mode";
            // 
            // spnFltrDurationMin
            // 
            this.spnFltrDurationMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnFltrDurationMin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FltrDurationMin", true));
            this.spnFltrDurationMin.EditValue = new decimal(new int[] {
            3,
            0,
            0,
            -2147483648});
            this.spnFltrDurationMin.Enabled = false;
            this.spnFltrDurationMin.Location = new System.Drawing.Point(278, 210);
            this.spnFltrDurationMin.Margin = new System.Windows.Forms.Padding(0);
            this.spnFltrDurationMin.Name = "spnFltrDurationMin";
            this.spnFltrDurationMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnFltrDurationMin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnFltrDurationMin.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spnFltrDurationMin.Properties.Mask.EditMask = "n1";
            this.spnFltrDurationMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnFltrDurationMin.Properties.MaxValue = new decimal(new int[] {
            1,
            0,
            0,
            -2147418112});
            this.spnFltrDurationMin.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.spnFltrDurationMin.Size = new System.Drawing.Size(72, 20);
            this.spnFltrDurationMin.TabIndex = 13;
            // 
            // chkFltrDurationMin
            // 
            this.chkFltrDurationMin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFltrDurationMin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "validateFltrDurationMin", true));
            this.chkFltrDurationMin.Location = new System.Drawing.Point(10, 210);
            this.chkFltrDurationMin.Margin = new System.Windows.Forms.Padding(0, 0, 4, 1);
            this.chkFltrDurationMin.Name = "chkFltrDurationMin";
            this.chkFltrDurationMin.Properties.Caption = "Check Event Duration Against Threshold";
            this.chkFltrDurationMin.Size = new System.Drawing.Size(264, 19);
            this.chkFltrDurationMin.TabIndex = 12;
            this.chkFltrDurationMin.CheckedChanged += new System.EventHandler(this.chkFltrDurationMin_CheckedChanged);
            // 
            // numCommandTimeout
            // 
            this.numCommandTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numCommandTimeout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ReportTimeoutMillisec", true));
            this.numCommandTimeout.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            65536});
            this.numCommandTimeout.Enabled = false;
            this.numCommandTimeout.Location = new System.Drawing.Point(278, 186);
            this.numCommandTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numCommandTimeout.Name = "numCommandTimeout";
            this.numCommandTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numCommandTimeout.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numCommandTimeout.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCommandTimeout.Properties.Mask.EditMask = "n1";
            this.numCommandTimeout.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numCommandTimeout.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numCommandTimeout.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numCommandTimeout.Size = new System.Drawing.Size(72, 20);
            this.numCommandTimeout.TabIndex = 11;
            // 
            // chkCommandTimeout
            // 
            this.chkCommandTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkCommandTimeout.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ReportTimeoutErr", true));
            this.chkCommandTimeout.Location = new System.Drawing.Point(10, 186);
            this.chkCommandTimeout.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.chkCommandTimeout.Name = "chkCommandTimeout";
            this.chkCommandTimeout.Properties.Caption = "Validate Event Timeout";
            this.chkCommandTimeout.Size = new System.Drawing.Size(264, 19);
            this.chkCommandTimeout.TabIndex = 10;
            this.chkCommandTimeout.CheckedChanged += new System.EventHandler(this.chkCommandTimeout_CheckedChanged);
            // 
            // numSkipTimeUntilCD
            // 
            this.numSkipTimeUntilCD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numSkipTimeUntilCD.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SkipTimeUntilCD", true));
            this.numSkipTimeUntilCD.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSkipTimeUntilCD.Enabled = false;
            this.numSkipTimeUntilCD.Location = new System.Drawing.Point(278, 162);
            this.numSkipTimeUntilCD.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.numSkipTimeUntilCD.Name = "numSkipTimeUntilCD";
            this.numSkipTimeUntilCD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numSkipTimeUntilCD.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numSkipTimeUntilCD.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numSkipTimeUntilCD.Properties.Mask.EditMask = "n1";
            this.numSkipTimeUntilCD.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numSkipTimeUntilCD.Properties.MaxValue = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numSkipTimeUntilCD.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSkipTimeUntilCD.Size = new System.Drawing.Size(72, 20);
            this.numSkipTimeUntilCD.TabIndex = 9;
            // 
            // chkTimeSkipUntilCD
            // 
            this.chkTimeSkipUntilCD.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTimeSkipUntilCD.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "validateSkipTimeUntilCD", true));
            this.chkTimeSkipUntilCD.Location = new System.Drawing.Point(10, 162);
            this.chkTimeSkipUntilCD.Margin = new System.Windows.Forms.Padding(0, 0, 4, 5);
            this.chkTimeSkipUntilCD.Name = "chkTimeSkipUntilCD";
            this.chkTimeSkipUntilCD.Properties.Caption = "Skip Time Until Critical Damping";
            this.chkTimeSkipUntilCD.Size = new System.Drawing.Size(264, 19);
            this.chkTimeSkipUntilCD.TabIndex = 8;
            this.chkTimeSkipUntilCD.CheckedChanged += new System.EventHandler(this.chkTimeSkipUntilCD_CheckedChanged);
            // 
            // spnFltrByTimeTrailingThreshold
            // 
            this.spnFltrByTimeTrailingThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnFltrByTimeTrailingThreshold.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FltrByTimeTrailingThreshold", true));
            this.spnFltrByTimeTrailingThreshold.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spnFltrByTimeTrailingThreshold.Enabled = false;
            this.spnFltrByTimeTrailingThreshold.Location = new System.Drawing.Point(278, 133);
            this.spnFltrByTimeTrailingThreshold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.spnFltrByTimeTrailingThreshold.Name = "spnFltrByTimeTrailingThreshold";
            this.spnFltrByTimeTrailingThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnFltrByTimeTrailingThreshold.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnFltrByTimeTrailingThreshold.Properties.Mask.EditMask = "n";
            this.spnFltrByTimeTrailingThreshold.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnFltrByTimeTrailingThreshold.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spnFltrByTimeTrailingThreshold.Size = new System.Drawing.Size(72, 20);
            this.spnFltrByTimeTrailingThreshold.TabIndex = 7;
            // 
            // txtTimeFilterTrailingTheshold
            // 
            this.txtTimeFilterTrailingTheshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTimeFilterTrailingTheshold.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtTimeFilterTrailingTheshold.Enabled = false;
            this.txtTimeFilterTrailingTheshold.Location = new System.Drawing.Point(22, 133);
            this.txtTimeFilterTrailingTheshold.Margin = new System.Windows.Forms.Padding(12, 0, 4, 9);
            this.txtTimeFilterTrailingTheshold.Name = "txtTimeFilterTrailingTheshold";
            this.txtTimeFilterTrailingTheshold.Size = new System.Drawing.Size(252, 20);
            this.txtTimeFilterTrailingTheshold.TabIndex = 6;
            this.txtTimeFilterTrailingTheshold.Text = "Ignore all datapoints after critical damping before (ms):";
            // 
            // spnFltrByTimeLeadingThreshold
            // 
            this.spnFltrByTimeLeadingThreshold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spnFltrByTimeLeadingThreshold.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "FltrByTimeLeadingThreshold", true));
            this.spnFltrByTimeLeadingThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnFltrByTimeLeadingThreshold.Enabled = false;
            this.spnFltrByTimeLeadingThreshold.Location = new System.Drawing.Point(278, 109);
            this.spnFltrByTimeLeadingThreshold.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spnFltrByTimeLeadingThreshold.Name = "spnFltrByTimeLeadingThreshold";
            this.spnFltrByTimeLeadingThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spnFltrByTimeLeadingThreshold.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spnFltrByTimeLeadingThreshold.Properties.Mask.EditMask = "n";
            this.spnFltrByTimeLeadingThreshold.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnFltrByTimeLeadingThreshold.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spnFltrByTimeLeadingThreshold.Size = new System.Drawing.Size(72, 20);
            this.spnFltrByTimeLeadingThreshold.TabIndex = 5;
            // 
            // txtTimeFilterLeadingTheshold
            // 
            this.txtTimeFilterLeadingTheshold.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtTimeFilterLeadingTheshold.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtTimeFilterLeadingTheshold.Enabled = false;
            this.txtTimeFilterLeadingTheshold.Location = new System.Drawing.Point(22, 109);
            this.txtTimeFilterLeadingTheshold.Margin = new System.Windows.Forms.Padding(12, 0, 4, 4);
            this.txtTimeFilterLeadingTheshold.Name = "txtTimeFilterLeadingTheshold";
            this.txtTimeFilterLeadingTheshold.Size = new System.Drawing.Size(252, 20);
            this.txtTimeFilterLeadingTheshold.TabIndex = 4;
            this.txtTimeFilterLeadingTheshold.Text = "Ignore all datapoints after critical damping before (ms):";
            // 
            // chkFltrByTime
            // 
            this.chkFltrByTime.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFltrByTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "validateFltrByTime", true));
            this.chkFltrByTime.Location = new System.Drawing.Point(10, 85);
            this.chkFltrByTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.chkFltrByTime.Name = "chkFltrByTime";
            this.chkFltrByTime.Properties.Caption = "Filter Data Points By Time";
            this.chkFltrByTime.Size = new System.Drawing.Size(340, 19);
            this.chkFltrByTime.TabIndex = 3;
            this.chkFltrByTime.CheckedChanged += new System.EventHandler(this.chkFltrByTime_CheckedChanged);
            // 
            // chkRejDevDisabled
            // 
            this.chkRejDevDisabled.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chkRejDevDisabled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "rejectDevOffAfterEvent", true));
            this.chkRejDevDisabled.Location = new System.Drawing.Point(10, 61);
            this.chkRejDevDisabled.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.chkRejDevDisabled.Name = "chkRejDevDisabled";
            this.chkRejDevDisabled.Properties.Caption = "Reject Off Devices";
            this.chkRejDevDisabled.Size = new System.Drawing.Size(340, 19);
            this.chkRejDevDisabled.TabIndex = 2;
            // 
            // panSliderDisplayHolder
            // 
            this.panSliderDisplayHolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panSliderDisplayHolder.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSliderDisplayHolder.Controls.Add(this.sldBeginSpecimenRecoveryAfter);
            this.panSliderDisplayHolder.Controls.Add(this.lblSliderRightEnd);
            this.panSliderDisplayHolder.Controls.Add(this.lblSliderLeftEnd);
            this.panSliderDisplayHolder.Location = new System.Drawing.Point(206, 29);
            this.panSliderDisplayHolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.panSliderDisplayHolder.Name = "panSliderDisplayHolder";
            this.panSliderDisplayHolder.Size = new System.Drawing.Size(144, 28);
            this.panSliderDisplayHolder.TabIndex = 1;
            // 
            // sldBeginSpecimenRecoveryAfter
            // 
            this.sldBeginSpecimenRecoveryAfter.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "RecoveryDelaySecondsInt", true));
            this.sldBeginSpecimenRecoveryAfter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sldBeginSpecimenRecoveryAfter.EditValue = 1;
            this.sldBeginSpecimenRecoveryAfter.Location = new System.Drawing.Point(20, 0);
            this.sldBeginSpecimenRecoveryAfter.Margin = new System.Windows.Forms.Padding(0);
            this.sldBeginSpecimenRecoveryAfter.Name = "sldBeginSpecimenRecoveryAfter";
            this.sldBeginSpecimenRecoveryAfter.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sldBeginSpecimenRecoveryAfter.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sldBeginSpecimenRecoveryAfter.Properties.LargeChange = 2;
            this.sldBeginSpecimenRecoveryAfter.Properties.Maximum = 7;
            this.sldBeginSpecimenRecoveryAfter.Properties.Minimum = 1;
            this.sldBeginSpecimenRecoveryAfter.Size = new System.Drawing.Size(104, 28);
            this.sldBeginSpecimenRecoveryAfter.TabIndex = 1;
            this.sldBeginSpecimenRecoveryAfter.Value = 1;
            // 
            // lblSliderRightEnd
            // 
            this.lblSliderRightEnd.Appearance.Options.UseTextOptions = true;
            this.lblSliderRightEnd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSliderRightEnd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSliderRightEnd.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblSliderRightEnd.Location = new System.Drawing.Point(124, 0);
            this.lblSliderRightEnd.Name = "lblSliderRightEnd";
            this.lblSliderRightEnd.Size = new System.Drawing.Size(20, 28);
            this.lblSliderRightEnd.TabIndex = 2;
            this.lblSliderRightEnd.Text = "am";
            // 
            // lblSliderLeftEnd
            // 
            this.lblSliderLeftEnd.Appearance.Options.UseTextOptions = true;
            this.lblSliderLeftEnd.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblSliderLeftEnd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblSliderLeftEnd.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSliderLeftEnd.Location = new System.Drawing.Point(0, 0);
            this.lblSliderLeftEnd.Name = "lblSliderLeftEnd";
            this.lblSliderLeftEnd.Size = new System.Drawing.Size(20, 28);
            this.lblSliderLeftEnd.TabIndex = 0;
            this.lblSliderLeftEnd.Text = "1";
            // 
            // txtBeginSpecimenRecoveryAfter
            // 
            this.txtBeginSpecimenRecoveryAfter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBeginSpecimenRecoveryAfter.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.txtBeginSpecimenRecoveryAfter.Location = new System.Drawing.Point(13, 29);
            this.txtBeginSpecimenRecoveryAfter.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.txtBeginSpecimenRecoveryAfter.Name = "txtBeginSpecimenRecoveryAfter";
            this.txtBeginSpecimenRecoveryAfter.Size = new System.Drawing.Size(193, 28);
            this.txtBeginSpecimenRecoveryAfter.TabIndex = 0;
            this.txtBeginSpecimenRecoveryAfter.Text = "Begin Specimen Recovery After";
            // 
            // DgiOptSheetCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grpFiltrationOptions);
            this.Controls.Add(this.grpFltrRecover);
            this.Name = "DgiOptSheetCtrl";
            this.Size = new System.Drawing.Size(360, 346);
            this.Text = "Filt";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DgiOptSheetCtrl_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DgiOptSheetCtrl_GetControlSettings);

            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSkipTimeUntilCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeFiltrationByFCT.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpFiltrationOptions)).EndInit();
            this.grpFiltrationOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpFltrRecover)).EndInit();
            this.grpFltrRecover.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrDurationMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFltrDurationMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCommandTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkCommandTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSkipTimeUntilCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTimeSkipUntilCD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrByTimeTrailingThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnFltrByTimeLeadingThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFltrByTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkRejDevDisabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panSliderDisplayHolder)).EndInit();
            this.panSliderDisplayHolder.ResumeLayout(false);
            this.panSliderDisplayHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldBeginSpecimenRecoveryAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sldBeginSpecimenRecoveryAfter)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion


        private System.ComponentModel.IContainer components;
        DevExpress.XtraEditors.GroupControl grpFiltrationOptions;
        DevExpress.XtraEditors.GroupControl grpFltrRecover;
        DevExpress.XtraEditors.LabelControl txtBeginSpecimenRecoveryAfter;
        DevExpress.XtraEditors.CheckEdit chkTimeFiltrationByFCT;
        /// <summary>
        /// Distinct from chkTimeSkipUntilCD. This one has no data binding and is carried only by
        /// the Set/Get settings handlers.
        /// </summary>
        DevExpress.XtraEditors.CheckEdit chkSkipTimeUntilCD;
        DevExpress.XtraEditors.SpinEdit numCommandTimeout;
        DevExpress.XtraEditors.SpinEdit numSkipTimeUntilCD;
        DevExpress.XtraEditors.CheckEdit chkCommandTimeout;
        DevExpress.XtraEditors.LabelControl txtTimeFilterLeadingTheshold;
        DevExpress.XtraEditors.SpinEdit spnFltrByTimeLeadingThreshold;
        DevExpress.XtraEditors.SpinEdit spnFltrByTimeTrailingThreshold;
        DevExpress.XtraEditors.LabelControl txtTimeFilterTrailingTheshold;
        DevExpress.XtraEditors.SpinEdit spnFltrDurationMin;
        DevExpress.XtraEditors.CheckEdit chkFltrDurationMin;
        private DevExpress.XtraEditors.CheckEdit chkTimeSkipUntilCD;
        private DevExpress.XtraEditors.CheckEdit chkFltrByTime;
        private DevExpress.XtraEditors.CheckEdit chkRejDevDisabled;
        private DevExpress.XtraEditors.PanelControl panSliderDisplayHolder;
        private DevExpress.XtraEditors.LabelControl lblSliderRightEnd;
        private DevExpress.XtraEditors.LabelControl lblSliderLeftEnd;
        /// <summary>
        /// Bound to RecoveryDelaySecondsInt through its Value property, and limited by the designer
        /// to the range 1 to 7.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl sldBeginSpecimenRecoveryAfter;
    }
}
