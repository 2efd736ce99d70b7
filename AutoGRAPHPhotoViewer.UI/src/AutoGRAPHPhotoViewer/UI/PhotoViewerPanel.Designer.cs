using System;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHPhotoViewer;

namespace AutoGRAPHPhotoViewer.UI
{
    partial class PhotoViewerPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl photosLayout;
        private LayoutControlGroup lcgMain;
        private PanelControl pnlSelCamsHolder;
        private LayoutControlGroup lcgPhotosHolder;
        private CheckedComboBoxEdit cfcbEdit;
        private PopupMenu btnShowPhotoMenu;
        private BarManager barManager1;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl4;
        private BarCheckItem btnShowAll;
        private SimpleButton btnUpdateCams;
        private LabelControl labelControl1;
        private SimpleButton btnApplyVisibleCameras;
        private SimpleButton btnToggleSelectCameras;
        private CheckEdit ctShowCameraNumber;
        private CheckEdit ceShowTime;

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
            this.components = new System.ComponentModel.Container();
            this.photosLayout = new DevExpress.XtraLayout.LayoutControl();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgPhotosHolder = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pnlSelCamsHolder = new DevExpress.XtraEditors.PanelControl();
            this.btnToggleSelectCameras = new DevExpress.XtraEditors.SimpleButton();
            this.ctShowCameraNumber = new DevExpress.XtraEditors.CheckEdit();
            this.ceShowTime = new DevExpress.XtraEditors.CheckEdit();
            this.btnUpdateCams = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnApplyVisibleCameras = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.cfcbEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.btnShowPhotoMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnShowAll = new DevExpress.XtraBars.BarCheckItem();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.photosLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPhotosHolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelCamsHolder)).BeginInit();
            this.pnlSelCamsHolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctShowCameraNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cfcbEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowPhotoMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // photosLayout
            // 
            this.photosLayout.AllowCustomization = false;
            this.photosLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.photosLayout.Location = new System.Drawing.Point(0, 70);
            this.photosLayout.Name = "photosLayout";
            this.photosLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1019, 232, 726, 675);
            this.photosLayout.Root = this.lcgMain;
            this.photosLayout.Size = new System.Drawing.Size(724, 389);
            this.photosLayout.TabIndex = 0;
            this.photosLayout.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ShowPhotoMenu);
            // 
            // lcgMain
            // 
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgMain.GroupBordersVisible = false;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgPhotosHolder});
            this.lcgMain.Location = new System.Drawing.Point(0, 0);
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.lcgMain.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgMain.Size = new System.Drawing.Size(724, 389);
            this.lcgMain.Text = "Photos";
            this.lcgMain.TextVisible = false;
            // 
            // lcgPhotosHolder
            // 
            this.lcgPhotosHolder.CustomizationFormText = ResourceStrings.GetString(25484);
            this.lcgPhotosHolder.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Horizontal;
            this.lcgPhotosHolder.GroupBordersVisible = false;
            this.lcgPhotosHolder.LayoutMode = DevExpress.XtraLayout.Utils.LayoutMode.Flow;
            this.lcgPhotosHolder.Location = new System.Drawing.Point(0, 0);
            this.lcgPhotosHolder.Name = "lcgPhotosHolder";
            this.lcgPhotosHolder.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.lcgPhotosHolder.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.UseParentOptions;
            this.lcgPhotosHolder.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgPhotosHolder.Size = new System.Drawing.Size(724, 389);
            this.lcgPhotosHolder.Text = "Photos";
            this.lcgPhotosHolder.TextVisible = false;
            // 
            // pnlSelCamsHolder
            // 
            this.pnlSelCamsHolder.Controls.Add(this.btnToggleSelectCameras);
            this.pnlSelCamsHolder.Controls.Add(this.ctShowCameraNumber);
            this.pnlSelCamsHolder.Controls.Add(this.ceShowTime);
            this.pnlSelCamsHolder.Controls.Add(this.btnUpdateCams);
            this.pnlSelCamsHolder.Controls.Add(this.labelControl1);
            this.pnlSelCamsHolder.Controls.Add(this.btnApplyVisibleCameras);
            this.pnlSelCamsHolder.Controls.Add(this.cfcbEdit);
            this.pnlSelCamsHolder.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelCamsHolder.Location = new System.Drawing.Point(0, 0);
            this.pnlSelCamsHolder.Name = "pnlSelCamsHolder";
            this.pnlSelCamsHolder.Size = new System.Drawing.Size(724, 70);
            this.pnlSelCamsHolder.TabIndex = 1;
            this.pnlSelCamsHolder.Visible = false;
            // 
            // btnToggleSelectCameras
            // 
            this.btnToggleSelectCameras.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnToggleSelectCameras.Location = new System.Drawing.Point(649, 24);
            this.btnToggleSelectCameras.Name = "btnToggleSelectCameras";
            this.btnToggleSelectCameras.Size = new System.Drawing.Size(70, 23);
            this.btnToggleSelectCameras.TabIndex = 7;
            this.btnToggleSelectCameras.Text = "Show All";
            this.btnToggleSelectCameras.Click += new System.EventHandler(this.BtnToggleSelectCameras_Click);
            // 
            // ctShowCameraNumber
            // 
            this.ctShowCameraNumber.EditValue = true;
            this.ctShowCameraNumber.Location = new System.Drawing.Point(6, 29);
            this.ctShowCameraNumber.MenuManager = this.barManager1;
            this.ctShowCameraNumber.Name = "ctShowCameraNumber";
            this.ctShowCameraNumber.Properties.Caption = "Show Camera Number";
            this.ctShowCameraNumber.Size = new System.Drawing.Size(221, 19);
            this.ctShowCameraNumber.TabIndex = 8;
            this.ctShowCameraNumber.CheckedChanged += new System.EventHandler(this.BtnShowCameraNumber_Click);
            // 
            // ceShowTime
            // 
            this.ceShowTime.EditValue = true;
            this.ceShowTime.Location = new System.Drawing.Point(6, 48);
            this.ceShowTime.MenuManager = this.barManager1;
            this.ceShowTime.Name = "ceShowTime";
            this.ceShowTime.Properties.Caption = "Show Date/Time && Offset";
            this.ceShowTime.Size = new System.Drawing.Size(221, 19);
            this.ceShowTime.TabIndex = 9;
            this.ceShowTime.CheckedChanged += new System.EventHandler(this.BtnShowTimeAndOffset_Click);
            // 
            // btnUpdateCams
            // 
            this.btnUpdateCams.Location = new System.Drawing.Point(233, 36);
            this.btnUpdateCams.Name = "btnUpdateCams";
            this.btnUpdateCams.Size = new System.Drawing.Size(119, 23);
            this.btnUpdateCams.TabIndex = 6;
            this.btnUpdateCams.Text = "Update Selected Cameras";
            this.btnUpdateCams.Click += new System.EventHandler(this.BtnUpdateCams_Click_1);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(76, 13);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Camera Number";
            // 
            // btnApplyVisibleCameras
            // 
            this.btnApplyVisibleCameras.Location = new System.Drawing.Point(233, 7);
            this.btnApplyVisibleCameras.Name = "btnApplyVisibleCameras";
            this.btnApplyVisibleCameras.Size = new System.Drawing.Size(119, 23);
            this.btnApplyVisibleCameras.TabIndex = 4;
            this.btnApplyVisibleCameras.Text = "Update Visible Cameras";
            this.btnApplyVisibleCameras.Click += new System.EventHandler(this.BtnUpdateCams_Click);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnShowAll});
            this.barManager1.MaxItemId = 2;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Manager = this.barManager1;
            this.barDockControl1.Size = new System.Drawing.Size(724, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl3.Location = new System.Drawing.Point(0, 459);
            this.barDockControl3.Manager = this.barManager1;
            this.barDockControl3.Size = new System.Drawing.Size(724, 0);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Location = new System.Drawing.Point(0, 0);
            this.barDockControl4.Manager = this.barManager1;
            this.barDockControl4.Size = new System.Drawing.Size(0, 459);
            // 
            // cfcbEdit
            // 
            this.cfcbEdit.Location = new System.Drawing.Point(88, 9);
            this.cfcbEdit.Name = "cfcbEdit";
            this.cfcbEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cfcbEdit.Properties.DropDownRows = 9;
            this.cfcbEdit.Properties.SelectAllItemVisible = false;
            this.cfcbEdit.Size = new System.Drawing.Size(139, 20);
            this.cfcbEdit.TabIndex = 3;
            this.cfcbEdit.Popup += new System.EventHandler(this.CfcbEdit_Popup);
            // 
            // btnShowPhotoMenu
            // 
            this.btnShowPhotoMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowAll)});
            this.btnShowPhotoMenu.Manager = this.barManager1;
            this.btnShowPhotoMenu.Name = "btnShowPhotoMenu";
            // 
            // btnShowAll
            // 
            this.btnShowAll.Caption = "Show All";
            this.btnShowAll.Id = 1;
            this.btnShowAll.Name = "btnShowAll";
            this.btnShowAll.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnShowAll_ItemClick);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl2.Location = new System.Drawing.Point(724, 0);
            this.barDockControl2.Manager = this.barManager1;
            this.barDockControl2.Size = new System.Drawing.Size(0, 459);
            // 
            // PhotoViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.photosLayout);
            this.Controls.Add(this.pnlSelCamsHolder);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl1);
            this.Name = "PhotoViewerPanel";
            this.Size = new System.Drawing.Size(724, 459);
            this.Text = "Photo Viewer";
            this.Load += new System.EventHandler(this.PhotoViewerPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.photosLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgPhotosHolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelCamsHolder)).EndInit();
            this.pnlSelCamsHolder.ResumeLayout(false);
            this.pnlSelCamsHolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ctShowCameraNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceShowTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cfcbEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnShowPhotoMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

            this.GetControlSettings += PhotoViewerPanel_GetControlSettings;
        }

        #endregion
    }
}
