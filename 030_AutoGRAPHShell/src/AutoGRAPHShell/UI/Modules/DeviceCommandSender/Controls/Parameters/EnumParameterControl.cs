/*
 * A generic control that lets the user pick a value of type T from a DevExpress lookup that shows
 * each item's Description and stores its Value. Each edit is passed on to the base class's change
 * notification, and the pick is read back as text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.Modules.DeviceCommandSender.Commands.Parameters;

namespace AutoGRAPHShell.UI.Modules.DeviceCommandSender.Controls.Parameters
{
    public abstract class EnumParameterControl<T> : ParameterControl
    {
        private readonly EnumParameter<T> parameter;

        private IContainer rur;
        private DevExpress.XtraEditors.LookUpEdit rus;

        protected override IXtraResizableControl XtraResizableControl => rus;

        [Obsolete("Для переводов. Используй с параметрами")]
        protected EnumParameterControl()
        {
            InitializeComponent();
        }

        public override string GetStringValue()
        {
            // EditValue holds the picked row's Value member, so this returns T's own ToString, not
            // the shown Description.
            return ((T)rus.EditValue).ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (rur != null))
                rur.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.rus = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.rus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // rus
            // 
            this.rus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rus.Location = new System.Drawing.Point(0, 0);
            this.rus.Name = "cmbEnumParameter";
            // 
            // 
            // 
            this.rus.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rus.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", "")});
            this.rus.Properties.DisplayMember = "Description";
            this.rus.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.rus.Properties.ShowFooter = false;
            this.rus.Properties.ShowHeader = false;
            this.rus.Properties.ShowLines = false;
            this.rus.Properties.ValidateOnEnterKey = true;
            this.rus.Properties.ValueMember = "Value";
            this.rus.Size = new System.Drawing.Size(244, 20);
            this.rus.TabIndex = 0;
            this.rus.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // EnumParameterControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rus);
            this.Name = "EnumParameterControl";
            ((System.ComponentModel.ISupportInitialize)(this.rus.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            // Relays each edit of rus to the base class's change notification.
            OnValueChanged();
        }
    }
}
