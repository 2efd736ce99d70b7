/*
 * Settings sheet holding a single check box docked to the top. The check box's value is bound to a
 * property exposed by the inherited binding source bs, so toggling it updates that property.
 */
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderModComOptSheet : global::AGInterfaces.UI.ModuleControl
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::DevExpress.XtraEditors.CheckEdit checkEditOption;
        public OnlineDeviceProviderModComOptSheet()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The BeginInit and EndInit calls on bs and on the editor properties bracket the setup, so
        /// both finish initializing only after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEditOption = new global::DevExpress.XtraEditors.CheckEdit();
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkEditOption.Properties)).BeginInit();
            base.SuspendLayout();
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).DataBindings.Add(new global::System.Windows.Forms.Binding(global::StringResolver.Decode("", 59278), this.bs, global::StringResolver.Decode("", 60913), true));
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).Dock = global::System.Windows.Forms.DockStyle.Top;
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).Location = new global::System.Drawing.Point(0, 0);
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).Name = global::StringResolver.Decode("", 58193);
            ((global::DevExpress.XtraEditors.Repository.BaseRepositoryItemCheckEdit)(this.checkEditOption.Properties)).Caption = global::StringResolver.Decode("", 58662);
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).Size = new global::System.Drawing.Size(360, 19);
            ((global::System.Windows.Forms.Control)(this.checkEditOption)).TabIndex = 0;
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            base.Controls.Add((global::System.Windows.Forms.Control)(this.checkEditOption));
            base.Name = global::StringResolver.Decode("", 62379);
            base.Size = new global::System.Drawing.Size(360, 206);
            this.Text = global::StringResolver.Decode("", 60595);
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.checkEditOption.Properties)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
