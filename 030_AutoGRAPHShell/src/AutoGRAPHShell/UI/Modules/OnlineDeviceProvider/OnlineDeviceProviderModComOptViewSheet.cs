/*
 * Settings sheet holding a borderless, transparent radio group with two choices whose item values
 * are 0 and 1. The selected value is bound through the inherited binding source bs.
 */
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public class OnlineDeviceProviderModComOptViewSheet : global::AGInterfaces.UI.ModuleControl
    {
        private global::System.ComponentModel.IContainer components = null;
        private global::DevExpress.XtraEditors.RadioGroup radioGroupView;
        public OnlineDeviceProviderModComOptViewSheet()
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
        /// Unlike the check-box sheet, this setup also sets SettingsGroupIndex to 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.radioGroupView = new global::DevExpress.XtraEditors.RadioGroup();
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.radioGroupView.Properties)).BeginInit();
            base.SuspendLayout();
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).DataBindings.Add(new global::System.Windows.Forms.Binding(global::StringResolver.Decode("", 57504), this.bs, global::StringResolver.Decode("", 63356), true));
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).Dock = global::System.Windows.Forms.DockStyle.Top;
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).Location = new global::System.Drawing.Point(0, 0);
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).Name = global::StringResolver.Decode("", 59077);
            ((global::DevExpress.XtraEditors.Repository.RepositoryItem)(this.radioGroupView.Properties)).Appearance.BackColor = global::System.Drawing.Color.Transparent;
            ((global::DevExpress.XtraEditors.Repository.RepositoryItem)(this.radioGroupView.Properties)).Appearance.Options.UseBackColor = true;
            ((global::DevExpress.XtraEditors.Repository.RepositoryItem)(this.radioGroupView.Properties)).BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupView.Properties.Items.AddRange(new global::DevExpress.XtraEditors.Controls.RadioGroupItem[] {
    new global::DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(0)), global::StringResolver.Decode("", 63296)),
    new global::DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(1)), global::StringResolver.Decode("", 63275))});
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).Size = new global::System.Drawing.Size(360, 57);
            ((global::System.Windows.Forms.Control)(this.radioGroupView)).TabIndex = 0;
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            base.Controls.Add((global::System.Windows.Forms.Control)(this.radioGroupView));
            base.Name = global::StringResolver.Decode("", 60275);
            base.SettingsGroupIndex = 1;
            base.Size = new global::System.Drawing.Size(360, 206);
            this.Text = global::StringResolver.Decode("", 62689);
            ((global::System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.radioGroupView.Properties)).EndInit();
            base.ResumeLayout(false);
        }
    }
}
