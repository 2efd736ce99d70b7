namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptGFControlSheet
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

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.seGFSpeedTimeDelay = new DevExpress.XtraEditors.SpinEdit();
            this.lblGFSpeedTimeDelay = new DevExpress.XtraEditors.LabelControl();
            this.seCCoef = new DevExpress.XtraEditors.SpinEdit();
            this.lblCCoef = new DevExpress.XtraEditors.LabelControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.menuItemInherit = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemOverride = new DevExpress.XtraBars.BarButtonItem();
            this.menuItemRevert = new DevExpress.XtraBars.BarButtonItem();
            this.linkPopupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.lblGFSpeedData = new DevExpress.XtraEditors.LabelControl();
            this.seGFZeroCrossSpeedData = new DevExpress.XtraEditors.SpinEdit();
            this.lblGFZeroCrossSpeedData = new DevExpress.XtraEditors.LabelControl();
            this.seGFZeroCrossSpeedTimeDelay = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFSpeedTimeDelay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCCoef.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFZeroCrossSpeedData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFZeroCrossSpeedTimeDelay.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // seGFSpeedTimeDelay
            // 
            this.seGFSpeedTimeDelay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seGFSpeedTimeDelay.Location = new System.Drawing.Point(120, 24);
            this.seGFSpeedTimeDelay.Margin = new System.Windows.Forms.Padding(0);
            this.seGFSpeedTimeDelay.Name = "seGFSpeedTimeDelay";
            this.seGFSpeedTimeDelay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.seGFSpeedTimeDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.seGFSpeedTimeDelay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seGFSpeedTimeDelay.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seGFSpeedTimeDelay.Properties.IsFloatValue = false;
            this.seGFSpeedTimeDelay.Properties.Mask.EditMask = "000";
            this.seGFSpeedTimeDelay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seGFSpeedTimeDelay.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seGFSpeedTimeDelay.Size = new System.Drawing.Size(72, 20);
            this.seGFSpeedTimeDelay.TabIndex = 5;
            this.seGFSpeedTimeDelay.Tag = "MS43210";
            // 
            // lblGFSpeedTimeDelay
            // 
            this.lblGFSpeedTimeDelay.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGFSpeedTimeDelay.Location = new System.Drawing.Point(0, 24);
            this.lblGFSpeedTimeDelay.Margin = new System.Windows.Forms.Padding(0);
            this.lblGFSpeedTimeDelay.Name = "lblGFSpeedTimeDelay";
            this.lblGFSpeedTimeDelay.Size = new System.Drawing.Size(120, 20);
            this.lblGFSpeedTimeDelay.TabIndex = 4;
            this.lblGFSpeedTimeDelay.Text = "Время усреднения f";
            // 
            // seCCoef
            // 
            this.seCCoef.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seCCoef.Location = new System.Drawing.Point(120, 0);
            this.seCCoef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.seCCoef.Name = "seCCoef";
            this.seCCoef.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.seCCoef.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.seCCoef.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seCCoef.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.seCCoef.Properties.IsFloatValue = false;
            this.seCCoef.Properties.Mask.EditMask = "000";
            this.seCCoef.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seCCoef.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seCCoef.Size = new System.Drawing.Size(72, 20);
            this.seCCoef.TabIndex = 1;
            this.seCCoef.Tag = "MS43234";
            // 
            // lblCCoef
            // 
            this.lblCCoef.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblCCoef.Location = new System.Drawing.Point(0, 0);
            this.lblCCoef.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblCCoef.Name = "lblCCoef";
            this.lblCCoef.Size = new System.Drawing.Size(120, 20);
            this.lblCCoef.TabIndex = 0;
            this.lblCCoef.Text = "Коэффициент 1C";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuItemInherit,
            this.menuItemOverride,
            this.menuItemRevert});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(445, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 67);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(445, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 67);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(445, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 67);
            // 
            // menuItemInherit
            // 
            this.menuItemInherit.Caption = "Наследовать";
            this.menuItemInherit.Id = 0;
            this.menuItemInherit.Name = "menuItemInherit";
            this.menuItemInherit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnContextMenuItemInheritClick);
            // 
            // menuItemOverride
            // 
            this.menuItemOverride.Caption = "Переопределить";
            this.menuItemOverride.Id = 1;
            this.menuItemOverride.Name = "menuItemOverride";
            this.menuItemOverride.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnContextMenuItemOverrideClick);
            // 
            // menuItemRevert
            // 
            this.menuItemRevert.Caption = "Отменить изменения";
            this.menuItemRevert.Id = 2;
            this.menuItemRevert.Name = "menuItemRevert";
            this.menuItemRevert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnContextMenuItemRevertClick);
            // 
            // linkPopupMenu
            // 
            this.linkPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemInherit),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemOverride),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemRevert)});
            this.linkPopupMenu.Manager = this.barManager;
            this.linkPopupMenu.Name = "linkPopupMenu";
            this.linkPopupMenu.ShowCaption = true;
            // 
            // lblGFSpeedData
            // 
            this.lblGFSpeedData.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGFSpeedData.Location = new System.Drawing.Point(226, 0);
            this.lblGFSpeedData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblGFSpeedData.Name = "lblGFSpeedData";
            this.lblGFSpeedData.Size = new System.Drawing.Size(120, 20);
            this.lblGFSpeedData.TabIndex = 2;
            this.lblGFSpeedData.Text = "Данные скорости плана f";
            // 
            // seGFZeroCrossSpeedData
            // 
            this.seGFZeroCrossSpeedData.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seGFZeroCrossSpeedData.Location = new System.Drawing.Point(346, 0);
            this.seGFZeroCrossSpeedData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.seGFZeroCrossSpeedData.Name = "seGFZeroCrossSpeedData";
            this.seGFZeroCrossSpeedData.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.seGFZeroCrossSpeedData.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.seGFZeroCrossSpeedData.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seGFZeroCrossSpeedData.Properties.IsFloatValue = false;
            this.seGFZeroCrossSpeedData.Properties.Mask.EditMask = "000";
            this.seGFZeroCrossSpeedData.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seGFZeroCrossSpeedData.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seGFZeroCrossSpeedData.Size = new System.Drawing.Size(72, 20);
            this.seGFZeroCrossSpeedData.TabIndex = 3;
            this.seGFZeroCrossSpeedData.Tag = "MS43210";
            // 
            // lblGFZeroCrossSpeedData
            // 
            this.lblGFZeroCrossSpeedData.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblGFZeroCrossSpeedData.Location = new System.Drawing.Point(226, 24);
            this.lblGFZeroCrossSpeedData.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblGFZeroCrossSpeedData.Name = "lblGFZeroCrossSpeedData";
            this.lblGFZeroCrossSpeedData.Size = new System.Drawing.Size(120, 20);
            this.lblGFZeroCrossSpeedData.TabIndex = 6;
            this.lblGFZeroCrossSpeedData.Text = "Данные скорости v";
            // 
            // seGFZeroCrossSpeedTimeDelay
            // 
            this.seGFZeroCrossSpeedTimeDelay.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.seGFZeroCrossSpeedTimeDelay.Location = new System.Drawing.Point(346, 24);
            this.seGFZeroCrossSpeedTimeDelay.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.seGFZeroCrossSpeedTimeDelay.Name = "seGFZeroCrossSpeedTimeDelay";
            this.seGFZeroCrossSpeedTimeDelay.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.seGFZeroCrossSpeedTimeDelay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.seGFZeroCrossSpeedTimeDelay.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.seGFZeroCrossSpeedTimeDelay.Properties.IsFloatValue = false;
            this.seGFZeroCrossSpeedTimeDelay.Properties.Mask.EditMask = "000";
            this.seGFZeroCrossSpeedTimeDelay.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.seGFZeroCrossSpeedTimeDelay.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.seGFZeroCrossSpeedTimeDelay.Size = new System.Drawing.Size(72, 20);
            this.seGFZeroCrossSpeedTimeDelay.TabIndex = 7;
            this.seGFZeroCrossSpeedTimeDelay.Tag = "MS43210";
            // 
            // DeviceDataHandlerGrpComOptGFControlSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lblCCoef);
            this.Controls.Add(this.seCCoef);
            this.Controls.Add(this.lblGFSpeedData);
            this.Controls.Add(this.seGFZeroCrossSpeedData);
            this.Controls.Add(this.lblGFSpeedTimeDelay);
            this.Controls.Add(this.seGFSpeedTimeDelay);
            this.Controls.Add(this.lblGFZeroCrossSpeedData);
            this.Controls.Add(this.seGFZeroCrossSpeedTimeDelay);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DeviceDataHandlerGrpComOptGFControlSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(445, 67);
            this.Text = "Fixed-speed scheme";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnSetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnGetControlSettings);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFSpeedTimeDelay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seCCoef.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFZeroCrossSpeedData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seGFZeroCrossSpeedTimeDelay.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblCCoef;
        private DevExpress.XtraEditors.LabelControl lblGFSpeedTimeDelay;
        private DevExpress.XtraEditors.SpinEdit seGFSpeedTimeDelay;
        private DevExpress.XtraEditors.SpinEdit seCCoef;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem menuItemInherit;
        private DevExpress.XtraBars.BarButtonItem menuItemOverride;
        private DevExpress.XtraBars.BarButtonItem menuItemRevert;
        private DevExpress.XtraBars.PopupMenu linkPopupMenu;
        private DevExpress.XtraEditors.LabelControl lblGFZeroCrossSpeedData;
        private DevExpress.XtraEditors.SpinEdit seGFZeroCrossSpeedTimeDelay;
        private DevExpress.XtraEditors.LabelControl lblGFSpeedData;
        private DevExpress.XtraEditors.SpinEdit seGFZeroCrossSpeedData;
    }
}
