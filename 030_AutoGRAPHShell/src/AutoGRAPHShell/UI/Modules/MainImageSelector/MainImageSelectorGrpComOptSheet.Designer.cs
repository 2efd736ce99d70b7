namespace AutoGRAPHShell.UI.Modules.MainImageSelector
{
    partial class MainImageSelectorGrpComOptSheet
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
			this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.colorCE = new DevExpress.XtraEditors.ColorEdit();
			this.colorLbl = new DevExpress.XtraEditors.LabelControl();
			this.turnOverCE = new DevExpress.XtraEditors.CheckEdit();
			this.mainImageLbl = new DevExpress.XtraEditors.LabelControl();
			this.mainImagePB = new System.Windows.Forms.PictureBox();
			this.mainImagePGE = new DevExpress.XtraEditors.PopupGalleryEdit();
			this.mainTableLayout.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorCE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.turnOverCE.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainImagePB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainImagePGE.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// mainTableLayout
			// 
			this.mainTableLayout.ColumnCount = 2;
			this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.mainTableLayout.Controls.Add(this.colorCE, 0, 3);
			this.mainTableLayout.Controls.Add(this.colorLbl, 0, 2);
			this.mainTableLayout.Controls.Add(this.turnOverCE, 1, 1);
			this.mainTableLayout.Controls.Add(this.mainImageLbl, 0, 0);
			this.mainTableLayout.Controls.Add(this.mainImagePB, 0, 4);
			this.mainTableLayout.Controls.Add(this.mainImagePGE, 0, 1);
			this.mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTableLayout.Location = new System.Drawing.Point(0, 0);
			this.mainTableLayout.Margin = new System.Windows.Forms.Padding(0);
			this.mainTableLayout.Name = "mainTableLayout";
			this.mainTableLayout.RowCount = 5;
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.mainTableLayout.Size = new System.Drawing.Size(360, 247);
			this.mainTableLayout.TabIndex = 0;
			// 
			// colorCE
			// 
			this.colorCE.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorCE.EditValue = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.colorCE.Location = new System.Drawing.Point(0, 64);
			this.colorCE.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.colorCE.Name = "colorCE";
			this.colorCE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.colorCE.Properties.StoreColorAsInteger = true;
			this.colorCE.Properties.ShowSystemColors = false;
			this.colorCE.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.colorCE.Size = new System.Drawing.Size(180, 20);
			this.colorCE.TabIndex = 4;
			this.colorCE.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.colorButtonPressed);
			this.colorCE.EditValueChanged += new System.EventHandler(this.mainImageSettingsChanged);
			// 
			// colorLbl
			// 
			this.colorLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.colorLbl.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorLbl.Location = new System.Drawing.Point(0, 44);
			this.colorLbl.Margin = new System.Windows.Forms.Padding(0);
			this.colorLbl.Name = "colorLbl";
			this.colorLbl.Size = new System.Drawing.Size(180, 20);
			this.colorLbl.TabIndex = 3;
			this.colorLbl.Text = "Main image color";
			// 
			// turnOverCE
			// 
			this.turnOverCE.Dock = System.Windows.Forms.DockStyle.Top;
			this.turnOverCE.Location = new System.Drawing.Point(189, 20);
			this.turnOverCE.Margin = new System.Windows.Forms.Padding(9, 0, 0, 0);
			this.turnOverCE.Name = "turnOverCE";
			this.turnOverCE.Properties.Caption = "Turn over";
			this.turnOverCE.Size = new System.Drawing.Size(171, 19);
			this.turnOverCE.TabIndex = 2;
			// 
			// mainImageLbl
			// 
			this.mainImageLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.mainImageLbl.Dock = System.Windows.Forms.DockStyle.Top;
			this.mainImageLbl.Location = new System.Drawing.Point(0, 0);
			this.mainImageLbl.Margin = new System.Windows.Forms.Padding(0);
			this.mainImageLbl.Name = "mainImageLbl";
			this.mainImageLbl.Size = new System.Drawing.Size(180, 20);
			this.mainImageLbl.TabIndex = 0;
			this.mainImageLbl.Text = "Main image";
			// 
			// mainImagePB
			// 
			this.mainTableLayout.SetColumnSpan(this.mainImagePB, 2);
			this.mainImagePB.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainImagePB.Location = new System.Drawing.Point(0, 88);
			this.mainImagePB.Margin = new System.Windows.Forms.Padding(0);
			this.mainImagePB.Name = "mainImagePB";
			this.mainImagePB.Size = new System.Drawing.Size(360, 159);
			this.mainImagePB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.mainImagePB.TabIndex = 5;
			this.mainImagePB.TabStop = false;
			// 
			// mainImagePGE
			// 
			this.mainImagePGE.Dock = System.Windows.Forms.DockStyle.Top;
			this.mainImagePGE.Location = new System.Drawing.Point(0, 20);
			this.mainImagePGE.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.mainImagePGE.Name = "mainImagePGE";
			this.mainImagePGE.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.mainImagePGE.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.mainImagePGE.Properties.Gallery.AllowAllUp = false;
			this.mainImagePGE.Properties.Gallery.CheckDrawMode = DevExpress.XtraBars.Ribbon.Gallery.CheckDrawMode.OnlyImage;
			this.mainImagePGE.Properties.Gallery.ColumnCount = 4;
			this.mainImagePGE.Properties.Gallery.DrawImageBackground = false;
			this.mainImagePGE.Properties.Gallery.FixedHoverImageSize = false;
			this.mainImagePGE.Properties.Gallery.FixedImageSize = false;
			this.mainImagePGE.Properties.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
			this.mainImagePGE.Properties.Gallery.RowCount = 4;
			this.mainImagePGE.Properties.Gallery.ShowGroupCaption = false;
			this.mainImagePGE.Properties.Gallery.ShowItemText = true;
			this.mainImagePGE.Properties.Gallery.ItemCheckedChanged += new DevExpress.XtraBars.Ribbon.GalleryItemEventHandler(this.mainImageCheckedChanged);
			this.mainImagePGE.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
			this.mainImagePGE.Properties.ShowButtons = false;
			this.mainImagePGE.Properties.ShowPopupCloseButton = false;
			this.mainImagePGE.Properties.ShowPopupShadow = false;
			this.mainImagePGE.Properties.ShowSizeGrip = false;
			this.mainImagePGE.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.mainImagePGE.Properties.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.mainImageQueryPopUp);
			this.mainImagePGE.Properties.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.mainImageCustomDisplayText);
			this.mainImagePGE.Size = new System.Drawing.Size(180, 20);
			this.mainImagePGE.TabIndex = 1;
			this.mainImagePGE.Popup += new System.EventHandler(this.mainImagePopup);
			// 
			// MainImageSelectorGrpComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.mainTableLayout);
			this.Name = "MainImageSelectorGrpComOptSheet";
			this.Size = new System.Drawing.Size(360, 247);
			this.Text = "Group Common";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.setControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.getControlSettings);
			this.Load += new System.EventHandler(this.settingsSheetLoad);
			this.mainTableLayout.ResumeLayout(false);
			this.mainTableLayout.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.colorCE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.turnOverCE.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainImagePB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainImagePGE.Properties)).EndInit();
			this.ResumeLayout(false);

        }

		#endregion

		private System.Windows.Forms.TableLayoutPanel mainTableLayout;
        private DevExpress.XtraEditors.ColorEdit colorCE;
        private DevExpress.XtraEditors.LabelControl colorLbl;
        private DevExpress.XtraEditors.CheckEdit turnOverCE;
        private DevExpress.XtraEditors.LabelControl mainImageLbl;
        private System.Windows.Forms.PictureBox mainImagePB;
        private DevExpress.XtraEditors.PopupGalleryEdit mainImagePGE;
    }
}
