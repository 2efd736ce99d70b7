/*
 * Settings panel in which the user picks one of three consumption calculation modes and edits the
 * inputs for that mode. The full constructor fills two lookups: one from
 * Extenders.GetCanConsumptionDS over the parameter list, the other from the tank-group
 * expressions. RestoreSettings sets up the coefficient editor and copies a ConsumptionMainSettings
 * into the controls. GetSettings reads the controls back into a new object. One CheckedChanged
 * handler, shared by all three radios, enables the controls for the chosen mode and raises
 * OnChangeConsumptionType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
  public class ConsumptionMainSettingsUC : BasicMainSettingsUC
  {
    #region переменные и свойства

    /// <summary>
    /// Backing delegate for the explicit event accessors; it is null until something subscribes, so
    /// the handler checks it before invoking.
    /// </summary>
    private OnChangeConsumptionTypeDelegate onChangeConsumptionType;

    public event OnChangeConsumptionTypeDelegate OnChangeConsumptionType
    {
      add
      { onChangeConsumptionType += value; }
      remove
      { onChangeConsumptionType -= value; }
    }

    /// <summary>
    /// Tank expressions built once in the full constructor; they are the tank lookup's source and
    /// the list RestoreSettings searches for the saved tank guid.
    /// </summary>
    private readonly System.Collections.Generic.List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParamExpression> tankList;

    #endregion

    #region конструкторы

    /// <summary>
    /// Builds the controls only, so the lookups get no data source and tankList stays null.
    /// </summary>
    public ConsumptionMainSettingsUC()
    {
      InitializeComponent();
    }

    public ConsumptionMainSettingsUC(AGInterfaces.IAutoGRAPHShell _baseShellProvider, System.Guid _CurrGuid, System.Collections.Generic.List<DesignerParam> _ParamsList)
        : base((AGInterfaces.UI.IAutoGRAPHShell)_baseShellProvider, _CurrGuid, _ParamsList)
    {
      InitializeComponent();

      tankList = ParamsList.GetExpressionListByType(ParamGroupType.Tanks);

      lupBaseParamField.Properties.DataSource = Extenders.GetCanConsumptionDS(ParamsList, _baseShellProvider, null);
      lupTanks.Properties.DataSource = tankList;
    }

    #endregion

    #region перегрузки

    void ConsumptionMainSettingsUC_Load(object sender, System.EventArgs e)
    {
      // The handler is attached after rbtnConsumption.EditValue is set to true, so it never ran
      // for that initial state; this call sets the enabled controls to match it.
      rbtnConsumption_CheckedChanged(null, System.EventArgs.Empty);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region методы

    /// <summary>
    /// If no radio is checked, ConsumptionType keeps whatever value a new ConsumptionMainSettings
    /// holds; the same goes for each lookup that has no selected row.
    /// </summary>
    public override BasicMainSettings GetSettings()
    {
      ConsumptionMainSettings res = new ConsumptionMainSettings();

      if (rbtnConsumption.Checked)
        res.ConsumptionType = ConsumptionType.ByFreq;
      else if (rbtnDifferenceConsumption.Checked)
        res.ConsumptionType = ConsumptionType.ByDiff;
      else if (rbtnConsumptionByTank.Checked)
        res.ConsumptionType = ConsumptionType.ByTank;

      if (lupBaseParamField.GetSelectedDataRow() is DesignerParamExpression selectedParamExpression)
        res.ParamOfConsumptionBaseParamField = selectedParamExpression.ParamField;

      res.CoefficientVoRP = (ValueOrReestrParam)valueOrReestrParam.EditValue;
      valueOrReestrParam.Refresh();

      DesignerParamExpression selectedTankExpression = lupTanks.GetSelectedDataRow() as DesignerParamExpression;
      if (selectedTankExpression != null)
        res.ParamOfConsumptionByTank = selectedTankExpression.ParamGuid;

      return res;
    }

    /// <summary>
    /// The coefficient editor is set to Float with default 1 before the type check, so this happens
    /// even when settings is null or of another type.
    /// </summary>
    public override void RestoreSettings(BasicMainSettings settings)
    {
      valueOrReestrParam.setAGParams(baseShellProvider, CurrGuid, PropType.Float);
      valueOrReestrParam.setDefaultValue(1);

      ConsumptionMainSettings consumptionMainSettings = settings as ConsumptionMainSettings;

      if (consumptionMainSettings == null)
        return;

      // All three radios are set explicitly and the handler is called directly, because
      // CheckedChanged does not fire when a radio already holds the value. An unknown
      // ConsumptionType leaves the radios unchanged.
      switch (consumptionMainSettings.ConsumptionType)
      {
        case ConsumptionType.ByFreq:
          rbtnConsumption.Checked = true;
          rbtnDifferenceConsumption.Checked = false;
          rbtnConsumptionByTank.Checked = false;
          rbtnConsumption_CheckedChanged(rbtnConsumption, System.EventArgs.Empty);
          break;
        case ConsumptionType.ByDiff:
          rbtnConsumption.Checked = false;
          rbtnDifferenceConsumption.Checked = true;
          rbtnConsumptionByTank.Checked = false;
          rbtnConsumption_CheckedChanged(rbtnDifferenceConsumption, System.EventArgs.Empty);
          break;
        case ConsumptionType.ByTank:
          rbtnConsumption.Checked = false;
          rbtnDifferenceConsumption.Checked = false;
          rbtnConsumptionByTank.Checked = true;
          rbtnConsumption_CheckedChanged(rbtnConsumptionByTank, System.EventArgs.Empty);
          break;
      }

      // Searches a new data-source query rather than the lookup's own list; if the saved field is
      // no longer present, the current selection stays.
      DesignerParamExpression paramExpr =
        (from param in Extenders.GetCanConsumptionDS(ParamsList, baseShellProvider, null).OfType<DesignerParamExpression>()
         where param.ParamField == consumptionMainSettings.ParamOfConsumptionBaseParamField
         select param).FirstOrDefault();

      if (paramExpr != null)
        lupBaseParamField.EditValue = paramExpr.ParamField;

      valueOrReestrParam.EditValue = consumptionMainSettings.CoefficientVoRP;
      valueOrReestrParam.Refresh();

      // Matches by ParamGuid, the lookup's ValueMember, so EditValue selects that row.
      DesignerParamExpression tankExpression = tankList.FirstOrDefault(param => param.ParamGuid == consumptionMainSettings.ParamOfConsumptionByTank);
      if (tankExpression != null)
        lupTanks.EditValue = tankExpression.ParamGuid;
    }

    /// <summary>
    /// поменяли тип потребления
    /// </summary>
    private void rbtnConsumption_CheckedChanged(object sender, System.EventArgs e)
    {
      // Base field, the "X" label and the coefficient are enabled only in frequency mode, and the
      // tank lookup only in tank mode; difference mode disables all four. Subscribers receive true
      // only for difference mode, and may be called for both the radio being cleared and the one
      // being set.
      lupBaseParamField.Enabled =
      labelControl1.Enabled =
      valueOrReestrParam.Enabled = rbtnConsumption.Checked;
      lupTanks.Enabled = rbtnConsumptionByTank.Checked;

      if (onChangeConsumptionType != null)
        onChangeConsumptionType(rbtnDifferenceConsumption.Checked);
    }

    #endregion

    #region InitializeComponent

#pragma warning disable

    /// <summary>
    /// The radios share RadioGroupIndex 0, so checking one clears the others. The coefficient
    /// editor accepts 0.0001 to 9999999.
    /// </summary>
    private void InitializeComponent()
    {
      this.panel1 = new DevExpress.XtraEditors.PanelControl();
      this.rbtnDifferenceConsumption = new DevExpress.XtraEditors.CheckEdit();
      this.lupTanks = new DevExpress.XtraEditors.LookUpEdit();
      this.rbtnConsumptionByTank = new DevExpress.XtraEditors.CheckEdit();
      this.valueOrReestrParam = new ValueOrReestrPopupContainer();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.lupBaseParamField = new DevExpress.XtraEditors.LookUpEdit();
      this.rbtnConsumption = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.rbtnDifferenceConsumption.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lupTanks.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbtnConsumptionByTank.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lupBaseParamField.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrParam.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbtnConsumption.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.rbtnDifferenceConsumption);
      this.panel1.Controls.Add(this.lupTanks);
      this.panel1.Controls.Add(this.rbtnConsumptionByTank);
      this.panel1.Controls.Add(this.valueOrReestrParam);
      this.panel1.Controls.Add(this.labelControl1);
      this.panel1.Controls.Add(this.lupBaseParamField);
      this.panel1.Controls.Add(this.rbtnConsumption);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(381, 78);
      this.panel1.TabIndex = 0;
      // 
      // rbtnDifferenceConsumption
      // 
      this.rbtnDifferenceConsumption.Location = new System.Drawing.Point(5, 53);
      this.rbtnDifferenceConsumption.Name = "rbtnDifferenceConsumption";
      this.rbtnDifferenceConsumption.Properties.Caption = "Расчет потребления как разницу уровней в баках со смежным номером";
      this.rbtnDifferenceConsumption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbtnDifferenceConsumption.Properties.RadioGroupIndex = 0;
      this.rbtnDifferenceConsumption.Size = new System.Drawing.Size(172, 19);
      this.rbtnDifferenceConsumption.TabIndex = 6;
      this.rbtnDifferenceConsumption.TabStop = false;
      this.rbtnDifferenceConsumption.CheckedChanged += new System.EventHandler(this.rbtnConsumption_CheckedChanged);
      // 
      // lupTanks
      // 
      this.lupTanks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lupTanks.Location = new System.Drawing.Point(183, 31);
      this.lupTanks.Name = "lupTanks";
      this.lupTanks.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lupTanks.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "DisplayMember")});
      this.lupTanks.Properties.DisplayMember = "DisplayMember";
      this.lupTanks.Properties.NullText = "";
      this.lupTanks.Properties.ShowFooter = false;
      this.lupTanks.Properties.ShowHeader = false;
      this.lupTanks.Properties.ShowLines = false;
      this.lupTanks.Properties.ValueMember = "ParamGuid";
      this.lupTanks.Size = new System.Drawing.Size(193, 20);
      this.lupTanks.TabIndex = 5;
      // 
      // rbtnConsumptionByTank
      // 
      this.rbtnConsumptionByTank.Location = new System.Drawing.Point(5, 29);
      this.rbtnConsumptionByTank.Name = "rbtnConsumptionByTank";
      this.rbtnConsumptionByTank.Properties.Caption = "Потребление по наливу из бака";
      this.rbtnConsumptionByTank.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbtnConsumptionByTank.Properties.RadioGroupIndex = 0;
      this.rbtnConsumptionByTank.Size = new System.Drawing.Size(172, 19);
      this.rbtnConsumptionByTank.TabIndex = 4;
      this.rbtnConsumptionByTank.TabStop = false;
      this.rbtnConsumptionByTank.CheckedChanged += new System.EventHandler(this.rbtnConsumption_CheckedChanged);
      // 
      // labelControl1
      // 
      this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
      this.labelControl1.Appearance.Options.UseFont = true;
      this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
      this.labelControl1.Location = new System.Drawing.Point(290, 4);
      this.labelControl1.Name = "labelControl1";
      this.labelControl1.Size = new System.Drawing.Size(7, 19);
      this.labelControl1.TabIndex = 2;
      this.labelControl1.Text = "X";
      // 
      // lupBaseParamField
      // 
      this.lupBaseParamField.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lupBaseParamField.Location = new System.Drawing.Point(183, 5);
      this.lupBaseParamField.Name = "lupBaseParamField";
      this.lupBaseParamField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.lupBaseParamField.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayMember", "DisplayMember")});
      this.lupBaseParamField.Properties.DisplayMember = "DisplayMember";
      this.lupBaseParamField.Properties.NullText = "";
      this.lupBaseParamField.Properties.ShowFooter = false;
      this.lupBaseParamField.Properties.ShowHeader = false;
      this.lupBaseParamField.Properties.ShowLines = false;
      this.lupBaseParamField.Properties.ValueMember = "ParamField";
      this.lupBaseParamField.Size = new System.Drawing.Size(101, 20);
      this.lupBaseParamField.TabIndex = 1;
      // 
      // valueOrReestrParam
      // 
      this.valueOrReestrParam.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.valueOrReestrParam.Location = new System.Drawing.Point(303, 5);
      this.valueOrReestrParam.Name = "valueOrReestrParam";
      this.valueOrReestrParam.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.valueOrReestrParam.Properties.IsFloat = true;
      this.valueOrReestrParam.Properties.MaxValue = 9999999D;
      this.valueOrReestrParam.Properties.MinValue = 0.0001D;
      this.valueOrReestrParam.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
      this.valueOrReestrParam.Properties.ShowPopupCloseButton = false;
      this.valueOrReestrParam.Size = new System.Drawing.Size(73, 20);
      this.valueOrReestrParam.TabIndex = 3;
      // 
      // rbtnConsumption
      // 
      this.rbtnConsumption.EditValue = true;
      this.rbtnConsumption.Location = new System.Drawing.Point(5, 5);
      this.rbtnConsumption.Name = "rbtnConsumption";
      this.rbtnConsumption.Properties.Caption = "Потребление по диапазонам частот";
      this.rbtnConsumption.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
      this.rbtnConsumption.Properties.RadioGroupIndex = 0;
      this.rbtnConsumption.Size = new System.Drawing.Size(172, 19);
      this.rbtnConsumption.TabIndex = 0;
      this.rbtnConsumption.CheckedChanged += new System.EventHandler(this.rbtnConsumption_CheckedChanged);
      // 
      // ConsumptionMainSettingsUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panel1);
      this.Name = "PropertyMainSettingUserControl";
      this.Size = new System.Drawing.Size(381, 78);
      this.Load += new System.EventHandler(this.ConsumptionMainSettingsUC_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.rbtnDifferenceConsumption.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lupTanks.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbtnConsumptionByTank.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lupBaseParamField.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.valueOrReestrParam.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rbtnConsumption.Properties)).EndInit();
      this.ResumeLayout(false);

    }

#pragma warning restore

    #endregion

    #region поля

    private System.ComponentModel.IContainer components;

    private DevExpress.XtraEditors.PanelControl panel1;

    private DevExpress.XtraEditors.CheckEdit rbtnConsumption;
    private DevExpress.XtraEditors.CheckEdit rbtnDifferenceConsumption;

    private DevExpress.XtraEditors.LookUpEdit lupBaseParamField;
    private DevExpress.XtraEditors.LookUpEdit lupTanks;

    private DevExpress.XtraEditors.CheckEdit rbtnConsumptionByTank;

    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ValueOrReestrPopupContainer valueOrReestrParam;

    #endregion
  }
}
