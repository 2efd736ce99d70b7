/*
 * Edits a level's main settings as a LevelMainSettings object. The full constructor fills the
 * embedded-filter list and the four threshold image combos. RestoreSettings copies a saved object
 * into the controls, and GetSettings reads the controls back into a new one. The two
 * critical-limit popup containers get their shell provider and number type only inside
 * RestoreSettings, so it should run before they are used. Event handlers enable the dependent
 * editors, restrict the level-name combo to group registry properties and valid names, and resize
 * this control and its hosting layout item when the summary-level flag changes.
 */
namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using AutoGRAPHShell.Modules.DeviceDataHandler;
    using AutoGRAPHShell.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings;
    using DevExpress.XtraEditors.Controls;
    using AGInterfaces.UI.ModuleProviders;
    using AGInterfaces;

    public partial class LevelMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Builds only the designer layout, without the filter data source and threshold image
        /// items that the other constructor adds.
        /// </summary>
        public LevelMainSettingsUC()
        {
            InitializeComponent();
        }

        // Список типов всех параметров корзины 
        private Dictionary<string, PropType> BasketReestrParamsTypeList;

        /// <summary>
        /// Конструктор UC основных настроек для ярусов.
        /// </summary>
        public LevelMainSettingsUC(IAutoGRAPHShell _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList, decimal? OffLowerLimit = null, decimal? OffUpperLimit = null)
            : base((AGInterfaces.UI.IAutoGRAPHShell)_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();

            // The filter list is built from the base ParamsList, and its value member is
            // ParamGuid, so checked values are Guids.
            extEmbeddedFilters.Properties.DataSource = Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, null);
            extEmbeddedFilters.Properties.DropDownRows = 12;

            // Null arguments override the designer defaults of 4095 and 0 and leave the tuning
            // limits empty.
            extTuningMax.EditValue = OffUpperLimit;
            extTuningMin.EditValue = OffLowerLimit;

            #region Уставки АПС
            // Clears the designer's zero defaults so an unset threshold reads back as null in
            // GetSettings rather than 0.
            lowerCriticalLimitPopupContainer.EditValue = null;
            upperCriticalLimitPopupContainer.EditValue = null;
            numUpperCriticalLimit.EditValue = null;
            numUpperWarningLimit.EditValue = null;
            numLowerWarningLimit.EditValue = null;
            numLowerCriticalLimit.EditValue = null;

            // Alpha 40 gives a light tint that tells the four thresholds apart: red, orange, sky
            // blue and blue.
            cbxUpperCriticalImageFs.BackColor = Color.FromArgb(40, Color.Red);
            cbxUpperWarningImageFs.BackColor = Color.FromArgb(40, Color.Orange);
            cbxLowerWarningImageFs.BackColor = Color.FromArgb(40, Color.DeepSkyBlue);
            cbxLowerCriticalImageFs.BackColor = Color.FromArgb(40, Color.Blue);

            cbxUpperCriticalImageFs.Properties.SmallImages = DesignerPanel.SmallImages;
            cbxUpperWarningImageFs.Properties.SmallImages = DesignerPanel.SmallImages;
            cbxLowerWarningImageFs.Properties.SmallImages = DesignerPanel.SmallImages;
            cbxLowerCriticalImageFs.Properties.SmallImages = DesignerPanel.SmallImages;

            var smallImages = DesignerPanel.SmallImages;
            var cbxItems = new ImageComboBoxItem[smallImages.Images.Count];
            int repIndex = 0;
            for (; repIndex < smallImages.Images.Count; repIndex++)
            {
                // Each item shows the image key without its extension, stores the full key as its
                // value and uses the loop index as its image index. For example, a key "alarm.png"
                // displays "alarm" and saves "alarm.png".
                cbxItems[repIndex] = new ImageComboBoxItem(Path.ChangeExtension(smallImages.Images.Keys[repIndex], null), smallImages.Images.Keys[repIndex], repIndex);
            }
            // The same items array is added to all four combos, so they offer the same images in
            // the same order.
            cbxUpperCriticalImageFs.Properties.Items.AddRange(cbxItems);
            cbxUpperWarningImageFs.Properties.Items.AddRange(cbxItems);
            cbxLowerWarningImageFs.Properties.Items.AddRange(cbxItems);
            cbxLowerCriticalImageFs.Properties.Items.AddRange(cbxItems);
            #endregion
        }

        private void LevelMainSettingsUC_Load(object sender, EventArgs e)
        {
            // Buttons[1] is the Plus button, the second button the designer adds to the level-name
            // combo.
            this.extTareRegistryName.Properties.Buttons[1].ToolTip = this.StrGroupEditingToolTip;
        }

        public override BasicMainSettings GetSettings()
        {
            var settings = new LevelMainSettings();

			// A checked filter is looked up again by its Guid in a freshly built data source.
			// Plain filtration entries are saved by ParamField and tuning filters by Guid. Other
			// types are not saved.
			foreach (var item in this.extEmbeddedFilters.Properties.Items)
			{
				var checkItem = (CheckedListBoxItem)item;
				if (checkItem.CheckState == CheckState.Checked)
				{
					var itemParam = Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(par => par.ParamGuid == (Guid)checkItem.Value);
					if (itemParam != null)
					{
						switch (itemParam.paramType)
						{
							case ParamType.filtration:
								settings.FiltrationBaseParamFieldList.Add(itemParam.ParamField);
								break;
							case ParamType.filtrationTuning:
								settings.FiltrationExpressionGuidList.Add(itemParam.ParamGuid);
								break;
                        }
					}
				}
			}

            #region property
            settings.IsSummaryLevel = chkIsSummaryLevel.Checked;
            // The tuning limits allow null input and keep null through the nullable cast; the spin
            // editors cast to plain decimal below expect a value.
            settings.OffUpperLimit = (decimal?)extTuningMax.EditValue;
            settings.OffLowerLimit = (decimal?)extTuningMin.EditValue;
            settings.TareRegistryName = extTareRegistryName.Text;
            settings.AcceptableDeviation = (decimal)extAcceptableDeviation.EditValue;
            settings.RemoveThrows = chkRemoveThrows.Checked;
            settings.MathematicalExpectation = (decimal)extMathExpect.EditValue;
            settings.Averaging = chkAverageCalculation.Checked;
            settings.SkipBeforeOff = (decimal)extSkipBeforeOff.EditValue;
            settings.SkipAfterOn = (decimal)extSkipAfterOn.EditValue;
            settings.NoiseTolerance = (decimal)extNoiseReduceTime.EditValue;
            settings.ReduceNoise = chkReduceNoise.Checked;
            settings.MinValueVoRP = (ValueOrReestrParam)this.lowerCriticalLimitPopupContainer.EditValue;
            settings.MaxValueVoRP = (ValueOrReestrParam)this.upperCriticalLimitPopupContainer.EditValue;

            // An image combo's EditValue is the full image key set at construction; null means no
            // image was chosen.
            settings.UpperCriticalImage = this.cbxUpperCriticalImageFs.EditValue != null ? this.cbxUpperCriticalImageFs.EditValue.ToString() : null;
            settings.UpperCriticalLimit = (decimal?)this.numUpperCriticalLimit.EditValue;
            settings.UpperWarningImage = this.cbxUpperWarningImageFs.EditValue != null ? this.cbxUpperWarningImageFs.EditValue.ToString() : null;
            settings.UpperWarningLimit = (decimal?)this.numUpperWarningLimit.EditValue;
            settings.LowerWarningImage = this.cbxLowerWarningImageFs.EditValue != null ? this.cbxLowerWarningImageFs.EditValue.ToString() : null;
            settings.LowerWarningLimit = (decimal?)this.numLowerWarningLimit.EditValue;
            settings.LowerCriticalImage = this.cbxLowerCriticalImageFs.EditValue != null ? this.cbxLowerCriticalImageFs.EditValue.ToString() : null;
            settings.LowerCriticalLimit = (decimal?)this.numLowerCriticalLimit.EditValue;
            #endregion
            return settings;
        }

        /// <summary>
        /// Восстанавливает настройки уровня в элементах управления.
        /// </summary>
        /// <param name="settings"></param>
        public override void RestoreSettings(BasicMainSettings settings)
        {
            // The popup containers are configured before the type check, so they are ready even
            // when settings is not a LevelMainSettings.
            upperCriticalLimitPopupContainer.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.number);
            upperCriticalLimitPopupContainer.setTypeAndLimits(true, null, null);
            lowerCriticalLimitPopupContainer.setAGParams(this.baseShellProvider, this.CurrGuid, PropType.number);
            lowerCriticalLimitPopupContainer.setTypeAndLimits(true, null, null);


            var settings1 = settings as LevelMainSettings;
            if (settings1 == null)
                return;

            // Both saved lists are turned into Guids because that is the filter combo's value
            // member. Two matches give "g1,g2,", with a trailing comma. Saved entries with no
            // current match are dropped.
            string embeddedFilters = "";
            foreach (var item in settings1.FiltrationExpressionGuidList)
            {
                var param = Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(par => par.ParamGuid == item);
                if (param != null)
                    embeddedFilters += param.ParamGuid + ",";
            }
            foreach (var item in settings1.FiltrationBaseParamFieldList)
            {
                var param =
                    Extenders.GetLevelsFiltrationDS(this.ParamsList, this.baseShellProvider, null).OfType<DesignerParamExpression>().FirstOrDefault(par => par.ParamField == item);
                if (param != null)
                    embeddedFilters += param.ParamGuid + ",";
            }
            this.extEmbeddedFilters.SetEditValue(embeddedFilters);

            #region property
            // Checking the box runs chkIsSummaryLevel_CheckedChanged, which shrinks the control.
            // CheckedChanged fires only on a real change, so the sizes stay consistent.
            this.chkIsSummaryLevel.Checked = settings1.IsSummaryLevel;
            this.extTuningMax.EditValue = settings1.OffUpperLimit;
            this.extTuningMin.EditValue = settings1.OffLowerLimit;
            this.extSkipAfterOn.EditValue = settings1.SkipAfterOn;
            this.extSkipBeforeOff.EditValue = settings1.SkipBeforeOff;
            lowerCriticalLimitPopupContainer.EditValue = settings1.MinValueVoRP;
            // Refresh redraws the container so the restored value or registry reference appears at
            // once.
            this.lowerCriticalLimitPopupContainer.Refresh();
            upperCriticalLimitPopupContainer.EditValue = settings1.MaxValueVoRP;
            this.upperCriticalLimitPopupContainer.Refresh();
            this.extTareRegistryName.Text = settings1.TareRegistryName;
            this.chkRemoveThrows.Checked = settings1.RemoveThrows;
            this.chkAverageCalculation.Checked = settings1.Averaging;
            // Called directly because setting Checked to its current value raises no
            // CheckedChanged, and the enabled state would otherwise go stale.
            this.ChkRemoveThrowsCheckedChanged(null, EventArgs.Empty);
            this.chkReduceNoise.Checked = settings1.ReduceNoise;
            // Same reason as above: this keeps the noise editor's enabled state in step with the
            // restored flag.
            this.chkReduceNoise_CheckedChanged(this.chkReduceNoise, EventArgs.Empty);
            this.extMathExpect.EditValue = settings1.MathematicalExpectation;
            this.extAcceptableDeviation.EditValue = settings1.AcceptableDeviation;
            this.extNoiseReduceTime.EditValue = settings1.NoiseTolerance;
            cbxUpperCriticalImageFs.EditValue = settings1.UpperCriticalImage;
            numUpperCriticalLimit.EditValue = settings1.UpperCriticalLimit;
            cbxUpperWarningImageFs.EditValue = settings1.UpperWarningImage;
            numUpperWarningLimit.EditValue = settings1.UpperWarningLimit;
            cbxLowerWarningImageFs.EditValue = settings1.LowerWarningImage;
            numLowerWarningLimit.EditValue = settings1.LowerWarningLimit;
            cbxLowerCriticalImageFs.EditValue = settings1.LowerCriticalImage;
            numLowerCriticalLimit.EditValue = settings1.LowerCriticalLimit;

            #endregion
        }

        /// <summary>
        /// The list is rebuilt each time the drop-down opens. It offers only group-type registry
        /// properties of the current Batcher, sorted by name. Without a shell provider, the last
        /// fetched dictionary is reused.
        /// </summary>
        private void extTareRegistryName_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.extTareRegistryName.Properties.Items.Clear();
            if (this.baseShellProvider != null)
                this.BasketReestrParamsTypeList = this.baseShellProvider.PropertiesRegistry.GetPropTypes(ElementType.Batcher, this.CurrGuid, true);
            if (this.BasketReestrParamsTypeList != null)
            {
                this.extTareRegistryName.Properties.Items.AddRange(this.BasketReestrParamsTypeList.Where(a => a.Value == PropType.group).Select(a => a.Key).OrderBy(a => a).ToList());
            }
        }


        private void extTareRegistryName_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Blocks typed characters other than letters, digits and underscore. Control
            // characters pass so Backspace and editing shortcuts still work.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsLetterOrDigit(e.KeyChar) && e.KeyChar != '_';
        }

        private void extTareRegistryName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Empty or whitespace values are accepted so the name can be cleared.
            var newValue = e.NewValue as string;
            if (string.IsNullOrWhiteSpace(newValue))
            {
                e.Cancel = false;
                return;
            }
            // Rejects any value with a character outside letters, digits, underscore and control
            // characters, or one that starts with neither a letter nor an underscore. For example,
            // "_tank1" passes, while "1tank" and "a-b" are cancelled.
            e.Cancel = !newValue.All(a => char.IsControl(a) || char.IsLetterOrDigit(a) || a == '_') || (!char.IsLetter(newValue[0]) && newValue[0] != '_');
        }

        private void extTareRegistryName_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Only the Plus button opens the editor; the Combo button keeps its default drop-down
            // behaviour.
            if (e.Button.Kind != ButtonPredefines.Plus)
                return;
            // A temporary group property named after the current text is passed to the registry's
            // group editor for this Batcher.
            var tmpprCntnr = new RegistryProperty(((ComboBoxEdit)sender).EditValue as string) { type = PropType.group };
            ((IPropertiesRegistryProvider)this.baseShellProvider.PropertiesRegistry).ShowGroupPropertyEditor(ElementType.Batcher, this.CurrGuid, tmpprCntnr, false, false);
        }

        private void extTareRegistryName_EditValueChanged(object sender, EventArgs e)
        {
            var sendObj = (ComboBoxEdit)sender;
            var text = sendObj.EditValue as string;
            // The Plus button is enabled only while RegistryProperty.checkPropertyName accepts the
            // typed name.
            sendObj.Properties.Buttons[1].Enabled = RegistryProperty.checkPropertyName(text);
        }

        private void chkIsSummaryLevel_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkIsSummaryLevel.Checked)
            {
                // The 202-pixel change equals the 121-pixel tuning group plus the 81 pixels taken
                // from behaviorControl. Both branches must use the same amounts so that toggling
                // twice restores the original height.
                this.functionTuning.Visible = this.panelControl1.Visible = false;
                this.behaviorControl.Height -= 81;
                this.Height -= 202;
                this.mainPanel.Height = this.Height;
            }
            else
            {
                this.Height += 202;
                this.mainPanel.Height = this.Height;
                this.functionTuning.Visible = this.panelControl1.Visible = true;
                this.behaviorControl.Height += 81;
            }
            // When hosted in a LayoutControl inside a DesignerPanel, the panel's colorItem gets
            // equal min and max heights of this.Height plus 3. This pins the item to the new size,
            // and BeginUpdate/EndUpdate make the layout recalculate once.
            if (this.Parent?.Parent is LayoutControl && this.Parent.Parent.Parent is DesignerPanel)
            {
                (this.Parent.Parent as LayoutControl).BeginUpdate();
                var layout = (this.Parent.Parent.Parent as DesignerPanel).colorItem;
                var itemsize = layout.MinSize;
                layout.MinSize = new System.Drawing.Size(itemsize.Width, this.Height + 3);
                itemsize = layout.MaxSize;
                layout.MaxSize = new System.Drawing.Size(itemsize.Width, this.Height + 3);
                (this.Parent.Parent as LayoutControl).EndUpdate();
            }
        }

        /// <summary>
        /// Обработчик отсеивания выбросов и вычисления мат. ожидания.
        /// </summary>
        private void ChkRemoveThrowsCheckedChanged(object sender, EventArgs e)
        {
            // Shared by both the outlier and averaging checkboxes. The expectation time is needed
            // if either is on, while the acceptable deviation applies only to outlier removal.
            lblAverageCalculation.Enabled = chkAverageCalculation.Checked || chkRemoveThrows.Checked;
            extMathExpect.Enabled = chkAverageCalculation.Checked || chkRemoveThrows.Checked;
            lbAcceptableDeviation.Enabled = chkRemoveThrows.Checked;
            extAcceptableDeviation.Enabled = chkRemoveThrows.Checked;
        }

        private void chkReduceNoise_CheckedChanged(object sender, EventArgs e)
        {
            // The noise interval count and its label are editable only while noise processing is
            // checked.
            lblNumConstAvgWin.Enabled = chkReduceNoise.Checked;
            extNoiseReduceTime.Enabled = chkReduceNoise.Checked;
        }
    }
}
