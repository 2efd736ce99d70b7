/*
 * Lets the user pick one entry of an enumerated parameter from a DevExpress LookUpEdit bound to
 * the parameter's Values list. The list shows each item's Description and stores its Value. When
 * the list is not empty, the constructor preselects the first entry. Every edit-value change is
 * forwarded to OnValueChanged, and the selection is turned into text by casting EditValue to T and
 * calling ToString. The parameterless constructor only builds the designer layout, with no data
 * source.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Controls;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    /// <summary>
    /// Элемент управления для перечисления
    /// </summary>
    /// <typeparam name="T">Тип перечисления</typeparam>
    public abstract class EnumParameterControl<T> : ParameterControl
    {
        private readonly EnumParameter<T> _parameter;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LookUpEdit lookUpEdit;

        /// <summary>
        /// Для переводов. Используй с параметрами
        /// </summary>
        [Obsolete("Для переводов. Используй с параметрами", false)]
        protected EnumParameterControl()
        {
            InitializeComponent();
        }

        protected EnumParameterControl(EnumParameter<T> parameter) : base(parameter)
        {
            InitializeComponent();
            _parameter = parameter;
            // Each item in Values must expose Description and Value members, because
            // InitializeComponent binds DisplayMember and ValueMember to those names.
            lookUpEdit.Properties.DataSource = parameter.Values;
            if (parameter.Values.Count > 0)
                lookUpEdit.EditValue = parameter.Values[0].Value;
        }

        protected override IXtraResizableControl XtraResizableControl
        {
            get { return lookUpEdit; }
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            OnValueChanged();
        }

        public override string GetStringValue()
        {
            // EditValue holds the Value member of the chosen item, so it is cast back to T before
            // formatting.
            return ((T) this.lookUpEdit.EditValue).ToString();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize) (this.lookUpEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpEdit
            // 
            this.lookUpEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lookUpEdit.Location = new System.Drawing.Point(0, 0);
            this.lookUpEdit.Name = "lookUpEdit";
            this.lookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.lookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEdit.Properties.Columns.AddRange(
                new LookUpColumnInfo[] {new LookUpColumnInfo("Description", "")});
            this.lookUpEdit.Properties.DisplayMember = "Description";
            this.lookUpEdit.Properties.ShowFooter = false;
            this.lookUpEdit.Properties.ShowHeader = false;
            this.lookUpEdit.Properties.ShowLines = false;
            this.lookUpEdit.Properties.ValidateOnEnterKey = true;
            this.lookUpEdit.Properties.ValueMember = "Value";
            this.lookUpEdit.Size = new System.Drawing.Size(244, 20);
            this.lookUpEdit.TabIndex = 0;
            this.lookUpEdit.EditValueChanged += OnEditValueChanged;
            // 
            // EnumParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lookUpEdit);
            this.Name = "EnumParameterControl";
            ((System.ComponentModel.ISupportInitialize) (this.lookUpEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
