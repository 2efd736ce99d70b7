/*
 * Builds a settings panel for computing a level value: filtration sources, off-state limits,
 * processing options (averaging, outlier removal, noise reduction, tare group name), min/max
 * weight registers, and four warning/critical thresholds, each with an image. The parameterized
 * constructor fills the image combos and the filtration list. GetSettings copies every control
 * into a new LevelMainSettings, and RestoreSettings writes one back into the controls. The two
 * register popups get their provider and PropType.REGISTR only in RestoreSettings. Event handlers
 * keep enabled states, the tare group name rules and the control height in step with the check
 * boxes.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.Utils;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
  /// <summary>
  /// Основные настройки расчёта уровневой величины
  /// </summary>
  public class LevelMainSettingsUC: DesignerMainSettings.BasicMainSettingsUC
  {
    #region Переменные

    /// <summary>
    /// Property name to PropType map, filled each time the tare combo opens; only entries of type
    /// GROUP are offered. If baseShellProvider is null, the map from the previous fill is reused.
    /// </summary>
    Dictionary<string, PropType> groups;

    /// <summary>
    /// Tooltip for the second (Plus) button of comboTareRegistry, applied in Init when the control
    /// loads.
    /// </summary>
    [Translatable]
    public string StrGroupEditingToolTip = StringResolver.Decode("", 59736);

    #endregion

    #region Компоненты

    /// <summary>
    /// Disposed in Dispose only when it is non-null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.PanelControl panelMain;
    private DevExpress.XtraEditors.LabelControl labelMinWeight;
    private DevExpress.XtraEditors.LabelControl labelMaxWeight;
    private DevExpress.XtraEditors.LabelControl labelMathExpectation;
    private DevExpress.XtraEditors.CheckEdit checkAveraging;
    private DevExpress.XtraEditors.CheckEdit checkRemoveThrows;
    private DevExpress.XtraEditors.SpinEdit spinAcceptableDeviation;
    private DevExpress.XtraEditors.LabelControl labelAcceptableDeviation;
    private DevExpress.XtraEditors.SpinEdit spinMathExpectation;
    private DevExpress.XtraEditors.GroupControl groupControl3;
    private DevExpress.XtraEditors.LabelControl labelFiltrationParams;
    private DevExpress.XtraEditors.PanelControl panelSummary;
    private DevExpress.XtraEditors.SpinEdit spinSkipBeforeOff;
    private DevExpress.XtraEditors.SpinEdit spinSkipAfterOn;
    private DevExpress.XtraEditors.LabelControl labelSkipBeforeOff;
    private DevExpress.XtraEditors.LabelControl labelSkipAfterOn;
    private DevExpress.XtraEditors.SpinEdit spinOffLowerLimit;
    private DevExpress.XtraEditors.SpinEdit spinOffUpperLimit;
    private DevExpress.XtraEditors.LabelControl labelOffLowerLimit;
    private DevExpress.XtraEditors.LabelControl labelOffUpperLimit;
    private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboFiltration;
    private DevExpress.XtraEditors.PanelControl panelWeightRegisters;
    private DevExpress.XtraEditors.PanelControl panelProcessing;
    private DevExpress.XtraEditors.LabelControl labelTareRegistry;
    private DevExpress.XtraEditors.ComboBoxEdit comboTareRegistry;
    private DevExpress.XtraEditors.LabelControl labelWeightRegisters;
    private DevExpress.XtraEditors.PanelControl panelLevels;
    private DevExpress.XtraEditors.SpinEdit spinUpperCriticalLimit;
    private DevExpress.XtraEditors.ImageComboBoxEdit imageComboUpperCritical;
    private DevExpress.XtraEditors.GroupControl groupLevels;
    private DevExpress.XtraEditors.LabelControl labelLowerCritical;
    private DevExpress.XtraEditors.SpinEdit spinLowerCriticalLimit;
    private DevExpress.XtraEditors.ImageComboBoxEdit imageComboLowerCritical;
    private DevExpress.XtraEditors.LabelControl labelLowerWarning;
    private DevExpress.XtraEditors.SpinEdit spinLowerWarningLimit;
    private DevExpress.XtraEditors.ImageComboBoxEdit imageComboLowerWarning;
    private DevExpress.XtraEditors.LabelControl labelUpperWarning;
    private DevExpress.XtraEditors.SpinEdit spinUpperWarningLimit;
    private DevExpress.XtraEditors.ImageComboBoxEdit imageComboUpperWarning;
    private DevExpress.XtraEditors.LabelControl labelUpperCritical;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.CheckEdit checkSummaryLevel;
    private DevExpress.XtraEditors.SpinEdit spinNoiseTolerance;
    private DevExpress.XtraEditors.LabelControl labelNoiseTolerance;
    private DevExpress.XtraEditors.CheckEdit checkReduceNoise;
    /// <summary>
    /// Editor for the minimum weight value; its EditValue is read and written as
    /// ValueOrReestrParam, and it is configured by setAGParams in RestoreSettings.
    /// </summary>
    private ValueOrReestrPopupContainer minWeightRegister;
    private ValueOrReestrPopupContainer maxWeightRegister;

    #endregion

    #region Конструкторы

    /// <summary>
    /// Конструктор
    /// </summary>
    public LevelMainSettingsUC()
    {
      // Only builds the controls; the base is not given a shell provider or parameter list, and
      // the filtration and image lists stay empty.
      InitializeComponent();
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    public LevelMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid,
      List<AutoGRAPHShell.Modules.DeviceDataHandler.DesignerParam> _ParamsList, decimal? OffLowerLimit = null, decimal? OffUpperLimit = null)
    : base(_baseShellProvider, _CurrGuid, _ParamsList)
    {
      // Must run first, because every following line uses controls it creates.
      InitializeComponent();
      #region Уровни фильтрации
      // подсовывание данных об отлючении
      spinOffLowerLimit.EditValue = OffLowerLimit;
      // Overwrites the designer defaults of 0 and 4095; a null argument leaves the spin empty,
      // which AllowNullInput permits, and GetSettings then returns null for that limit.
      spinOffUpperLimit.EditValue = OffUpperLimit;

      // очистка вводимых полей
      spinLowerWarningLimit.EditValue = null; spinLowerCriticalLimit.EditValue = null;
      // The designer starts the threshold spins at 0; clearing them makes an untouched threshold
      // come back from GetSettings as null rather than 0.
      spinUpperWarningLimit.EditValue = null; spinUpperCriticalLimit.EditValue = null;
      minWeightRegister.EditValue = null; maxWeightRegister.EditValue = null;
      // покраска уровней
      imageComboLowerWarning.BackColor = Color.FromArgb(40, Color.DeepSkyBlue); // LowerWarningColor
      imageComboLowerCritical.BackColor = Color.FromArgb(40, Color.Blue); // LowerCriticalColor
      imageComboUpperWarning.BackColor = Color.FromArgb(40, Color.Orange); // UpperWarningColor
      imageComboUpperCritical.BackColor = Color.FromArgb(40, Color.Red); // UpperCriticalColor
      #region Подгрузка картинок в выпадающие списки выбора изображения
      // One item per image in the shared collection: the caption is the key without its extension,
      // the value is the full key, and the image index is the loop position. For example, a key
      // "warn.png" at index 2 shows "warn", stores "warn.png" and draws image 2.
      ImageCollection ic = DesignerPanel.SmallImages;
      ImageComboBoxItem[] lsi = new ImageComboBoxItem[ic.Images.Count];
      for (int i = 0; i < ic.Images.Count; i++)
        lsi[i] = new ImageComboBoxItem(Path.ChangeExtension(ic.Images.Keys[i], null), ic.Images.Keys[i], i);
      // The same item array is added to all four combos, so the image choices are identical for
      // every threshold.
      imageComboLowerWarning.Properties.SmallImages = DesignerPanel.SmallImages;
      imageComboLowerWarning.Properties.Items.AddRange(lsi);
      imageComboUpperWarning.Properties.SmallImages = DesignerPanel.SmallImages;
      imageComboUpperWarning.Properties.Items.AddRange(lsi);
      imageComboLowerCritical.Properties.SmallImages = DesignerPanel.SmallImages;
      imageComboLowerCritical.Properties.Items.AddRange(lsi);
      imageComboUpperCritical.Properties.SmallImages = DesignerPanel.SmallImages;
      imageComboUpperCritical.Properties.Items.AddRange(lsi);
      #endregion
      #endregion

      #region Коллекция уровней фильтрации
      // Item values from this source are later cast to Guid, both in GetSettings and in the
      // comma-joined string built by RestoreSettings.
      checkedComboFiltration.Properties.DataSource = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider);
      checkedComboFiltration.Properties.DropDownRows = 12;
      #endregion
    }
    #endregion

    #region Инициализация

    /// <summary>
    /// Инициализация
    /// </summary>
    private void Init(object sender, EventArgs e)
    {
      // Buttons[1] is the Plus button added in InitializeComponent; index 0 is the drop-down
      // arrow.
      comboTareRegistry.Properties.Buttons[1].ToolTip = StrGroupEditingToolTip;
    }
    #endregion

    #region Восстановление и получение настроек

    /// <summary>
    /// Получить настройки
    /// </summary>
    /// <returns>Настройки</returns>
    public override BasicMainSettings GetSettings()
    {
      // A fresh object on each call; nothing is cached between calls.
      LevelMainSettings tchnSettings = new LevelMainSettings();
      #region Коллекция фильтрации
      // Only fully checked items count; unchecked and indeterminate ones are skipped.
      foreach (CheckedListBoxItem data in checkedComboFiltration.Properties.Items)
      { if (data.CheckState != CheckState.Checked) continue;
        // The data source is rebuilt for each checked item, and the item's value is matched
        // against ParamGuid among the DesignerParamExpression entries.
        var param = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider)
          .OfType<DesignerParamExpression>().FirstOrDefault(pr => pr.ParamGuid == (Guid)data.Value);
        // A checked value with no matching parameter is dropped.
        if (param == null) continue;
        // Expression parameters are stored by Guid and basic parameters by field name; any other
        // paramType is ignored.
        switch (param.paramType)
        {
          case ParamType.EXPRESSION:
            tchnSettings.FiltrationExpressionGuidList.Add(param.ParamGuid);
            break;
          case ParamType.BASIC:
            tchnSettings.FiltrationBaseParamFieldList.Add(param.ParamField);
            break;
      } }
      #endregion
      #region Итоговый уровень
      tchnSettings.IsSummaryLevel = checkSummaryLevel.Checked;
      // Stores the typed or chosen group name as entered; the KeyPress and EditValueChanging
      // handlers limit what it can contain.
      tchnSettings.TareRegistryName = comboTareRegistry.Text; // Название вешзначения тарировки
      // A null EditValue gives a null register; any other object must be a ValueOrReestrParam for
      // the cast to hold.
      tchnSettings.MinValueVoRP = (ValueOrReestrParam)minWeightRegister.EditValue; // регистр минимального веса
      tchnSettings.MaxValueVoRP = (ValueOrReestrParam)maxWeightRegister.EditValue; // регистр максимального веса
      tchnSettings.Averaging = checkAveraging.Checked; // флаг усреднения
      tchnSettings.OffLowerLimit = (decimal?)spinOffLowerLimit.EditValue;
      tchnSettings.OffUpperLimit = (decimal?)spinOffUpperLimit.EditValue;
      // Non-nullable casts; these spins, except the skip spins, have AllowNullInput False in
      // InitializeComponent.
      tchnSettings.MathematicalExpectation = (decimal)spinMathExpectation.EditValue; // матожидание
      tchnSettings.RemoveThrows = checkRemoveThrows.Checked; // флаг удаления выбросов
      tchnSettings.AcceptableDeviation = (decimal)spinAcceptableDeviation.EditValue; // предельное отклонение
      tchnSettings.SkipBeforeOff = (decimal)spinSkipBeforeOff.EditValue; // пропуск перед выключением
      tchnSettings.NoiseTolerance = (decimal)spinNoiseTolerance.EditValue; // допуск на шум
      tchnSettings.SkipAfterOn = (decimal)spinSkipAfterOn.EditValue; // пропуск при включении
      tchnSettings.ReduceNoise = checkReduceNoise.Checked; // флаг упрощения шума
      #region Уровни фильтрации
      // верхний предупредительный
      tchnSettings.UpperWarningImage = imageComboUpperWarning.EditValue != null ? imageComboUpperWarning.EditValue.ToString() : null;
      // The image is stored as the combo value, which is the image key, or null when no image is
      // chosen.
      tchnSettings.UpperWarningLimit = (decimal?)spinUpperWarningLimit.EditValue;
      // верхний критический
      tchnSettings.UpperCriticalImage = imageComboUpperCritical.EditValue != null ? imageComboUpperCritical.EditValue.ToString() : null;
      tchnSettings.UpperCriticalLimit = (decimal?)spinUpperCriticalLimit.EditValue;
      // нижний предупредительный
      tchnSettings.LowerWarningImage = imageComboLowerWarning.EditValue != null ? imageComboLowerWarning.EditValue.ToString() : null;
      tchnSettings.LowerWarningLimit = (decimal?)spinLowerWarningLimit.EditValue;
      // нижний критический
      tchnSettings.LowerCriticalImage = imageComboLowerCritical.EditValue != null ? imageComboLowerCritical.EditValue.ToString() : null;
      tchnSettings.LowerCriticalLimit = (decimal?)spinLowerCriticalLimit.EditValue;
      #endregion

      #endregion
      // All four threshold pairs are independent; no ordering between the limits is checked here.
      return tchnSettings;
    }

    /// <summary>
    /// Восстановить настройки
    /// </summary>
    /// <param name="settings">Настройки</param>
    public override void RestoreSettings(BasicMainSettings settings)
    {
      // Done before the type check, so the register popups are configured even when settings is
      // not a LevelMainSettings.
      minWeightRegister.setAGParams(baseShellProvider, CurrGuid, PropType.REGISTR); // регистр минимального веса
      minWeightRegister.setTypeAndLimits(true, null, null);
      maxWeightRegister.setAGParams(baseShellProvider, CurrGuid, PropType.REGISTR); // регистр максимального веса
      maxWeightRegister.setTypeAndLimits(true, null, null);
      LevelMainSettings tchnSettings = settings as LevelMainSettings;
      // Settings of another type, or null, leave every other control unchanged.
      if (tchnSettings == null) return;
      #region Коллекция фильтрации
      // Builds a comma-separated list of Guids with a trailing comma. For example, one matching
      // expression and one matching basic field give "g1,g2,". Entries with no match in the
      // current data source are left out.
      string val = "";
      foreach (Guid data in tchnSettings.FiltrationExpressionGuidList)
      { var param = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider)
          .OfType<DesignerParamExpression>().FirstOrDefault(pr => pr.ParamGuid == data);
        if (param != null) val += param.ParamGuid.ToString() + ",";
      } 
      // Basic fields are looked up by ParamField but written as ParamGuid, because the checked
      // combo's values are Guids.
      foreach (string data in tchnSettings.FiltrationBaseParamFieldList)
      { var param = Extenders.GetLevelsFiltrationDS(ParamsList, baseShellProvider)
          .OfType<DesignerParamExpression>().FirstOrDefault(pr => pr.ParamField == data);
        if (param != null) val += param.ParamGuid.ToString() + ",";
      }
      // An empty string is passed when neither list yields a match.
      checkedComboFiltration.SetEditValue(val);
      #endregion
      #region Итоговый уровень
      checkSummaryLevel.Checked = tchnSettings.IsSummaryLevel;
      comboTareRegistry.Text = tchnSettings.TareRegistryName;  // Название вешзначения тарировки
      minWeightRegister.EditValue = tchnSettings.MinValueVoRP; // регистр минимального веса
      // Refresh makes the popup show the newly assigned value.
      minWeightRegister.Refresh();
      maxWeightRegister.EditValue = tchnSettings.MaxValueVoRP; // регистр максимального веса
      maxWeightRegister.Refresh();
      checkAveraging.Checked = tchnSettings.Averaging; // флаг усреднения
      spinOffLowerLimit.EditValue = tchnSettings.OffLowerLimit;
      spinOffUpperLimit.EditValue = tchnSettings.OffUpperLimit;
      spinMathExpectation.EditValue = tchnSettings.MathematicalExpectation; // матожидание
      checkRemoveThrows.Checked = tchnSettings.RemoveThrows; // флаг удаления выбросов
      spinAcceptableDeviation.EditValue = tchnSettings.AcceptableDeviation; // предельное отклонение
      spinSkipBeforeOff.EditValue = tchnSettings.SkipBeforeOff; // пропуск перед выключением
      spinNoiseTolerance.EditValue = tchnSettings.NoiseTolerance; // допуск на шум
      spinSkipAfterOn.EditValue = tchnSettings.SkipAfterOn; // пропуск при включении
      checkReduceNoise.Checked = tchnSettings.ReduceNoise; // флаг упрощения шума
      // Called directly because setting Checked raises CheckedChanged only when the value changes;
      // this runs after both checkAveraging and checkRemoveThrows are set, since the handler reads
      // both.
      checkRemoveThrows_CheckedChanged(null, EventArgs.Empty);
      // Same reason: syncs the noise tolerance controls even if the check box was already in the
      // restored state.
      checkReduceNoise_CheckedChanged(checkReduceNoise, EventArgs.Empty);
      #region Уровни фильтрации
      // верхний предупредительный
      imageComboUpperWarning.EditValue = tchnSettings.UpperWarningImage;
      spinUpperWarningLimit.EditValue = tchnSettings.UpperWarningLimit;
      // верхний критический
      imageComboUpperCritical.EditValue = tchnSettings.UpperCriticalImage;
      spinUpperCriticalLimit.EditValue = tchnSettings.UpperCriticalLimit;
      // нижний предупредительный
      imageComboLowerWarning.EditValue = tchnSettings.LowerWarningImage;
      spinLowerWarningLimit.EditValue = tchnSettings.LowerWarningLimit;
      // нижний критический
      imageComboLowerCritical.EditValue = tchnSettings.LowerCriticalImage;
      spinLowerCriticalLimit.EditValue = tchnSettings.LowerCriticalLimit;
      #endregion
      #endregion
    }

    #endregion

    #region События

    /// <summary>
    /// Запрос списка параметров.
    /// </summary>
    private void comboTareRegistry_QueryPopUp(object sender, CancelEventArgs e)
    {
      // The list is cleared and rebuilt on every drop-down, so groups added through the group
      // editor appear the next time it opens.
      var items = comboTareRegistry.Properties.Items;
      items.Clear();

      if (baseShellProvider != null)
        groups = baseShellProvider.PropertiesRegistry.GetPropTypes(ElementType.PARAM, CurrGuid, true);
      if (groups == null) 
        return;
      // Only GROUP entries, sorted by name.
      items.AddRange(
        groups.Where(kv => kv.Value == PropType.GROUP)
              .Select(kv => kv.Key)
              .OrderBy(v => v).ToList()
      );
    }

    /// <summary>
    /// Ручной ввод имени группы параметров.
    /// </summary>
    private void comboTareRegistry_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Swallows any character that is not a control key, letter, digit or underscore; control
      // keys such as Backspace still pass. A leading digit gets through here and is rejected by
      // EditValueChanging.
      e.Handled = !Char.IsControl(e.KeyChar)
        && !Char.IsLetterOrDigit(e.KeyChar) 
        && e.KeyChar != '_';
    }

    /// <summary>
    /// Проверка введённого имени свойства
    /// </summary>
    private void comboTareRegistry_EditValueChanging(object sender, ChangingEventArgs e)
    {
      string newValue = e.NewValue as string;

      // An empty or whitespace-only value is always accepted, so the field can be cleared.
      if (String.IsNullOrWhiteSpace(newValue))
      {
        e.Cancel = false;
        return;
      }

      // Rejects the value if any character is outside letters, digits, control characters and
      // underscore, or if it starts with something other than a letter or underscore. For example,
      // "_a1" is accepted, while "1abc" and "a-b" are rejected.
      e.Cancel = !newValue.All(c => Char.IsControl(c) || Char.IsLetterOrDigit(c) || c == '_')
        || (Char.IsLetter(newValue[0]) == false
          && newValue[0] != '_'
      );
    }

    /// <summary>
    /// Редактирование свойств группы.
    /// </summary>
    private void comboTareRegistry_ButtonPressed(object sender, ButtonPressedEventArgs e)
    {
      // Only the Plus button opens the editor; the drop-down button is handled by QueryPopUp.
      if (e.Button.Kind != ButtonPredefines.Plus)
        return;
      var editor = (ComboBoxEdit)sender;
      // The group editor receives the current text as the property name, typed as GROUP.
      var rnp = new RegistryProperty((editor.EditValue as string)) { type = PropType.GROUP };
      baseShellProvider.PropertiesRegistry.ShowGroupPropertyEditor(ElementType.PARAM, CurrGuid, rnp);
    }

    /// <summary>
    /// Включить/отключить кнопку Редактировать.
    /// </summary>
    private void comboTareRegistry_EditValueChanged(object sender, EventArgs e)
    {
      var editor = (ComboBoxEdit)sender;
      String val = editor.EditValue as String;

      // The Plus button is enabled only when RegistryProperty.checkPropertyName accepts the
      // current value.
      editor.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(val);
    }

    /// <summary>
    /// Проверка флажка итогового уровня
    /// </summary>
    private void checkSummaryLevel_CheckedChanged(object sender, EventArgs e)
    {
      // A summary level hides the filtration group and the processing panel.
      if (checkSummaryLevel.Checked)
      {
        groupControl3.Visible = panelProcessing.Visible = false;
      }
      else
      {
        groupControl3.Visible = panelProcessing.Visible = true;
      }
      if (checkSummaryLevel.Checked)
      {
        // Each toggle applies a fixed delta and assumes the events alternate. 202 is the 121-pixel
        // filtration group plus 81 removed from panelSummary. Checking takes the control from 426
        // to 224 and panelSummary from 151 to 70; unchecking restores both.
        panelSummary.Height -= 81;
        this.Height -= 202;
      }
      else
      {
        this.Height += 202;
        panelSummary.Height += 81;
      }
      panelMain.Height = this.Height;
      // Only when hosted as parent, then LayoutControl, then DesignerPanel is the layout item
      // pinned to the new height.
      if (this.Parent != null)
        if (this.Parent.Parent is LayoutControl)
          if (this.Parent.Parent.Parent is DesignerPanel)
          {
            LayoutControl lc = this.Parent.Parent as LayoutControl;
            lc.BeginUpdate();
            LayoutControlItem lci = (this.Parent.Parent.Parent as DesignerPanel).colorItem;
            // MinSize and MaxSize both get Height + 3, fixing the item height, for example 227 for
            // a summary level.
            lci.MinSize = new Size(lci.MinSize.Width, this.Height + 3);
            lci.MaxSize = new Size(lci.MaxSize.Width, this.Height + 3);
            lc.EndUpdate();
          }
    }

    /// <summary>
    /// Флаг удаления выбросов
    /// </summary>
    private void checkRemoveThrows_CheckedChanged(object sender, EventArgs e)
    {
      // Both outlier removal and averaging feed the expected value spin, which stays enabled while
      // either flag is on.
      labelAcceptableDeviation.Enabled = checkRemoveThrows.Checked;
      spinAcceptableDeviation.Enabled = checkRemoveThrows.Checked;
      spinMathExpectation.Enabled = checkAveraging.Checked || checkRemoveThrows.Checked;
      labelMathExpectation.Enabled = checkAveraging.Checked || checkRemoveThrows.Checked;
    }

    /// <summary>
    /// Проверка флажка упрощения шума
    /// </summary>
    private void checkReduceNoise_CheckedChanged(object sender, EventArgs e)
    {
      // The tolerance spin keeps its value while disabled and is still read by GetSettings.
      labelNoiseTolerance.Enabled = checkReduceNoise.Checked;
      spinNoiseTolerance.Enabled = checkReduceNoise.Checked;
    }
    #endregion

    #region Ресурсы
    /// <summary>
    /// Освобождает ресурсы, занятые компонентом
    /// </summary>
    /// <param name="disposing">TRUE, если управляемые ресурсы должны быть освобождены; в противном случае - FALSE</param>
    protected override void Dispose(bool disposing)
    {
      // Standard pattern: release owned components when disposing, then let the base class clean
      // up.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Builds and lays out the controls and wires the handlers; all control names and captions come
    /// from StringResolver.Decode.
    /// </summary>
    private void InitializeComponent()
    {
      DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
      DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
      this.panelMain = new DevExpress.XtraEditors.PanelControl();
      this.panelLevels = new DevExpress.XtraEditors.PanelControl();
      this.groupLevels = new DevExpress.XtraEditors.GroupControl();
      this.labelLowerCritical = new DevExpress.XtraEditors.LabelControl();
      this.spinLowerCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
      this.imageComboLowerCritical = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.labelLowerWarning = new DevExpress.XtraEditors.LabelControl();
      this.spinLowerWarningLimit = new DevExpress.XtraEditors.SpinEdit();
      this.imageComboLowerWarning = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.labelUpperWarning = new DevExpress.XtraEditors.LabelControl();
      this.spinUpperWarningLimit = new DevExpress.XtraEditors.SpinEdit();
      this.imageComboUpperWarning = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.labelUpperCritical = new DevExpress.XtraEditors.LabelControl();
      this.spinUpperCriticalLimit = new DevExpress.XtraEditors.SpinEdit();
      this.imageComboUpperCritical = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.panelSummary = new DevExpress.XtraEditors.PanelControl();
      this.panelWeightRegisters = new DevExpress.XtraEditors.PanelControl();
      this.labelWeightRegisters = new DevExpress.XtraEditors.LabelControl();
      this.labelMinWeight = new DevExpress.XtraEditors.LabelControl();
      this.labelMaxWeight = new DevExpress.XtraEditors.LabelControl();
      this.minWeightRegister = new ValueOrReestrPopupContainer();
      this.maxWeightRegister = new ValueOrReestrPopupContainer();
      this.panelProcessing = new DevExpress.XtraEditors.PanelControl();
      this.spinNoiseTolerance = new DevExpress.XtraEditors.SpinEdit();
      this.labelNoiseTolerance = new DevExpress.XtraEditors.LabelControl();
      this.checkReduceNoise = new DevExpress.XtraEditors.CheckEdit();
      this.spinAcceptableDeviation = new DevExpress.XtraEditors.SpinEdit();
      this.labelAcceptableDeviation = new DevExpress.XtraEditors.LabelControl();
      this.checkRemoveThrows = new DevExpress.XtraEditors.CheckEdit();
      this.spinMathExpectation = new DevExpress.XtraEditors.SpinEdit();
      this.labelMathExpectation = new DevExpress.XtraEditors.LabelControl();
      this.checkAveraging = new DevExpress.XtraEditors.CheckEdit();
      this.comboTareRegistry = new DevExpress.XtraEditors.ComboBoxEdit();
      this.labelTareRegistry = new DevExpress.XtraEditors.LabelControl();
      this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
      this.checkedComboFiltration = new DevExpress.XtraEditors.CheckedComboBoxEdit();
      this.spinSkipBeforeOff = new DevExpress.XtraEditors.SpinEdit();
      this.spinSkipAfterOn = new DevExpress.XtraEditors.SpinEdit();
      this.labelSkipBeforeOff = new DevExpress.XtraEditors.LabelControl();
      this.labelSkipAfterOn = new DevExpress.XtraEditors.LabelControl();
      this.spinOffLowerLimit = new DevExpress.XtraEditors.SpinEdit();
      this.spinOffUpperLimit = new DevExpress.XtraEditors.SpinEdit();
      this.labelOffLowerLimit = new DevExpress.XtraEditors.LabelControl();
      this.labelOffUpperLimit = new DevExpress.XtraEditors.LabelControl();
      this.labelFiltrationParams = new DevExpress.XtraEditors.LabelControl();
      this.panelTop = new DevExpress.XtraEditors.PanelControl();
      this.checkSummaryLevel = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
      this.panelMain.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelLevels)).BeginInit();
      this.panelLevels.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupLevels)).BeginInit();
      this.groupLevels.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinLowerCriticalLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboLowerCritical.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinLowerWarningLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboLowerWarning.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinUpperWarningLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboUpperWarning.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinUpperCriticalLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboUpperCritical.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelSummary)).BeginInit();
      this.panelSummary.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelWeightRegisters)).BeginInit();
      this.panelWeightRegisters.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.minWeightRegister.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxWeightRegister.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelProcessing)).BeginInit();
      this.panelProcessing.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinNoiseTolerance.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkReduceNoise.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinAcceptableDeviation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkRemoveThrows.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinMathExpectation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAveraging.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboTareRegistry.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
      this.groupControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkedComboFiltration.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinSkipBeforeOff.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinSkipAfterOn.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffLowerLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffUpperLimit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
      this.panelTop.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkSummaryLevel.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // panelMain
      // 
      this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelMain.Controls.Add(this.panelLevels);
      this.panelMain.Controls.Add(this.panelSummary);
      this.panelMain.Controls.Add(this.groupControl3);
      this.panelMain.Controls.Add(this.panelTop);
      this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMain.Location = new System.Drawing.Point(0, 0);
      this.panelMain.Name = StringResolver.Decode("", 63012);
      this.panelMain.Size = new System.Drawing.Size(450, 426);
      this.panelMain.TabIndex = 0;
      // 
      // panelLevels
      // 
      this.panelLevels.Controls.Add(this.groupLevels);
      this.panelLevels.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelLevels.Location = new System.Drawing.Point(0, 300);
      this.panelLevels.Name = StringResolver.Decode("", 60003);
      this.panelLevels.Size = new System.Drawing.Size(450, 126);
      this.panelLevels.TabIndex = 3;
      // 
      // groupLevels
      // 
      this.groupLevels.Controls.Add(this.labelLowerCritical);
      this.groupLevels.Controls.Add(this.spinLowerCriticalLimit);
      this.groupLevels.Controls.Add(this.imageComboLowerCritical);
      this.groupLevels.Controls.Add(this.labelLowerWarning);
      this.groupLevels.Controls.Add(this.spinLowerWarningLimit);
      this.groupLevels.Controls.Add(this.imageComboLowerWarning);
      this.groupLevels.Controls.Add(this.labelUpperWarning);
      this.groupLevels.Controls.Add(this.spinUpperWarningLimit);
      this.groupLevels.Controls.Add(this.imageComboUpperWarning);
      this.groupLevels.Controls.Add(this.labelUpperCritical);
      this.groupLevels.Controls.Add(this.spinUpperCriticalLimit);
      this.groupLevels.Controls.Add(this.imageComboUpperCritical);
      this.groupLevels.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupLevels.Location = new System.Drawing.Point(2, 2);
      this.groupLevels.Name = StringResolver.Decode("", 61526);
      this.groupLevels.Size = new System.Drawing.Size(446, 122);
      this.groupLevels.TabIndex = 0;
      this.groupLevels.Text = StringResolver.Decode("", 57668);
      // 
      // labelLowerCritical
      // 
      this.labelLowerCritical.Location = new System.Drawing.Point(7, 99);
      this.labelLowerCritical.Name = StringResolver.Decode("", 60815);
      this.labelLowerCritical.Size = new System.Drawing.Size(66, 13);
      this.labelLowerCritical.TabIndex = 9;
      this.labelLowerCritical.Text = StringResolver.Decode("", 61804);
      // 
      // spinLowerCriticalLimit
      // 
      this.spinLowerCriticalLimit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.spinLowerCriticalLimit.Location = new System.Drawing.Point(132, 96);
      this.spinLowerCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinLowerCriticalLimit.Name = StringResolver.Decode("", 58738);
      this.spinLowerCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinLowerCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinLowerCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinLowerCriticalLimit.Size = new System.Drawing.Size(75, 20);
      this.spinLowerCriticalLimit.TabIndex = 10;
      // 
      // imageComboLowerCritical
      // 
      this.imageComboLowerCritical.Location = new System.Drawing.Point(214, 96);
      this.imageComboLowerCritical.Name = StringResolver.Decode("", 62179);
      this.imageComboLowerCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.imageComboLowerCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.imageComboLowerCritical.Properties.DropDownRows = 12;
      this.imageComboLowerCritical.Size = new System.Drawing.Size(153, 20);
      this.imageComboLowerCritical.TabIndex = 11;
      // 
      // labelLowerWarning
      // 
      this.labelLowerWarning.Location = new System.Drawing.Point(7, 75);
      this.labelLowerWarning.Name = StringResolver.Decode("", 57819);
      this.labelLowerWarning.Size = new System.Drawing.Size(74, 13);
      this.labelLowerWarning.TabIndex = 6;
      this.labelLowerWarning.Text = StringResolver.Decode("", 59553);
      // 
      // spinLowerWarningLimit
      // 
      this.spinLowerWarningLimit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.spinLowerWarningLimit.Location = new System.Drawing.Point(132, 72);
      this.spinLowerWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinLowerWarningLimit.Name = StringResolver.Decode("", 57419);
      this.spinLowerWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinLowerWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinLowerWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinLowerWarningLimit.Size = new System.Drawing.Size(75, 20);
      this.spinLowerWarningLimit.TabIndex = 7;
      // 
      // imageComboLowerWarning
      // 
      this.imageComboLowerWarning.Location = new System.Drawing.Point(214, 72);
      this.imageComboLowerWarning.Name = StringResolver.Decode("", 60886);
      this.imageComboLowerWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.imageComboLowerWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.imageComboLowerWarning.Properties.DropDownRows = 12;
      this.imageComboLowerWarning.Size = new System.Drawing.Size(153, 20);
      this.imageComboLowerWarning.TabIndex = 8;
      // 
      // labelUpperWarning
      // 
      this.labelUpperWarning.Location = new System.Drawing.Point(7, 51);
      this.labelUpperWarning.Name = StringResolver.Decode("", 57933);
      this.labelUpperWarning.Size = new System.Drawing.Size(74, 13);
      this.labelUpperWarning.TabIndex = 3;
      this.labelUpperWarning.Text = StringResolver.Decode("", 59225);
      // 
      // spinUpperWarningLimit
      // 
      this.spinUpperWarningLimit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.spinUpperWarningLimit.Location = new System.Drawing.Point(132, 48);
      this.spinUpperWarningLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinUpperWarningLimit.Name = StringResolver.Decode("", 60221);
      this.spinUpperWarningLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinUpperWarningLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinUpperWarningLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinUpperWarningLimit.Size = new System.Drawing.Size(75, 20);
      this.spinUpperWarningLimit.TabIndex = 4;
      // 
      // imageComboUpperWarning
      // 
      this.imageComboUpperWarning.Location = new System.Drawing.Point(214, 48);
      this.imageComboUpperWarning.Name = StringResolver.Decode("", 58224);
      this.imageComboUpperWarning.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.imageComboUpperWarning.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.imageComboUpperWarning.Properties.DropDownRows = 12;
      this.imageComboUpperWarning.Size = new System.Drawing.Size(153, 20);
      this.imageComboUpperWarning.TabIndex = 5;
      // 
      // labelUpperCritical
      // 
      this.labelUpperCritical.Location = new System.Drawing.Point(7, 27);
      this.labelUpperCritical.Name = StringResolver.Decode("", 61939);
      this.labelUpperCritical.Size = new System.Drawing.Size(66, 13);
      this.labelUpperCritical.TabIndex = 0;
      this.labelUpperCritical.Text = StringResolver.Decode("", 63516);
      // 
      // spinUpperCriticalLimit
      // 
      this.spinUpperCriticalLimit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.spinUpperCriticalLimit.Location = new System.Drawing.Point(132, 24);
      this.spinUpperCriticalLimit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinUpperCriticalLimit.Name = StringResolver.Decode("", 59138);
      this.spinUpperCriticalLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinUpperCriticalLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinUpperCriticalLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinUpperCriticalLimit.Size = new System.Drawing.Size(75, 20);
      this.spinUpperCriticalLimit.TabIndex = 1;
      // 
      // imageComboUpperCritical
      // 
      this.imageComboUpperCritical.Location = new System.Drawing.Point(214, 24);
      this.imageComboUpperCritical.Name = StringResolver.Decode("", 62147);
      this.imageComboUpperCritical.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.imageComboUpperCritical.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.imageComboUpperCritical.Properties.DropDownRows = 12;
      this.imageComboUpperCritical.Size = new System.Drawing.Size(153, 20);
      this.imageComboUpperCritical.TabIndex = 2;
      // 
      // panelSummary
      // 
      this.panelSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelSummary.Controls.Add(this.panelWeightRegisters);
      this.panelSummary.Controls.Add(this.panelProcessing);
      this.panelSummary.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelSummary.Location = new System.Drawing.Point(0, 149);
      this.panelSummary.Name = StringResolver.Decode("", 61900);
      this.panelSummary.Size = new System.Drawing.Size(450, 151);
      this.panelSummary.TabIndex = 2;
      // 
      // panelWeightRegisters
      // 
      this.panelWeightRegisters.Controls.Add(this.labelWeightRegisters);
      this.panelWeightRegisters.Controls.Add(this.labelMinWeight);
      this.panelWeightRegisters.Controls.Add(this.labelMaxWeight);
      this.panelWeightRegisters.Controls.Add(this.minWeightRegister);
      this.panelWeightRegisters.Controls.Add(this.maxWeightRegister);
      this.panelWeightRegisters.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelWeightRegisters.Location = new System.Drawing.Point(0, 105);
      this.panelWeightRegisters.Name = StringResolver.Decode("", 60831);
      this.panelWeightRegisters.Size = new System.Drawing.Size(450, 46);
      this.panelWeightRegisters.TabIndex = 1;
      // 
      // labelWeightRegisters
      // 
      this.labelWeightRegisters.Location = new System.Drawing.Point(9, 5);
      this.labelWeightRegisters.Name = StringResolver.Decode("", 61228);
      this.labelWeightRegisters.Size = new System.Drawing.Size(69, 13);
      this.labelWeightRegisters.TabIndex = 0;
      this.labelWeightRegisters.Text = StringResolver.Decode("", 62603);
      // 
      // labelMinWeight
      // 
      this.labelMinWeight.Location = new System.Drawing.Point(21, 24);
      this.labelMinWeight.Name = StringResolver.Decode("", 62844);
      this.labelMinWeight.Size = new System.Drawing.Size(44, 13);
      this.labelMinWeight.TabIndex = 1;
      this.labelMinWeight.Text = StringResolver.Decode("", 59694);
      // 
      // labelMaxWeight
      // 
      this.labelMaxWeight.Location = new System.Drawing.Point(186, 24);
      this.labelMaxWeight.Name = StringResolver.Decode("", 62077);
      this.labelMaxWeight.Size = new System.Drawing.Size(48, 13);
      this.labelMaxWeight.TabIndex = 3;
      this.labelMaxWeight.Text = StringResolver.Decode("", 62179);
      // 
      // minWeightRegister
      // 
      this.minWeightRegister.Location = new System.Drawing.Point(91, 21);
      this.minWeightRegister.Name = StringResolver.Decode("", 58332);
      this.minWeightRegister.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.minWeightRegister.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.minWeightRegister.Properties.IsFloat = true;
      this.minWeightRegister.Properties.MaxValue = null;
      this.minWeightRegister.Properties.MinValue = null;
      this.minWeightRegister.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
      this.minWeightRegister.Properties.ShowPopupCloseButton = false;
      this.minWeightRegister.Size = new System.Drawing.Size(75, 20);
      this.minWeightRegister.TabIndex = 2;
      // 
      // maxWeightRegister
      // 
      this.maxWeightRegister.Location = new System.Drawing.Point(259, 21);
      this.maxWeightRegister.Name = StringResolver.Decode("", 61806);
      this.maxWeightRegister.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.maxWeightRegister.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.maxWeightRegister.Properties.IsFloat = true;
      this.maxWeightRegister.Properties.MaxValue = null;
      this.maxWeightRegister.Properties.MinValue = null;
      this.maxWeightRegister.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
      this.maxWeightRegister.Properties.ShowPopupCloseButton = false;
      this.maxWeightRegister.Size = new System.Drawing.Size(75, 20);
      this.maxWeightRegister.TabIndex = 4;
      // 
      // panelProcessing
      // 
      this.panelProcessing.Controls.Add(this.spinNoiseTolerance);
      this.panelProcessing.Controls.Add(this.labelNoiseTolerance);
      this.panelProcessing.Controls.Add(this.checkReduceNoise);
      this.panelProcessing.Controls.Add(this.spinAcceptableDeviation);
      this.panelProcessing.Controls.Add(this.labelAcceptableDeviation);
      this.panelProcessing.Controls.Add(this.checkRemoveThrows);
      this.panelProcessing.Controls.Add(this.spinMathExpectation);
      this.panelProcessing.Controls.Add(this.labelMathExpectation);
      this.panelProcessing.Controls.Add(this.checkAveraging);
      this.panelProcessing.Controls.Add(this.comboTareRegistry);
      this.panelProcessing.Controls.Add(this.labelTareRegistry);
      this.panelProcessing.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelProcessing.Location = new System.Drawing.Point(0, 0);
      this.panelProcessing.Name = StringResolver.Decode("", 58627);
      this.panelProcessing.Size = new System.Drawing.Size(450, 105);
      this.panelProcessing.TabIndex = 0;
      // 
      // spinNoiseTolerance
      // 
      this.spinNoiseTolerance.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
      this.spinNoiseTolerance.Enabled = false;
      this.spinNoiseTolerance.Location = new System.Drawing.Point(332, 56);
      this.spinNoiseTolerance.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinNoiseTolerance.Name = StringResolver.Decode("", 61404);
      this.spinNoiseTolerance.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.spinNoiseTolerance.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinNoiseTolerance.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinNoiseTolerance.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
      this.spinNoiseTolerance.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 262144 });
      this.spinNoiseTolerance.Size = new System.Drawing.Size(63, 20);
      this.spinNoiseTolerance.TabIndex = 9;
      // 
      // labelNoiseTolerance
      // 
      this.labelNoiseTolerance.Enabled = false;
      this.labelNoiseTolerance.Location = new System.Drawing.Point(141, 59);
      this.labelNoiseTolerance.Name = StringResolver.Decode("", 61933);
      this.labelNoiseTolerance.Size = new System.Drawing.Size(108, 13);
      this.labelNoiseTolerance.TabIndex = 8;
      this.labelNoiseTolerance.Text = StringResolver.Decode("", 60552);
      // 
      // checkReduceNoise
      // 
      this.checkReduceNoise.Location = new System.Drawing.Point(9, 56);
      this.checkReduceNoise.Name = StringResolver.Decode("", 62859);
      this.checkReduceNoise.Properties.Caption = StringResolver.Decode("", 61956);
      this.checkReduceNoise.Size = new System.Drawing.Size(126, 19);
      this.checkReduceNoise.TabIndex = 7;
      this.checkReduceNoise.CheckedChanged += new System.EventHandler(this.checkReduceNoise_CheckedChanged);
      // 
      // spinAcceptableDeviation
      // 
      this.spinAcceptableDeviation.EditValue = new decimal(new int[] { 50, 0, 0, 0 });
      this.spinAcceptableDeviation.Enabled = false;
      this.spinAcceptableDeviation.Location = new System.Drawing.Point(332, 32);
      this.spinAcceptableDeviation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinAcceptableDeviation.Name = StringResolver.Decode("", 57571);
      this.spinAcceptableDeviation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.spinAcceptableDeviation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinAcceptableDeviation.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinAcceptableDeviation.Properties.MaxValue = new decimal(new int[] { 100000, 0, 0, 0 });
      this.spinAcceptableDeviation.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 262144 });
      this.spinAcceptableDeviation.Size = new System.Drawing.Size(63, 20);
      this.spinAcceptableDeviation.TabIndex = 6;
      // 
      // labelAcceptableDeviation
      // 
      this.labelAcceptableDeviation.Enabled = false;
      this.labelAcceptableDeviation.Location = new System.Drawing.Point(141, 35);
      this.labelAcceptableDeviation.Name = StringResolver.Decode("", 61554);
      this.labelAcceptableDeviation.Size = new System.Drawing.Size(117, 13);
      this.labelAcceptableDeviation.TabIndex = 5;
      this.labelAcceptableDeviation.Text = StringResolver.Decode("", 57751);
      // 
      // checkRemoveThrows
      // 
      this.checkRemoveThrows.Location = new System.Drawing.Point(9, 32);
      this.checkRemoveThrows.Name = StringResolver.Decode("", 63201);
      this.checkRemoveThrows.Properties.Caption = StringResolver.Decode("", 59109);
      this.checkRemoveThrows.Size = new System.Drawing.Size(126, 19);
      this.checkRemoveThrows.TabIndex = 4;
      this.checkRemoveThrows.CheckedChanged += new System.EventHandler(this.checkRemoveThrows_CheckedChanged);
      // 
      // spinMathExpectation
      // 
      this.spinMathExpectation.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
      this.spinMathExpectation.Enabled = false;
      this.spinMathExpectation.Location = new System.Drawing.Point(332, 80);
      this.spinMathExpectation.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
      this.spinMathExpectation.Name = StringResolver.Decode("", 61192);
      this.spinMathExpectation.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
      this.spinMathExpectation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinMathExpectation.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinMathExpectation.Properties.MaxValue = new decimal(new int[] { 4320, 0, 0, 0 });
      this.spinMathExpectation.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 65536 });
      this.spinMathExpectation.Size = new System.Drawing.Size(63, 20);
      this.spinMathExpectation.TabIndex = 3;
      // 
      // labelMathExpectation
      // 
      this.labelMathExpectation.Enabled = false;
      this.labelMathExpectation.Location = new System.Drawing.Point(141, 83);
      this.labelMathExpectation.Name = StringResolver.Decode("", 63652);
      this.labelMathExpectation.Size = new System.Drawing.Size(150, 13);
      this.labelMathExpectation.TabIndex = 2;
      this.labelMathExpectation.Text = StringResolver.Decode("", 58459);
      // 
      // checkAveraging
      // 
      this.checkAveraging.Location = new System.Drawing.Point(9, 80);
      this.checkAveraging.Name = StringResolver.Decode("", 62200);
      this.checkAveraging.Properties.Caption = StringResolver.Decode("", 57640);
      this.checkAveraging.Size = new System.Drawing.Size(126, 19);
      this.checkAveraging.TabIndex = 1;
      this.checkAveraging.CheckedChanged += new System.EventHandler(this.checkRemoveThrows_CheckedChanged);
      // 
      // comboTareRegistry
      // 
      this.comboTareRegistry.Location = new System.Drawing.Point(91, 6);
      this.comboTareRegistry.Name = StringResolver.Decode("", 63656);
      this.comboTareRegistry.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, false, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
      this.comboTareRegistry.Size = new System.Drawing.Size(158, 20);
      this.comboTareRegistry.TabIndex = 0;
      this.comboTareRegistry.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboTareRegistry_QueryPopUp);
      this.comboTareRegistry.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboTareRegistry_ButtonPressed);
      this.comboTareRegistry.EditValueChanged += new System.EventHandler(this.comboTareRegistry_EditValueChanged);
      this.comboTareRegistry.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.comboTareRegistry_EditValueChanging);
      this.comboTareRegistry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboTareRegistry_KeyPress);
      // 
      // labelTareRegistry
      // 
      this.labelTareRegistry.Location = new System.Drawing.Point(9, 9);
      this.labelTareRegistry.Name = StringResolver.Decode("", 60600);
      this.labelTareRegistry.Size = new System.Drawing.Size(26, 13);
      this.labelTareRegistry.TabIndex = 0;
      this.labelTareRegistry.Text = StringResolver.Decode("", 57422);
      // 
      // groupControl3
      // 
      this.groupControl3.Controls.Add(this.checkedComboFiltration);
      this.groupControl3.Controls.Add(this.spinSkipBeforeOff);
      this.groupControl3.Controls.Add(this.spinSkipAfterOn);
      this.groupControl3.Controls.Add(this.labelSkipBeforeOff);
      this.groupControl3.Controls.Add(this.labelSkipAfterOn);
      this.groupControl3.Controls.Add(this.spinOffLowerLimit);
      this.groupControl3.Controls.Add(this.spinOffUpperLimit);
      this.groupControl3.Controls.Add(this.labelOffLowerLimit);
      this.groupControl3.Controls.Add(this.labelOffUpperLimit);
      this.groupControl3.Controls.Add(this.labelFiltrationParams);
      this.groupControl3.Dock = System.Windows.Forms.DockStyle.Top;
      this.groupControl3.Location = new System.Drawing.Point(0, 28);
      this.groupControl3.Name = StringResolver.Decode("", 62305);
      this.groupControl3.Size = new System.Drawing.Size(450, 121);
      this.groupControl3.TabIndex = 1;
      this.groupControl3.Text = StringResolver.Decode("", 59946);
      // 
      // checkedComboFiltration
      // 
      this.checkedComboFiltration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.checkedComboFiltration.Location = new System.Drawing.Point(9, 43);
      this.checkedComboFiltration.Name = StringResolver.Decode("", 61013);
      this.checkedComboFiltration.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.checkedComboFiltration.Properties.DisplayMember = StringResolver.Decode("", 62023);
      this.checkedComboFiltration.Properties.ValueMember = StringResolver.Decode("", 61850);
      this.checkedComboFiltration.Size = new System.Drawing.Size(435, 20);
      this.checkedComboFiltration.TabIndex = 1;
      // 
      // spinSkipBeforeOff
      // 
      this.spinSkipBeforeOff.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
      this.spinSkipBeforeOff.Location = new System.Drawing.Point(332, 93);
      this.spinSkipBeforeOff.Name = StringResolver.Decode("", 60802);
      this.spinSkipBeforeOff.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spinSkipBeforeOff.Properties.IsFloatValue = false;
      this.spinSkipBeforeOff.Properties.Mask.EditMask = StringResolver.Decode("", 61605);
      this.spinSkipBeforeOff.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinSkipBeforeOff.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
      this.spinSkipBeforeOff.Size = new System.Drawing.Size(53, 20);
      this.spinSkipBeforeOff.TabIndex = 9;
      // 
      // spinSkipAfterOn
      // 
      this.spinSkipAfterOn.EditValue = new decimal(new int[] { 3, 0, 0, 0 });
      this.spinSkipAfterOn.Location = new System.Drawing.Point(332, 67);
      this.spinSkipAfterOn.Name = StringResolver.Decode("", 61603);
      this.spinSkipAfterOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spinSkipAfterOn.Properties.IsFloatValue = false;
      this.spinSkipAfterOn.Properties.Mask.EditMask = StringResolver.Decode("", 61605);
      this.spinSkipAfterOn.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinSkipAfterOn.Properties.MaxValue = new decimal(new int[] { 600, 0, 0, 0 });
      this.spinSkipAfterOn.Size = new System.Drawing.Size(53, 20);
      this.spinSkipAfterOn.TabIndex = 7;
      // 
      // labelSkipBeforeOff
      // 
      this.labelSkipBeforeOff.Location = new System.Drawing.Point(186, 96);
      this.labelSkipBeforeOff.Name = StringResolver.Decode("", 58903);
      this.labelSkipBeforeOff.Size = new System.Drawing.Size(130, 13);
      this.labelSkipBeforeOff.TabIndex = 8;
      this.labelSkipBeforeOff.Text = StringResolver.Decode("", 62110);
      // 
      // labelSkipAfterOn
      // 
      this.labelSkipAfterOn.Location = new System.Drawing.Point(186, 70);
      this.labelSkipAfterOn.Name = StringResolver.Decode("", 61261);
      this.labelSkipAfterOn.Size = new System.Drawing.Size(117, 13);
      this.labelSkipAfterOn.TabIndex = 6;
      this.labelSkipAfterOn.Text = StringResolver.Decode("", 59449);
      // 
      // spinOffLowerLimit
      // 
      this.spinOffLowerLimit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
      this.spinOffLowerLimit.Location = new System.Drawing.Point(121, 93);
      this.spinOffLowerLimit.Name = StringResolver.Decode("", 59055);
      this.spinOffLowerLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinOffLowerLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spinOffLowerLimit.Properties.IsFloatValue = false;
      this.spinOffLowerLimit.Properties.Mask.EditMask = StringResolver.Decode("", 61605);
      this.spinOffLowerLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinOffLowerLimit.Size = new System.Drawing.Size(53, 20);
      this.spinOffLowerLimit.TabIndex = 5;
      // 
      // spinOffUpperLimit
      // 
      this.spinOffUpperLimit.EditValue = new decimal(new int[] { 4095, 0, 0, 0 });
      this.spinOffUpperLimit.Location = new System.Drawing.Point(121, 67);
      this.spinOffUpperLimit.Name = StringResolver.Decode("", 63678);
      this.spinOffUpperLimit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
      this.spinOffUpperLimit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.spinOffUpperLimit.Properties.IsFloatValue = false;
      this.spinOffUpperLimit.Properties.Mask.EditMask = StringResolver.Decode("", 61605);
      this.spinOffUpperLimit.Properties.Mask.UseMaskAsDisplayFormat = true;
      this.spinOffUpperLimit.Size = new System.Drawing.Size(53, 20);
      this.spinOffUpperLimit.TabIndex = 3;
      // 
      // labelOffLowerLimit
      // 
      this.labelOffLowerLimit.Location = new System.Drawing.Point(9, 96);
      this.labelOffLowerLimit.Name = StringResolver.Decode("", 58162);
      this.labelOffLowerLimit.Size = new System.Drawing.Size(94, 13);
      this.labelOffLowerLimit.TabIndex = 4;
      this.labelOffLowerLimit.Text = StringResolver.Decode("", 62780);
      // 
      // labelOffUpperLimit
      // 
      this.labelOffUpperLimit.Location = new System.Drawing.Point(9, 70);
      this.labelOffUpperLimit.Name = StringResolver.Decode("", 62196);
      this.labelOffUpperLimit.Size = new System.Drawing.Size(94, 13);
      this.labelOffUpperLimit.TabIndex = 2;
      this.labelOffUpperLimit.Text = StringResolver.Decode("", 62487);
      // 
      // labelFiltrationParams
      // 
      this.labelFiltrationParams.Location = new System.Drawing.Point(9, 24);
      this.labelFiltrationParams.Name = StringResolver.Decode("", 58316);
      this.labelFiltrationParams.Size = new System.Drawing.Size(157, 13);
      this.labelFiltrationParams.TabIndex = 0;
      this.labelFiltrationParams.Text = StringResolver.Decode("", 63610);
      // 
      // panelTop
      // 
      this.panelTop.Controls.Add(this.checkSummaryLevel);
      this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.panelTop.Location = new System.Drawing.Point(0, 0);
      this.panelTop.Name = StringResolver.Decode("", 60674);
      this.panelTop.Size = new System.Drawing.Size(450, 28);
      this.panelTop.TabIndex = 0;
      // 
      // checkSummaryLevel
      // 
      this.checkSummaryLevel.Location = new System.Drawing.Point(9, 5);
      this.checkSummaryLevel.Name = StringResolver.Decode("", 58964);
      this.checkSummaryLevel.Properties.Caption = StringResolver.Decode("", 60797);
      this.checkSummaryLevel.Size = new System.Drawing.Size(126, 19);
      this.checkSummaryLevel.TabIndex = 0;
      this.checkSummaryLevel.CheckedChanged += new System.EventHandler(this.checkSummaryLevel_CheckedChanged);
      // 
      // LevelMainSettingsUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelMain);
      this.Name = StringResolver.Decode("", 57892);
      this.Size = new System.Drawing.Size(450, 426);
      this.Load += new System.EventHandler(this.Init);
      ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
      this.panelMain.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelLevels)).EndInit();
      this.panelLevels.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupLevels)).EndInit();
      this.groupLevels.ResumeLayout(false);
      this.groupLevels.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinLowerCriticalLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboLowerCritical.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinLowerWarningLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboLowerWarning.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinUpperWarningLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboUpperWarning.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinUpperCriticalLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboUpperCritical.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelSummary)).EndInit();
      this.panelSummary.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelWeightRegisters)).EndInit();
      this.panelWeightRegisters.ResumeLayout(false);
      this.panelWeightRegisters.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.minWeightRegister.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.maxWeightRegister.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelProcessing)).EndInit();
      this.panelProcessing.ResumeLayout(false);
      this.panelProcessing.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.spinNoiseTolerance.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkReduceNoise.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinAcceptableDeviation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkRemoveThrows.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinMathExpectation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkAveraging.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboTareRegistry.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
      this.groupControl3.ResumeLayout(false);
      this.groupControl3.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkedComboFiltration.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinSkipBeforeOff.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinSkipAfterOn.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffLowerLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffUpperLimit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
      this.panelTop.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkSummaryLevel.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
