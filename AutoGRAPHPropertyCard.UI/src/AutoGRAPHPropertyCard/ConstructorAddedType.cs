/*
 * Asks the user which kind of element to add. The fixed dialog shows five radio options with the
 * first one preselected. When the form closes, by any means, the chosen index is mapped to an
 * ElementType and stored in AddedType for the caller to read.
 */
using AGInterfaces;
using DevExpress.XtraEditors;

namespace AutoGRAPHPropertyCard
{
    public class ConstructorAddedType : XtraForm
	{
        public ElementType AddedType { get; set; } = ElementType.Devices;

        [TranslatableAttribute]
        public string Question = "What would you like to add?";

        private System.ComponentModel.IContainer components = null;
        private LabelControl question;
        private SimpleButton okButton;
        private RadioGroup radioGroup1;

        public ConstructorAddedType()
        {
            InitializeComponent();
            question.Text = Question;
            radioGroup1.SelectedIndex = 0;
        }

        private void Dialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Indexes follow the item order set in InitializeComponent. A negative index (nothing
            // selected) falls to default and keeps the previous AddedType, which is Devices unless
            // it was set.
            switch (radioGroup1.SelectedIndex)
            {
                case 0: AddedType = ElementType.Devices; break;
                case 1: AddedType = ElementType.Drivers; break;
                case 2: AddedType = ElementType.GeoFences; break;
                case 3: AddedType = ElementType.Implements; break;
                case 4: AddedType = ElementType.ObjectTask; break;
                default: break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.question = new LabelControl();
            this.okButton = new SimpleButton();
            this.radioGroup1 = new RadioGroup();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // question
            // 
            this.question.AutoSizeMode = LabelAutoSizeMode.None;
            this.question.Location = new System.Drawing.Point(9, 9);
            this.question.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.question.Name = "question";
            this.question.Size = new System.Drawing.Size(376, 21);
            this.question.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(305, 170);
            this.okButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 4;
            this.okButton.Text = "OK";
            // 
            // radioGroup1
            // 
            this.radioGroup1.Location = new System.Drawing.Point(9, 37);
            this.radioGroup1.Name = "radioGroup1";
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem((short)0, "Device"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Driver"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem((short)2, "Geofence"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem((short)3, "Implement"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem((short)4, "Task")});
            this.radioGroup1.Size = new System.Drawing.Size(376, 130);
            this.radioGroup1.TabIndex = 6;
            // 
            // ConstructorAddedType
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 202);
            this.Controls.Add(this.radioGroup1);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.question);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConstructorAddedType";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
