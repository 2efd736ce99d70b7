/*
 * Modal dialog for choosing a column's horizontal alignment from a combo box. The caller sets
 * AlignmentType, shows the form, and reads AlignmentType back after OK. On Load the combo is
 * filled from arr_AlignmentType, and the stored alignment is then applied, so a value set before
 * loading still takes effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using AGInterfaces;
using ResourceLibrary;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public class ESEditAlignColumn : DevExpress.XtraEditors.XtraForm
    {
        private HAlignment alignment;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider validationProvider;
        private DevExpress.XtraEditors.GroupControl gbData;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.ComboBoxEdit cbData;

        /// <summary>
        /// Combo index i maps to enum value i + 1, so index 0 reads as (HAlignment)1. None is
        /// stored as Center, so the combo always gets an item.
        /// </summary>
        public HAlignment AlignmentType
        {
            get
            {
                return  ((HAlignment)(this.cbData.SelectedIndex + 1));
            }
            set
            {
                if (value == HAlignment.None)
                {
                    value = HAlignment.Center;
                }
                this.cbData.SelectedIndex = (int)value - 1;
                this.alignment = value;
            }
        }

        /// <summary>
        /// The order of these entries sets the combo indices that AlignmentType maps to enum
        /// values.
        /// </summary>
        [Translatable]
        public string[] arr_AlignmentType = new string[]
        {
            CommonStrings.HAlignment_Left_,
            CommonStrings.HAlignment_Right_,
            CommonStrings.HAlignment_Left
        };

        public ESEditAlignColumn()
        {
            this.InitializeComponent();
        }

        private void ESEditAlignColumn_Load(object sender, EventArgs e)
        {
            this.cbData.Properties.Items.AddRange(this.arr_AlignmentType);
            this.cbData.Properties.DropDownRows = this.arr_AlignmentType.Length;
            this.cbData.SelectedIndex = 0;
            // Reapplies the value kept in the field now that the combo has its items.
            this.AlignmentType = this.alignment;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider();
            this.gbData = new DevExpress.XtraEditors.GroupControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.cbData = new DevExpress.XtraEditors.ComboBoxEdit();
            ((ISupportInitialize)this.validationProvider).BeginInit();
            ((ISupportInitialize)this.gbData).BeginInit();
            this.gbData.SuspendLayout();
            ((ISupportInitialize)this.cbData.Properties).BeginInit();
            base.SuspendLayout();
            this.btnCancel.Anchor = AnchorStyles.Bottom;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(223, 58);
            this.btnCancel.Name = "_btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = CommonStrings._Cancel;
            this.btnOk.Anchor = AnchorStyles.Bottom;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(120, 58);
            this.btnOk.Name = "_btnOk";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = CommonStrings._OK;
            this.validationProvider.ValidationMode = ValidationMode.Manual;
            this.gbData.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.gbData.Controls.Add(this.lblName);
            this.gbData.Controls.Add(this.cbData);
            this.gbData.Location = new Point(0, 0);
            this.gbData.Name = "_gbData";
            this.gbData.Size = new Size(417, 50);
            this.gbData.TabIndex = 0;
            this.gbData.Text = CommonStrings._Format;
            this.lblName.Location = new Point(12, 26);
            this.lblName.Name = "_lblName";
            this.lblName.Size = new Size(51, 13);
            this.lblName.TabIndex = 9;
            this.lblName.Text = CommonStrings._Alignment_;
            this.cbData.Location = new Point(153, 23);
            this.cbData.Name = "_cbData";
            this.cbData.Properties.Buttons.AddRange(new EditorButton[]
            {
                new EditorButton(ButtonPredefines.Combo)
            });
            this.cbData.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cbData.Size = new Size(259, 20);
            this.cbData.TabIndex = 8;
            base.AcceptButton = this.btnOk;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new Size(417, 90);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.btnOk);
            base.Controls.Add(this.gbData);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.MaximizeBox = false;
            base.Name = "ESEditAlignColumn";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = CommonStrings._Align_Column;
            base.TopMost = true;
            this.Load += new EventHandler(this.ESEditAlignColumn_Load);
            ((ISupportInitialize)this.validationProvider).EndInit();
            ((ISupportInitialize)this.gbData).EndInit();
            this.gbData.ResumeLayout(false);
            this.gbData.PerformLayout();
            ((ISupportInitialize)this.cbData.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
