/*
 * A designer-wizard item control for a consumption setting. The user picks a source parameter from
 * a counters data source, an operator, and two numeric value-or-registry inputs. RestoreSettings
 * first configures both numeric containers with defaults of 200 and 1. It then fills the controls
 * from a ConsumptionSettings, and GetSettings reads them back into a new one. The Load handler
 * binds paramTree and subscribes SelectBaseParam to the base class's selection event, so panelMain
 * is shown only while the chosen parameter is a base parameter.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

#endregion

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards
{
  public class ConsumptionUC : BasicItemUC
  {
    private IContainer components;
    private LabelControl lblOperator;
    private LabelControl labelControl2;
    private ValueOrReestrPopupContainer containerValueParam1;
    private ValueOrReestrPopupContainer containerValueParam2;
    private LabelControl labelControl1;

    public ConsumptionUC()
    {
      InitializeComponent();
    }

    public ConsumptionUC(
      AGInterfaces.UI.IAutoGRAPHShell _baseShellProvider,
      Guid _CurrGuid,
      System.Collections.Generic.List<DesignerParam> ParamsList,
      DesignerParamExpression _currParam) :
      base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
    {
      InitializeComponent();
    }

    private void ConsumptionUC_Load(object sender, EventArgs e)
    {
      // The tree's data source is built from designerParams, the shell provider and CurrGuid, the
      // same three inputs RestoreSettings uses for its lookup.
      paramTree.DataSource = Extenders.GetCountersDS(designerParams, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, CurrGuid);
      OnSelectBaseParam += SelectBaseParam;
    }

    /// <summary>
    /// Метод отобразить/скрыть поле для коэфф-та
    /// </summary>
    private void SelectBaseParam()
    {
      // With no selection the panel's visibility is left as it was; the cast requires the selected
      // expression to be a DesignerParam.
      if (CurrentParamExpression != null)
        panelMain.Visible = ((DesignerParam)CurrentParamExpression).paramType == ParamType.BaseParam;
    }
    #region Overriding

    ///Получить результат 
    public override BasicSettings GetSettings()
    {
      ConsumptionSettings lRes = new ConsumptionSettings();
      // Unboxing cast: the lookup editor must hold an Operators value when this runs.
      lRes.Operator = (Operators)lookUpEditor.EditValue;

      if (CurrentParamExpression != null)
      {
        // Only one identifier is stored per result: the ParamField for a base parameter, otherwise
        // the ParamGuid. RestoreSettings matches on the same field.
        lRes.IsBaseParam = ((DesignerParam)CurrentParamExpression).paramType;
        if (lRes.IsBaseParam == ParamType.BaseParam)
          lRes.BaseParamField = ((DesignerParam)CurrentParamExpression).ParamField;
        else
          lRes.ExpressionGuid = ((DesignerParam)CurrentParamExpression).ParamGuid;
      }
      lRes.ValueOrReestrParam1 = firstValueParam;
      lRes.ValueOrReestrParam2 = secondValueParam;
      lRes.NumberOfImpulsesPerUnitVoRP = (ValueOrReestrParam)containerValueParam1.EditValue;
      lRes.CoefficientVoRP = (ValueOrReestrParam)containerValueParam2.EditValue;
      containerValueParam2.Refresh();
      return lRes;
    }

    /// Заполнить виды контролов из настроек
    public override void RestoreSettings(BasicSettings settings)
    {
      #region DefValue
      // Defaults are applied before the settings type check, so the containers get the Number type
      // and defaults of 200 and 1 even when settings is null or not a ConsumptionSettings.
      containerValueParam1.setAGParams(baseShellProvider, CurrGuid, AGInterfaces.PropType.Number);
      containerValueParam1.setDefaultValue(200);
      containerValueParam2.setAGParams(baseShellProvider, CurrGuid, AGInterfaces.PropType.Number);
      containerValueParam2.setDefaultValue(1);
      #endregion

      var lSettings = settings as ConsumptionSettings;
      if (lSettings == null) return;

      lookUpEditor.EditValue = settings.Operator;
      // The list is rebuilt and searched with the key GetSettings saved: by field for a base
      // parameter, by guid otherwise. The first match wins.
      var selectedParam = (lSettings.IsBaseParam == ParamType.BaseParam)
                          ? Extenders.GetCountersDS(designerParams, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, CurrGuid)
                            .OfType<DesignerParamExpression>()
                            .FirstOrDefault(e => e.ParamField == lSettings.BaseParamField)
                          : Extenders.GetCountersDS(designerParams, (AGInterfaces.IAutoGRAPHShell)baseShellProvider, CurrGuid)
                            .OfType<DesignerParamExpression>()
                            .FirstOrDefault(e => e.ParamGuid == lSettings.ExpressionGuid);
      // When nothing matches, the current selection is kept rather than cleared.
      if (selectedParam!=null)
        CurrentParamExpression = selectedParam;

      firstValueParam = lSettings.ValueOrReestrParam1;
      secondValueParam = lSettings.ValueOrReestrParam2;
      // The same visibility rule as SelectBaseParam, applied here because restoring does not go
      // through the selection event.
      if (CurrentParamExpression != null)
        panelMain.Visible = ((DesignerParam)CurrentParamExpression).paramType == ParamType.BaseParam;

      //Зановим контейнеры
      containerValueParam1.EditValue = lSettings.NumberOfImpulsesPerUnitVoRP;
      containerValueParam1.Refresh();
      containerValueParam2.EditValue = lSettings.CoefficientVoRP;
      containerValueParam2.Refresh();
      // Called last, after the current parameter and both value params have been assigned.
      RefreshCurrentParam();
    }
    #endregion
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      // Only on an explicit Dispose call are the designer's components released; base disposal
      // always runs.
      if( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.lblOperator = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      this.containerValueParam1 = new ValueOrReestrPopupContainer();
      this.containerValueParam2 = new ValueOrReestrPopupContainer();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
      this.panelBaseParam.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
      this.panelMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.containerValueParam1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.containerValueParam2.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelLeft
      // 
      this.panelLeft.Size = new System.Drawing.Size(92, 72);
      this.panelLeft.Visible = false;
      // 
      // panelBaseParam
      // 
      this.panelBaseParam.Controls.Add(this.labelControl2);
      this.panelBaseParam.Size = new System.Drawing.Size(221, 72);
      this.panelBaseParam.Controls.SetChildIndex(this.lblDataSource, 0);
      this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
      this.panelBaseParam.Controls.SetChildIndex(this.labelControl2, 0);
      // 
      // panelMain
      // 
      this.panelMain.Controls.Add(this.labelControl1);
      this.panelMain.Controls.Add(this.containerValueParam2);
      this.panelMain.Controls.Add(this.containerValueParam1);
      this.panelMain.Controls.Add(this.lblOperator);
      this.panelMain.Location = new System.Drawing.Point(313, 0);
      this.panelMain.Size = new System.Drawing.Size(198, 72);
      // 
      // ContainerEditParam
      // 
      this.ContainerEditParam.Location = new System.Drawing.Point(6, 23);
      this.ContainerEditParam.Size = new System.Drawing.Size(209, 20);
      this.ContainerEditParam.TabIndex = 1;
      // 
      // lblDataSource
      // 
      this.lblDataSource.Visible = false;
      // 
      // lblOperator
      // 
      this.lblOperator.Location = new System.Drawing.Point(6, 5);
      this.lblOperator.Name = "lblOperator";
      this.lblOperator.Size = new System.Drawing.Size(86, 13);
      this.lblOperator.TabIndex = 0;
      this.lblOperator.Text = "Основной расход";
      // 
      // labelControl2
      // 
      this.labelControl2.Location = new System.Drawing.Point(6, 5);
      this.labelControl2.Name = "labelControl2";
      this.labelControl2.Size = new System.Drawing.Size(119, 13);
      this.labelControl2.TabIndex = 0;
      this.labelControl2.Text = "Импульсов на ед. выхода";
      // 
      // containerValueParam1
      // 
      this.containerValueParam1.Location = new System.Drawing.Point(6, 23);
      this.containerValueParam1.Name = "containerValueParam1";
      this.containerValueParam1.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      this.containerValueParam1.Properties.IsFloat = true;
      this.containerValueParam1.Properties.MaxValue = 9999999;
      this.containerValueParam1.Properties.MinValue = 0.0001;
      this.containerValueParam1.Properties.PopupFormSize = new Size(170, 180);
      this.containerValueParam1.Properties.ShowPopupCloseButton = false;
      this.containerValueParam1.Size = new System.Drawing.Size(85, 20);
      this.containerValueParam1.TabIndex = 1;
      // 
      // containerValueParam2
      // 
      this.containerValueParam2.Location = new System.Drawing.Point(119, 23);
      this.containerValueParam2.Name = "containerValueParam2";
      this.containerValueParam2.Properties.Buttons.AddRange(new[] {new EditorButton(ButtonPredefines.Combo)});
      this.containerValueParam2.Properties.IsFloat = true;
      this.containerValueParam2.Properties.MaxValue = 9999999;
      this.containerValueParam2.Properties.MinValue = 0.0001;
      this.containerValueParam2.Properties.PopupFormSize = new Size(170, 180);
      this.containerValueParam2.Properties.ShowPopupCloseButton = false;
      this.containerValueParam2.Size = new System.Drawing.Size(73, 20);
      this.containerValueParam2.TabIndex = 2;
      // 
      // labelControl1
      // 
      this.labelControl1.Location = new System.Drawing.Point(119, 4);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(56, 13);
      this.labelControl1.TabIndex = 13;
      this.labelControl1.Text = "Коэффициент";
      // 
      // ConsumptionUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Name = "ConsumptionUC";
      this.Size = new System.Drawing.Size(565, 93);
      this.Load += new EventHandler(ConsumptionUC_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
      this.panelBaseParam.ResumeLayout(false);
      this.panelBaseParam.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
      this.panelMain.ResumeLayout(false);
      this.panelMain.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.containerValueParam1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.containerValueParam2.Properties)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
