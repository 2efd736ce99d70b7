/*
 * A control for one sensor condition: an on/off editor plus the inherited operator editor,
 * parameter tree and comparison fields. GetSettings packs the editors and inherited state into a
 * SensorSettings. RestoreSettings reverses this: it finds the parameter expression in the same
 * sensors data source that the Load handler binds to the tree. The key it searches by, a field or
 * a guid, depends on the parameter type that GetSettings recorded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AGInterfaces.UI;
using AGInterfaces;
using DevExpress.XtraTreeList;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerExpressions;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>
    /// Класс UI элементов параметра главных настроек "Датчик"
    /// </summary>
    public class SensorUC : BasicItemUC
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelSensor;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.ImageComboBoxEdit imcbOnOff;

        public List<DesignerParamExpression> BaseParamsList = new List<DesignerParamExpression>();

        /// <summary>
        /// Конструктор класса БЕЗ параметров
        /// </summary>
        public SensorUC() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Конструктор класса С параметрами
        /// </summary>
        /// <param name="_baseShellProvider">Ссылка на класс работы с формой</param>
        /// <param name="_CurrGuid">Гуид параметра главных настроек (неактивно)</param>
        /// <param name="ParamsList">Базовый список выражений (неактивно)</param>
        /// <param name="_currParam">Выражение, связанное с данным параметром ГН, по умолчанию - действительность</param>
        public SensorUC(AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
            // Starts the on/off editor at true, the value that the Load handler later pairs with
            // the On item.
            this.imcbOnOff.EditValue = true;
        }

        public override BasicSettings GetSettings()
        {
            SensorSettings s = new SensorSettings();
            // EditValue is unboxed, so the operator editor must hold an Operators value when this
            // is called.
            s.Operator = (Operators)lookUpEditor.EditValue;
            // If the on/off value is not a bool, the cast fails and SensorOn keeps the value the
            // new SensorSettings gave it.
            try
            {
                if (imcbOnOff.EditValue != null) s.SensorOn = (bool)imcbOnOff.EditValue;
            }
            catch { }

                // Device dynamic parameters are stored by ParamField and all other types by
                // ParamGuid; RestoreSettings searches by the same key.
                if (CurrentParamExpression != null)
                {
                    s.IsBaseParam = CurrentParamExpression.paramType;
                    if (CurrentParamExpression.paramType == ParamType.DeviceDynamicParam)
                        s.BaseParamField = CurrentParamExpression.ParamField;
                    else
                        s.ExpressionGuid = CurrentParamExpression.ParamGuid;
                }

            // The comparison fields are copied as they are, and RestoreSettings writes them back
            // unchanged.
            s.ValueOrReestrParam1 = firstValueParam;
            s.ValueOrReestrParam2 = secondValueParam;
            s.IsCompared = useOperatorCompare;
            s.CompareOperator = selectedOperator;
            s.ValueOrReestrParamCompared = selectedReestrParam;
            return s;
        }

        public override void RestoreSettings(BasicSettings settings)
        {

            // Settings of any other type are ignored and the control keeps its current state.
            SensorSettings s = settings as SensorSettings;
                    if (s == null) return;

                    lookUpEditor.EditValue = settings.Operator;

                        imcbOnOff.EditValue = s.SensorOn;

                        // For example, a DeviceDynamicParam is matched on BaseParamField. If
                        // nothing matches, CurrentParamExpression keeps its earlier value, such as
                        // the one passed to the constructor.
                        DesignerParamExpression selectedParam = s.IsBaseParam == ParamType.DeviceDynamicParam ?
                                            Extenders.GetSensorsDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamField == s.BaseParamField)
                                            : Extenders.GetSensorsDS(designerParams, baseShellProvider, CurrGuid).OfType<DesignerParamExpression>().FirstOrDefault(e => e.ParamGuid == s.ExpressionGuid);
                        if (selectedParam != null)
                            CurrentParamExpression = selectedParam;
                        firstValueParam = s.ValueOrReestrParam1;
                        secondValueParam = s.ValueOrReestrParam2;
                        selectedOperator = s.CompareOperator;
                        selectedReestrParam = s.ValueOrReestrParamCompared;
                        useOperatorCompare = s.IsCompared;
                        // This runs only after every restored field is assigned, so it sees the
                        // complete restored state.
                        RefreshCurrentParam();
        }

        private void ConsumptionMainSettings_Load(object sender, EventArgs e)
        {
                // On maps to true with image 0 (key "imageOn") and Off maps to false with image 1
                // (key "imageOff").
                imcbOnOff.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[]
                {
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LabelTexts.str_On, true, 0),
                    new DevExpress.XtraEditors.Controls.ImageComboBoxItem(LabelTexts.str_Off, false, 1)
                });

                // The handler is detached while the tree is rebound, so focus changes caused by
                // the binding do not reach Param_Load. Removing it before adding it back also
                // keeps a single subscription.
                paramTree.FocusedNodeChanged -= Param_Load;

                paramTree.DataSource = Extenders.GetSensorsDS(designerParams, baseShellProvider, CurrGuid);

                paramTree.FocusedNodeChanged += Param_Load;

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
        /// The child panels are each brought to the front in turn, so panelSensor, added first,
        /// ends up at the back.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SensorUC));
            this.panelSensor = new DevExpress.XtraEditors.PanelControl();
            this.imcbOnOff = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcbOnOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.imcbOnOff);
            this.panelLeft.Size = new System.Drawing.Size(92, 43);
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBaseParam.Size = new System.Drawing.Size(309, 43);
            // 
            // panelMain
            // 
            this.panelMain.Location = new System.Drawing.Point(92, 0);
            this.panelMain.Size = new System.Drawing.Size(309, 43);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(297, 20);
            // 
            // lblDataSource
            // 
            this.lblDataSource.Location = new System.Drawing.Point(8, 1);
            // 
            // panelSensor
            // 
            this.panelSensor.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelSensor.Appearance.Options.UseBackColor = true;
            this.panelSensor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSensor.Location = new System.Drawing.Point(0, 0);
            this.panelSensor.Name = "panelSensor";
            this.panelSensor.Size = new System.Drawing.Size(401, 43);
            this.panelSensor.TabIndex = 0;
            // 
            // imcbOnOff
            // 
            this.imcbOnOff.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.imcbOnOff.Location = new System.Drawing.Point(5, 15);
            this.imcbOnOff.Name = "imcbOnOff";
            this.imcbOnOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.imcbOnOff.Properties.LargeImages = this.imageCollection;
            this.imcbOnOff.Properties.SmallImages = this.imageCollection;
            this.imcbOnOff.Size = new System.Drawing.Size(81, 20);
            this.imcbOnOff.TabIndex = 1;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "imageOn");
            this.imageCollection.Images.SetKeyName(1, "imageOff");
            // 
            // SensorUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelSensor);
            this.Name = "SensorUC";
            this.Size = new System.Drawing.Size(455, 64);
            this.Load += new System.EventHandler(this.ConsumptionMainSettings_Load);
            this.Controls.SetChildIndex(this.panelSensor, 0);
            this.Controls.SetChildIndex(this.panelLeft, 0);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.Controls.SetChildIndex(this.panelBaseParam, 0);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSensor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imcbOnOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
        }

    }
}
