using System;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class CoordinatesParameterControl : ParameterControl
    {
        private readonly CoordinatesParameterBase parameter;
        private int coordinateType;

        protected override DevExpress.Utils.Controls.IXtraResizableControl XtraResizableControl => this.textEdit;

        /// <summary>
        ///  Не используй этот конструктор сам!
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)]
        public CoordinatesParameterControl()
        {
            InitializeComponent();
        }

        public CoordinatesParameterControl(CoordinatesParameterBase parameter) : base(parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            SetTextBoxParameters(this.coordinateType);
        }

        public override string GetStringValue()
        {
            return this.parameter.GetStringValue(this.textEdit.Text);
        }

        private void SetTextBoxParameters(int type)
        {
            this.textEdit.Properties.Mask.EditMask = this.parameter.CoordinateMasks[type];
            this.textEdit.Properties.NullValuePrompt = this.parameter.CoordinatePlaceholders[type];
            this.textEdit.Text = this.textEdit.Text;
            OnValueChanged();
        }

        void MaskTypeOnClick(object sender, ButtonPressedEventArgs e)
        {
            this.coordinateType = (this.coordinateType + 1) % this.parameter.CoordinateMasks.Length;
            SetTextBoxParameters(this.coordinateType);
        }

        void textEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.textEdit.DoValidate();
            OnValueChanged();
        }

        private void textEdit_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (string.IsNullOrEmpty(this.textEdit.Text))
                e.Cancel = true;
		}

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used. 
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var maskButton = new EditorButtonImageOptions();
            this.textEdit = new DevExpress.XtraEditors.ButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEdit
            // 
            this.textEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEdit.Location = new System.Drawing.Point(0, 0);
            this.textEdit.Name = "textEdit";
            this.textEdit.Properties.NullValuePromptShowForEmptyValue = true;
            this.textEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "Formats", -1, true, true, false, maskButton, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), new DevExpress.Utils.SerializableAppearanceObject(), "", null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.textEdit.Properties.EditValueChangedDelay = 300;
            this.textEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.textEdit.Properties.Mask.AutoComplete = AutoCompleteType.Optimistic;
            this.textEdit.Properties.Mask.BeepOnError = true;
            this.textEdit.Properties.Mask.MaskType = MaskType.RegEx;
            this.textEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEdit.Properties.ShowNullValuePromptWhenFocused = true;
            this.textEdit.Size = new System.Drawing.Size(305, 20);
            this.textEdit.TabIndex = 1;
            this.textEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.MaskTypeOnClick);
            this.textEdit.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            this.textEdit.Validating += new System.ComponentModel.CancelEventHandler(this.textEdit_Validating);
            // 
            // CoordinatesParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textEdit);
            this.Name = "CoordinateParameter";
            this.Size = new System.Drawing.Size(305, 88);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.ButtonEdit textEdit;
    }
}
