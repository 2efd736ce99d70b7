namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
	partial class ESColumnsEditForm
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ESColumnsEditForm));
			this.tlColumns = new DevExpress.XtraTreeList.TreeList();
			this.tlcName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCaption = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.pnlPresets = new DevExpress.XtraEditors.PanelControl();
			this.dropDownButton = new DevExpress.XtraEditors.DropDownButton();
			this.btCancel = new DevExpress.XtraEditors.SimpleButton();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.tbPresets = new DevExpress.XtraBars.Bar();
			this.addButton = new DevExpress.XtraBars.BarButtonItem();
			this.tmiReset = new DevExpress.XtraBars.BarSubItem();
			this.tmiResetUserChanges = new DevExpress.XtraBars.BarButtonItem();
			this.tmiRemoveUserChanges = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tlColumns)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlPresets)).BeginInit();
			this.pnlPresets.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
			this.SuspendLayout();
			// 
			// tlColumns
			// 
			this.tlColumns.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcName,
            this.tlcCaption,
            this.tlcType});
			this.tlColumns.DataSource = null;
			this.tlColumns.Cursor = System.Windows.Forms.Cursors.Default;
			this.tlColumns.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tlColumns.Location = new System.Drawing.Point(0, 31);
			this.tlColumns.Name = "tlColumns";
			this.tlColumns.OptionsBehavior.Editable = false;
			this.tlColumns.OptionsCustomization.AllowQuickHideColumns = false;
			this.tlColumns.OptionsLayout.AddNewColumns = false;
			this.tlColumns.OptionsMenu.EnableColumnMenu = false;
			this.tlColumns.OptionsMenu.EnableFooterMenu = false;
			this.tlColumns.OptionsMenu.ShowAutoFilterRowItem = false;
			this.tlColumns.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.tlColumns.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.tlColumns.OptionsView.ShowCheckBoxes = true;
			this.tlColumns.OptionsView.ShowHorzLines = false;
			this.tlColumns.OptionsView.ShowIndicator = false;
			this.tlColumns.OptionsView.ShowVertLines = false;
			this.tlColumns.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
			this.tlColumns.Size = new System.Drawing.Size(308, 280);
			this.tlColumns.TabIndex = 15;
			this.tlColumns.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.EditColumns_AfterCheckNode);
			this.tlColumns.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.tlColumns_FocusedNodeChanged);
			this.tlColumns.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tlColumns_CustomDrawNodeCell);
			this.tlColumns.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.tlColumns_CustomDrawNodeCheckBox);
			this.tlColumns.NodesReloaded += new System.EventHandler(this.tlColumns_NodesReloaded);
			// 
			// tlcName
			// 
			this.tlcName.Caption = "Column name";
			this.tlcName.FieldName = "Column name";
			this.tlcName.Name = "tlcName";
			this.tlcName.OptionsColumn.AllowEdit = false;
            this.tlcName.OptionsColumn.AllowMove = false;
            this.tlcName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcName.OptionsColumn.AllowSort = false;
            // 
            // tlcCaption
            // 
            this.tlcCaption.Caption = "Caption";
			this.tlcCaption.FieldName = "caption";
			this.tlcCaption.MinWidth = 32;
			this.tlcCaption.Name = "tlcCaption";
			this.tlcCaption.OptionsColumn.AllowEdit = false;
            this.tlcCaption.OptionsColumn.AllowMove = false;
            this.tlcCaption.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcCaption.OptionsColumn.AllowSort = false;
            this.tlcCaption.Visible = true;
            this.tlcCaption.VisibleIndex = 0;
            this.tlcCaption.Width = 137;
            // 
            // tlcType
            // 
            this.tlcType.Caption = "Column type";
			this.tlcType.FieldName = "type";
			this.tlcType.Name = "tlcType";
			this.tlcType.OptionsColumn.AllowEdit = false;
            this.tlcType.OptionsColumn.AllowMove = false;
            this.tlcType.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcType.OptionsColumn.AllowSort = false;
            this.tlcType.Visible = true;
            this.tlcType.VisibleIndex = 1;
            // 
            // pnlPresets
            // 
            this.pnlPresets.Controls.Add(this.dropDownButton);
            this.pnlPresets.Controls.Add(this.btCancel);
            this.pnlPresets.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPresets.Location = new System.Drawing.Point(0, 311);
            this.pnlPresets.Name = "pnlPresets";
            this.pnlPresets.Size = new System.Drawing.Size(308, 35);
            this.pnlPresets.TabIndex = 17;
            // 
            // dropDownButton
            // 
            this.dropDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dropDownButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.dropDownButton.Location = new System.Drawing.Point(84, 5);
            this.dropDownButton.MenuManager = this.barManager;
            this.dropDownButton.Name = "dropDownButton";
            this.dropDownButton.Size = new System.Drawing.Size(125, 23);
            this.dropDownButton.TabIndex = 2;
            this.dropDownButton.Text = "Apply";
            this.dropDownButton.Click += new System.EventHandler(this.tbResetColumn_ItemClick);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(215, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(85, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.Click += new System.EventHandler(this.ESColumnsEditForm_Deactivate);
            // 
            // barManager
            // 
            this.barManager.AllowMoveBarOnToolbar = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tbPresets});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addButton,
            this.tmiReset,
            this.tmiResetUserChanges,
            this.tmiRemoveUserChanges});
            this.barManager.MaxItemId = 11;
            this.barManager.ShowFullMenusAfterDelay = false;
            this.barManager.ShowShortcutInScreenTips = false;
            // 
            // tbPresets
            // 
            this.tbPresets.BarName = "Tools";
            this.tbPresets.DockCol = 0;
            this.tbPresets.DockRow = 0;
            this.tbPresets.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tbPresets.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.tmiReset)});
            this.tbPresets.OptionsBar.AllowQuickCustomization = false;
            this.tbPresets.OptionsBar.DrawDragBorder = false;
            this.tbPresets.OptionsBar.UseWholeRow = true;
            this.tbPresets.Text = "Tools";
            // 
            // addButton
            // 
            this.addButton.Hint = "Add new attribute with specific name";
            this.addButton.Id = 1;
            this.addButton.ImageOptions.ImageIndex = 1;
            this.addButton.Name = "addButton";
            this.addButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.addButton_ItemClick);
            // 
            // tmiReset
            // 
            this.tmiReset.Hint = "Columns configuration";
            this.tmiReset.Id = 2;
            this.tmiReset.ImageOptions.ImageIndex = 2;
            this.tmiReset.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tmiResetUserChanges),
            new DevExpress.XtraBars.LinkPersistInfo(this.tmiRemoveUserChanges)});
            this.tmiReset.Name = "tmiReset";
            this.tmiReset.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // tmiResetUserChanges
            // 
            this.tmiResetUserChanges.Caption = "Reset to default";
            this.tmiResetUserChanges.Id = 3;
            this.tmiResetUserChanges.Name = "tmiResetUserChanges";
            this.tmiResetUserChanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tmiResetUserChanges_ItemClick);
            // 
            // tmiRemoveUserChanges
            // 
            this.tmiRemoveUserChanges.Caption = "Clear all";
            this.tmiRemoveUserChanges.Id = 8;
            this.tmiRemoveUserChanges.Name = "tmiRemoveUserChanges";
            this.tmiRemoveUserChanges.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.tmiRemoveUserChanges_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(308, 31);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(308, 31);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 315);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 315);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 346);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(308, 0);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "tree_lose_root_nodes.png");
            this.imageCollection.Images.SetKeyName(1, "add_item.png");
            this.imageCollection.Images.SetKeyName(2, "reset_all_changes.png");
            // 
            // ESColumnsEditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(308, 346);
      this.ControlBox = false;
            this.Controls.Add(this.tlColumns);
            this.Controls.Add(this.pnlPresets);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ESColumnsEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = StringResolver.Decode("", 59901);
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ESColumnsEditForm_FormClosing);
            this.Load += new System.EventHandler(this.ESElementSelectForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.tlColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlPresets)).EndInit();
            this.pnlPresets.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}

		#endregion

		private DevExpress.XtraTreeList.TreeList tlColumns;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCaption;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcType;
		private DevExpress.XtraEditors.PanelControl pnlPresets;
		private DevExpress.XtraEditors.SimpleButton btCancel;
		private DevExpress.XtraEditors.DropDownButton dropDownButton;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar tbPresets;
		private DevExpress.XtraBars.BarButtonItem addButton;
		private DevExpress.XtraBars.BarSubItem tmiReset;
		private DevExpress.XtraBars.BarButtonItem tmiResetUserChanges;
		private DevExpress.XtraBars.BarButtonItem tmiRemoveUserChanges;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.Utils.ImageCollection imageCollection;
	}
}
