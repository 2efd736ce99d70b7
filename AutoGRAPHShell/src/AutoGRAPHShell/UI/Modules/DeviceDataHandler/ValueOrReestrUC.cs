/*
 * Lets the user pick either a literal value or the name of a registry parameter for a
 * ValueOrReestrParam, inside a popup. The CurrentParam setter pushes a param into the controls. It
 * enables either the literal editors or the registry list according to IsReestrUsed, and shows the
 * spin, text or check editor by type. The getter reads the controls back into the same cached
 * object. OK, Return in an editor or a double-click on the list calls ApplyAndClose, which hands
 * CurrentParam to the owning ValueOrReestrPopupContainer and closes the popup. The plus button on
 * the new-name box adds that name, applies it and then opens the group property editor for a new
 * RegistryProperty.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class ValueOrReestrUC : UserControl
    {
        /// <summary>
        /// Cached parameter object. The getter writes into it and returns this same instance, and
        /// the list selection handler updates its ParamName directly.
        /// </summary>
        private ValueOrReestrParam paramValue;
        internal ValueOrReestrParam CurrentParam
        {
            // Reading this property changes the cached object: it copies every control into
            // paramValue, and DoValidate runs first so a half-typed spin value is committed to
            // EditValue. The value field takes the check state for Boolean and the spin value for
            // every other type, String included, while valueStr always takes the text box.
            // ParamName changes only when a list item is selected, so with no selection the
            // previous name stays.
            get
            {
                if (paramValue == null)
                    paramValue = new ValueOrReestrParam();
                paramValue.IsReestrUsed = !valueRadio.Checked;
                // IsStringValue is refreshed only while the control is shown, because a child of a
                // hidden control reports Visible as false and would clear the flag.
                if (Visible)
                    paramValue.IsStringValue = textEdit.Visible;
                numericEdit.DoValidate();
                switch(propType)
                {
                    default:
                        paramValue.value = (System.ValueType)numericEdit.EditValue;
                        break;
                    case PropType.Boolean:
                        paramValue.value = boolCheck.Checked;
                        break;
                }
                paramValue.valueStr = textEdit.Text;
                if (paramsListBox.SelectedItem != null)
                    paramValue.ParamName = paramsListBox.SelectedItem.ToString();
                return paramValue;
            }
            set
            {
                // A null assignment replaces the cache with a fresh empty param and leaves the
                // controls as they were.
                if (value == null)
                {
                    paramValue = new ValueOrReestrParam();
                    return;
                }
                // Either the literal editors or the registry list and new-name box are enabled,
                // never both, matching the radio state set below. For example, IsReestrUsed = true
                // checks reestrRadio and disables the spin, text and check editors.
                numericEdit.Enabled = textEdit.Enabled = 
                    boolCheck.Enabled = !value.IsReestrUsed;
                valueRadio.Checked = !value.IsReestrUsed;
                newParamEdit.Enabled = paramsListBox.Enabled = value.IsReestrUsed;
                reestrRadio.Checked = value.IsReestrUsed;
                if (propType == PropType.Boolean)
                    boolCheck.Checked = value.value is bool ? (bool)value.value : false;
                else
                    numericEdit.EditValue = value.value;

                textEdit.Text = value.valueStr;
                paramsListBox.SelectedItem = value.ParamName;
                // The text editor wins whenever the param is flagged as string or the type is
                // String, even for a numeric or Boolean type. Focus goes to the visible literal
                // editor only in value mode and to the list in registry mode.
                if (value.IsStringValue || propType == PropType.String)
                {
                    numericEdit.Visible = false;
                    boolCheck.Visible = false;
                    textEdit.Visible = true;
                    if (!value.IsReestrUsed)
                        textEdit.Focus();
                }
                else
                    if (propType == PropType.Boolean)
                    {
                        numericEdit.Visible = false;
                        textEdit.Visible = false;
                        boolCheck.Visible = true;
                    }
                    else
                    {
                        numericEdit.Visible = true;
                        boolCheck.Visible = false;
                        textEdit.Visible = false;
                        if (!value.IsReestrUsed)
                            numericEdit.Focus();
                    }
                if (value.IsReestrUsed)
                    paramsListBox.Focus();
                // Keeps the caller's object itself, so later getter calls change that object.
                paramValue = value;
            }
        }
        /// <summary>
        /// Map from name to type from the properties registry. RefreshParams reloads it and lists
        /// only the names whose type equals propType.
        /// </summary>
        private Dictionary<string, PropType> propTypes = new Dictionary<string, PropType>();
        private IAutoGRAPHShell shellProvider;
        private System.Guid currentGuid;
        private PropType propType;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SpinEdit numericEdit;
        private DevExpress.XtraEditors.CheckEdit valueRadio;
        private DevExpress.XtraEditors.CheckEdit reestrRadio;
        private DevExpress.XtraEditors.ListBoxControl paramsListBox;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraEditors.ButtonEdit newParamEdit;
        private DevExpress.XtraEditors.TextEdit textEdit;
        private DevExpress.XtraEditors.CheckEdit boolCheck;
        [Translatable]
        public string str_CreateNewRegistryPropertySuperTip = "Создать новый регистрируемый в журнале параметр и выбрать его значение на основе данной настройки";
        [Translatable]
        public string str_NewParameter = "Новый параметр";
        /// <summary>
        /// This constructor does not call setAGParams, so shellProvider stays null: RefreshParams
        /// then lists nothing and the plus button does nothing.
        /// </summary>
        public ValueOrReestrUC()
        {
            InitializeComponent();
            CurrentParam = new ValueOrReestrParam();
            // Clears the new-name box so the NullText prompt set in InitNewParamHint shows.
            newParamEdit.EditValue = null;
        }
        public ValueOrReestrUC(ValueOrReestrParam value, IAutoGRAPHShell _shellProvider, System.Guid _currGuid, PropType _propType)
        {
            InitializeComponent();
            setAGParams(_shellProvider, _currGuid, _propType);
            CurrentParam = value;
            newParamEdit.EditValue = null;
        }
        private void ValueOrReestrUC_Load(object sender, System.EventArgs e)
        {
            InitNewParamHint();
        }
        /// <summary>
        /// Runs at Load, so values assigned to the public string fields after construction are the
        /// ones used for the tooltip and the empty-box prompt.
        /// </summary>
        private void InitNewParamHint()
        {
            SuperToolTip et = new SuperToolTip();
            et.Items.Clear();
            et.Items.Add(str_CreateNewRegistryPropertySuperTip);
            newParamEdit.SuperTip = et;
            newParamEdit.Properties.NullText = str_NewParameter;
        }
        /// <summary>
        /// Bounds are converted to decimal for the spin editor, and an omitted bound keeps the
        /// editor's current limit. A double outside decimal's range makes the cast throw
        /// OverflowException.
        /// </summary>
        public void setTypeAndLimits(bool isFloat, double? min = null, double? max = null)
        {
            numericEdit.Properties.IsFloatValue = isFloat;
            if (max.HasValue)
                numericEdit.Properties.MaxValue = (decimal)max.Value;
            if (min.HasValue)
                numericEdit.Properties.MinValue = (decimal)min.Value;
        }
        /// <summary>
        /// Reloads the scheme's registry names for currentGuid, keeps those that pass
        /// IsSamePropType and reselects the cached ParamName. It then shows the editor for
        /// propType. Unlike the CurrentParam setter, it ignores IsStringValue.
        /// </summary>
        private void RefreshParams()
        {
            if (shellProvider != null)
            {
                propTypes = shellProvider.PropertiesRegistry.GetPropTypes(ElementType.Scheme, currentGuid, true);
                paramsListBox.Items.Clear();
                if (propTypes != null)
                {
                    paramsListBox.Items.AddRange(propTypes.Where(IsSamePropType).Select(e => e.Key).ToArray());
                    paramsListBox.SelectedItem = paramValue.ParamName;
                }
            }
            if (propType == PropType.String)
            {
                numericEdit.Visible = false;
                boolCheck.Visible = false;
                textEdit.Visible = true;
                if (valueRadio.Checked)
                    textEdit.Focus();
            }
            else
            {
                if (propType == PropType.Boolean)
                {
                    numericEdit.Visible = false;
                    textEdit.Visible = false;
                    boolCheck.Visible = true;
                    if (valueRadio.Checked)
                        boolCheck.Focus();
                }
                else
                {
                    numericEdit.Visible = true;
                    boolCheck.Visible = false;
                    textEdit.Visible = false;
                    if (valueRadio.Checked)
                        numericEdit.Focus();
                }
            }
        }
        public void RefreshValue(ValueOrReestrParam value)
        {
            CurrentParam = value;
        }
        /// <summary>
        /// Both radios share this handler and RadioGroupIndex 0, so one switch raises it for each
        /// of the pair. Entering registry mode selects the first list item, which through
        /// SelectedIndexChanged overwrites the cached ParamName.
        /// </summary>
        private void radio_CheckedChanged(object sender, System.EventArgs e)
        {
            paramsListBox.Enabled = newParamEdit.Enabled = !valueRadio.Checked;
            numericEdit.Enabled = textEdit.Enabled = boolCheck.Enabled = valueRadio.Checked;
            if (valueRadio.Checked)
            {
                if (numericEdit.Visible)
                    numericEdit.Focus();
                if (textEdit.Visible)
                    textEdit.Focus();
                if (boolCheck.Visible)
                    boolCheck.Focus();
            }
            else
            {
                if (paramsListBox.Items.Count > 0)
                    paramsListBox.SelectedIndex = 0;
                paramsListBox.Focus();
            }
        }

        private void newParamEdit_EditValueChanged(object sender, System.EventArgs e)
        {
            // The plus button stays enabled only while RegistryProperty.checkPropertyName accepts
            // the typed name.
            newParamEdit.Properties.Buttons[0].Enabled = RegistryProperty.checkPropertyName(newParamEdit.Text);
        }

        private void ApplyAndClose()
        {
            // Does nothing unless the control sits directly in a
            // ValueOrReestrPopupContainerPopupForm whose owner is a ValueOrReestrPopupContainer.
            var parentEdit = Parent as ValueOrReestrPopupContainerPopupForm;
            if (parentEdit != null)
            {
                var parentValue = parentEdit.OwnerEdit as ValueOrReestrPopupContainer;
                if (parentValue != null)
                {
                    // The getter runs before FireEditValueChanged, so listeners already see the
                    // refreshed param.
                    parentValue.currentParam = CurrentParam;
                    parentValue.FireEditValueChanged();
                    parentEdit.HidePopupForm();
                    parentValue.Focus();
                    parentValue.ClosePopup();
                }
            }
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            ApplyAndClose();
        }

        private void paramsListBox_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ApplyAndClose();
        }

        private void newParamEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:
                    var ag = shellProvider;
                    if (ag == null) break;
                    // RefreshParams reloads the list first, so the typed name is appended after
                    // the existing ones. ApplyAndClose then commits that name in registry mode and
                    // closes the popup before the property editor opens for prop.
                    var propName = (string)newParamEdit.EditValue;
                    var prop = new RegistryProperty(propName) {type = propType};
                    RefreshParams();
                    paramValue.ParamName = newParamEdit.Text;
                    paramValue.IsReestrUsed = true;
                    paramsListBox.Items.Add(newParamEdit.Text);
                    paramsListBox.SelectedItem = newParamEdit.Text;
                    ApplyAndClose();
                    var slot = (IPropertiesRegistryProvider)shellProvider.PropertiesRegistry;
                    slot.ShowGroupPropertyEditor(ElementType.Scheme, currentGuid, prop, false, false);
                    break;
            }
        }

        private void paramsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (paramsListBox.SelectedItem != null)
                paramValue.ParamName = paramsListBox.SelectedItem.ToString();
        }

        private void editor_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch(e.KeyCode)
            {
                case Keys.Return:
                    // Return is marked handled so the editor does not process it further, then the
                    // choice is committed and the popup closes.
                    e.Handled = true;
                    ApplyAndClose();
                    break;
            }
        }

        public void setDefaultValue(System.ValueType value)
        {
            // A bool goes to the check box, and any other value type goes into the spin editor as
            // it is.
            if (!(value is bool))
                numericEdit.EditValue = value;
            else
                boolCheck.Checked = (bool)value;

        }
        private void numericEdit_Enter(object sender, System.EventArgs e)
        {
            // Selecting all on entry lets typing replace the current number.
            numericEdit.SelectAll();
        }

        private void textEdit_Enter(object sender, System.EventArgs e)
        {
            textEdit.SelectAll();
        }

        public void SetAllowNullInput(DevExpress.Utils.DefaultBoolean allowNullInput)
        {
            numericEdit.Properties.AllowNullInput = allowNullInput;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            this.numericEdit = new DevExpress.XtraEditors.SpinEdit();
            this.valueRadio = new DevExpress.XtraEditors.CheckEdit();
            this.reestrRadio = new DevExpress.XtraEditors.CheckEdit();
            this.paramsListBox = new DevExpress.XtraEditors.ListBoxControl();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.newParamEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.textEdit = new DevExpress.XtraEditors.TextEdit();
            this.boolCheck = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reestrRadio.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.newParamEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolCheck.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDown1
            // 
            this.numericEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numericEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericEdit.Location = new System.Drawing.Point(84, 3);
            this.numericEdit.Name = "numericUpDown1";
            this.numericEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numericEdit.Size = new System.Drawing.Size(75, 20);
            this.numericEdit.TabIndex = 0;
            this.numericEdit.Enter += new System.EventHandler(this.numericEdit_Enter);
            this.numericEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
            // 
            // valueRadio
            // 
            this.valueRadio.EditValue = true;
            this.valueRadio.Location = new System.Drawing.Point(3, 3);
            this.valueRadio.Name = "valueRadio";
            this.valueRadio.Properties.Caption = "";
            this.valueRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.valueRadio.Properties.RadioGroupIndex = 0;
            this.valueRadio.Size = new System.Drawing.Size(75, 19);
            this.valueRadio.TabIndex = 1;
            this.valueRadio.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // reestrRadio
            // 
            this.reestrRadio.Location = new System.Drawing.Point(3, 29);
            this.reestrRadio.Name = "reestrRadio";
            this.reestrRadio.Properties.Caption = "";
            this.reestrRadio.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.reestrRadio.Properties.RadioGroupIndex = 0;
            this.reestrRadio.Size = new System.Drawing.Size(122, 19);
            this.reestrRadio.TabIndex = 2;
            this.reestrRadio.TabStop = false;
            this.reestrRadio.CheckedChanged += new System.EventHandler(this.radio_CheckedChanged);
            // 
            // paramsListBox
            // 
            this.paramsListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.paramsListBox.Enabled = false;
            this.paramsListBox.Location = new System.Drawing.Point(20, 54);
            this.paramsListBox.Name = "listBox1";
            this.paramsListBox.Size = new System.Drawing.Size(139, 71);
            this.paramsListBox.TabIndex = 4;
            this.paramsListBox.SelectedIndexChanged += new System.EventHandler(this.paramsListBox_SelectedIndexChanged);
            this.paramsListBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.paramsListBox_MouseDoubleClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(47, 152);
            this.okButton.Name = "simpleButton1";
            this.okButton.Size = new System.Drawing.Size(75, 20);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "Ок";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // newParamEdit
            // 
            this.newParamEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.newParamEdit.EditValue = "";
            this.newParamEdit.Enabled = false;
            this.newParamEdit.Location = new System.Drawing.Point(20, 127);
            this.newParamEdit.Name = "buttonEdit1";
            this.newParamEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
            this.newParamEdit.Properties.NullText = "";
            this.newParamEdit.Size = new System.Drawing.Size(139, 20);
            toolTipItem1.Text = "";
            superToolTip1.Items.Add(toolTipItem1);
            this.newParamEdit.SuperTip = superToolTip1;
            this.newParamEdit.TabIndex = 7;
            this.newParamEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.newParamEdit_ButtonPressed);
            this.newParamEdit.EditValueChanged += new System.EventHandler(this.newParamEdit_EditValueChanged);
            // 
            // textEdit
            // 
            this.textEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textEdit.EditValue = "";
            this.textEdit.Location = new System.Drawing.Point(84, 3);
            this.textEdit.Name = "textEdit";
            this.textEdit.Size = new System.Drawing.Size(75, 20);
            this.textEdit.TabIndex = 8;
            this.textEdit.Visible = false;
            this.textEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            this.textEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.editor_KeyDown);
            // 
            // boolCheck
            // 
            this.boolCheck.Location = new System.Drawing.Point(108, 4);
            this.boolCheck.Name = "boolCheck";
            this.boolCheck.Properties.Caption = "";
            this.boolCheck.Size = new System.Drawing.Size(17, 19);
            this.boolCheck.TabIndex = 9;
            // 
            // ValueOrReestrUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.paramsListBox);
            this.Controls.Add(this.reestrRadio);
            this.Controls.Add(this.valueRadio);
            this.Controls.Add(this.numericEdit);
            this.Controls.Add(this.boolCheck);
            this.Controls.Add(this.textEdit);
            this.Controls.Add(this.newParamEdit);
            this.Controls.Add(this.okButton);
            this.Name = "ValueOrReestrUC";
            this.MinimumSize = new System.Drawing.Size(170, 180);
            this.Size = new System.Drawing.Size(168, 178);
            this.Load += new System.EventHandler(this.ValueOrReestrUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reestrRadio.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.paramsListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.newParamEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.boolCheck.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Filter for RefreshParams that keeps registry entries whose type equals this control's
        /// propType.
        /// </summary>
        private bool IsSamePropType(KeyValuePair<string, PropType> pair)
        {
            return pair.Value == propType;
        }
    }
}
