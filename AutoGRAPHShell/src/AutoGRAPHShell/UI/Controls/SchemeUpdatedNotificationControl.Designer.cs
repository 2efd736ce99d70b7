namespace AutoGRAPHShell.UI.Controls
{
    partial class SchemeUpdatedNotificationControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.updateButton = new DevExpress.XtraEditors.SimpleButton();
            this.continueButton = new DevExpress.XtraEditors.SimpleButton();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.syncSchemesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.syncClassesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.otherClassesCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.captionItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.updateButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.continueButtonItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.rightSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.syncSchemesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.syncClassesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.otherClassesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.descriptionItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.radioSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bottomSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.radioGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.topSpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.syncSchemesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncClassesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherClassesCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueButtonItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncSchemesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncClassesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherClassesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.topSpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.updateButton);
            this.layoutControl.Controls.Add(this.continueButton);
            this.layoutControl.Controls.Add(this.descriptionLabel);
            this.layoutControl.Controls.Add(this.syncSchemesCheckEdit);
            this.layoutControl.Controls.Add(this.syncClassesCheckEdit);
            this.layoutControl.Controls.Add(this.otherClassesCheckEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.LookAndFeel.SkinName = "Office 2010 Silver";
            this.layoutControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(306, 118);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // updateButton
            // 
            this.updateButton.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.updateButton.Location = new System.Drawing.Point(85, 79);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(103, 23);
            this.updateButton.StyleController = this.layoutControl;
            this.updateButton.TabIndex = 0;
            this.updateButton.Text = "Обновить";
            this.updateButton.Click += new System.EventHandler(this.OnButtonClick);
            // 
            // continueButton
            // 
            this.continueButton.DialogResult = System.Windows.Forms.DialogResult.Ignore;
            this.continueButton.Location = new System.Drawing.Point(193, 79);
            this.continueButton.Name = "continueButton";
            this.continueButton.Size = new System.Drawing.Size(103, 23);
            this.continueButton.StyleController = this.layoutControl;
            this.continueButton.TabIndex = 1;
            this.continueButton.Text = "Продолжить";
            this.continueButton.Click += new System.EventHandler(this.OnButtonClick);
            this.continueButton.MouseEnter += new System.EventHandler(this.OnButtonMouseEnter);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 26);
            this.descriptionLabel.MaximumSize = new System.Drawing.Size(312, 0);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(37, 13);
            this.descriptionLabel.StyleController = this.layoutControl;
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "labelControl1";
            // 
            // syncSchemesCheckEdit
            // 
            this.syncSchemesCheckEdit.Location = new System.Drawing.Point(12, 49);
            this.syncSchemesCheckEdit.Name = "syncSchemesCheckEdit";
            this.syncSchemesCheckEdit.Properties.Caption = "Синхронизировать схемы:";
            this.syncSchemesCheckEdit.Properties.RadioGroupIndex = 1;
            this.syncSchemesCheckEdit.Size = new System.Drawing.Size(141, 19);
            this.syncSchemesCheckEdit.StyleController = this.layoutControl;
            this.syncSchemesCheckEdit.TabIndex = 3;
            this.syncSchemesCheckEdit.TabStop = false;
            // 
            // syncClassesCheckEdit
            // 
            this.syncClassesCheckEdit.EditValue = true;
            this.syncClassesCheckEdit.Location = new System.Drawing.Point(12, 72);
            this.syncClassesCheckEdit.Name = "syncClassesCheckEdit";
            this.syncClassesCheckEdit.Properties.Caption = "Синхронизировать классы:";
            this.syncClassesCheckEdit.Properties.RadioGroupIndex = 1;
            this.syncClassesCheckEdit.Size = new System.Drawing.Size(141, 19);
            this.syncClassesCheckEdit.StyleController = this.layoutControl;
            this.syncClassesCheckEdit.TabIndex = 4;
            // 
            // otherClassesCheckEdit
            // 
            this.otherClassesCheckEdit.Location = new System.Drawing.Point(12, 95);
            this.otherClassesCheckEdit.Name = "otherClassesCheckEdit";
            this.otherClassesCheckEdit.Properties.Caption = "Другие классы:";
            this.otherClassesCheckEdit.Properties.RadioGroupIndex = 1;
            this.otherClassesCheckEdit.Size = new System.Drawing.Size(141, 19);
            this.otherClassesCheckEdit.StyleController = this.layoutControl;
            this.otherClassesCheckEdit.TabIndex = 5;
            this.otherClassesCheckEdit.TabStop = false;
            // 
            // rootGroup
            // 
            this.rootGroup.OptionsTableLayoutGroup.ColumnDefinitions.AddRange(new DevExpress.XtraLayout.ColumnDefinition[] {
            new DevExpress.XtraLayout.ColumnDefinition(),
            new DevExpress.XtraLayout.ColumnDefinition()});
            this.rootGroup.OptionsTableLayoutGroup.RowDefinitions.AddRange(new DevExpress.XtraLayout.RowDefinition[] {
            new DevExpress.XtraLayout.RowDefinition(),
            new DevExpress.XtraLayout.RowDefinition(),
            new DevExpress.XtraLayout.RowDefinition(),
            new DevExpress.XtraLayout.RowDefinition()});
            this.rootGroup.Size = new System.Drawing.Size(306, 118);
            this.rootGroup.Text = "Root";
            this.rootGroup.TextVisible = false;
            // 
            // captionItem
            // 
            this.captionItem.AllowHotTrack = false;
            this.captionItem.Location = new System.Drawing.Point(0, 0);
            this.captionItem.Name = "captionItem";
            this.captionItem.Size = new System.Drawing.Size(182, 23);
            this.captionItem.Text = "Подтвердите действие";
            this.captionItem.TextSize = new System.Drawing.Size(182, 17);
            // 
            // updateButtonItem
            // 
            this.updateButtonItem.Control = this.updateButton;
            this.updateButtonItem.Location = new System.Drawing.Point(73, 67);
            this.updateButtonItem.MinSize = new System.Drawing.Size(107, 27);
            this.updateButtonItem.Name = "updateButtonItem";
            this.updateButtonItem.Size = new System.Drawing.Size(107, 27);
            this.updateButtonItem.TextSize = new System.Drawing.Size(0, 17);
            this.updateButtonItem.TextVisible = false;
            // 
            // continueButtonItem
            // 
            this.continueButtonItem.AppearanceItemCaption.BackColor = System.Drawing.Color.Transparent;
            this.continueButtonItem.AppearanceItemCaption.BackColor2 = System.Drawing.Color.Transparent;
            this.continueButtonItem.AppearanceItemCaption.ForeColor = System.Drawing.Color.Black;
            this.continueButtonItem.AppearanceItemCaption.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.continueButtonItem.AppearanceItemCaption.Options.UseBackColor = true;
            this.continueButtonItem.AppearanceItemCaption.Options.UseBorderColor = true;
            this.continueButtonItem.AppearanceItemCaption.Options.UseForeColor = true;
            this.continueButtonItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.continueButtonItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.continueButtonItem.Control = this.continueButton;
            this.continueButtonItem.Location = new System.Drawing.Point(181, 67);
            this.continueButtonItem.MinSize = new System.Drawing.Size(107, 27);
            this.continueButtonItem.Name = "continueButtonItem";
            this.continueButtonItem.Size = new System.Drawing.Size(107, 27);
            this.continueButtonItem.TextLocation = DevExpress.Utils.Locations.Default;
            this.continueButtonItem.TextSize = new System.Drawing.Size(0, 17);
            this.continueButtonItem.TextVisible = false;
            // 
            // leftSpaceItem
            // 
            this.leftSpaceItem.AllowHotTrack = false;
            this.leftSpaceItem.Location = new System.Drawing.Point(0, 67);
            this.leftSpaceItem.MaxSize = new System.Drawing.Size(77, 27);
            this.leftSpaceItem.MinSize = new System.Drawing.Size(77, 27);
            this.leftSpaceItem.Name = "leftSpaceItem";
            this.leftSpaceItem.Size = new System.Drawing.Size(77, 27);
            this.leftSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // rightSpaceItem
            // 
            this.rightSpaceItem.AllowHotTrack = false;
            this.rightSpaceItem.Location = new System.Drawing.Point(288, 67);
            this.rightSpaceItem.MinSize = new System.Drawing.Size(18, 27);
            this.rightSpaceItem.Name = "rightSpaceItem";
            this.rightSpaceItem.Size = new System.Drawing.Size(270, 27);
            this.rightSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // syncSchemesItem
            // 
            this.syncSchemesItem.Control = this.syncSchemesCheckEdit;
            this.syncSchemesItem.Location = new System.Drawing.Point(0, 23);
            this.syncSchemesItem.MaxSize = new System.Drawing.Size(145, 23);
            this.syncSchemesItem.MinSize = new System.Drawing.Size(145, 23);
            this.syncSchemesItem.Name = "syncSchemesItem";
            this.syncSchemesItem.Size = new System.Drawing.Size(145, 23);
            this.syncSchemesItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // syncClassesItem
            // 
            this.syncClassesItem.Control = this.syncClassesCheckEdit;
            this.syncClassesItem.Location = new System.Drawing.Point(0, 23);
            this.syncClassesItem.MaxSize = new System.Drawing.Size(145, 23);
            this.syncClassesItem.MinSize = new System.Drawing.Size(145, 23);
            this.syncClassesItem.Name = "syncClassesItem";
            this.syncClassesItem.Size = new System.Drawing.Size(145, 23);
            this.syncClassesItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // otherClassesItem
            // 
            this.otherClassesItem.Control = this.otherClassesCheckEdit;
            this.otherClassesItem.Location = new System.Drawing.Point(0, 23);
            this.otherClassesItem.MaxSize = new System.Drawing.Size(145, 23);
            this.otherClassesItem.MinSize = new System.Drawing.Size(145, 23);
            this.otherClassesItem.Name = "otherClassesItem";
            this.otherClassesItem.Size = new System.Drawing.Size(145, 23);
            this.otherClassesItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // descriptionItem
            // 
            this.descriptionItem.Control = this.descriptionLabel;
            this.descriptionItem.Location = new System.Drawing.Point(0, 0);
            this.descriptionItem.MaxSize = new System.Drawing.Size(312, 23);
            this.descriptionItem.MinSize = new System.Drawing.Size(312, 23);
            this.descriptionItem.Name = "descriptionItem";
            this.descriptionItem.Size = new System.Drawing.Size(312, 23);
            this.descriptionItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // radioSpaceItem
            // 
            this.radioSpaceItem.AllowHotTrack = false;
            this.radioSpaceItem.Location = new System.Drawing.Point(145, 23);
            this.radioSpaceItem.MaxSize = new System.Drawing.Size(145, 23);
            this.radioSpaceItem.MinSize = new System.Drawing.Size(145, 23);
            this.radioSpaceItem.Name = "radioSpaceItem";
            this.radioSpaceItem.Size = new System.Drawing.Size(145, 23);
            this.radioSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bottomSpaceItem
            // 
            this.bottomSpaceItem.AllowHotTrack = false;
            this.bottomSpaceItem.Location = new System.Drawing.Point(145, 46);
            this.bottomSpaceItem.MaxSize = new System.Drawing.Size(167, 24);
            this.bottomSpaceItem.MinSize = new System.Drawing.Size(167, 24);
            this.bottomSpaceItem.Name = "bottomSpaceItem";
            this.bottomSpaceItem.Size = new System.Drawing.Size(167, 24);
            this.bottomSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // radioGroup
            // 
            this.radioGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.syncSchemesItem,
            this.syncClassesItem,
            this.otherClassesItem});
            this.radioGroup.Location = new System.Drawing.Point(0, 23);
            this.radioGroup.Name = "radioGroup";
            this.radioGroup.OptionsTableLayoutGroup.LayoutOrientation = DevExpress.XtraLayout.Utils.LayoutOrientation.Horizontal;
            this.radioGroup.OptionsTableLayoutItem.ColumnIndex = 1;
            this.radioGroup.OptionsTableLayoutItem.RowIndex = 1;
            this.radioGroup.OptionsTableLayoutItem.RowSpan = 2;
            this.radioGroup.Size = new System.Drawing.Size(312, 47);
            this.radioGroup.Text = "radioGroup";
            // 
            // topSpaceItem
            // 
            this.topSpaceItem.AllowHotTrack = false;
            this.topSpaceItem.Location = new System.Drawing.Point(0, 0);
            this.topSpaceItem.MaxSize = new System.Drawing.Size(312, 23);
            this.topSpaceItem.MinSize = new System.Drawing.Size(312, 23);
            this.topSpaceItem.Name = "topSpaceItem";
            this.topSpaceItem.Size = new System.Drawing.Size(312, 23);
            this.topSpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // SchemeUpdatedNotificationControl
            // 
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.layoutControl);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.LookAndFeel.SkinName = "Black";
            this.Name = "SchemeUpdatedNotificationControl";
            this.Size = new System.Drawing.Size(306, 118);
            this.MouseEnter += new System.EventHandler(this.UpdateBackColor);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.syncSchemesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncClassesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherClassesCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.continueButtonItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncSchemesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.syncClassesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.otherClassesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomSpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.topSpaceItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup rootGroup;
        private DevExpress.XtraEditors.SimpleButton updateButton;
        private DevExpress.XtraEditors.SimpleButton continueButton;
        private DevExpress.XtraLayout.LayoutControlItem updateButtonItem;
        private DevExpress.XtraLayout.LayoutControlItem continueButtonItem;
        private DevExpress.XtraLayout.EmptySpaceItem leftSpaceItem;
        private DevExpress.XtraLayout.SimpleLabelItem captionItem;
        private DevExpress.XtraLayout.EmptySpaceItem rightSpaceItem;
        private DevExpress.XtraEditors.LabelControl descriptionLabel;
        private DevExpress.XtraLayout.LayoutControlItem syncSchemesItem;
        private DevExpress.XtraEditors.CheckEdit syncSchemesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit syncClassesCheckEdit;
        private DevExpress.XtraEditors.CheckEdit otherClassesCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem syncClassesItem;
        private DevExpress.XtraLayout.LayoutControlItem otherClassesItem;
        private DevExpress.XtraLayout.LayoutControlItem descriptionItem;
        private DevExpress.XtraLayout.EmptySpaceItem radioSpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem bottomSpaceItem;
        private DevExpress.XtraLayout.LayoutControlGroup radioGroup;
        private DevExpress.XtraLayout.EmptySpaceItem topSpaceItem;
    }
}
