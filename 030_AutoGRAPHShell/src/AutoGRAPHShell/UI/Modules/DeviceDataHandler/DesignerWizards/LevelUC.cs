/*
 * Builds one wizard row for level-type parameters (fuel level, pressure, rotation or plain level),
 * where a source parameter is picked from a tree and combined with an operator, an offset, a
 * coefficient and a divisor. On load, the tree's data source is chosen from UCType and the
 * base-parameter selection event is hooked. GetSettings packs the editors into a LevelSettings,
 * and RestoreSettings unpacks one, looking the saved expression up in the same per-type data
 * source. The correction panel and the left sign label are shown only while the current expression
 * is a base parameter.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    public class LevelUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelOffset;
        private DevExpress.XtraEditors.LabelControl labelCoefficient;
        private DevExpress.XtraEditors.LabelControl labelOffsetSign;
        private DevExpress.XtraEditors.LabelControl labelLeftSign;
        private DevExpress.XtraEditors.LabelControl labelCoefficientSign;
        private DevExpress.XtraEditors.LabelControl labelDivisor;
        private DevExpress.XtraEditors.SpinEdit numSred;
        private DevExpress.XtraEditors.PanelControl panelDivisor;
        private DevExpress.XtraEditors.PanelControl panelCorrection;
        private DevExpress.XtraEditors.LabelControl labelDivisorSign;
        private ValueOrReestrPopupContainer popUpContainerCoefficient;
        private ValueOrReestrPopupContainer popUpContainerOffset;

        public LevelUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The correction controls start hidden and stay so until a selected or restored expression
        /// turns out to be a base parameter.
        /// </summary>
        public LevelUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            panelCorrection.Visible = labelLeftSign.Visible = false;
        }

        /// <summary>
        /// Any ParamGroupType other than the four listed leaves the tree's DataSource as it was.
        /// </summary>
        void LevelUC_Load(object sender, EventArgs e)
        {
            switch (UCType)
            {
                case ParamGroupType.FuelLevel:
                    paramTree.DataSource = Extenders.GetFuelLevelsDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Pressure:
                    paramTree.DataSource = Extenders.GetPressureDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Rotation:
                    paramTree.DataSource = Extenders.GetRotationDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Level:
                    paramTree.DataSource = Extenders.GetLevelsDS(designerParams, baseShellProvider, CurrGuid);
                    break;
            }

            // Subscribed after the data source is set, so later selections keep the correction
            // panel's visibility in step with the chosen parameter.
            OnSelectBaseParam += DevicePage_OnSelectBaseParam;
        }

        public override BasicSettings GetSettings()
        {
            var result = new LevelSettings
            {
                Operator = (Operators)lookUpEditor.EditValue,
                paramGroupType = UCType
            };

            if (CurrentParamExpression != null)
            {
                result.IsBaseParam = CurrentParamExpression.paramType;

                // Only one identifier is stored: a base parameter by its field, anything else by
                // its expression GUID. RestoreSettings searches by the same key.
                if (CurrentParamExpression.paramType == ParamType.BaseParam)//Базовый параметр
                    result.BaseParamField = CurrentParamExpression.ParamField;
                else
                    result.ExpressionGuid = CurrentParamExpression.ParamGuid;
            }

            result.ValueOrReestrParam1 = firstValueParam;
            result.ValueOrReestrParam2 = secondValueParam;
            // levelType is set only for sensor groups, as flaging when the Flags bit is also set
            // and interpolation otherwise. For other groups it keeps the LevelSettings default.
            if (CurrentParamExpression != null && CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.Sensors))
                result.levelType = CurrentParamExpression.GroupType.HasFlag(AGInfoGroupType.Flags) ? LevelType.flaging : LevelType.interpolation;
            result.OffsetVoRP = (ValueOrReestrParam)popUpContainerOffset.EditValue;
            result.CoefficientVoRP = (ValueOrReestrParam)popUpContainerCoefficient.EditValue;
            // An empty divisor editor is saved as 1, so an unset value divides by one rather than
            // failing the cast.
            result.Divisor =(decimal) (numSred.EditValue ?? 1m);

            return result;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // The popups get their parameter source and defaults (offset 0, coefficient 1) before
            // the type check, so they are configured even when the early return below is taken.
            popUpContainerOffset.setAGParams(baseShellProvider, CurrGuid, PropType.Float);
            popUpContainerOffset.setDefaultValue(0);
            popUpContainerCoefficient.setAGParams(baseShellProvider, CurrGuid, PropType.Float);
            popUpContainerCoefficient.setDefaultValue(1);

            if (settings as LevelSettings == null)
                return;

            lookUpEditor.EditValue = settings.Operator;
            // UCType comes from the saved settings and must be set before the switch, which uses
            // it to pick the data source.
            UCType = (settings as LevelSettings).paramGroupType;

            List<DesignerParam> _DataSource = null;
            switch (UCType)
            {
                case ParamGroupType.FuelLevel:
                    _DataSource = Extenders.GetFuelLevelsDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Pressure:
                    _DataSource = Extenders.GetPressureDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Rotation:
                    _DataSource = Extenders.GetRotationDS(designerParams, baseShellProvider, CurrGuid);
                    break;
                case ParamGroupType.Level:
                    _DataSource = Extenders.GetLevelsDS(designerParams, baseShellProvider, CurrGuid);
                    break;
               
            }
            if (_DataSource != null)
            {
                // A base parameter is matched on ParamField, anything else on ParamGuid. When
                // nothing matches, CurrentParamExpression keeps its previous value.
                var dsDesignerParamExpression = settings.IsBaseParam == ParamType.BaseParam ? _DataSource.OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamField == settings.BaseParamField) : _DataSource.OfType<DesignerParamExpression>().FirstOrDefault(x => x.ParamGuid == settings.ExpressionGuid);
                if (dsDesignerParamExpression != null)
                    CurrentParamExpression = dsDesignerParamExpression;
            }
            firstValueParam = settings.ValueOrReestrParam1;
            secondValueParam = settings.ValueOrReestrParam2;
            // Runs after CurrentParamExpression may have changed, so panel visibility follows the
            // restored parameter.
            DevicePage_OnSelectBaseParam();
            popUpContainerOffset.EditValue = (settings as LevelSettings).OffsetVoRP;
            popUpContainerOffset.Refresh();
            popUpContainerCoefficient.EditValue = (settings as LevelSettings).CoefficientVoRP;
            popUpContainerCoefficient.Refresh();
            numSred.EditValue = (settings as LevelSettings).Divisor;
            if (CurrentParamExpression != null)
                panelCorrection.Visible = labelLeftSign.Visible = CurrentParamExpression.paramType == ParamType.BaseParam;
           
            RefreshCurrentParam();
        }

        /// <summary>
        /// A null expression leaves both controls as they were, which stays hidden after the
        /// parameterised constructor.
        /// </summary>
        void DevicePage_OnSelectBaseParam()
        {
            if (CurrentParamExpression != null)
                panelCorrection.Visible = labelLeftSign.Visible = CurrentParamExpression.paramType == ParamType.BaseParam;

        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panelCorrection is docked left at 155 px and panelDivisor fills the rest of panelMain.
        /// numSred starts at 1 and rejects null input, and Load is wired here to LevelUC_Load.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelOffset = new DevExpress.XtraEditors.LabelControl();
            this.labelCoefficient = new DevExpress.XtraEditors.LabelControl();
            this.labelOffsetSign = new DevExpress.XtraEditors.LabelControl();
            this.labelLeftSign = new DevExpress.XtraEditors.LabelControl();
            this.labelCoefficientSign = new DevExpress.XtraEditors.LabelControl();
            this.labelDivisor = new DevExpress.XtraEditors.LabelControl();
            this.numSred = new DevExpress.XtraEditors.SpinEdit();
            this.panelCorrection = new DevExpress.XtraEditors.PanelControl();
            this.popUpContainerCoefficient = new ValueOrReestrPopupContainer();
            this.popUpContainerOffset = new ValueOrReestrPopupContainer();
            this.panelDivisor = new DevExpress.XtraEditors.PanelControl();
            this.labelDivisorSign = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSred.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCorrection)).BeginInit();
            this.panelCorrection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainerCoefficient.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainerOffset.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDivisor)).BeginInit();
            this.panelDivisor.SuspendLayout();
            this.SuspendLayout();
            this.panelLeft.Controls.Add(this.labelLeftSign);
            this.panelLeft.Size = new System.Drawing.Size(17, 50);
            this.panelBaseParam.Location = new System.Drawing.Point(17, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(201, 50);
            this.panelMain.Controls.Add(this.panelDivisor);
            this.panelMain.Controls.Add(this.panelCorrection);
            this.panelMain.Location = new System.Drawing.Point(218, 0);
            this.panelMain.Size = new System.Drawing.Size(220, 50);
            this.ContainerEditParam.Location = new System.Drawing.Point(2, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(196, 20);
            this.lblDataSource.Location = new System.Drawing.Point(4, 1);
            this.labelOffset.Location = new System.Drawing.Point(14, 1);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(35, 13);
            this.labelOffset.TabIndex = 11;
            this.labelOffset.Text = "";
            this.labelCoefficient.Location = new System.Drawing.Point(92, 1);
            this.labelCoefficient.Name = "labelCoefficient";
            this.labelCoefficient.Size = new System.Drawing.Size(35, 13);
            this.labelCoefficient.TabIndex = 12;
            this.labelCoefficient.Text = "";
            this.labelOffsetSign.Location = new System.Drawing.Point(3, 17);
            this.labelOffsetSign.Name = "labelOffsetSign";
            this.labelOffsetSign.Size = new System.Drawing.Size(6, 13);
            this.labelOffsetSign.TabIndex = 19;
            this.labelOffsetSign.Text = "";
            this.labelLeftSign.Appearance.Font = new System.Drawing.Font("", 10F);
            this.labelLeftSign.Appearance.Options.UseFont = true;
            this.labelLeftSign.Location = new System.Drawing.Point(11, 15);
            this.labelLeftSign.Name = "labelLeftSign";
            this.labelLeftSign.Size = new System.Drawing.Size(5, 16);
            this.labelLeftSign.TabIndex = 20;
            this.labelLeftSign.Text = "";
            this.labelCoefficientSign.Appearance.Font = new System.Drawing.Font("", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCoefficientSign.Appearance.Options.UseFont = true;
            this.labelCoefficientSign.Location = new System.Drawing.Point(73, 16);
            this.labelCoefficientSign.Name = "labelCoefficientSign";
            this.labelCoefficientSign.Size = new System.Drawing.Size(16, 16);
            this.labelCoefficientSign.TabIndex = 21;
            this.labelCoefficientSign.Text = "";
            this.labelDivisor.Location = new System.Drawing.Point(13, 1);
            this.labelDivisor.Name = "labelDivisor";
            this.labelDivisor.Size = new System.Drawing.Size(36, 13);
            this.labelDivisor.TabIndex = 24;
            this.labelDivisor.Text = "";
            this.numSred.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSred.Location = new System.Drawing.Point(13, 15);
            this.numSred.Name = "numSred";
            this.numSred.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.numSred.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.numSred.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numSred.Properties.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.numSred.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.numSred.Size = new System.Drawing.Size(44, 20);
            this.numSred.TabIndex = 23;
            this.panelCorrection.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCorrection.Controls.Add(this.popUpContainerCoefficient);
            this.panelCorrection.Controls.Add(this.popUpContainerOffset);
            this.panelCorrection.Controls.Add(this.labelOffset);
            this.panelCorrection.Controls.Add(this.labelCoefficientSign);
            this.panelCorrection.Controls.Add(this.labelCoefficient);
            this.panelCorrection.Controls.Add(this.labelOffsetSign);
            this.panelCorrection.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCorrection.Location = new System.Drawing.Point(0, 0);
            this.panelCorrection.Name = "panelCorrection";
            this.panelCorrection.Size = new System.Drawing.Size(155, 50);
            this.panelCorrection.TabIndex = 26;
            this.popUpContainerCoefficient.Location = new System.Drawing.Point(92, 15);
            this.popUpContainerCoefficient.Name = "popUpContainerCoefficient";
            this.popUpContainerCoefficient.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popUpContainerCoefficient.Properties.IsFloat = true;
            this.popUpContainerCoefficient.Properties.MaxValue = null;
            this.popUpContainerCoefficient.Properties.MinValue = null;
            this.popUpContainerCoefficient.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popUpContainerCoefficient.Properties.ShowPopupCloseButton = false;
            this.popUpContainerCoefficient.Size = new System.Drawing.Size(56, 20);
            this.popUpContainerCoefficient.TabIndex = 23;
            this.popUpContainerOffset.Location = new System.Drawing.Point(12, 15);
            this.popUpContainerOffset.Name = "popUpContainerOffset";
            this.popUpContainerOffset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.popUpContainerOffset.Properties.IsFloat = true;
            this.popUpContainerOffset.Properties.MaxValue = null;
            this.popUpContainerOffset.Properties.MinValue = null;
            this.popUpContainerOffset.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.popUpContainerOffset.Properties.ShowPopupCloseButton = false;
            this.popUpContainerOffset.Size = new System.Drawing.Size(56, 20);
            this.popUpContainerOffset.TabIndex = 22;
            this.panelDivisor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDivisor.Controls.Add(this.labelDivisorSign);
            this.panelDivisor.Controls.Add(this.numSred);
            this.panelDivisor.Controls.Add(this.labelDivisor);
            this.panelDivisor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDivisor.Location = new System.Drawing.Point(155, 0);
            this.panelDivisor.Name = "panelDivisor";
            this.panelDivisor.Size = new System.Drawing.Size(65, 50);
            this.panelDivisor.TabIndex = 27;
            this.labelDivisorSign.Appearance.Font = new System.Drawing.Font("", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelDivisorSign.Appearance.Options.UseFont = true;
            this.labelDivisorSign.Location = new System.Drawing.Point(3, 15);
            this.labelDivisorSign.Name = "labelDivisorSign";
            this.labelDivisorSign.Size = new System.Drawing.Size(5, 16);
            this.labelDivisorSign.TabIndex = 25;
            this.labelDivisorSign.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LevelUC";
            this.Size = new System.Drawing.Size(492, 71);
            this.Load += new System.EventHandler(this.LevelUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSred.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelCorrection)).EndInit();
            this.panelCorrection.ResumeLayout(false);
            this.panelCorrection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainerCoefficient.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popUpContainerOffset.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelDivisor)).EndInit();
            this.panelDivisor.ResumeLayout(false);
            this.panelDivisor.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
