namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpComOptImplControlSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl labelMesAcqTime;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit spinEditMesAcqTime;
        private DevExpress.XtraEditors.SpinEdit editRigidBandMargin;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItemResetValue;
        private DevExpress.XtraBars.BarButtonItem barButtonItemUnlinkFromParent;
        private DevExpress.XtraBars.BarButtonItem barButtonItemRevertToParent;
        private DevExpress.XtraBars.PopupMenu popupMenuECOMOffChangeTheshold;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            components = new System.ComponentModel.Container();
            this.spinEditMesAcqTime = new DevExpress.XtraEditors.SpinEdit();
            this.labelMesAcqTime = new DevExpress.XtraEditors.LabelControl();
            this.editRigidBandMargin = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemResetValue = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemUnlinkFromParent = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemRevertToParent = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenuECOMOffChangeTheshold = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMesAcqTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editRigidBandMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuECOMOffChangeTheshold)).BeginInit();
            this.SuspendLayout();
            // 
            // spinEditMesAcqTime
            // 
            this.spinEditMesAcqTime.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditMesAcqTime.Location = new System.Drawing.Point(120, 24);
            this.spinEditMesAcqTime.Margin = new System.Windows.Forms.Padding(0);
            this.spinEditMesAcqTime.Name = "spinEditMesAcqTime";
            this.spinEditMesAcqTime.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.spinEditMesAcqTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMesAcqTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditMesAcqTime.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinEditMesAcqTime.Properties.IsFloatValue = false;
            this.spinEditMesAcqTime.Properties.Mask.EditMask = "N00";
            this.spinEditMesAcqTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditMesAcqTime.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spinEditMesAcqTime.Size = new System.Drawing.Size(72, 20);
            this.spinEditMesAcqTime.TabIndex = 5;
            this.spinEditMesAcqTime.Tag = "MFC_COM_Create/Measurement Acquition Time";
            // 
            // labelMesAcqTime
            // 
            this.labelMesAcqTime.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMesAcqTime.Location = new System.Drawing.Point(0, 24);
            this.labelMesAcqTime.Margin = new System.Windows.Forms.Padding(0);
            this.labelMesAcqTime.Name = "labelMesAcqTime";
            this.labelMesAcqTime.Size = new System.Drawing.Size(120, 20);
            this.labelMesAcqTime.TabIndex = 4;
            this.labelMesAcqTime.Text = "Measurement acq. time:";
            // 
            // editRigidBandMargin
            // 
            this.editRigidBandMargin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.editRigidBandMargin.Location = new System.Drawing.Point(120, 0);
            this.editRigidBandMargin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.editRigidBandMargin.Name = "editRigidBandMargin";
            this.editRigidBandMargin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.editRigidBandMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.editRigidBandMargin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.editRigidBandMargin.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.editRigidBandMargin.Properties.IsFloatValue = false;
            this.editRigidBandMargin.Properties.Mask.EditMask = "N00";
            this.editRigidBandMargin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.editRigidBandMargin.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.editRigidBandMargin.Size = new System.Drawing.Size(72, 20);
            this.editRigidBandMargin.TabIndex = 1;
            this.editRigidBandMargin.Tag = "MFC_COM_Create/Rigid Band Margin";
            // 
            // labelControl7
            // 
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.Location = new System.Drawing.Point(0, 0);
            this.labelControl7.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(120, 20);
            this.labelControl7.TabIndex = 0;
            this.labelControl7.Text = "Rigid band margin (px):";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemResetValue,
            this.barButtonItemUnlinkFromParent,
            this.barButtonItemRevertToParent});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(207, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 67);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(207, 0);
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
            this.barDockControlRight.Location = new System.Drawing.Point(207, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 67);
            // 
            // barButtonItemResetValue
            // 
            this.barButtonItemResetValue.Caption = "Reset Value";
            this.barButtonItemResetValue.Id = 0;
            this.barButtonItemResetValue.Name = "barButtonItemResetValue";
            this.barButtonItemResetValue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemResetValue_ItemClick);
            // 
            // barButtonItemUnlinkFromParent
            // 
            this.barButtonItemUnlinkFromParent.Caption = "Unlink from parent";
            this.barButtonItemUnlinkFromParent.Id = 1;
            this.barButtonItemUnlinkFromParent.Name = "barButtonItemUnlinkFromParent";
            this.barButtonItemUnlinkFromParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemUnlinkFromParent_ItemClick);
            // 
            // barButtonItemRevertToParent
            // 
            this.barButtonItemRevertToParent.Caption = "Revert to Parent";
            this.barButtonItemRevertToParent.Id = 2;
            this.barButtonItemRevertToParent.Name = "barButtonItemRevertToParent";
            this.barButtonItemRevertToParent.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItemRevertToParent_ItemClick);
            // 
            // popupMenuECOMOffChangeTheshold
            // 
            this.popupMenuECOMOffChangeTheshold.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemResetValue),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemUnlinkFromParent),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemRevertToParent)});
            this.popupMenuECOMOffChangeTheshold.Manager = this.barManager;
            this.popupMenuECOMOffChangeTheshold.Name = "popupMenuECOMOffChangeTheshold";
            this.popupMenuECOMOffChangeTheshold.ShowCaption = true;
            // 
            // DeviceDataHandlerGrpComOptImplControlSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.editRigidBandMargin);
            this.Controls.Add(this.labelMesAcqTime);
            this.Controls.Add(this.spinEditMesAcqTime);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DeviceDataHandlerGrpComOptImplControlSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(207, 67);
            this.Text = "Device Data Handler";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpComOptImplControlSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMesAcqTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editRigidBandMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuECOMOffChangeTheshold)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
