namespace JallaDex.UI
{
    public partial class ucModuleIndividualImageCursor
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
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
            this.bEnableImageRotation = new DevExpress.XtraEditors.CheckEdit();
            this.bUseStandardCursor = new DevExpress.XtraEditors.CheckEdit();
            this.lbOffsetImageCursor = new DevExpress.XtraEditors.CheckEdit();
            this.rbOffsetTransparentColor = new DevExpress.XtraEditors.CheckEdit();
            this.lbOffsetImageName = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bEnableImageRotation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bUseStandardCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOffsetImageCursor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbOffsetTransparentColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOffsetImageName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // bEnableImageRotation
            // 
            this.bEnableImageRotation.EditValue = true;
            this.bEnableImageRotation.Location = new System.Drawing.Point(3, 3);
            this.bEnableImageRotation.Name = "bEnableImageRotation";
            this.bEnableImageRotation.Properties.Caption = "Использовать поворот изображения под углом направления мыши";
            this.bEnableImageRotation.Size = new System.Drawing.Size(214, 19);
            this.bEnableImageRotation.TabIndex = 0;
            // 
            // bUseStandardCursor
            // 
            this.bUseStandardCursor.EditValue = true;
            this.bUseStandardCursor.Location = new System.Drawing.Point(3, 28);
            this.bUseStandardCursor.Name = "bUseStandardCursor";
            this.bUseStandardCursor.Properties.Caption = "Использовать стандартный курсор";
            this.bUseStandardCursor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.bUseStandardCursor.Properties.RadioGroupIndex = 1;
            this.bUseStandardCursor.Size = new System.Drawing.Size(120, 19);
            this.bUseStandardCursor.TabIndex = 1;
            this.bUseStandardCursor.Click += new System.EventHandler(this.RdButtonSelectStateChanged);
            // 
            // lbOffsetImageCursor
            // 
            this.lbOffsetImageCursor.Location = new System.Drawing.Point(129, 28);
            this.lbOffsetImageCursor.Name = "lbOffsetImageCursor";
            this.lbOffsetImageCursor.Properties.Caption = "Курсор";
            this.lbOffsetImageCursor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.lbOffsetImageCursor.Properties.RadioGroupIndex = 1;
            this.lbOffsetImageCursor.Size = new System.Drawing.Size(97, 19);
            this.lbOffsetImageCursor.TabIndex = 2;
            this.lbOffsetImageCursor.TabStop = false;
            this.lbOffsetImageCursor.Click += new System.EventHandler(this.RdButtonSelectStateChanged);
            // 
            // rbOffsetTransparentColor
            // 
            this.rbOffsetTransparentColor.Location = new System.Drawing.Point(232, 28);
            this.rbOffsetTransparentColor.Name = "rbOffsetTransparentColor";
            this.rbOffsetTransparentColor.Properties.Caption = "Прозрачный цвет";
            this.rbOffsetTransparentColor.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.rbOffsetTransparentColor.Properties.RadioGroupIndex = 1;
            this.rbOffsetTransparentColor.Size = new System.Drawing.Size(113, 19);
            this.rbOffsetTransparentColor.TabIndex = 3;
            this.rbOffsetTransparentColor.TabStop = false;
            this.rbOffsetTransparentColor.Click += new System.EventHandler(this.RdButtonSelectStateChanged);
            // 
            // rbOffsetImageName
            // 
            this.lbOffsetImageName.Location = new System.Drawing.Point(5, 53);
            this.lbOffsetImageName.Name = "rbOffsetImageName";
            this.lbOffsetImageName.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default)});
            this.lbOffsetImageName.Properties.NullText = "";
            this.lbOffsetImageName.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lbOffsetImageName.Properties.PopupSizeable = false;
            this.lbOffsetImageName.Properties.PopupWidth = 90;
            this.lbOffsetImageName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lbOffsetImageName.Properties.DisplayMember = "name";
            this.lbOffsetImageName.Properties.DropDownRows = 5;
            this.lbOffsetImageName.Properties.ShowFooter = false;
            this.lbOffsetImageName.Properties.ShowHeader = false;
            this.lbOffsetImageName.Properties.ValueMember = "index";
            this.lbOffsetImageName.Size = new System.Drawing.Size(221, 20);
            this.lbOffsetImageName.TabIndex = 4;
            // 
            // ucModuleIndividualImageCursor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbOffsetImageName);
            this.Controls.Add(this.rbOffsetTransparentColor);
            this.Controls.Add(this.lbOffsetImageCursor);
            this.Controls.Add(this.bUseStandardCursor);
            this.Controls.Add(this.bEnableImageRotation);
            this.Name = "ucModuleIndividualImageCursor";
            this.Size = new System.Drawing.Size(429, 321);
            this.Text = "Использовать стандартный курсор";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.GetSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SetSettings);
            this.Load += new System.EventHandler(this.Initialize);
            ((System.ComponentModel.ISupportInitialize)(this.bEnableImageRotation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bUseStandardCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOffsetImageCursor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbOffsetTransparentColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbOffsetImageName.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit[] arrayOffsetRdButton;
        private DevExpress.XtraEditors.CheckEdit bEnableImageRotation;
        private DevExpress.XtraEditors.CheckEdit bUseStandardCursor;
        private DevExpress.XtraEditors.CheckEdit lbOffsetImageCursor;
        private DevExpress.XtraEditors.CheckEdit rbOffsetTransparentColor;
        private DevExpress.XtraEditors.LookUpEdit lbOffsetImageName;
    }
}
