/*
 * A condition editor for a device task. Picking a parameter in treeListLookUpEdit1 shows one panel
 * by the parameter's type, and InitSensors then sets the control's height from the visible panels
 * and asks ParentUC to lay out again. GetSettings turns the controls into a
 * TaskConditionsSettings, and RestoreSettings fills them back from one. RestoreSettings selects
 * the parameter first, so the right panel is visible before the other fields are set. In each of
 * the two groups of four radio buttons, the checked button is stored as a pair of booleans, and
 * the two methods decode these pairs consistently.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.Modules.ElementSelector;
using System.Drawing;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.LookAndFeel;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
  public partial class TaskConditionsUC : BasicTaskUC
  {
    /// <summary>
    /// Device-type descriptions read from the module settings in the main constructor; they stay
    /// null when no settings are found.
    /// </summary>
    internal GFTypeDescription[] gfTypeDescriptions;
    /// <summary>
    /// Lookup items built from gfTypeDescriptions and bound to cmbGFType.
    /// </summary>
    LookUpEditItem[] GFTypeLookUpEditItems;
    /// <summary>
    /// The parameters shown in treeListLookUpEdit1; RestoreSettings also searches this list by
    /// Name.
    /// </summary>
    List<TaskParameterItem> ParametersList;
    /// <summary>
    /// Column captions are copied into the tree columns on Load, so the main constructor's
    /// reassignments take effect.
    /// </summary>
    [Translatable] public string columnCaption = "Имя";
    [Translatable] public string columnName = "Параметр";
    [Translatable] public string columnCountUsed = "Счетчик параметра";
    /// <summary>
    /// опции выпадающего списка Операции сравнения для числовых сравнений
    /// </summary>
    public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[] {
      new LookUpEditItem(Operator.More, "Больше")
      , new LookUpEditItem(Operator.LessOrEqual, "Меньше или равно")
      , new LookUpEditItem(Operator.MoreOrEqual, "Больше или равно")
      , new LookUpEditItem(Operator.Less, "Меньше")
      , new LookUpEditItem(Operator.NotEqual, "Неравно")
      , new LookUpEditItem(Operator.Equal, "Равно")
    };


    /// <summary>
    /// Parameterless constructor; ParentUC is not set here, so InitSensors only sets Height, and
    /// the next lines then replace it.
    /// </summary>
    public TaskConditionsUC()
    {
      InitializeComponent();
      InitSensors();
      cmbNU_op.Properties.DataSource = operatorLookUpEditItems;
      cmbNU_op.EditValue = Operator.More;
      int maxPanelHeight = Math.Max(pnlMainBorder.Height, Math.Max(pnlNumericBorder.Height, pnlTimeBorder.Height));
      // Reserves room for the tallest type panel: with the designer heights 33, 100, 56 and 33,
      // Height is 33 + 100 + bottomPanel.Height + 5.
      Height = pnllevelBorder.Height + maxPanelHeight + bottomPanel.Height + 5;
    }

    public TaskConditionsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<TaskParameterItem> _parametersList, BasicTaskContainer _ParentUC)
      : base(_baseShellProvider, _CurrGuid)
    {
      // These fields are set before InitializeComponent, and the captions are applied later in
      // TaskConditionsUC_Load.
      columnCaption = "Название";
      columnName = "Параметр";
      columnCountUsed = "Сработал параметр";
      operatorLookUpEditItems = new LookUpEditItem[] {
        new LookUpEditItem(AGInterfaces.Operator.More, "Больше")
        , new LookUpEditItem(AGInterfaces.Operator.LessOrEqual, "Меньше или равно")
        , new LookUpEditItem(AGInterfaces.Operator.MoreOrEqual, "Больше или равно")
        , new LookUpEditItem(AGInterfaces.Operator.Less, "Меньше")
        , new LookUpEditItem(AGInterfaces.Operator.NotEqual, "Неравно")
        , new LookUpEditItem(AGInterfaces.Operator.Equal, "Равно")
      };

      InitializeComponent();

      ParentUC = _ParentUC;
      // Strips the borders from all four panels at run time.
      pnlTimeBorder.BorderStyle = pnlNumericBorder.BorderStyle = pnlMainBorder.BorderStyle = pnllevelBorder.BorderStyle = BorderStyles.NoBorder;

      cmbNU_op.Properties.DataSource = operatorLookUpEditItems;
      cmbNU_op.EditValue = Operator.More;

      int maxPanelHeight = Math.Max(pnlMainBorder.Height, Math.Max(pnlNumericBorder.Height, pnlTimeBorder.Height));
      Height = pnllevelBorder.Height + maxPanelHeight + bottomPanel.Height + 5;

      ParametersList = _parametersList;
      treeListLookUpEdit1.Properties.TreeList.DataSource = ParametersList;
      // Expands every node so nested parameters are visible in the drop-down.
      treeListLookUpEdit1.Properties.TreeList.ExpandAll();

      // Reads the module settings for devices, using the closest inherited value; the code expects
      // element 0 to be a ModComSettings.
      var gsSets = baseShellProvider.GetMySettings(SettingsType.modComSettings, ElementType.Device, Guid.Empty, InheritType.Closest);
      if (gsSets != null)
      {
        gfTypeDescriptions = ((AutoGRAPHShell.Modules.DeviceDataHandler.ModComSettings)gsSets[0]).types;
      }
      GFTypeLookUpEditItems = global::AutoGRAPHShell.Modules.DeviceDataHandler.DeviceDataHandler.getGFTypeDescriptions(gfTypeDescriptions);
      cmbGFType.Properties.DataSource = GFTypeLookUpEditItems;
      // Caps the drop-down at 20 rows: 35 types give 20 rows, 7 types give 7.
      cmbGFType.Properties.DropDownRows = GFTypeLookUpEditItems.Length <= 20 ? GFTypeLookUpEditItems.Length : 20;
      // Selects key zero, as a decimal, until RestoreSettings runs.
      cmbGFType.EditValue = decimal.Zero;
    }

    private void TaskConditionsUC_Load(object sender, EventArgs e)
    {
      treeListColumn1.Caption = columnCaption;
      treeListColumn2.Caption = columnName;
      treeListColumn4.Caption = columnCountUsed;
    }

    /// <summary>
    /// Shows one panel per parameter type: numeric shows pnlMainBorder, onoff shows
    /// pnlNumericBorder, and time shows pnlTimeBorder. A parameter with an empty name hides all
    /// three. A null selection returns before InitSensors runs.
    /// </summary>
    private void treeListLookUpEdit1_EditValueChanged(object sender, EventArgs e)
    {
      var selectedValue = treeListLookUpEdit1.EditValue as TaskParameterItem;
      if (selectedValue == null)
        return;
      if (string.IsNullOrEmpty(selectedValue.Name))
      {
        pnlMainBorder.Visible = false;
        pnlNumericBorder.Visible = false;
        pnlTimeBorder.Visible = false;
      }
      else
      {
        switch (selectedValue.ParameterType)
        {
          case TaskParameterType.numeric:
            {
              pnlMainBorder.Visible = true;
              pnlNumericBorder.Visible = false;
              pnlTimeBorder.Visible = false;
              break;
            }
          case TaskParameterType.onoff:
            {
              pnlMainBorder.Visible = false;
              pnlNumericBorder.Visible = true;
              pnlTimeBorder.Visible = false;
              break;
            }
          case TaskParameterType.time:
            {
              pnlMainBorder.Visible = false;
              pnlNumericBorder.Visible = false;
              pnlTimeBorder.Visible = true;
              break;
            }
        }
      }
      InitSensors();
    }

    /// <summary>
    /// Adds the level panel to the first visible type panel and to bottomPanel, if visible. For a
    /// numeric parameter this gives 33 + 100, plus bottomPanel's height.
    /// </summary>
    private void InitSensors()
    {
      int selectedSensorsHeight = pnllevelBorder.Height;
      if (pnlMainBorder.Visible)
        selectedSensorsHeight += pnlMainBorder.Height;
      else if (pnlNumericBorder.Visible)
        selectedSensorsHeight += pnlNumericBorder.Height;
      else if (pnlTimeBorder.Visible)
        selectedSensorsHeight += pnlTimeBorder.Height;

      if (bottomPanel.Visible)
        selectedSensorsHeight += bottomPanel.Height;


      Height = selectedSensorsHeight;

      if (ParentUC != null)
        ParentUC.UpdateLayoutSize();
    }

    /// <summary>
    /// Copies the editor settings for an element GUID from the repository into tlgfName. If
    /// tlgfName has no value yet, it selects the GUID of the first visible node.
    /// </summary>
    private void tlgfName_LoadData()
    {
      var repository = new RegistryValuePersistentRepository(baseShellProvider, UserLookAndFeel.Default, new PropType[] { PropType.ElementGuid }, CurrGuid, null, false, false, true);
      var repositoryItem = repository.GetRepositoryItem(PropType.ElementGuid, null) as RepositoryItemTreeListLookUpEdit;
      if (repositoryItem == null)
        return;

      tlgfName.Properties.Assign(repositoryItem);

      var treeList = tlgfName.Properties.TreeList;
      if (treeList == null || tlgfName.EditValue != null)
        return;

      var firstNode = treeList.GetNodeByVisibleIndex(0);
      var node = treeList.GetDataRecordByNode(firstNode) as ElementTreeListNode;
      if (node != null)
        tlgfName.EditValue = node.GUID;
    }

    public override TaskContainerSettings GetSettings()
    {
      var settings = new TaskConditionsSettings();

      settings.Operator = (Operators)operatorLookUp.EditValue;

      var selectedParameterItem = treeListLookUpEdit1.EditValue as TaskParameterItem;
      if (selectedParameterItem != null)
        settings.ParamName = selectedParameterItem.Name;

      // Stored inverted: a checked chkGFByName gives GFByName false, and RestoreSettings inverts
      // it back.
      settings.GFByName = !chkGFByName.Checked;
      // The editor value may be a raw Guid or an ElementTreeListNode; any other value gives
      // Guid.Empty.
      settings.GFGuid = tlgfName.EditValue is Guid ? (Guid)tlgfName.EditValue : tlgfName.EditValue is ElementTreeListNode ? ((ElementTreeListNode)tlgfName.EditValue).GUID : Guid.Empty;
      if (cmbGFType.EditValue != null)
      {
        settings.GFType = Convert.ToInt32(cmbGFType.EditValue);
      }
      // The four radios in group 1 become (GFArrival, GFIsSwitch): chkGFIsSwitch gives (true,
      // true), chkGFArrival (false, true), cmbNU_GFIsOn (true, false) and cmpNU_GFIsSwitch (false,
      // false).
      settings.GFArrival = chkGFIsSwitch.Checked || cmbNU_GFIsOn.Checked;
      settings.GFIsSwitch = chkGFIsSwitch.Checked || chkGFArrival.Checked;
      settings.GFDuration = (int)(decimal)seNU_Duration.EditValue;
      // The four radios in group 2 become (SensorIsOn, SensorIsSwitch): cmbNU_SesonsorTemper gives
      // (true, true), cmbNU_SensorTemper (false, true), cmpNU_SensorTemper (true, false) and
      // cmbNU_SensorIsAlsrmed (false, false).
      settings.SensorIsOn = cmpNU_SensorTemper.Checked || cmbNU_SesonsorTemper.Checked;
      settings.SensorIsSwitch = cmbNU_SesonsorTemper.Checked || cmbNU_SensorTemper.Checked;
      // seGFDuration sits on the sensor panel, so its value goes to SensorDuration; seNU_Duration
      // goes to GFDuration.
      settings.SensorDuration = (int)(decimal)seGFDuration.EditValue;
      if (cmbNU_op.EditValue != null)
      {
        settings.NumericOperator = (Operator)cmbNU_op.EditValue;
      }
      settings.NumericValue = (double)(decimal)tbNumericValue.EditValue;

      return settings;
    }

    public override void RestoreSettings(TaskContainerSettings settings)
    {
      var setts = settings as TaskConditionsSettings;
      if (setts == null)
        return;

      // The parameter is matched by Name. If none matches, the selection and the visible panel
      // stay as they were.
      var param = ParametersList.FirstOrDefault((e) => e.Name == setts.ParamName);
      if (param != null)
      {
        treeListLookUpEdit1.EditValue = param;
        // Called directly so the panels and height update even when EditValueChanged does not
        // fire, for example when the value is unchanged.
        treeListLookUpEdit1_EditValueChanged(treeListLookUpEdit1, EventArgs.Empty);
      }
      operatorLookUp.EditValue = settings.Operator;
      chkGFByName.Checked = !setts.GFByName;
      // Called directly so cmbGFType's Enabled state matches even when Checked did not change.
      chkGFByName_CheckedChanged(chkGFByName, EventArgs.Empty);
      tlgfName.EditValue = setts.GFGuid;
      // Cast to decimal, the same type the constructor uses for this editor's value.
      cmbGFType.EditValue = (decimal)setts.GFType;
      // Decodes the pairs written by GetSettings, so exactly one radio in each group ends up
      // checked.
      chkGFArrival.Checked = !setts.GFArrival && setts.GFIsSwitch;
      chkGFIsSwitch.Checked = setts.GFArrival && setts.GFIsSwitch;
      cmpNU_GFIsSwitch.Checked = !setts.GFArrival && !setts.GFIsSwitch;
      cmbNU_GFIsOn.Checked = setts.GFArrival && !setts.GFIsSwitch;
      seNU_Duration.EditValue = setts.GFDuration;
      cmbNU_SensorTemper.Checked = !setts.SensorIsOn && setts.SensorIsSwitch;
      cmbNU_SesonsorTemper.Checked = setts.SensorIsOn && setts.SensorIsSwitch;
      cmbNU_SensorIsAlsrmed.Checked = !setts.SensorIsOn && !setts.SensorIsSwitch;
      cmpNU_SensorTemper.Checked = setts.SensorIsOn && !setts.SensorIsSwitch;
      seGFDuration.EditValue = setts.SensorDuration;
      cmbNU_op.EditValue = setts.NumericOperator;
      tbNumericValue.EditValue = setts.NumericValue;
    }

    private void chkGFByName_CheckedChanged(object sender, EventArgs e)
    {
      cmbGFType.Enabled = chkGFByName.Checked;
    }

    /// <summary>
    /// Empty override: calls to SetColor leave this control's colours as the designer set them.
    /// </summary>
    public override void SetColor(Color _color)
    {
    }

    public void SetPanelColor(PanelControl panelInfo, Color _color)
    {
    }

    /// <summary>
    /// Blanks the "Сработал параметр" column whenever the cell text equals the literal "Любое
    /// устройство".
    /// </summary>
    private void treeList1_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
    {
      if (e.Column == treeListColumn4 && e.CellText == "Любое устройство")
      {
        e.CellText = string.Empty;
      }
    }

  }
}
