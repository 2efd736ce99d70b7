using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces.UI;

using System.ComponentModel;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
	public class IdentificatorsUC : BasicItemUC
	{
		private IContainer components;

		public IdentificatorsUC()
		{
			InitializeComponent();
		}

		public IdentificatorsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
		{
			InitializeComponent();
			SetBottomPanelVisibility(false);
			SetRightPanelVisibility(false);
			ContainerEditParam.DataSource = ParamsList.GetIdentifiersDS(baseShellProvider, this.cprm);
		}

		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
			this.panelBaseParam.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Size = new System.Drawing.Size(21, 222);
			this.panelLeft.Visible = false;
			// 
			// panelBaseParam
			// 
			this.panelBaseParam.Location = new System.Drawing.Point(21, 0);
			this.panelBaseParam.Size = new System.Drawing.Size(381, 222);
			// 
			// panelMain
			// 
			this.panelMain.Location = new System.Drawing.Point(402, 0);
			this.panelMain.Size = new System.Drawing.Size(6, 222);
			this.panelMain.Visible = false;
			// 
			// ContainerEditParam
			// 
			this.ContainerEditParam.Size = new System.Drawing.Size(369, 20);
			// 
			// IdentificatorsUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "IdentificatorsUC";
			this.Size = new System.Drawing.Size(462, 243);
			this.Load += new System.EventHandler(this.IdentificatorsUC_Load);
			((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
			this.panelBaseParam.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		private void IdentificatorsUC_Load(object sender, EventArgs e)
		{
		}

		public override BasicSettings GetSettings()
		{
			BasicSettings settings = new IdentificatorsSettings();
			DesignerParamExpression param = _currParam;
			if (param != null)
			{
				settings.IsBaseParam = param.paramType;
				if (param.paramType == ParamType.VariableGuid)
				{
					settings.BaseParamField = param.ParamField;
				}
				else
				{
					settings.ExpressionGuid = param.ParamGuid;
				}
			}
			settings.ValueOrReestrParam1 = _param1;
			settings.ValueOrReestrParam2 = _param2;
			return settings;
		}

		public override void RestoreSettings(BasicSettings settings)
		{
			if (!(settings is IdentificatorsSettings identiSettings))
				return;
			DesignerParamExpression param = ParamsList.GetIdentifiersDS(baseShellProvider, this.cprm).OfType<DesignerParamExpression>()
			                                          .FirstOrDefault(p => identiSettings.IsBaseParam == ParamType.VariableGuid ? p.ParamField == identiSettings.BaseParamField : p.ParamGuid == identiSettings.ExpressionGuid);
			if (param != null)
			{
				_currParam = param;
			}
			_param1 = settings.ValueOrReestrParam1;
			_param2 = settings.ValueOrReestrParam2;
			UpdateControls();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
