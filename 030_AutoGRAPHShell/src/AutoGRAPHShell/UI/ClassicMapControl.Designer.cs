namespace AutoGRAPHShell.UI
{
    partial class ClassicMapControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassicMapControl));
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.graphPanel = new DevExpress.XtraEditors.PanelControl();
            this.playerPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapContainerPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.mPanel = new DevExpress.XtraEditors.PanelControl();
            this.belowIndicatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.iPanel = new DevExpress.XtraEditors.PanelControl();
            this.leftIndicatorPanel = new DevExpress.XtraEditors.PanelControl();
            this.mControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ivControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ivSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.ihSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.ihControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.mapControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.graphSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.playerControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.graphControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.statusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.showIndicatorsButton = new DevExpress.XtraBars.BarCheckItem();
            this.positionSubItem = new DevExpress.XtraBars.BarSubItem();
            this.leftCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.belowCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.showChartsButton = new DevExpress.XtraBars.BarCheckItem();
            this.positionButton = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapContainerPanel)).BeginInit();
            this.mapContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapLayoutControl)).BeginInit();
            this.mapLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.belowIndicatorPanel)).BeginInit();
            this.belowIndicatorPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftIndicatorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.graphPanel);
            this.mainLayoutControl.Controls.Add(this.playerPanel);
            this.mainLayoutControl.Controls.Add(this.mapContainerPanel);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2590, 113, 250, 350);
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(427, 439);
            this.mainLayoutControl.TabIndex = 0;
            // 
            // graphPanel
            // 
            this.graphPanel.Location = new System.Drawing.Point(0, 321);
            this.graphPanel.MinimumSize = new System.Drawing.Size(0, 40);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(427, 58);
            this.graphPanel.TabIndex = 6;
            // 
            // playerPanel
            // 
            this.playerPanel.Location = new System.Drawing.Point(0, 381);
            this.playerPanel.MaximumSize = new System.Drawing.Size(0, 58);
            this.playerPanel.MinimumSize = new System.Drawing.Size(0, 58);
            this.playerPanel.Name = "playerPanel";
            this.playerPanel.Size = new System.Drawing.Size(427, 58);
            this.playerPanel.TabIndex = 5;
            // 
            // mapContainerPanel
            // 
            this.mapContainerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mapContainerPanel.Controls.Add(this.mapLayoutControl);
            this.mapContainerPanel.Controls.Add(this.barDockControlLeft);
            this.mapContainerPanel.Controls.Add(this.barDockControlRight);
            this.mapContainerPanel.Controls.Add(this.barDockControlBottom);
            this.mapContainerPanel.Controls.Add(this.barDockControlTop);
            this.mapContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.mapContainerPanel.MinimumSize = new System.Drawing.Size(0, 120);
            this.mapContainerPanel.Name = "mapContainerPanel";
            this.mapContainerPanel.Size = new System.Drawing.Size(427, 316);
            this.mapContainerPanel.TabIndex = 4;
            // 
            // mapLayoutControl
            // 
            this.mapLayoutControl.Controls.Add(this.mPanel);
            this.mapLayoutControl.Controls.Add(this.belowIndicatorPanel);
            this.mapLayoutControl.Controls.Add(this.leftIndicatorPanel);
            this.mapLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapLayoutControl.Location = new System.Drawing.Point(0, 31);
            this.mapLayoutControl.Name = "mapLayoutControl";
            this.mapLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2774, 543, 761, 350);
            this.mapLayoutControl.Root = this.mControlGroup;
            this.mapLayoutControl.Size = new System.Drawing.Size(427, 285);
            this.mapLayoutControl.TabIndex = 4;
            // 
            // mPanel
            // 
            this.mPanel.Location = new System.Drawing.Point(125, 0);
            this.mPanel.MinimumSize = new System.Drawing.Size(120, 80);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(302, 240);
            this.mPanel.TabIndex = 5;
            // 
            // belowIndicatorPanel
            // 
            this.belowIndicatorPanel.Controls.Add(this.iPanel);
            this.belowIndicatorPanel.Location = new System.Drawing.Point(125, 245);
            this.belowIndicatorPanel.MinimumSize = new System.Drawing.Size(0, 40);
            this.belowIndicatorPanel.Name = "belowIndicatorPanel";
            this.belowIndicatorPanel.Size = new System.Drawing.Size(302, 40);
            this.belowIndicatorPanel.TabIndex = 6;
            // 
            // iPanel
            // 
            this.iPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.iPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iPanel.Location = new System.Drawing.Point(2, 2);
            this.iPanel.Name = "iPanel";
            this.iPanel.Size = new System.Drawing.Size(298, 36);
            this.iPanel.TabIndex = 0;
            // 
            // leftIndicatorPanel
            // 
            this.leftIndicatorPanel.Location = new System.Drawing.Point(0, 0);
            this.leftIndicatorPanel.MinimumSize = new System.Drawing.Size(120, 0);
            this.leftIndicatorPanel.Name = "leftIndicatorPanel";
            this.leftIndicatorPanel.Size = new System.Drawing.Size(120, 285);
            this.leftIndicatorPanel.TabIndex = 4;
            // 
            // mControlGroup
            // 
            this.mControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mControlGroup.GroupBordersVisible = false;
            this.mControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ivControlItem,
            this.mControlItem,
            this.ivSplitter,
            this.ihSplitter,
            this.ihControlItem});
            this.mControlGroup.Location = new System.Drawing.Point(0, 0);
            this.mControlGroup.Name = "mControlGroup";
            this.mControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mControlGroup.Size = new System.Drawing.Size(427, 285);
            this.mControlGroup.TextVisible = false;
            // 
            // ivControlItem
            // 
            this.ivControlItem.Control = this.leftIndicatorPanel;
            this.ivControlItem.Location = new System.Drawing.Point(0, 0);
            this.ivControlItem.Name = "ivControlItem";
            this.ivControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ivControlItem.Size = new System.Drawing.Size(120, 285);
            this.ivControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ivControlItem.TextVisible = false;
            this.ivControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mControlItem
            // 
            this.mControlItem.Control = this.mPanel;
            this.mControlItem.Location = new System.Drawing.Point(125, 0);
            this.mControlItem.Name = "mControlItem";
            this.mControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mControlItem.Size = new System.Drawing.Size(302, 240);
            this.mControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mControlItem.TextVisible = false;
            // 
            // ivSplitter
            // 
            this.ivSplitter.AllowHotTrack = true;
            this.ivSplitter.Location = new System.Drawing.Point(120, 0);
            this.ivSplitter.Name = "ivSplitter";
            this.ivSplitter.Size = new System.Drawing.Size(5, 285);
            this.ivSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ihSplitter
            // 
            this.ihSplitter.AllowHotTrack = true;
            this.ihSplitter.Location = new System.Drawing.Point(125, 240);
            this.ihSplitter.Name = "ihSplitter";
            this.ihSplitter.Size = new System.Drawing.Size(302, 5);
            // 
            // ihControlItem
            // 
            this.ihControlItem.Control = this.belowIndicatorPanel;
            this.ihControlItem.Location = new System.Drawing.Point(125, 245);
            this.ihControlItem.Name = "ihControlItem";
            this.ihControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ihControlItem.Size = new System.Drawing.Size(302, 40);
            this.ihControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ihControlItem.TextVisible = false;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 285);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(427, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 285);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 316);
            this.barDockControlBottom.Size = new System.Drawing.Size(427, 0);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(427, 31);
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.CustomizationFormText = "Root";
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mapControlItem,
            this.graphSplitter,
            this.playerControlItem,
            this.graphControlItem});
            this.mainLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutGroup.Name = "mainLayoutGroup";
            this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Size = new System.Drawing.Size(427, 439);
            this.mainLayoutGroup.TextVisible = false;
            // 
            // mapControlItem
            // 
            this.mapControlItem.Control = this.mapContainerPanel;
            this.mapControlItem.CustomizationFormText = "mapControlItem";
            this.mapControlItem.Location = new System.Drawing.Point(0, 0);
            this.mapControlItem.Name = "mapControlItem";
            this.mapControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapControlItem.Size = new System.Drawing.Size(427, 316);
            this.mapControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapControlItem.TextVisible = false;
            // 
            // graphSplitter
            // 
            this.graphSplitter.AllowHotTrack = true;
            this.graphSplitter.CustomizationFormText = "splitterItem1";
            this.graphSplitter.Location = new System.Drawing.Point(0, 316);
            this.graphSplitter.Name = "splitterItem1";
            this.graphSplitter.Size = new System.Drawing.Size(427, 5);
            // 
            // playerControlItem
            // 
            this.playerControlItem.Control = this.playerPanel;
            this.playerControlItem.CustomizationFormText = "layoutControlItem2";
            this.playerControlItem.Location = new System.Drawing.Point(0, 379);
            this.playerControlItem.Name = "layoutControlItem2";
            this.playerControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.playerControlItem.Size = new System.Drawing.Size(427, 60);
            this.playerControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.playerControlItem.TextVisible = false;
            // 
            // graphControlItem
            // 
            this.graphControlItem.Control = this.graphPanel;
            this.graphControlItem.CustomizationFormText = "graphControlItem";
            this.graphControlItem.Location = new System.Drawing.Point(0, 321);
            this.graphControlItem.Name = "graphControlItem";
            this.graphControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.graphControlItem.Size = new System.Drawing.Size(427, 58);
            this.graphControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.graphControlItem.TextVisible = false;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar});
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.Form = this.mapContainerPanel;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusStaticItem,
            this.showIndicatorsButton,
            this.positionSubItem,
            this.showChartsButton,
            this.positionButton,
            this.leftCheckItem,
            this.belowCheckItem});
            this.barManager.LargeImages = this.imageCollection;
            this.barManager.MaxItemId = 7;
            // 
            // mainBar
            // 
            this.mainBar.BarName = "Status bar";
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showIndicatorsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.positionSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showChartsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.positionButton)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DisableCustomization = true;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = "Status bar";
            // 
            // statusStaticItem
            // 
            this.statusStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statusStaticItem.Caption = "New staticItem";
            this.statusStaticItem.Id = 0;
            this.statusStaticItem.Name = "statusStaticItem";
            this.statusStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // showIndicatorsButton
            // 
            this.showIndicatorsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showIndicatorsButton.BindableChecked = true;
            this.showIndicatorsButton.Checked = true;
            this.showIndicatorsButton.Hint = "View the Indicators";
            this.showIndicatorsButton.Id = 3;
            this.showIndicatorsButton.ImageIndex = 36;
            this.showIndicatorsButton.Name = "showIndicatorsButton";
            this.showIndicatorsButton.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowIndicatorsButton_CheckedChanged);
            // 
            // positionSubItem
            // 
            this.positionSubItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.positionSubItem.Id = 4;
            this.positionSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.leftCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.belowCheckItem)});
            this.positionSubItem.Name = "positionSubItem";
            // 
            // leftCheckItem
            // 
            this.leftCheckItem.Caption = "Left";
            this.leftCheckItem.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.leftCheckItem.CloseSubMenuOnClick = false;
            this.leftCheckItem.GroupIndex = 1;
            this.leftCheckItem.Id = 5;
            this.leftCheckItem.Name = "leftCheckItem";
            this.leftCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BelowLeftCheckedChanged);
            // 
            // belowCheckItem
            // 
            this.belowCheckItem.BindableChecked = true;
            this.belowCheckItem.Caption = "Below";
            this.belowCheckItem.Checked = true;
            this.belowCheckItem.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.belowCheckItem.CloseSubMenuOnClick = false;
            this.belowCheckItem.GroupIndex = 1;
            this.belowCheckItem.Id = 6;
            this.belowCheckItem.Name = "belowCheckItem";
            this.belowCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BelowLeftCheckedChanged);
            // 
            // showChartsButton
            // 
            this.showChartsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showChartsButton.BindableChecked = true;
            this.showChartsButton.Checked = true;
            this.showChartsButton.Hint = "Show/Hide Graph";
            this.showChartsButton.Id = 2;
            this.showChartsButton.ImageIndex = 28;
            this.showChartsButton.Name = "showChartsButton";
            this.showChartsButton.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowChartsButton_CheckedChanged);
            // 
            // positionButton
            // 
            this.positionButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.positionButton.Hint = "Position the Indicators";
            this.positionButton.Id = 1;
            this.positionButton.ImageIndex = 19;
            this.positionButton.Name = "positionButton";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("bdu.ImageStream")));
            this.imageCollection.TransparentColor = System.Drawing.Color.Black;
            this.imageCollection.Images.SetKeyName(36, "2653_016-GridView4.png");
            // 
            // ClassicMapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ClassicMapControl";
            this.Size = new System.Drawing.Size(427, 439);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapContainerPanel)).EndInit();
            this.mapContainerPanel.ResumeLayout(false);
            this.mapContainerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapLayoutControl)).EndInit();
            this.mapLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.belowIndicatorPanel)).EndInit();
            this.belowIndicatorPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftIndicatorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraLayout.SplitterItem graphSplitter;
        private DevExpress.XtraLayout.LayoutControlItem playerControlItem;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarStaticItem statusStaticItem;
        private DevExpress.Utils.ImageCollection imageCollection;
        public DevExpress.XtraBars.BarButtonItem positionButton;
        public DevExpress.XtraBars.BarCheckItem showChartsButton;
        public DevExpress.XtraLayout.LayoutControlItem mapControlItem;
        public DevExpress.XtraLayout.LayoutControlItem graphControlItem;
        public DevExpress.XtraEditors.PanelControl playerPanel;
        private DevExpress.XtraEditors.PanelControl mapContainerPanel;
        public DevExpress.XtraEditors.PanelControl graphPanel;
        internal DevExpress.XtraBars.Bar mainBar;
        public DevExpress.XtraLayout.LayoutControlGroup mControlGroup;
        public DevExpress.XtraEditors.PanelControl mPanel;
        public DevExpress.XtraLayout.LayoutControlItem ivControlItem;
        public DevExpress.XtraLayout.LayoutControlItem mControlItem;
        public DevExpress.XtraLayout.SplitterItem ivSplitter;
        public DevExpress.XtraLayout.SplitterItem ihSplitter;
        public DevExpress.XtraLayout.LayoutControlItem ihControlItem;
        public DevExpress.XtraBars.BarCheckItem showIndicatorsButton;
        public DevExpress.XtraEditors.PanelControl iPanel;
        private DevExpress.XtraBars.BarSubItem positionSubItem;
        public DevExpress.XtraBars.BarCheckItem leftCheckItem;
        public DevExpress.XtraBars.BarCheckItem belowCheckItem;
        private DevExpress.XtraLayout.LayoutControl mapLayoutControl;
        private DevExpress.XtraEditors.PanelControl leftIndicatorPanel;
        private DevExpress.XtraEditors.PanelControl belowIndicatorPanel;
    }
}
