using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    partial class SensorMainSettingsUC
    {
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
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.FixEd = new DevExpress.XtraEditors.SpinEdit();
            this.fixLbl = new DevExpress.XtraEditors.LabelControl();
            this.ImageCb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.DescriptionButton = new DevExpress.XtraEditors.ButtonEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.ImageLabel = new DevExpress.XtraEditors.LabelControl();
            this.ColorColor = new DevExpress.XtraEditors.ColorEdit();
            this.ColorLabel = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.OffStatusCb = new DevExpress.XtraEditors.CheckEdit();
            this.OffColorLabel = new DevExpress.XtraEditors.LabelControl();
            this.OffColorColor = new DevExpress.XtraEditors.ColorEdit();
            this.OffDescriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.OffDescriptionButton = new DevExpress.XtraEditors.ButtonEdit();
            this.OffImageLabel = new DevExpress.XtraEditors.LabelControl();
            this.OffImageCb = new DevExpress.XtraEditors.ImageComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixEd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffStatusCb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffColorColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffDescriptionButton.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffImageCb.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.FixEd);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(351, 32);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 10);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(211, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Время фиксации данных в памяти накопителя";
            // 
            // FixEd
            // 
            this.FixEd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FixEd.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.FixEd.Location = new System.Drawing.Point(261, 7);
            this.FixEd.Name = "FixEd";
            this.FixEd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.FixEd.Properties.Mask.EditMask = "d";
            this.FixEd.Properties.MaxValue = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.FixEd.Size = new System.Drawing.Size(80, 20);
            this.FixEd.TabIndex = 3;
            // 
            // fixLbl
            // 
            this.fixLbl.Location = new System.Drawing.Point(14, 53);
            this.fixLbl.Name = "fixLbl";
            this.fixLbl.Size = new System.Drawing.Size(34, 13);
            this.fixLbl.TabIndex = 0;
            this.fixLbl.Text = "Подпись";
            // 
            // ImageCb
            // 
            this.ImageCb.Location = new System.Drawing.Point(89, 50);
            this.ImageCb.Name = "ImageCb";
            this.ImageCb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ImageCb.Properties.DropDownRows = 12;
            this.ImageCb.Size = new System.Drawing.Size(80, 20);
            this.ImageCb.TabIndex = 1;
            // 
            // DescriptionButton
            // 
            this.DescriptionButton.Location = new System.Drawing.Point(89, 24);
            this.DescriptionButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.DescriptionButton.Name = "DescriptionButton";
            this.DescriptionButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DescriptionButton.Size = new System.Drawing.Size(252, 20);
            this.DescriptionButton.TabIndex = 33;
            this.DescriptionButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.DescriptionButton_ButtonClick);
            this.DescriptionButton.EditValueChanged += new System.EventHandler(this.DescriptionButton_EditValueChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.ImageLabel);
            this.groupControl1.Controls.Add(this.ColorColor);
            this.groupControl1.Controls.Add(this.ColorLabel);
            this.groupControl1.Controls.Add(this.DescriptionButton);
            this.groupControl1.Controls.Add(this.fixLbl);
            this.groupControl1.Controls.Add(this.ImageCb);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl1.Location = new System.Drawing.Point(0, 32);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(351, 75);
            this.groupControl1.TabIndex = 34;
            this.groupControl1.Text = "Штатное состояние";
            // 
            // ImageLabel
            // 
            this.ImageLabel.Location = new System.Drawing.Point(181, 53);
            this.ImageLabel.Name = "ImageLabel";
            this.ImageLabel.Size = new System.Drawing.Size(29, 13);
            this.ImageLabel.TabIndex = 36;
            this.ImageLabel.Text = "Цвет:";
            // 
            // ColorColor
            // 
            this.ColorColor.EditValue = System.Drawing.Color.Empty;
            this.ColorColor.Location = new System.Drawing.Point(241, 50);
            this.ColorColor.Name = "ColorColor";
            this.ColorColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ColorColor.Properties.StoreColorAsInteger = true;
            this.ColorColor.Size = new System.Drawing.Size(100, 20);
            this.ColorColor.TabIndex = 35;
            this.ColorColor.Properties.ShowSystemColors = false;
            // 
            // ColorLabel
            // 
            this.ColorLabel.Location = new System.Drawing.Point(14, 27);
            this.ColorLabel.Name = "ColorLabel";
            this.ColorLabel.Size = new System.Drawing.Size(57, 13);
            this.ColorLabel.TabIndex = 34;
            this.ColorLabel.Text = "Обозначение";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.OffStatusCb);
            this.groupControl2.Controls.Add(this.OffColorLabel);
            this.groupControl2.Controls.Add(this.OffColorColor);
            this.groupControl2.Controls.Add(this.OffDescriptionLabel);
            this.groupControl2.Controls.Add(this.OffDescriptionButton);
            this.groupControl2.Controls.Add(this.OffImageLabel);
            this.groupControl2.Controls.Add(this.OffImageCb);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Location = new System.Drawing.Point(0, 107);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new System.Drawing.Size(351, 97);
            this.groupControl2.TabIndex = 35;
            this.groupControl2.Text = "Сработка системы";
            // 
            // OffStatusCb
            // 
            this.OffStatusCb.Location = new System.Drawing.Point(14, 23);
            this.OffStatusCb.Name = "OffStatusCb";
            this.OffStatusCb.Properties.Caption = "&Настроить сработку системы";
            this.OffStatusCb.Size = new System.Drawing.Size(327, 19);
            this.OffStatusCb.TabIndex = 37;
            this.OffStatusCb.CheckedChanged += new System.EventHandler(this.OffStatusCb_CheckedChanged);
            // 
            // OffColorLabel
            // 
            this.OffColorLabel.Enabled = false;
            this.OffColorLabel.Location = new System.Drawing.Point(181, 75);
            this.OffColorLabel.Name = "OffColorLabel";
            this.OffColorLabel.Size = new System.Drawing.Size(29, 13);
            this.OffColorLabel.TabIndex = 36;
            this.OffColorLabel.Text = "Цвет:";
            // 
            // OffColorColor
            // 
            this.OffColorColor.EditValue = System.Drawing.Color.Empty;
            this.OffColorColor.Enabled = false;
            this.OffColorColor.Location = new System.Drawing.Point(241, 72);
            this.OffColorColor.Name = "OffColorColor";
            this.OffColorColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OffColorColor.Properties.StoreColorAsInteger = true;
            this.OffColorColor.Size = new System.Drawing.Size(100, 20);
            this.OffColorColor.TabIndex = 35;
            this.OffColorColor.Properties.ShowSystemColors = false;
            // 
            // OffDescriptionLabel
            // 
            this.OffDescriptionLabel.Enabled = false;
            this.OffDescriptionLabel.Location = new System.Drawing.Point(14, 49);
            this.OffDescriptionLabel.Name = "OffDescriptionLabel";
            this.OffDescriptionLabel.Size = new System.Drawing.Size(57, 13);
            this.OffDescriptionLabel.TabIndex = 34;
            this.OffDescriptionLabel.Text = "Обозначение";
            // 
            // OffDescriptionButton
            // 
            this.OffDescriptionButton.Enabled = false;
            this.OffDescriptionButton.Location = new System.Drawing.Point(89, 46);
            this.OffDescriptionButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.OffDescriptionButton.Name = "OffDescriptionButton";
            this.OffDescriptionButton.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.OffDescriptionButton.Size = new System.Drawing.Size(252, 20);
            this.OffDescriptionButton.TabIndex = 33;
            this.OffDescriptionButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OffDescriptionButton_ButtonClick);
            this.OffDescriptionButton.EditValueChanged += new System.EventHandler(this.OffDescriptionButton_EditValueChanged);
            // 
            // OffImageLabel
            // 
            this.OffImageLabel.Enabled = false;
            this.OffImageLabel.Location = new System.Drawing.Point(14, 75);
            this.OffImageLabel.Name = "OffImageLabel";
            this.OffImageLabel.Size = new System.Drawing.Size(34, 13);
            this.OffImageLabel.TabIndex = 0;
            this.OffImageLabel.Text = "Подпись";
            // 
            // OffImageCb
            // 
            this.OffImageCb.Enabled = false;
            this.OffImageCb.Location = new System.Drawing.Point(89, 72);
            this.OffImageCb.Name = "OffImageCb";
            this.OffImageCb.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.OffImageCb.Properties.DropDownRows = 12;
            this.OffImageCb.Size = new System.Drawing.Size(80, 20);
            this.OffImageCb.TabIndex = 1;
            // 
            // SensorMainSettingsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl2);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.panelControl1);
            this.Name = "SensorMainSettingsUC";
            this.Size = new System.Drawing.Size(351, 204);
            this.Load += new System.EventHandler(this.TranslateLabels);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FixEd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ImageCb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DescriptionButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ColorColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffStatusCb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffColorColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffDescriptionButton.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OffImageCb.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelControl panelControl1;
        private LabelControl labelControl1;
        private SpinEdit FixEd;
        private LabelControl fixLbl;
        private ImageComboBoxEdit ImageCb;
        private ButtonEdit DescriptionButton;
        private GroupControl groupControl1;
        private LabelControl ImageLabel;
        private ColorEdit ColorColor;
        private LabelControl ColorLabel;
        private GroupControl groupControl2;
        private LabelControl OffImageLabel;
        private ImageComboBoxEdit OffImageCb;
        private ColorEdit OffColorColor;
        private CheckEdit OffStatusCb;
        private LabelControl OffColorLabel;
        private ButtonEdit OffDescriptionButton;
        private LabelControl OffDescriptionLabel;
    }
}
