/*
 * Provides a popup editor that lets the user give a parameter either a literal value or a
 * reference to a named entry in a properties registry, and writes the choice back into a
 * ValueOrReestrParam. The EditedParam setter pushes a parameter into the controls, and the getter
 * reads the controls back into that same object. The value and registry radio buttons switch which
 * half of the form is enabled. When the control sits inside a
 * ValueOrReestrPopupContainerPopupForm, the OK button, Enter, a double-click or creating a new
 * parameter hands the result to the owning editor and closes the popup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class ValueOrReestrUC : UserControl
    {
        #region Translatable strings
        [Translatable] public string str_CreateNewRegistryPropertySuperTip =
            "Создать новый параметр в реестре и указать его в этом поле.";

        [Translatable] public string str_NewParameter = "Новый параметр";

        #endregion

        #region fields

        /// <summary>
        /// The parameter being edited; the setter and the getter both keep updating this one
        /// instance rather than copying it.
        /// </summary>
        private ValueOrReestrParam editedParam;
        private IAutoGRAPHShell shellProvider;
        private Guid currentGuid;
        /// <summary>
        /// Registry entry names mapped to their types, filled by LoadRegistryParams; only names
        /// whose type equals propType are listed.
        /// </summary>
        private Dictionary<string, PropType> propTypes = new Dictionary<string, PropType>();
        /// <summary>
        /// Type of the edited value; it decides which of the three overlapping value editors is
        /// shown and how the value is read.
        /// </summary>
        private PropType propType;
        private System.ComponentModel.IContainer components = null;
        private SpinEdit valueSpinEdit;
        private CheckEdit valueCheckEdit;
        private CheckEdit registryCheckEdit;
        private ListBoxControl paramsListBox;
        private SimpleButton okButton;
        private ButtonEdit newParamButtonEdit;
        private TextEdit valueTextEdit;
        private CheckEdit valueBoolCheckEdit;

        #endregion

        #region properties

        /// <summary>
        ///     Значение параметра, который используется в РПД или сохраняется в реестре параметров и ссылается на
        ///     параметр РПД.
        /// </summary>
        internal ValueOrReestrParam EditedParam
        {
            get
            {
                // A null backing field gets a fresh instance, so the getter never returns null.
                if (editedParam == null)
                    editedParam = new ValueOrReestrParam();
                var val = editedParam;
                val.IsReestrUsed = !valueCheckEdit.Checked;
                // WinForms reports a child as invisible while its parent is hidden, so the string
                // flag is only refreshed while this control is shown; otherwise a hidden form
                // would reset it to false.
                if (Visible) editedParam.IsStringValue = valueTextEdit.Visible;
                // Commits any text still being typed in the spin editor, so EditValue below holds
                // the typed number.
                valueSpinEdit.DoValidate();

                if (propType == PropType.Boolean)
                    editedParam.value = valueBoolCheckEdit.Checked;
                else
                    editedParam.value = (ValueType) valueSpinEdit.EditValue;

                editedParam.valueStr = valueTextEdit.Text;

                // With nothing selected, the previous ParamName is kept.
                if (paramsListBox.SelectedItem != null) editedParam.ParamName = paramsListBox.SelectedItem.ToString();

                return editedParam;
            }

            set
            {
                // A null value resets the backing parameter but leaves every control as it was.
                if (value == null)
                {
                    editedParam = new ValueOrReestrParam();
                    return;
                }

                // Value editors and registry controls are enabled in opposite states; for example
                // IsReestrUsed = true disables the value editors and enables the list and the
                // new-name field.
                valueTextEdit.Enabled = valueBoolCheckEdit.Enabled = valueSpinEdit.Enabled = !value.IsReestrUsed;
                valueCheckEdit.Checked = !value.IsReestrUsed;
                paramsListBox.Enabled = newParamButtonEdit.Enabled = value.IsReestrUsed;
                registryCheckEdit.Checked = value.IsReestrUsed;

                // A Boolean type with a non-bool stored value shows as unchecked.
                if (propType == PropType.Boolean)
                    valueBoolCheckEdit.Checked = value.value is bool ? (bool) value.value : false;
                else
                    valueSpinEdit.EditValue = value.value;
                valueTextEdit.Text = value.valueStr;

                paramsListBox.SelectedItem = value.ParamName;

                // The string editor wins whenever the value is marked as a string or the type is
                // None, even if propType is Boolean.
                if (value.IsStringValue || propType == PropType.None)
                {
                    valueSpinEdit.Visible = false;
                    valueTextEdit.Visible = true;
                    valueBoolCheckEdit.Visible = false;
                    if (!value.IsReestrUsed) valueTextEdit.Focus();
                }
                else if (propType == PropType.Boolean)
                {
                    valueSpinEdit.Visible = false;
                    valueTextEdit.Visible = false;
                    valueBoolCheckEdit.Visible = true;
                }
                else
                {
                    valueSpinEdit.Visible = true;
                    valueTextEdit.Visible = false;
                    valueBoolCheckEdit.Visible = false;
                    if (!value.IsReestrUsed) valueSpinEdit.Focus();
                }

                // Registry mode takes focus last, so it overrides the focus set in the branches
                // above.
                if (value.IsReestrUsed) paramsListBox.Focus();
                editedParam = value;
            }
        }

        #endregion

        #region contructors

        public ValueOrReestrUC()
        {
            InitializeComponent();
            // No shell provider is set here, so LoadRegistryParams skips the registry and leaves
            // the list empty.
            EditedParam = new ValueOrReestrParam();
            // Clears the designer's empty-string value so the field starts out blank.
            newParamButtonEdit.EditValue = null;
        }

        public ValueOrReestrUC(ValueOrReestrParam value, IAutoGRAPHShell _shellProvider, Guid _currGuid,
            PropType _propType)
        {
            InitializeComponent();
            // Provider, record id and type are set before EditedParam, because the setter picks
            // the visible editor from propType.
            setAGParams(_shellProvider, _currGuid, _propType);
            EditedParam = value;

            newParamButtonEdit.EditValue = null;
        }
        #endregion

        private void ValueOrReestrUC_Load(object sender, EventArgs e)
        {
            qaz();
        }

        public void setTypeAndLimits(bool isFloat, double? min = null, double? max = null)
        {
            valueSpinEdit.Properties.IsFloatValue = isFloat;
            // The double-to-decimal casts throw OverflowException for NaN or values outside the
            // decimal range.
            if (max.HasValue) valueSpinEdit.Properties.MaxValue = (decimal) max.Value;
            if (min.HasValue) valueSpinEdit.Properties.MinValue = (decimal) min.Value;
        }

        private void LoadRegistryParams()
        {
            // Without a shell provider the list is left untouched, and only the editor visibility
            // below is updated.
            if (shellProvider != null)
            {
                propTypes = shellProvider.PropertiesRegistry.GetPropTypes(ElementType.RegistryProperty, currentGuid, true);
                var items = paramsListBox.Items;
                items.Clear();
                if (propTypes != null)
                {
                    paramsListBox.Items.AddRange(propTypes.Where(p => p.Value == propType).Select(p => p.Key).ToArray());
                    // Reselects the edited parameter's name after the reload; a name that is not
                    // in the filtered list leaves nothing selected.
                    paramsListBox.SelectedItem = editedParam.ParamName;
                }
            }

            // Same visibility rules as the EditedParam setter, except that focus moves only while
            // the literal-value radio is checked.
            if (propType == PropType.None)
            {
                valueSpinEdit.Visible = false;
                valueTextEdit.Visible = true;
                valueBoolCheckEdit.Visible = false;
                if (valueCheckEdit.Checked) valueTextEdit.Focus();

                return;
            }

            if (propType == PropType.Boolean)
            {
                valueSpinEdit.Visible = false;
                valueTextEdit.Visible = false;
                valueBoolCheckEdit.Visible = true;
                if (valueCheckEdit.Checked) valueBoolCheckEdit.Focus();

                return;
            }

            valueSpinEdit.Visible = true;
            valueTextEdit.Visible = false;
            valueBoolCheckEdit.Visible = false;
            if (valueCheckEdit.Checked) valueSpinEdit.Focus();
        }

        public void RefreshValue(ValueOrReestrParam value)
        {
            EditedParam = value;
        }

        private void ValueSource_CheckedChanged(object sender, EventArgs e)
        {
            // Both radios are wired here and share radio group 0, so one click can fire this
            // twice; every state is derived from valueCheckEdit alone, so both runs give the same
            // result.
            paramsListBox.Enabled = newParamButtonEdit.Enabled = !valueCheckEdit.Checked;
            valueSpinEdit.Enabled = valueTextEdit.Enabled = valueBoolCheckEdit.Enabled = valueCheckEdit.Checked;
            if (valueCheckEdit.Checked)
            {
                if (valueSpinEdit.Visible) valueSpinEdit.Focus();
                if (valueTextEdit.Visible) valueTextEdit.Focus();
                if (valueBoolCheckEdit.Visible) valueBoolCheckEdit.Focus();
            }
            else
            {
                // Switching to registry mode selects the first listed name, so the getter always
                // finds a selection when one exists.
                if (paramsListBox.Items.Count > 0) paramsListBox.SelectedIndex = 0;
                paramsListBox.Focus();
            }
        }

        private void newParamButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            // The Plus button is enabled only while the typed name passes
            // RegistryProperty.checkPropertyName.
            newParamButtonEdit.Properties.Buttons[0].Enabled = RegistryProperty.checkPropertyName(newParamButtonEdit.Text);
        }

        private void ApplyAndClosePopup()
        {
            // Does nothing unless this control is hosted directly in the popup form and that
            // form's owner is a ValueOrReestrPopupContainer.
            var parent = Parent as ValueOrReestrPopupContainerPopupForm;
            if (parent != null)
            {
                var ownerEdit = parent.OwnerEdit as ValueOrReestrPopupContainer;
                if (ownerEdit != null)
                {
                    // Reading EditedParam here copies the current control state into the parameter
                    // before it is handed to the owner and the change is raised.
                    ownerEdit.qag = EditedParam;
                    ownerEdit.FireEditValueChanged();
                    ((SimplePopupBaseForm) parent).HidePopupForm();
                    ownerEdit.Focus();
                    ((PopupBaseEdit) ownerEdit).ClosePopup();
                }
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ApplyAndClosePopup();
        }

        private void paramsListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ApplyAndClosePopup();
        }

        private void newParamButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Reacts only to the Plus button, the single button added in InitializeComponent.
            if (e.Button.Kind != ButtonPredefines.Plus)
                return;

            var propertiesRegistryProvider = shellProvider;
            if (propertiesRegistryProvider == null)
                return;

            // The registry property is built from the typed name before LoadRegistryParams reloads
            // the list.
            var registryProperty = new RegistryProperty((string) newParamButtonEdit.EditValue) {type = propType};
            LoadRegistryParams();
            // The name is written straight into the parameter and the list, so the popup closes
            // already pointing at the new entry.
            editedParam.ParamName = newParamButtonEdit.Text;
            editedParam.IsReestrUsed = true;
            paramsListBox.Items.Add(newParamButtonEdit.Text);
            paramsListBox.SelectedItem = newParamButtonEdit.Text;
            // The popup is closed before ShowGroupPropertyEditor is called.
            ApplyAndClosePopup();

            var provider = propertiesRegistryProvider.PropertiesRegistry;
            var type = ElementType.RegistryProperty;
            var id = currentGuid;
            var property = registryProperty;
            ((IPropertiesRegistryProvider) provider).ShowGroupPropertyEditor(type, id, property, false, false);
        }

        private void paramsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (paramsListBox.SelectedItem != null) editedParam.ParamName = paramsListBox.SelectedItem.ToString();
        }

        private void ValueEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking the key as handled keeps Enter from also reaching the editor or the
                // popup.
                e.Handled = true;
                ApplyAndClosePopup();
            }
        }

        public void setDefaultValue(ValueType value)
        {
            // A bool goes to the check box; any other value, including numbers, goes to the spin
            // editor.
            if (value is bool)
                valueBoolCheckEdit.Checked = (bool) value;
            else
                valueSpinEdit.EditValue = value;
        }

        private void valueSpinEdit_Enter(object sender, EventArgs e)
        {
            valueSpinEdit.SelectAll();
        }

        private void valueTextEdit_Enter(object sender, EventArgs e)
        {
            valueTextEdit.SelectAll();
        }

        public void SetAllowNullInput(DevExpress.Utils.DefaultBoolean allowNullInput)
        {
            valueSpinEdit.Properties.AllowNullInput = allowNullInput;
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then calls the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region designer

        /// <summary>
        /// The spin, text and bool editors all sit at the top right, sharing roughly the same spot,
        /// and only one is visible at a time. The value radio starts checked, and the list and
        /// new-name field start disabled to match that state.
        /// </summary>
        private void InitializeComponent()
        {
            var superToolTip1 = new DevExpress.Utils.SuperToolTip();
            var toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            valueSpinEdit = new SpinEdit();
            valueCheckEdit = new CheckEdit();
            registryCheckEdit = new CheckEdit();
            paramsListBox = new ListBoxControl();
            okButton = new SimpleButton();
            newParamButtonEdit = new ButtonEdit();
            valueTextEdit = new TextEdit();
            valueBoolCheckEdit = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize) valueSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) valueCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) registryCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) paramsListBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize) newParamButtonEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) valueTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize) valueBoolCheckEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // valueSpinEdit
            // 
            valueSpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueSpinEdit.EditValue = new decimal(new[] {0, 0, 0, 0});
            valueSpinEdit.Location = new Point(84, 3);
            valueSpinEdit.Name = "qap";
            valueSpinEdit.Properties.Buttons.AddRange(new[]
                {new EditorButton(ButtonPredefines.Combo)});
            valueSpinEdit.Size = new Size(75, 20);
            valueSpinEdit.TabIndex = 0;
            valueSpinEdit.Enter += valueSpinEdit_Enter;
            valueSpinEdit.KeyDown += ValueEdit_KeyDown;
            // 
            // valueCheckEdit
            // 
            valueCheckEdit.EditValue = true;
            valueCheckEdit.Location = new Point(3, 3);
            valueCheckEdit.Name = "qaq";
            valueCheckEdit.Properties.Caption = "Значение:";
            valueCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
            valueCheckEdit.Properties.RadioGroupIndex = 0;
            valueCheckEdit.Size = new Size(75, 19);
            valueCheckEdit.TabIndex = 1;
            valueCheckEdit.CheckedChanged += ValueSource_CheckedChanged;
            // 
            // registryCheckEdit
            // 
            registryCheckEdit.Location = new Point(3, 29);
            registryCheckEdit.Name = "qar";
            registryCheckEdit.Properties.Caption = "Из реестра параметров:";
            registryCheckEdit.Properties.CheckStyle = CheckStyles.Radio;
            registryCheckEdit.Properties.RadioGroupIndex = 0;
            registryCheckEdit.Size = new Size(122, 19);
            registryCheckEdit.TabIndex = 2;
            registryCheckEdit.TabStop = false;
            registryCheckEdit.CheckedChanged += ValueSource_CheckedChanged;
            // 
            // paramsListBox
            // 
            paramsListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            paramsListBox.Enabled = false;
            paramsListBox.Location = new Point(20, 54);
            paramsListBox.Name = "qas";
            paramsListBox.Size = new Size(139, 71);
            paramsListBox.TabIndex = 4;
            paramsListBox.SelectedIndexChanged += paramsListBox_SelectedIndexChanged;
            paramsListBox.MouseDoubleClick += paramsListBox_MouseDoubleClick;
            // 
            // okButton
            // 
            okButton.Anchor = AnchorStyles.Bottom;
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(47, 152);
            okButton.Name = "qat";
            okButton.Size = new Size(75, 20);
            okButton.TabIndex = 5;
            okButton.Text = "ОК";
            okButton.Click += okButton_Click;
            // 
            // newParamButtonEdit
            // 
            newParamButtonEdit.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            newParamButtonEdit.EditValue = "";
            newParamButtonEdit.Enabled = false;
            newParamButtonEdit.Location = new Point(20, 127);
            newParamButtonEdit.Name = "qau";
            newParamButtonEdit.Properties.Buttons.AddRange(new[]
                {new EditorButton(ButtonPredefines.Plus)});
            newParamButtonEdit.Properties.NullText = "";
            newParamButtonEdit.Size = new Size(139, 20);
            toolTipItem1.Text = "Существующие параметры:";
            superToolTip1.Items.Add(toolTipItem1);
            newParamButtonEdit.SuperTip = superToolTip1;
            newParamButtonEdit.TabIndex = 7;
            newParamButtonEdit.ButtonPressed += newParamButtonEdit_ButtonPressed;
            newParamButtonEdit.EditValueChanged += newParamButtonEdit_EditValueChanged;
            // 
            // valueTextEdit
            // 
            valueTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            valueTextEdit.EditValue = "";
            valueTextEdit.Location = new Point(84, 3);
            valueTextEdit.Name = "qav";
            valueTextEdit.Size = new Size(75, 20);
            valueTextEdit.TabIndex = 8;
            valueTextEdit.Visible = false;
            valueTextEdit.Enter += valueTextEdit_Enter;
            valueTextEdit.KeyDown += ValueEdit_KeyDown;
            // 
            // valueBoolCheckEdit
            // 
            valueBoolCheckEdit.Location = new Point(108, 4);
            valueBoolCheckEdit.Name = "qaw";
            valueBoolCheckEdit.Properties.Caption = "";
            valueBoolCheckEdit.Size = new Size(17, 19);
            valueBoolCheckEdit.TabIndex = 9;
            // 
            // ValueOrReestrUC
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(valueBoolCheckEdit);
            Controls.Add(valueTextEdit);
            Controls.Add(newParamButtonEdit);
            Controls.Add(okButton);
            Controls.Add(paramsListBox);
            Controls.Add(registryCheckEdit);
            Controls.Add(valueCheckEdit);
            Controls.Add(valueSpinEdit);
            MinimumSize = new Size(170, 180);
            Name = "ValueOrReestrUC";
            Size = new Size(168, 178);
            Load += ValueOrReestrUC_Load;
            ((System.ComponentModel.ISupportInitialize) valueSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) valueCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) registryCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) paramsListBox).EndInit();
            ((System.ComponentModel.ISupportInitialize) newParamButtonEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) valueTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize) valueBoolCheckEdit.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
