/*
 * A WinForms control that lets the user choose one of three consumption calculation modes and edit
 * the inputs for that mode, converting between the control state and a ConsumptionMainSettings
 * object. RestoreSettings sets up the coefficient editor, checks one radio option and reselects
 * saved parameters in the lookups. GetSettings reads the same controls back. One CheckedChanged
 * handler enables only the inputs for the chosen mode and raises OnChangeConsumptionType.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using AutoGRAPHShell.Modules.UNP;
using DevExpress.Utils;
using Proxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
	public class ConsumptionMainSettingsUC : BasicMainSettingsUC
	{
		public event OnChangeConsumptionTypeDelegate OnChangeConsumptionType;
		/// <summary>
		/// Kept as a field because RestoreSettings searches this same list by ParamGuid to reselect
		/// the saved tank parameter.
		/// </summary>
		private readonly List<DesignerParamExpression> NetConsumptionDS;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.PanelControl pnlMain;
		private DevExpress.XtraEditors.CheckEdit rbNetFlowConsumption;
		private DevExpress.XtraEditors.CheckEdit rbFIFOConsumption;
		private DevExpress.XtraEditors.LookUpEdit cmbParamOfConsumption;
		private DevExpress.XtraEditors.LookUpEdit cmbParamOfConsumptionByTank;
		private DevExpress.XtraEditors.CheckEdit rbNoConsumption;
		private DevExpress.XtraEditors.LabelControl lblCoefficientVoRP;
		private ValueOrReestrPopupContainer xCoefficientVoRP;
		public ConsumptionMainSettingsUC()
		{
			InitializeComponent();
		}
		public ConsumptionMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList) : base(_baseShellProvider, _CurrGuid, _ParamsList)
		{
			InitializeComponent();
			// This lookup's value is ParamField, while the tank lookup below stores ParamGuid, so
			// the two selections are saved under different keys.
			cmbParamOfConsumption.Properties.DataSource = _ParamsList.GetCanConsumptionDS(_baseShellProvider);
			NetConsumptionDS = _ParamsList.GetExpressionListByType(ParamGroupType.Paramater);
			cmbParamOfConsumptionByTank.Properties.DataSource = NetConsumptionDS;
		}
		private void xDeviceParamsMainSettings_Load(object sender, EventArgs e)
		{
			// Syncs enabled states on first show. The designer checks rbNetFlowConsumption by
			// default, so without restored settings only the parameter lookup and coefficient
			// start enabled.
			rbCalcConsumption_CheckedChanged(null, EventArgs.Empty);
		}
		public override BasicMainSettings GetSettings()
		{
			var result = new ConsumptionMainSettings();
			// If no option is checked, ConsumptionType keeps whatever default
			// ConsumptionMainSettings gives it.
			if (rbNetFlowConsumption.Checked)
				result.ConsumptionType = ConsumptionType.Net;
			else if (rbFIFOConsumption.Checked)
				result.ConsumptionType = ConsumptionType.FIFO;
			else if (rbNoConsumption.Checked)
				result.ConsumptionType = ConsumptionType.NetByTankCalibration;
			// GetSelectedDataRow yields null when nothing is selected, and the field is then left
			// unset.
			var _param = cmbParamOfConsumption.GetSelectedDataRow() as DesignerParamExpression;
			if (_param != null)
				result.ParamOfConsumptionBaseParamField = _param.ParamField;

			result.CoefficientVoRP = (ValueOrReestrParam)xCoefficientVoRP.EditValue;
			xCoefficientVoRP.Refresh();
			var _param1 = cmbParamOfConsumptionByTank.GetSelectedDataRow() as DesignerParamExpression;
			if (_param1 != null)
				result.ParamOfConsumptionByTank = _param1.ParamGuid;
			return result;
		}
		public override void RestoreSettings(BasicMainSettings settings)
		{
			// The editor is set up before the type check, so it gets its float type and default of
			// 1 even when settings is null or another type.
			xCoefficientVoRP.setAGParams(baseShellProvider, CurrGuid, PropType.Float);
			xCoefficientVoRP.setDefaultValue(1);
			var typedSettings = settings as ConsumptionMainSettings;
			if (typedSettings == null)
				return;
			// Each case calls the handler itself because CheckedChanged does not fire when Checked
			// already holds the value. An unlisted type leaves the radios unchanged.
			switch (typedSettings.ConsumptionType)
			{
				case ConsumptionType.Net:
					rbNetFlowConsumption.Checked = true;
					rbFIFOConsumption.Checked = false;
					rbNoConsumption.Checked = false;
					rbCalcConsumption_CheckedChanged(rbNetFlowConsumption, EventArgs.Empty);
					break;
				case ConsumptionType.FIFO:
					rbNetFlowConsumption.Checked = false;
					rbFIFOConsumption.Checked = true;
					rbNoConsumption.Checked = false;
					rbCalcConsumption_CheckedChanged(rbFIFOConsumption, EventArgs.Empty);
					break;
				case ConsumptionType.NetByTankCalibration:
					rbNetFlowConsumption.Checked = false;
					rbFIFOConsumption.Checked = false;
					rbNoConsumption.Checked = true;
					rbCalcConsumption_CheckedChanged(rbNoConsumption, EventArgs.Empty);
					break;
			}
			// The saved ParamField is matched against a freshly built list. If the parameter is no
			// longer offered, the lookup keeps its current value.
			var consumptionParam = ParamsList.GetCanConsumptionDS(baseShellProvider).OfType<DesignerParamExpression>().FirstOrDefault(z => ((DesignerParam)z).ParamField == typedSettings.ParamOfConsumptionBaseParamField);
			if (consumptionParam != null)
				cmbParamOfConsumption.EditValue = ((DesignerParam)consumptionParam).ParamField;

			xCoefficientVoRP.EditValue = typedSettings.CoefficientVoRP;	
			xCoefficientVoRP.Refresh();

			var consumptionParam1 = NetConsumptionDS.FirstOrDefault(z => ((DesignerParam)z).ParamGuid == typedSettings.ParamOfConsumptionByTank);
			if (consumptionParam1 != null)
				cmbParamOfConsumptionByTank.EditValue = ((DesignerParam)consumptionParam1).ParamGuid;
		}
		private void rbCalcConsumption_CheckedChanged(object sender, EventArgs e)
		{
			// The label, the parameter lookup and the coefficient are usable only in the
			// per-parameter mode.
			lblCoefficientVoRP.Enabled = cmbParamOfConsumption.Enabled = xCoefficientVoRP.Enabled = rbNetFlowConsumption.Checked;
			cmbParamOfConsumptionByTank.Enabled = rbNoConsumption.Checked;
			if (OnChangeConsumptionType != null)
			{
				// Subscribers receive true only when the FIFO option is checked, and false for
				// both other modes.
				OnChangeConsumptionType(rbFIFOConsumption.Checked);
			}
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// All three CheckEdits use radio style with RadioGroupIndex 0, which makes them mutually
		/// exclusive, and all three share one CheckedChanged handler.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlMain = new DevExpress.XtraEditors.PanelControl();
			this.rbFIFOConsumption = new DevExpress.XtraEditors.CheckEdit();
			this.cmbParamOfConsumptionByTank = new DevExpress.XtraEditors.LookUpEdit();
			this.rbNoConsumption = new DevExpress.XtraEditors.CheckEdit();
			this.xCoefficientVoRP = new ValueOrReestrPopupContainer();
			this.lblCoefficientVoRP = new DevExpress.XtraEditors.LabelControl();
			this.cmbParamOfConsumption = new DevExpress.XtraEditors.LookUpEdit();
			this.rbNetFlowConsumption = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).BeginInit();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rbFIFOConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParamOfConsumptionByTank.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbNoConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xCoefficientVoRP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParamOfConsumption.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rbNetFlowConsumption.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.rbFIFOConsumption);
			this.pnlMain.Controls.Add(this.cmbParamOfConsumptionByTank);
			this.pnlMain.Controls.Add(this.rbNoConsumption);
			this.pnlMain.Controls.Add(this.xCoefficientVoRP);
			this.pnlMain.Controls.Add(this.lblCoefficientVoRP);
			this.pnlMain.Controls.Add(this.cmbParamOfConsumption);
			this.pnlMain.Controls.Add(this.rbNetFlowConsumption);
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 0);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(381, 78);
			this.pnlMain.TabIndex = 0;
			// 
			// rbFIFOConsumption
			// 
			this.rbFIFOConsumption.Location = new System.Drawing.Point(5, 53);
			this.rbFIFOConsumption.Name = "rbFIFOConsumption";
			this.rbFIFOConsumption.Properties.Caption = "Расход по FIFO/LIFO";
			this.rbFIFOConsumption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbFIFOConsumption.Properties.RadioGroupIndex = 0;
			this.rbFIFOConsumption.Size = new System.Drawing.Size(172, 19);
			this.rbFIFOConsumption.TabIndex = 6;
			this.rbFIFOConsumption.TabStop = false;
			this.rbFIFOConsumption.CheckedChanged += new System.EventHandler(this.rbCalcConsumption_CheckedChanged);
			// 
			// cmbParamOfConsumptionByTank
			// 
			this.cmbParamOfConsumptionByTank.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbParamOfConsumptionByTank.Location = new System.Drawing.Point(183, 31);
			this.cmbParamOfConsumptionByTank.Name = "cmbParamOfConsumptionByTank";
			this.cmbParamOfConsumptionByTank.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbParamOfConsumptionByTank.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamName", "ParamName")});
			this.cmbParamOfConsumptionByTank.Properties.DisplayMember = "ParamName";
			this.cmbParamOfConsumptionByTank.Properties.NullText = "";
			this.cmbParamOfConsumptionByTank.Properties.ShowFooter = false;
			this.cmbParamOfConsumptionByTank.Properties.ShowHeader = false;
			this.cmbParamOfConsumptionByTank.Properties.ShowLines = false;
			this.cmbParamOfConsumptionByTank.Properties.ValueMember = "ParamGuid";
			this.cmbParamOfConsumptionByTank.Size = new System.Drawing.Size(193, 20);
			this.cmbParamOfConsumptionByTank.TabIndex = 5;
			// 
			// rbNoConsumption
			// 
			this.rbNoConsumption.Location = new System.Drawing.Point(5, 29);
			this.rbNoConsumption.Name = "rbNoConsumption";
			this.rbNoConsumption.Properties.Caption = "Без учета расходов из соседних калибровок";
			this.rbNoConsumption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbNoConsumption.Properties.RadioGroupIndex = 0;
			this.rbNoConsumption.Size = new System.Drawing.Size(172, 19);
			this.rbNoConsumption.TabIndex = 4;
			this.rbNoConsumption.TabStop = false;
			this.rbNoConsumption.CheckedChanged += new System.EventHandler(this.rbCalcConsumption_CheckedChanged);
			// 
			// xCoefficientVoRP
			// 
			this.xCoefficientVoRP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.xCoefficientVoRP.Location = new System.Drawing.Point(303, 5);
			this.xCoefficientVoRP.Name = "xCoefficientVoRP";
			this.xCoefficientVoRP.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.xCoefficientVoRP.Properties.IsFloat = true;
			this.xCoefficientVoRP.Properties.MaxValue = 9999999D;
			this.xCoefficientVoRP.Properties.MinValue = 0.0001D;
			this.xCoefficientVoRP.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
			this.xCoefficientVoRP.Properties.ShowPopupCloseButton = false;
			this.xCoefficientVoRP.Size = new System.Drawing.Size(73, 20);
			this.xCoefficientVoRP.TabIndex = 3;
			// 
			// lblCoefficientVoRP
			// 
			this.lblCoefficientVoRP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblCoefficientVoRP.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.lblCoefficientVoRP.Appearance.Options.UseFont = true;
			this.lblCoefficientVoRP.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblCoefficientVoRP.Location = new System.Drawing.Point(290, 4);
			this.lblCoefficientVoRP.Name = "lblCoefficientVoRP";
			this.lblCoefficientVoRP.Size = new System.Drawing.Size(7, 19);
			this.lblCoefficientVoRP.TabIndex = 2;
			this.lblCoefficientVoRP.Text = "-";
			// 
			// cmbParamOfConsumption
			// 
			this.cmbParamOfConsumption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.cmbParamOfConsumption.Location = new System.Drawing.Point(183, 5);
			this.cmbParamOfConsumption.Name = "cmbParamOfConsumption";
			this.cmbParamOfConsumption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.cmbParamOfConsumption.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ParamName", "ParamName")});
			this.cmbParamOfConsumption.Properties.DisplayMember = "ParamName";
			this.cmbParamOfConsumption.Properties.NullText = "";
			this.cmbParamOfConsumption.Properties.ShowFooter = false;
			this.cmbParamOfConsumption.Properties.ShowHeader = false;
			this.cmbParamOfConsumption.Properties.ShowLines = false;
			this.cmbParamOfConsumption.Properties.ValueMember = "ParamField";
			this.cmbParamOfConsumption.Size = new System.Drawing.Size(101, 20);
			this.cmbParamOfConsumption.TabIndex = 1;
			// 
			// rbNetFlowConsumption
			// 
			this.rbNetFlowConsumption.EditValue = true;
			this.rbNetFlowConsumption.Location = new System.Drawing.Point(5, 5);
			this.rbNetFlowConsumption.Name = "rbNetFlowConsumption";
			this.rbNetFlowConsumption.Properties.Caption = "Расход по параметру";
			this.rbNetFlowConsumption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.rbNetFlowConsumption.Properties.RadioGroupIndex = 0;
			this.rbNetFlowConsumption.Size = new System.Drawing.Size(172, 19);
			this.rbNetFlowConsumption.TabIndex = 0;
			this.rbNetFlowConsumption.CheckedChanged += new System.EventHandler(this.rbCalcConsumption_CheckedChanged);
			// 
			// ConsumptionMainSettingsUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Name = "ConsumptionMainSettingsUC";
			this.Size = new System.Drawing.Size(381, 78);
			this.Load += new System.EventHandler(this.xDeviceParamsMainSettings_Load);
			((System.ComponentModel.ISupportInitialize)(this.pnlMain)).EndInit();
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rbFIFOConsumption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParamOfConsumptionByTank.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbNoConsumption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xCoefficientVoRP.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cmbParamOfConsumption.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rbNetFlowConsumption.Properties)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
