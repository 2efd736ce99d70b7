/*
 * Lets the user choose one identifier parameter, stores that choice in a settings object and
 * restores it later. The constructor fills paramTree from the designer parameter list and hides
 * the right and bottom panels. GetSettings records the current expression and two values in an
 * IdentificatorsSettings, and RestoreSettings rebuilds the same identifier list to find the saved
 * parameter again. The designer code hides the left and main panels, so only panelBaseParam stays
 * visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class IdentificatorsUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components = null;

        public IdentificatorsUC()
        {
            InitializeComponent();
        }

       public IdentificatorsUC( IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,  List<DesignerParam> ParamsList,  DesignerParamExpression _currParam): base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            // RestoreSettings calls GetIdentifiersDS again with the same three inputs, so its
            // lookup searches the same identifier list shown here.
            paramTree.DataSource =  Extenders.GetIdentifiersDS(ParamsList, baseShellProvider, CurrGuid);
            SetRightPanelVisibility(false);
            SetBottomPanelVisibility(false);
        }

        private void IdentificatorsUC_Load(object sender, EventArgs e)
        {

        }

        public override BasicSettings GetSettings()
        {
            var result = new IdentificatorsSettings();
            if (this.CurrentParamExpression!=null)
            {
                result.IsBaseParam = CurrentParamExpression.paramType;
                // Field parameters are saved by their field and all other types by their guid.
                // RestoreSettings uses the same key when it looks the parameter up.
                if (CurrentParamExpression.paramType == ParamType.Field)
                    result.BaseParamField = CurrentParamExpression.ParamField;
                else { result.ExpressionGuid = CurrentParamExpression.ParamGuid; }
            }
            result.ValueOrReestrParam1 = firstValueParam;
            result.ValueOrReestrParam2 = secondValueParam;
            return result;
        }
        public override void RestoreSettings(BasicSettings settings)
        {
            // If settings is null or any other settings type, the control is left unchanged.
            if (!(settings is IdentificatorsSettings restoreSettings)) return;

            var foundParam = Extenders.GetIdentifiersDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(param => restoreSettings.IsBaseParam == ParamType.Field ? param.ParamField == restoreSettings.BaseParamField : param.ParamGuid == restoreSettings.ExpressionGuid);
            // If there is no match, the current expression stays as it was, but the two values
            // below are still overwritten.
            if (foundParam != null)
                CurrentParamExpression = foundParam;
            firstValueParam = restoreSettings.ValueOrReestrParam1;
            secondValueParam = restoreSettings.ValueOrReestrParam2;
            // This runs after all three assignments, so it sees the fully restored state.
            RefreshCurrentParam();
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(21, 222);
            this.panelLeft.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(402, 0);
            this.panelMain.Size = new System.Drawing.Size(6, 222);
            this.panelMain.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(21, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(381, 222);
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
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
