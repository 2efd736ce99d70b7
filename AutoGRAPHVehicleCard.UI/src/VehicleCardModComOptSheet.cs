/*
 * An options panel, built on the inherited module control, that shows one checkbox docked at the
 * top, bound through the inherited bs binding source to its autosetSettings member.
 */
namespace AutoGRAPHVehicleCard.UI
{
    using AGInterfaces.UI;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class VehicleCardModComOptSheet : ModuleControl
    {
        private IContainer components = null;
        private CheckEdit checkEdit1;

        public VehicleCardModComOptSheet()
        {
            // The checkbox and its data binding exist only after this call, so the constructor
            // runs it before anything else.
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; when disposing is false, only the
            // base cleanup runs.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Binds the checkbox's EditValue to the Certified member of the inherited bs source;
        /// BeginInit/EndInit hold off initialization of bs and the checkbox properties until every
        /// setting is applied.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkEdit1 = new CheckEdit();
            ((ISupportInitialize) this.bs).BeginInit();
            ((ISupportInitialize) this.checkEdit1.Properties).BeginInit();
            base.SuspendLayout();
            this.checkEdit1.DataBindings.Add(new Binding("EditValue", this.bs, "autosetSettings", true));
            this.checkEdit1.Dock = DockStyle.Top;
            this.checkEdit1.Location = new Point(0, 0);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = AStr.CertifiedText;
            this.checkEdit1.Size = new Size(360, 0x13);
            this.checkEdit1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.Controls.Add(this.checkEdit1);
            base.Name = "VehicleCardModComOptSheet";
            base.Size = new Size(360, 100);
            this.Text = AStr.OptionsText;
            ((ISupportInitialize) this.bs).EndInit();
            ((ISupportInitialize) this.checkEdit1.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
