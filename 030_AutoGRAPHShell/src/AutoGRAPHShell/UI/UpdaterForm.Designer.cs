namespace AutoGRAPHShell.UI
{
    public partial class UpdaterForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        #region Members

        private DevExpress.XtraEditors.SimpleButton simpleButtonUpdate;
        private DevExpress.XtraEditors.LabelControl labelControlMessage;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanelMain;
        private DevExpress.XtraEditors.CheckEdit checkEditAtStartup;
        private DevExpress.XtraEditors.CheckEdit checkEditBeta;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelRequiredAdmin;
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFtp;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAtStartup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBeta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemUpdate;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRequiredAdmin;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemSpan;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemSkip;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMessage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProgressPanel;
        #endregion

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.simpleButtonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlMessage = new DevExpress.XtraEditors.LabelControl();
            this.progressPanelMain = new DevExpress.XtraWaitForm.ProgressPanel();
            this.checkEditAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.hyperlinkLabelRequiredAdmin = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.checkEditBeta = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupFtp = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemBeta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAtStartup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemUpdate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemRequiredAdmin = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemSkip = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemSpan = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemMessage = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProgressPanel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBeta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFtp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBeta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtStartup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRequiredAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSpan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgressPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonUpdate
            // 
            this.simpleButtonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonUpdate.AutoWidthInLayoutControl = true;
            this.simpleButtonUpdate.Location = new System.Drawing.Point(154, 32);
            this.simpleButtonUpdate.Name = "simpleButtonUpdate";
            this.simpleButtonUpdate.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.simpleButtonUpdate.Size = new System.Drawing.Size(64, 22);
            this.simpleButtonUpdate.StyleController = this.layoutControlMain;
            this.simpleButtonUpdate.TabIndex = 2;
            this.simpleButtonUpdate.Text = "Обновить";
            this.simpleButtonUpdate.Click += new System.EventHandler(this.OnSimpleButtonUpdateClicked);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AutoScroll = false;
            this.layoutControlMain.Controls.Add(this.hyperlinkLabelRequiredAdmin);
            this.layoutControlMain.Controls.Add(this.simpleButtonUpdate);
            this.layoutControlMain.Controls.Add(this.labelControlMessage);
            this.layoutControlMain.Controls.Add(this.progressPanelMain);
            this.layoutControlMain.Controls.Add(this.checkEditAtStartup);
            this.layoutControlMain.Controls.Add(this.checkEditBeta);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(379, 177);
            this.layoutControlMain.TabIndex = 9;
            // 
            // labelControlMessage
            // 
            this.labelControlMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlMessage.Appearance.Options.UseTextOptions = true;
            this.labelControlMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlMessage.Location = new System.Drawing.Point(7, 7);
            this.labelControlMessage.Name = "labelControlMessage";
            this.labelControlMessage.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.labelControlMessage.Size = new System.Drawing.Size(365, 1);
            this.labelControlMessage.StyleController = this.layoutControlMain;
            this.labelControlMessage.TabIndex = 3;
            // 
            // progressPanelMain
            // 
            this.progressPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanelMain.AnimationToTextDistance = 0;
            this.progressPanelMain.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.progressPanelMain.AppearanceCaption.Options.UseFont = true;
            this.progressPanelMain.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.progressPanelMain.AppearanceDescription.Options.UseFont = true;
            this.progressPanelMain.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanelMain.Appearance.Options.UseBackColor = true;
            this.progressPanelMain.Appearance.Options.UseTextOptions = true;
            this.progressPanelMain.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressPanelMain.BarAnimationElementThickness = 2;
            this.progressPanelMain.Caption = "";
            this.progressPanelMain.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanelMain.Description = "";
            this.progressPanelMain.Location = new System.Drawing.Point(7, 12);
            this.progressPanelMain.Name = "progressPanelMain";
            this.progressPanelMain.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.progressPanelMain.ShowCaption = false;
            this.progressPanelMain.Size = new System.Drawing.Size(365, 16);
            this.progressPanelMain.StyleController = this.layoutControlMain;
            this.progressPanelMain.TabIndex = 4;
            // 
            // checkEditAtStartup
            // 
            this.checkEditAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAtStartup.AutoSizeInLayoutControl = true;
            this.checkEditAtStartup.Location = new System.Drawing.Point(13, 64);
            this.checkEditAtStartup.Name = "checkEditAtStartup";
            this.checkEditAtStartup.Properties.Caption = "Автоматический поиск обновлений при запуске";
            this.checkEditAtStartup.Size = new System.Drawing.Size(102, 19);
            this.checkEditAtStartup.StyleController = this.layoutControlMain;
            this.checkEditAtStartup.TabIndex = 5;
            this.checkEditAtStartup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnAtStartupChecked);
            // 
            // hyperlinkLabelRequiredAdmin
            // 
            this.hyperlinkLabelRequiredAdmin.Appearance.Options.UseTextOptions = true;
            this.hyperlinkLabelRequiredAdmin.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hyperlinkLabelRequiredAdmin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.hyperlinkLabelRequiredAdmin.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelRequiredAdmin.Location = new System.Drawing.Point(333, 36);
            this.hyperlinkLabelRequiredAdmin.Name = "hyperlinkLabelRequiredAdmin";
            this.hyperlinkLabelRequiredAdmin.Size = new System.Drawing.Size(39, 13);
            this.hyperlinkLabelRequiredAdmin.StyleController = this.layoutControlMain;
            this.hyperlinkLabelRequiredAdmin.TabIndex = 8;
            this.hyperlinkLabelRequiredAdmin.Text = "Beta-версия";
            this.hyperlinkLabelRequiredAdmin.Click += new System.EventHandler(this.OpenFtpClient);
            // 
            // checkEditBeta
            // 
            this.checkEditBeta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditBeta.AutoSizeInLayoutControl = true;
            this.checkEditBeta.Location = new System.Drawing.Point(13, 87);
            this.checkEditBeta.Name = "checkEditBeta";
            this.checkEditBeta.Properties.Caption = "Загрузка обновлений из ветки разработки (Beta-версия)";
            this.checkEditBeta.Size = new System.Drawing.Size(76, 19);
            this.checkEditBeta.StyleController = this.layoutControlMain;
            this.checkEditBeta.TabIndex = 6;
            this.checkEditBeta.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnUserAccessLevelChanged);
            // 
            // layoutControlGroupFtp
            // 
            this.layoutControlGroupFtp.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAtStartup,
            this.layoutControlItemBeta});
            this.layoutControlGroupFtp.Location = new System.Drawing.Point(0, 51);
            this.layoutControlGroupFtp.Name = StringResolver.Decode("", 61771);
            this.layoutControlGroupFtp.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroupFtp.Size = new System.Drawing.Size(369, 116);
            this.layoutControlGroupFtp.Text = "Каталоги";
            this.layoutControlGroupFtp.TextVisible = false;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupFtp,
            this.layoutControlItemUpdate,
            this.layoutControlItemRequiredAdmin,
            this.layoutControlItemProgressPanel,
            this.layoutControlItemMessage,
            this.emptySpaceItemSpan,
            this.emptySpaceItemSkip});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroupMain.Size = new System.Drawing.Size(379, 177);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemBeta
            // 
            this.layoutControlItemBeta.Control = this.checkEditBeta;
            this.layoutControlItemBeta.Location = new System.Drawing.Point(0, 23);
            this.layoutControlItemBeta.Name = "laoutControlItemBeta";
            this.layoutControlItemBeta.Size = new System.Drawing.Size(357, 81);
            this.layoutControlItemBeta.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBeta.TextVisible = false;
            // 
            // layoutControlItemAtStartup
            // 
            this.layoutControlItemAtStartup.Control = this.checkEditAtStartup;
            this.layoutControlItemAtStartup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAtStartup.Name = "layoutControlItemAtStartup";
            this.layoutControlItemAtStartup.Size = new System.Drawing.Size(357, 23);
            this.layoutControlItemAtStartup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAtStartup.TextVisible = false;
            // 
            // layoutControlItemUpdate
            // 
            this.layoutControlItemUpdate.Control = this.simpleButtonUpdate;
            this.layoutControlItemUpdate.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemUpdate.Location = new System.Drawing.Point(147, 25);
            this.layoutControlItemUpdate.Name = "layoutControlItemUpdate";
            this.layoutControlItemUpdate.Size = new System.Drawing.Size(68, 26);
            this.layoutControlItemUpdate.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemUpdate.TextVisible = false;
            this.layoutControlItemUpdate.TrimClientAreaToControl = false;
            // 
            // layoutControlItemRequiredAdmin
            // 
            this.layoutControlItemRequiredAdmin.Control = this.hyperlinkLabelRequiredAdmin;
            this.layoutControlItemRequiredAdmin.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItemRequiredAdmin.Location = new System.Drawing.Point(326, 25);
            this.layoutControlItemRequiredAdmin.Name = "layoutControlItemRequiredAdmin";
            this.layoutControlItemRequiredAdmin.Size = new System.Drawing.Size(43, 26);
            this.layoutControlItemRequiredAdmin.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRequiredAdmin.TextVisible = false;
            this.layoutControlItemRequiredAdmin.TrimClientAreaToControl = false;
            // 
            // emptySpaceItemSkip
            // 
            this.emptySpaceItemSkip.AllowHotTrack = false;
            this.emptySpaceItemSkip.Location = new System.Drawing.Point(0, 25);
            this.emptySpaceItemSkip.Name = "emptySpaceItemSkip";
            this.emptySpaceItemSkip.Size = new System.Drawing.Size(147, 26);
            this.emptySpaceItemSkip.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemSpan
            // 
            this.emptySpaceItemSpan.AllowHotTrack = false;
            this.emptySpaceItemSpan.Location = new System.Drawing.Point(215, 25);
            this.emptySpaceItemSpan.Name = "emptySpaceItemSpan";
            this.emptySpaceItemSpan.Size = new System.Drawing.Size(111, 26);
            this.emptySpaceItemSpan.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemMessage
            // 
            this.layoutControlItemMessage.Control = this.labelControlMessage;
            this.layoutControlItemMessage.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemMessage.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMessage.Name = "layoutControlItemMessage";
            this.layoutControlItemMessage.Size = new System.Drawing.Size(369, 5);
            this.layoutControlItemMessage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMessage.TextVisible = false;
            this.layoutControlItemMessage.TrimClientAreaToControl = false;
            // 
            // layoutControlItemProgressPanel
            // 
            this.layoutControlItemProgressPanel.Control = this.progressPanelMain;
            this.layoutControlItemProgressPanel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemProgressPanel.Location = new System.Drawing.Point(0, 5);
            this.layoutControlItemProgressPanel.Name = "layoutControlItemProgressPanel";
            this.layoutControlItemProgressPanel.Size = new System.Drawing.Size(369, 20);
            this.layoutControlItemProgressPanel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProgressPanel.TextVisible = false;
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(379, 177);
            this.Controls.Add(this.layoutControlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdaterForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка обновлений AutoGRAPH";
            this.Load += new System.EventHandler(this.OnLoad);
            this.Shown += new System.EventHandler(this.OnShown);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBeta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFtp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBeta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtStartup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemUpdate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRequiredAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgressPanel)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
