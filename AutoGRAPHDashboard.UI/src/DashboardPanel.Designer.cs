namespace AutoGRAPHDashboard.UI
{
    public partial class DashboardPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardPanel));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barMenuItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem4 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem3 = new DevExpress.XtraBars.BarCheckItem();
            this.barCheckItem2 = new DevExpress.XtraBars.BarCheckItem();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.barLinkContainerItem2 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barButtonItemSetup = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemCustomize = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItemRepairMode = new DevExpress.XtraBars.BarCheckItem();
            this.barLinkContainerItem3 = new DevExpress.XtraBars.BarLinkContainerItem();
            this.barButtonItemSave = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemSetWhite = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItemLoad = new DevExpress.XtraBars.BarButtonItem();
            this.barColorItemBackcolor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemColorEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
            this.barBackgroundImagesPatterns = new DevExpress.XtraBars.BarListItem();
            this.barStaticItemLayoutSize = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 31);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(895, 222, 250, 350);
            this.layoutControl1.OptionsSerialization.RestoreAppearanceItemCaption = true;
            this.layoutControl1.OptionsView.AutoSizeInLayoutControl = DevExpress.XtraLayout.AutoSizeModes.UseMinSizeAndGrow;
            this.layoutControl1.OptionsView.ItemBorderColor = System.Drawing.Color.Transparent;
            this.barManager1.SetPopupContextMenu(this.layoutControl1, this.popupMenu1);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(844, 601);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.ItemSelectionChanged += new System.EventHandler(this._OnItemSelectionChanged);
            this.layoutControl1.ItemRemoved += new System.EventHandler(this._OnItemRemoved);
            this.layoutControl1.ShowCustomization += new System.EventHandler(this._OnShowCustomization);
            this.layoutControl1.HideCustomization += new System.EventHandler(this._OnHideCustomization);
            this.layoutControl1.SizeChanged += new System.EventHandler(this._OnSizeChanged);
            this.layoutControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this._OnLayoutControlMouseDown);
            this.layoutControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this._OnLayoutControlPreviewKeyDown);
            // 
            // Root
            // 
            this.Root.CustomizationFormText = "Root";
            this.Root.DefaultLayoutType = DevExpress.XtraLayout.Utils.LayoutType.Vertical;
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(844, 601);
            this.Root.TextVisible = false;
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barLinkContainerItem2,
            this.barButtonItemAdd,
            this.barLinkContainerItem3,
            this.barButtonItemSave,
            this.barButtonItemSetWhite,
            this.barButtonItemLoad,
            this.barColorItemBackcolor,
            this.barBackgroundImagesPatterns,
            this.barMenuItem1,
            this.barButtonItem3,
            this.barButtonItem4,
            this.barButtonItem2,
            this.barButtonItem5,
            this.barButtonItem6,
            this.barButtonItem1,
            this.barCheckItemRepairMode,
            this.barButtonItemSetup,
            this.barSubItem1,
            this.barCheckItem1,
            this.barCheckItem4,
            this.barCheckItem3,
            this.barCheckItem2,
            this.barButtonItemCustomize,
            this.barStaticItemLayoutSize});
            this.barManager1.MaxItemId = 51;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEdit1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2});
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barMenuItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem5),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.BeforePopup += new System.ComponentModel.CancelEventHandler(this._OnPopupMenuBeforePopup);
            // 
            // barMenuItem1
            // 
            this.barMenuItem1.Caption = "Popup customization form";
            this.barMenuItem1.Id = 24;
            this.barMenuItem1.Name = "barMenuItem1";
            this.barMenuItem1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._OnCheckedChanged);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Show Customization Form";
            this.barButtonItem3.Id = 25;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnSaveToFile_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Hide Customization Form";
            this.barButtonItem4.Id = 26;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnLoadFromFile_ItemClick);
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "Hide";
            this.barButtonItem5.Id = 28;
            this.barButtonItem5.Name = "barButtonItem5";
            this.barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnHideSelectedItemsClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Clear";
            this.barButtonItem1.Id = 30;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnClear);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Alignment";
            this.barSubItem1.Id = 36;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItem2)});
            this.barSubItem1.Name = "barSubItem1";
            this.barSubItem1.Popup += new System.EventHandler(this._OnAlignmentPopup);
            // 
            // barCheckItem1
            // 
            this.barCheckItem1.Caption = "Justify";
            this.barCheckItem1.Id = 42;
            this.barCheckItem1.Name = "barCheckItem1";
            this.barCheckItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnJustifyCheckedChanged);
            // 
            // barCheckItem4
            // 
            this.barCheckItem4.Caption = "Left";
            this.barCheckItem4.Id = 43;
            this.barCheckItem4.Name = "barCheckItem4";
            this.barCheckItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnLeftCheckedChanged);
            // 
            // barCheckItem3
            // 
            this.barCheckItem3.Caption = "Right";
            this.barCheckItem3.Id = 44;
            this.barCheckItem3.Name = "barCheckItem3";
            this.barCheckItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnRightCheckedChanged);
            // 
            // barCheckItem2
            // 
            this.barCheckItem2.Caption = "Center";
            this.barCheckItem2.Id = 45;
            this.barCheckItem2.Name = "barCheckItem2";
            this.barCheckItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnCenterCheckedChanged);
            // 
            // bar2
            // 
            this.bar2.BarName = "Custom 3";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barCheckItemRepairMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.barLinkContainerItem3, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemLoad),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.barColorItemBackcolor, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBackgroundImagesPatterns),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemLayoutSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DisableCustomization = true;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Custom 3";
            this.bar2.Visible = false;
            this.bar2.VisibleChanged += new System.EventHandler(this._OnBarVisibleChanged);
            // 
            // barLinkContainerItem2
            // 
            this.barLinkContainerItem2.Caption = "File";
            this.barLinkContainerItem2.Id = 3;
            this.barLinkContainerItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetup),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemAdd),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemCustomize),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem6)});
            this.barLinkContainerItem2.Name = "barLinkContainerItem2";
            // 
            // barButtonItemSetup
            // 
            this.barButtonItemSetup.Caption = "Update";
            this.barButtonItemSetup.Id = 35;
            this.barButtonItemSetup.Name = "barButtonItemSetup";
            this.barButtonItemSetup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnAdd);
            // 
            // barButtonItemAdd
            // 
            this.barButtonItemAdd.Caption = "Add ...";
            this.barButtonItemAdd.Id = 7;
            this.barButtonItemAdd.Name = "barButtonItemAdd";
            this.barButtonItemAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnAddStateIndicator);
            // 
            // barButtonItemCustomize
            // 
            this.barButtonItemCustomize.Caption = "Customize";
            this.barButtonItemCustomize.Id = 46;
            this.barButtonItemCustomize.Name = "barButtonItemCustomize";
            this.barButtonItemCustomize.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnAddLabel);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "Reset Layout";
            this.barButtonItem6.Id = 29;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnAddEmptySpace);
            // 
            // barCheckItemRepairMode
            // 
            this.barCheckItemRepairMode.Caption = "Show items border";
            this.barCheckItemRepairMode.Id = 32;
            this.barCheckItemRepairMode.Name = "barCheckItemRepairMode";
            this.barCheckItemRepairMode.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this._OnShowCustomizationCheckedChanged);
            // 
            // barLinkContainerItem3
            // 
            this.barLinkContainerItem3.Caption = "Online";
            this.barLinkContainerItem3.Id = 49;
            this.barLinkContainerItem3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemSetWhite)});
            this.barLinkContainerItem3.Name = "barLinkContainerItem3";
            // 
            // barButtonItemSave
            // 
            this.barButtonItemSave.Caption = "Save";
            this.barButtonItemSave.Id = 12;
            this.barButtonItemSave.Name = "barButtonItemSave";
            this.barButtonItemSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnSave);
            // 
            // barButtonItemSetWhite
            // 
            this.barButtonItemSetWhite.Caption = "Save for group";
            this.barButtonItemSetWhite.Id = 50;
            this.barButtonItemSetWhite.Name = "barButtonItemSetWhite";
            this.barButtonItemSetWhite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnSaveToParentClick);
            // 
            // barButtonItemLoad
            // 
            this.barButtonItemLoad.Caption = "Load";
            this.barButtonItemLoad.Id = 13;
            this.barButtonItemLoad.Name = "barButtonItemLoad";
            this.barButtonItemLoad.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnLoad);
            // 
            // barColorItemBackcolor
            // 
            this.barColorItemBackcolor.Caption = "Background Color";
            this.barColorItemBackcolor.Edit = this.repositoryItemColorEdit1;
            this.barColorItemBackcolor.EditWidth = 55;
            this.barColorItemBackcolor.Id = 15;
            this.barColorItemBackcolor.Name = "barColorItemBackcolor";
            // 
            // repositoryItemColorEdit1
            // 
            this.repositoryItemColorEdit1.AutoHeight = false;
            this.repositoryItemColorEdit1.AutomaticColor = System.Drawing.Color.Black;
            this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
            this.repositoryItemColorEdit1.ColorChanged += new System.EventHandler(this._OnColorChanged);
            this.repositoryItemColorEdit1.ShowSystemColors = false;
            // 
            // barBackgroundImagesPatterns
            // 
            this.barBackgroundImagesPatterns.Caption = "Background patterns";
            this.barBackgroundImagesPatterns.Id = 23;
            this.barBackgroundImagesPatterns.Name = "barBackgroundImagesPatterns";
            this.barBackgroundImagesPatterns.ShowChecks = true;
            this.barBackgroundImagesPatterns.ListItemClick += new DevExpress.XtraBars.ListItemClickEventHandler(this._OnBackgroudImagesListItemClick);
            // 
            // barStaticItemLayoutSize
            // 
            this.barStaticItemLayoutSize.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barStaticItemLayoutSize.Id = 48;
            this.barStaticItemLayoutSize.Name = "barStaticItemLayoutSize";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.barButtonItem2.Id = 27;
            this.barButtonItem2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.Image")));
            this.barButtonItem2.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("barButtonItem2.ImageOptions.LargeImage")));
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this._OnHideToolbarClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(844, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 632);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(844, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 601);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(844, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 601);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // DashboardPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "DashboardPanel";
            this.Size = new System.Drawing.Size(844, 632);
            this.Text = "Dashboard";
            this.Load += new System.EventHandler(this._OnPanelLoad);
            this.BackColorChanged += new System.EventHandler(this._OnBackColorChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemAdd;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSave;
        private DevExpress.XtraBars.BarButtonItem barButtonItemLoad;
        private DevExpress.XtraBars.BarEditItem barColorItemBackcolor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit repositoryItemColorEdit1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarListItem barBackgroundImagesPatterns;
        private DevExpress.XtraBars.BarCheckItem barMenuItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItemRepairMode;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSetup;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarCheckItem barCheckItem4;
        private DevExpress.XtraBars.BarCheckItem barCheckItem3;
        private DevExpress.XtraBars.BarCheckItem barCheckItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItemCustomize;
        private DevExpress.XtraBars.BarStaticItem barStaticItemLayoutSize;
        private DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItemSetWhite;
    }
}
