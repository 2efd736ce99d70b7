using System;
using System.Linq;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public class CheckBoxesParameterControl : ParameterControl
    {
        private readonly CheckBoxesParameter parameter;
        private CheckEdit[] checks;

        protected override DevExpress.Utils.Controls.IXtraResizableControl XtraResizableControl => this.layoutControl;

        /// <summary>
        ///  Не используй этот конструктор сам!
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", true)]
        public CheckBoxesParameterControl()
        {
            InitializeComponent();
        }

        public CheckBoxesParameterControl(CheckBoxesParameter parameter) : base(parameter)
        {
            InitializeComponent();
            this.parameter = parameter;
            SetChecks();
        }

        private void SetChecks()
        {
            var checks = this.checks = this.parameter.Values
                .Select(GenerateCheckEdit)
                .ToArray();

            LayoutControlItem[] items = checks
                .Select(c => new DevExpress.XtraLayout.LayoutControlItem
                {
                    Text = string.Empty,
                    TextVisible = false,
                    Control = c
                })
                .ToArray();

            this.layoutControl.BeginUpdate();
            try
            {
                foreach (var item in items)
                    this.layoutControlGroup.Add(item);
            }
            finally
            {
                this.layoutControl.EndUpdate();
            }
        }

        private CheckEdit GenerateCheckEdit(EnumParameterValue<int> value)
        {
            var check = new CheckEdit
            {
                Text = value.Description,
                Tag = value.Value,
            };
            check.CheckedChanged += OnCheckedChanged;
            return check;
        }

        private void OnCheckedChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        public override string GetStringValue()
        {
            int value = this.checks
                .Where(c => c.Checked)
                .Sum(c => (int)c.Tag);
            return value.ToString();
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
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(912, 395, 650, 400);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(258, 146);
            this.layoutControl.AutoSize = true;
            this.layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.TabIndex = 3;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.Text = "Root";
            this.layoutControlGroup.TextVisible = false;
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup.Size = new System.Drawing.Size(258, 146);
            this.layoutControlGroup.Name = "Root";
            // 
            // CheckBoxesParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CheckBoxesParameter";
            this.Size = new System.Drawing.Size(258, 146);
            this.Controls.Add(this.layoutControl);
            this.AutoSize = true;

            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
    }
}
