using DevExpress.XtraLayout;
using System.ComponentModel;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI
{
    partial class ClassicControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private IContainer components = null;
        private LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.PanelControl timeSpanSelectorPanel;
        private LayoutControlItem timeSpanSelectorControlItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTripsList;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditGroupsList;
        private DevExpress.Utils.ImageCollection classicImageList;
        private DevExpress.XtraEditors.PanelControl groupListPanel;
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        private DevExpress.XtraBars.BarDockControl barDockControl10;
        private DevExpress.XtraBars.BarDockControl barDockControl11;
        private DevExpress.XtraBars.BarDockControl barDockControl12;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.LayoutControlItem compareControlItem;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem tripsCaptionBarItem;
        private DevExpress.XtraBars.BarButtonItem leftChangeBarButtonItem;
        private DevExpress.XtraEditors.PanelControl controllerPanel;
        private DevExpress.XtraBars.BarManager barManager3;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraBars.BarDockControl barDockControl27;
        private DevExpress.XtraBars.BarDockControl barDockControl28;
        private DevExpress.XtraBars.BarDockControl barDockControl25;
        private DevExpress.XtraBars.BarDockControl barDockControl26;
        private DevExpress.XtraBars.BarCheckItem DPCheckItem;
        private DevExpress.XtraBars.BarCheckItem TSCheckItem;
        private DevExpress.XtraBars.BarCheckItem TCCheckItem;
        private DevExpress.XtraEditors.PanelControl mapTopPanel;
        private DevExpress.XtraLayout.SplitterItem groupListSplitter;
        private DevExpress.XtraEditors.PanelControl mapRightPanel;
        private DevExpress.XtraLayout.SplitterItem leftPanelSplitter;
        private DevExpress.XtraEditors.PanelControl leftPanel;
        private DevExpress.XtraBars.BarDockControl barDockControl29;
        private DevExpress.XtraBars.BarDockControl barDockControl30;
        private DevExpress.XtraBars.BarDockControl barDockControl31;
        private DevExpress.XtraBars.BarDockControl barDockControl32;
        private LayoutControlItem leftPanelControlItem;
        private DevExpress.XtraBars.BarManager barManager4;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarStaticItem leftCaptionBarItem;
        private DevExpress.XtraBars.BarButtonItem centrChangeBarButtonItem;
        private DevExpress.XtraEditors.GroupControl group;
        private DevExpress.XtraEditors.PanelControl tripsListPanel;
        private DevExpress.XtraBars.BarDockControl barDockControl37;
        private DevExpress.XtraBars.BarDockControl barDockControl38;
        private DevExpress.XtraBars.BarDockControl barDockControl39;
        private DevExpress.XtraBars.BarDockControl barDockControl40;
        private LayoutControlItem tripsListPanelControlItem;
        private DevExpress.XtraBars.BarManager barManager5;
        private DevExpress.XtraBars.Bar bar5;
        private DevExpress.XtraBars.BarStaticItem bsiInformation;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraEditors.PanelControl DPControlPanel;
        private DevExpress.XtraLayout.SplitterItem devicePropsSplitter;
        private DevExpress.XtraLayout.LayoutControlItem devicePropsPanelControlItem;
        private DevExpress.XtraBars.BarButtonItem showDevicePropsButton;
        private DevExpress.XtraBars.BarDockControl barDockControl13;
        private DevExpress.XtraBars.BarDockControl barDockControl14;
        private DevExpress.XtraBars.BarDockControl barDockControl15;
        private DevExpress.XtraBars.BarDockControl barDockControl16;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarCheckItem entriesListChangeBarButtonItem;
        private DevExpress.XtraBars.BarCheckItem showTripsListButton;
        private DevExpress.XtraBars.BarButtonItem baseViewButtonItem;
        private DevExpress.XtraEditors.PanelControl entriesListPanel;
        private DevExpress.XtraLayout.SplitterItem entriesListSplitter;
        private LayoutControlItem entriesListPanelControlItem;
        private DevExpress.XtraBars.BarDockControl barDockControl17;
        private DevExpress.XtraBars.BarDockControl barDockControl18;
        private DevExpress.XtraBars.BarDockControl barDockControl19;
        private DevExpress.XtraBars.BarDockControl barDockControl20;
        private DevExpress.XtraBars.BarManager barManager6;
        private DevExpress.XtraBars.Bar bar6;
        private DevExpress.XtraBars.BarStaticItem entriesCaptionBarItem;
        private LayoutControl layoutControl2;
        private LayoutControlGroup layoutControlGroup2;
        private LayoutControlItem tabControlItem;
        private LayoutControlItem centrControlItem;
        private DevExpress.XtraLayout.SplitterItem mapTopSplitter;
        private DevExpress.XtraLayout.SplitterItem mapRightSplitter;
        private LayoutControl layoutControl1;
        private DevExpress.XtraEditors.PanelControl groupsListContentPanel;
        private DevExpress.XtraEditors.PanelControl TCOther;
        private DevExpress.XtraEditors.PanelControl TCReceiving;
        private DevExpress.XtraEditors.PanelControl TCStages;
        private DevExpress.XtraEditors.PanelControl DPCard;
        private DevExpress.XtraEditors.PanelControl DPReporter;
        internal ClassicMapControl MapControl;
        internal LayoutControlItem MapHostItem;
        internal LayoutControlItem MapPanelItem;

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

        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoGRAPHShell.UI.ClassicControl));
            layoutControl1 = new LayoutControl();
            layoutControl2 = new LayoutControl();
            controllerPanel = new DevExpress.XtraEditors.PanelControl();
            TCOther = new DevExpress.XtraEditors.PanelControl();
            TCReceiving = new DevExpress.XtraEditors.PanelControl();
            TCStages = new DevExpress.XtraEditors.PanelControl();
            barDockControl25 = new DevExpress.XtraBars.BarDockControl();
            barDockControl26 = new DevExpress.XtraBars.BarDockControl();
            barDockControl28 = new DevExpress.XtraBars.BarDockControl();
            barDockControl27 = new DevExpress.XtraBars.BarDockControl();
            mapRightPanel = new DevExpress.XtraEditors.PanelControl();
            MapControl = new ClassicMapControl();
            mapTopPanel = new DevExpress.XtraEditors.PanelControl();
            layoutControlGroup2 = new LayoutControlGroup();
            tabControlItem = new LayoutControlItem();
            MapPanelItem = new LayoutControlItem();
            MapHostItem = new LayoutControlItem();
            mapTopSplitter = new DevExpress.XtraLayout.SplitterItem();
            mapRightSplitter = new DevExpress.XtraLayout.SplitterItem();
            entriesListPanel = new DevExpress.XtraEditors.PanelControl();
            barDockControl17 = new DevExpress.XtraBars.BarDockControl();
            barDockControl18 = new DevExpress.XtraBars.BarDockControl();
            barDockControl19 = new DevExpress.XtraBars.BarDockControl();
            barDockControl20 = new DevExpress.XtraBars.BarDockControl();
            DPControlPanel = new DevExpress.XtraEditors.PanelControl();
            DPCard = new DevExpress.XtraEditors.PanelControl();
            DPReporter = new DevExpress.XtraEditors.PanelControl();
            barDockControl13 = new DevExpress.XtraBars.BarDockControl();
            barDockControl14 = new DevExpress.XtraBars.BarDockControl();
            barDockControl15 = new DevExpress.XtraBars.BarDockControl();
            barDockControl16 = new DevExpress.XtraBars.BarDockControl();
            tripsListPanel = new DevExpress.XtraEditors.PanelControl();
            barDockControl37 = new DevExpress.XtraBars.BarDockControl();
            barDockControl38 = new DevExpress.XtraBars.BarDockControl();
            barDockControl39 = new DevExpress.XtraBars.BarDockControl();
            barDockControl40 = new DevExpress.XtraBars.BarDockControl();
            leftPanel = new DevExpress.XtraEditors.PanelControl();
            barDockControl29 = new DevExpress.XtraBars.BarDockControl();
            barDockControl30 = new DevExpress.XtraBars.BarDockControl();
            barDockControl31 = new DevExpress.XtraBars.BarDockControl();
            barDockControl32 = new DevExpress.XtraBars.BarDockControl();
            groupListPanel = new DevExpress.XtraEditors.PanelControl();
            groupsListContentPanel = new DevExpress.XtraEditors.PanelControl();
            barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            barDockControl10 = new DevExpress.XtraBars.BarDockControl();
            barDockControl11 = new DevExpress.XtraBars.BarDockControl();
            barDockControl12 = new DevExpress.XtraBars.BarDockControl();
            timeSpanSelectorPanel = new DevExpress.XtraEditors.PanelControl();
            layoutControlGroup1 = new LayoutControlGroup();
            splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            timeSpanSelectorControlItem = new LayoutControlItem();
            compareControlItem = new LayoutControlItem();
            groupListSplitter = new DevExpress.XtraLayout.SplitterItem();
            leftPanelSplitter = new DevExpress.XtraLayout.SplitterItem();
            leftPanelControlItem = new LayoutControlItem();
            tripsListPanelControlItem = new LayoutControlItem();
            devicePropsSplitter = new DevExpress.XtraLayout.SplitterItem();
            devicePropsPanelControlItem = new LayoutControlItem();
            entriesListSplitter = new DevExpress.XtraLayout.SplitterItem();
            entriesListPanelControlItem = new LayoutControlItem();
            centrControlItem = new LayoutControlItem();
            classicImageList = new DevExpress.Utils.ImageCollection(components);
            repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            repositoryItemLookUpEditTripsList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            repositoryItemLookUpEditGroupsList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            barManager1 = new DevExpress.XtraBars.BarManager(components);
            bar1 = new DevExpress.XtraBars.Bar();
            tripsCaptionBarItem = new DevExpress.XtraBars.BarStaticItem();
            leftChangeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barManager3 = new DevExpress.XtraBars.BarManager(components);
            bar3 = new DevExpress.XtraBars.Bar();
            TSCheckItem = new DevExpress.XtraBars.BarCheckItem();
            DPCheckItem = new DevExpress.XtraBars.BarCheckItem();
            TCCheckItem = new DevExpress.XtraBars.BarCheckItem();
            barManager4 = new DevExpress.XtraBars.BarManager(components);
            bar4 = new DevExpress.XtraBars.Bar();
            leftCaptionBarItem = new DevExpress.XtraBars.BarStaticItem();
            centrChangeBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            group = new DevExpress.XtraEditors.GroupControl();
            barManager5 = new DevExpress.XtraBars.BarManager(components);
            bar5 = new DevExpress.XtraBars.Bar();
            bsiInformation = new DevExpress.XtraBars.BarStaticItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            showDevicePropsButton = new DevExpress.XtraBars.BarButtonItem();
            barManager2 = new DevExpress.XtraBars.BarManager(components);
            bar2 = new DevExpress.XtraBars.Bar();
            entriesListChangeBarButtonItem = new DevExpress.XtraBars.BarCheckItem();
            showTripsListButton = new DevExpress.XtraBars.BarCheckItem();
            baseViewButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barManager6 = new DevExpress.XtraBars.BarManager(components);
            bar6 = new DevExpress.XtraBars.Bar();
            entriesCaptionBarItem = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).BeginInit();
            layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(controllerPanel)).BeginInit();
            controllerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(TCOther)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TCReceiving)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(TCStages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mapRightPanel)).BeginInit();
            mapRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(mapTopPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MapPanelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MapHostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mapTopSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mapRightSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListPanel)).BeginInit();
            entriesListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DPControlPanel)).BeginInit();
            DPControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(DPCard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(DPReporter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tripsListPanel)).BeginInit();
            tripsListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(leftPanel)).BeginInit();
            leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupListPanel)).BeginInit();
            groupListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupsListContentPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(timeSpanSelectorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(timeSpanSelectorControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(compareControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupListSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(leftPanelSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(leftPanelControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tripsListPanelControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(devicePropsSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(devicePropsPanelControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListPanelControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(centrControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(classicImageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEditTripsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEditGroupsList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(group)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(barManager6)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(layoutControl2);
            layoutControl1.Controls.Add(entriesListPanel);
            layoutControl1.Controls.Add(DPControlPanel);
            layoutControl1.Controls.Add(tripsListPanel);
            layoutControl1.Controls.Add(leftPanel);
            layoutControl1.Controls.Add(groupListPanel);
            layoutControl1.Controls.Add(timeSpanSelectorPanel);
            layoutControl1.Dock = DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1571, 544, 250, 350);
            layoutControl1.Root = layoutControlGroup1;
            layoutControl1.Size = new System.Drawing.Size(1116, 622);
            layoutControl1.TabIndex = 0;
            // 
            // layoutControl2
            // 
            layoutControl2.Controls.Add(controllerPanel);
            layoutControl2.Controls.Add(mapRightPanel);
            layoutControl2.Controls.Add(mapTopPanel);
            layoutControl2.Location = new System.Drawing.Point(205, 128);
            layoutControl2.Margin = new Padding(0);
            layoutControl2.Name = "layoutControl2";
            layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(962, 610, 250, 350);
            layoutControl2.Root = layoutControlGroup2;
            layoutControl2.Size = new System.Drawing.Size(911, 409);
            layoutControl2.TabIndex = 0;
            // 
            // controllerPanel
            // 
            controllerPanel.Controls.Add(TCOther);
            controllerPanel.Controls.Add(TCReceiving);
            controllerPanel.Controls.Add(TCStages);
            controllerPanel.Controls.Add(barDockControl25);
            controllerPanel.Controls.Add(barDockControl26);
            controllerPanel.Controls.Add(barDockControl28);
            controllerPanel.Controls.Add(barDockControl27);
            controllerPanel.Location = new System.Drawing.Point(0, 198);
            controllerPanel.MinimumSize = new System.Drawing.Size(200, 80);
            controllerPanel.Name = "controllerPanel";
            controllerPanel.Size = new System.Drawing.Size(594, 211);
            controllerPanel.TabIndex = 1;
            // 
            // TCOther
            // 
            TCOther.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            TCOther.Dock = DockStyle.Fill;
            TCOther.Location = new System.Drawing.Point(2, 31);
            TCOther.Name = "TCOther";
            TCOther.Size = new System.Drawing.Size(590, 178);
            TCOther.TabIndex = 2;
            TCOther.Visible = false;
            // 
            // TCReceiving
            // 
            TCReceiving.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            TCReceiving.Dock = DockStyle.Fill;
            TCReceiving.Location = new System.Drawing.Point(2, 31);
            TCReceiving.Name = "TCReceiving";
            TCReceiving.Size = new System.Drawing.Size(590, 178);
            TCReceiving.TabIndex = 1;
            TCReceiving.Visible = false;
            // 
            // TCStages
            // 
            TCStages.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            TCStages.Dock = DockStyle.Fill;
            TCStages.Location = new System.Drawing.Point(2, 31);
            TCStages.Name = "TCStages";
            TCStages.Size = new System.Drawing.Size(590, 178);
            TCStages.TabIndex = 0;
            // 
            // barDockControl25
            // 
            barDockControl25.CausesValidation = false;
            barDockControl25.Dock = DockStyle.Left;
            barDockControl25.Location = new System.Drawing.Point(2, 31);
            barDockControl25.Size = new System.Drawing.Size(0, 178);
            // 
            // barDockControl26
            // 
            barDockControl26.CausesValidation = false;
            barDockControl26.Dock = DockStyle.Right;
            barDockControl26.Location = new System.Drawing.Point(592, 31);
            barDockControl26.Size = new System.Drawing.Size(0, 178);
            // 
            // barDockControl28
            // 
            barDockControl28.CausesValidation = false;
            barDockControl28.Dock = DockStyle.Bottom;
            barDockControl28.Location = new System.Drawing.Point(2, 209);
            barDockControl28.Size = new System.Drawing.Size(590, 0);
            // 
            // barDockControl27
            // 
            barDockControl27.CausesValidation = false;
            barDockControl27.Dock = DockStyle.Top;
            barDockControl27.Location = new System.Drawing.Point(2, 2);
            barDockControl27.Size = new System.Drawing.Size(590, 29);
            // 
            // mapRightPanel
            // 
            mapRightPanel.Controls.Add(MapControl);
            mapRightPanel.Location = new System.Drawing.Point(599, 198);
            mapRightPanel.MinimumSize = new System.Drawing.Size(200, 193);
            mapRightPanel.Name = "mapRightPanel";
            mapRightPanel.Size = new System.Drawing.Size(312, 211);
            mapRightPanel.TabIndex = 2;
            // 
            // MapControl
            // 
            MapControl.Dock = DockStyle.Fill;
            MapControl.Location = new System.Drawing.Point(2, 2);
            MapControl.Name = "MapControl";
            MapControl.Size = new System.Drawing.Size(308, 207);
            MapControl.TabIndex = 0;
            // 
            // mapTopPanel
            // 
            mapTopPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            mapTopPanel.Location = new System.Drawing.Point(0, 0);
            mapTopPanel.MinimumSize = new System.Drawing.Size(200, 193);
            mapTopPanel.Name = "mapTopPanel";
            mapTopPanel.Size = new System.Drawing.Size(911, 193);
            mapTopPanel.TabIndex = 0;
            // 
            // layoutControlGroup2
            // 
            layoutControlGroup2.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup2.GroupBordersVisible = false;
            layoutControlGroup2.Items.AddRange(new BaseLayoutItem[] { tabControlItem, MapPanelItem, MapHostItem, mapTopSplitter, mapRightSplitter });
            layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup2.Name = "layoutControlGroup1";
            layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup2.Size = new System.Drawing.Size(911, 409);
            layoutControlGroup2.TextVisible = false;
            // 
            // tabControlItem
            // 
            tabControlItem.Control = controllerPanel;
            tabControlItem.CustomizationFormText = "tabControlItem";
            tabControlItem.Location = new System.Drawing.Point(0, 198);
            tabControlItem.Name = "tabControlItem";
            tabControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            tabControlItem.Size = new System.Drawing.Size(594, 211);
            tabControlItem.TextSize = new System.Drawing.Size(0, 0);
            tabControlItem.TextVisible = false;
            // 
            // MapPanelItem
            // 
            MapPanelItem.Control = mapTopPanel;
            MapPanelItem.CustomizationFormText = "mapPanelItem";
            MapPanelItem.Location = new System.Drawing.Point(0, 0);
            MapPanelItem.Name = "mapPanelItem";
            MapPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            MapPanelItem.Size = new System.Drawing.Size(911, 193);
            MapPanelItem.TextSize = new System.Drawing.Size(0, 0);
            MapPanelItem.TextVisible = false;
            MapPanelItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // MapHostItem
            // 
            MapHostItem.Control = mapRightPanel;
            MapHostItem.CustomizationFormText = "mapHostItem";
            MapHostItem.Location = new System.Drawing.Point(599, 198);
            MapHostItem.Name = "mapHostItem";
            MapHostItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            MapHostItem.Size = new System.Drawing.Size(312, 211);
            MapHostItem.TextSize = new System.Drawing.Size(0, 0);
            MapHostItem.TextVisible = false;
            // 
            // mapTopSplitter
            // 
            mapTopSplitter.AllowHotTrack = true;
            mapTopSplitter.CustomizationFormText = "mapTopSplitter";
            mapTopSplitter.Location = new System.Drawing.Point(0, 193);
            mapTopSplitter.Name = "mapTopSplitter";
            mapTopSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            mapTopSplitter.Size = new System.Drawing.Size(911, 5);
            mapTopSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mapRightSplitter
            // 
            mapRightSplitter.AllowHotTrack = true;
            mapRightSplitter.CustomizationFormText = "splitterItem6";
            mapRightSplitter.Location = new System.Drawing.Point(594, 198);
            mapRightSplitter.Name = "splitterItem6";
            mapRightSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            mapRightSplitter.Size = new System.Drawing.Size(5, 211);
            // 
            // entriesListPanel
            // 
            entriesListPanel.Controls.Add(barDockControl17);
            entriesListPanel.Controls.Add(barDockControl18);
            entriesListPanel.Controls.Add(barDockControl19);
            entriesListPanel.Controls.Add(barDockControl20);
            entriesListPanel.Location = new System.Drawing.Point(205, 542);
            entriesListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            entriesListPanel.Name = "entriesListPanel";
            entriesListPanel.Size = new System.Drawing.Size(911, 80);
            entriesListPanel.TabIndex = 5;
            // 
            // barDockControl17
            // 
            barDockControl17.CausesValidation = false;
            barDockControl17.Dock = DockStyle.Left;
            barDockControl17.Location = new System.Drawing.Point(2, 31);
            barDockControl17.Size = new System.Drawing.Size(0, 47);
            // 
            // barDockControl18
            // 
            barDockControl18.CausesValidation = false;
            barDockControl18.Dock = DockStyle.Right;
            barDockControl18.Location = new System.Drawing.Point(909, 31);
            barDockControl18.Size = new System.Drawing.Size(0, 47);
            // 
            // barDockControl19
            // 
            barDockControl19.CausesValidation = false;
            barDockControl19.Dock = DockStyle.Bottom;
            barDockControl19.Location = new System.Drawing.Point(2, 78);
            barDockControl19.Size = new System.Drawing.Size(907, 0);
            // 
            // barDockControl20
            // 
            barDockControl20.CausesValidation = false;
            barDockControl20.Dock = DockStyle.Top;
            barDockControl20.Location = new System.Drawing.Point(2, 2);
            barDockControl20.Size = new System.Drawing.Size(907, 29);
            // 
            // DPControlPanel
            // 
            DPControlPanel.Controls.Add(DPCard);
            DPControlPanel.Controls.Add(DPReporter);
            DPControlPanel.Controls.Add(barDockControl13);
            DPControlPanel.Controls.Add(barDockControl14);
            DPControlPanel.Controls.Add(barDockControl15);
            DPControlPanel.Controls.Add(barDockControl16);
            DPControlPanel.Location = new System.Drawing.Point(914, 38);
            DPControlPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            DPControlPanel.MinimumSize = new System.Drawing.Size(200, 80);
            DPControlPanel.Name = "DPControlPanel";
            DPControlPanel.Size = new System.Drawing.Size(202, 85);
            DPControlPanel.TabIndex = 4;
            // 
            // DPCard
            // 
            DPCard.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            DPCard.Dock = DockStyle.Fill;
            DPCard.Location = new System.Drawing.Point(2, 33);
            DPCard.Name = "DPCard";
            DPCard.Size = new System.Drawing.Size(198, 50);
            DPCard.TabIndex = 1;
            DPCard.Visible = false;
            // 
            // DPReporter
            // 
            DPReporter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            DPReporter.Dock = DockStyle.Fill;
            DPReporter.Location = new System.Drawing.Point(2, 33);
            DPReporter.Name = "DPReporter";
            DPReporter.Size = new System.Drawing.Size(198, 50);
            DPReporter.TabIndex = 0;
            // 
            // barDockControl13
            // 
            barDockControl13.CausesValidation = false;
            barDockControl13.Dock = DockStyle.Left;
            barDockControl13.Location = new System.Drawing.Point(2, 33);
            barDockControl13.Size = new System.Drawing.Size(0, 50);
            // 
            // barDockControl14
            // 
            barDockControl14.CausesValidation = false;
            barDockControl14.Dock = DockStyle.Right;
            barDockControl14.Location = new System.Drawing.Point(200, 33);
            barDockControl14.Size = new System.Drawing.Size(0, 50);
            // 
            // barDockControl15
            // 
            barDockControl15.CausesValidation = false;
            barDockControl15.Dock = DockStyle.Bottom;
            barDockControl15.Location = new System.Drawing.Point(2, 83);
            barDockControl15.Size = new System.Drawing.Size(198, 0);
            // 
            // barDockControl16
            // 
            barDockControl16.CausesValidation = false;
            barDockControl16.Dock = DockStyle.Top;
            barDockControl16.Location = new System.Drawing.Point(2, 2);
            barDockControl16.Size = new System.Drawing.Size(198, 31);
            // 
            // tripsListPanel
            // 
            tripsListPanel.Controls.Add(barDockControl37);
            tripsListPanel.Controls.Add(barDockControl38);
            tripsListPanel.Controls.Add(barDockControl39);
            tripsListPanel.Controls.Add(barDockControl40);
            tripsListPanel.Location = new System.Drawing.Point(410, 38);
            tripsListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            tripsListPanel.Name = "tripsListPanel";
            tripsListPanel.Size = new System.Drawing.Size(499, 85);
            tripsListPanel.TabIndex = 3;
            // 
            // barDockControl37
            // 
            barDockControl37.CausesValidation = false;
            barDockControl37.Dock = DockStyle.Left;
            barDockControl37.Location = new System.Drawing.Point(2, 33);
            barDockControl37.Size = new System.Drawing.Size(0, 50);
            // 
            // barDockControl38
            // 
            barDockControl38.CausesValidation = false;
            barDockControl38.Dock = DockStyle.Right;
            barDockControl38.Location = new System.Drawing.Point(497, 33);
            barDockControl38.Size = new System.Drawing.Size(0, 50);
            // 
            // barDockControl39
            // 
            barDockControl39.CausesValidation = false;
            barDockControl39.Dock = DockStyle.Bottom;
            barDockControl39.Location = new System.Drawing.Point(2, 83);
            barDockControl39.Size = new System.Drawing.Size(495, 0);
            // 
            // barDockControl40
            // 
            barDockControl40.CausesValidation = false;
            barDockControl40.Dock = DockStyle.Top;
            barDockControl40.Location = new System.Drawing.Point(2, 2);
            barDockControl40.Size = new System.Drawing.Size(495, 31);
            // 
            // leftPanel
            // 
            leftPanel.Controls.Add(barDockControl29);
            leftPanel.Controls.Add(barDockControl30);
            leftPanel.Controls.Add(barDockControl31);
            leftPanel.Controls.Add(barDockControl32);
            leftPanel.Location = new System.Drawing.Point(0, 0);
            leftPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            leftPanel.MinimumSize = new System.Drawing.Size(200, 80);
            leftPanel.Name = "leftPanel";
            leftPanel.Size = new System.Drawing.Size(200, 622);
            leftPanel.TabIndex = 0;
            // 
            // barDockControl29
            // 
            barDockControl29.CausesValidation = false;
            barDockControl29.Dock = DockStyle.Left;
            barDockControl29.Location = new System.Drawing.Point(2, 33);
            barDockControl29.Size = new System.Drawing.Size(0, 587);
            // 
            // barDockControl30
            // 
            barDockControl30.CausesValidation = false;
            barDockControl30.Dock = DockStyle.Right;
            barDockControl30.Location = new System.Drawing.Point(198, 33);
            barDockControl30.Size = new System.Drawing.Size(0, 587);
            // 
            // barDockControl31
            // 
            barDockControl31.CausesValidation = false;
            barDockControl31.Dock = DockStyle.Bottom;
            barDockControl31.Location = new System.Drawing.Point(2, 620);
            barDockControl31.Size = new System.Drawing.Size(196, 0);
            // 
            // barDockControl32
            // 
            barDockControl32.CausesValidation = false;
            barDockControl32.Dock = DockStyle.Top;
            barDockControl32.Location = new System.Drawing.Point(2, 2);
            barDockControl32.Size = new System.Drawing.Size(196, 31);
            // 
            // groupListPanel
            // 
            groupListPanel.Controls.Add(groupsListContentPanel);
            groupListPanel.Controls.Add(barDockControl9);
            groupListPanel.Controls.Add(barDockControl10);
            groupListPanel.Controls.Add(barDockControl11);
            groupListPanel.Controls.Add(barDockControl12);
            groupListPanel.Location = new System.Drawing.Point(205, 0);
            groupListPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            groupListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            groupListPanel.Name = "groupListPanel";
            groupListPanel.Size = new System.Drawing.Size(200, 123);
            groupListPanel.TabIndex = 1;
            // 
            // groupsListContentPanel
            // 
            groupsListContentPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            groupsListContentPanel.Dock = DockStyle.Fill;
            groupsListContentPanel.Location = new System.Drawing.Point(2, 33);
            groupsListContentPanel.Name = "groupsListContentPanel";
            groupsListContentPanel.Size = new System.Drawing.Size(196, 88);
            groupsListContentPanel.TabIndex = 4;
            // 
            // barDockControl9
            // 
            barDockControl9.CausesValidation = false;
            barDockControl9.Dock = DockStyle.Left;
            barDockControl9.Location = new System.Drawing.Point(2, 33);
            barDockControl9.Size = new System.Drawing.Size(0, 88);
            // 
            // barDockControl10
            // 
            barDockControl10.CausesValidation = false;
            barDockControl10.Dock = DockStyle.Right;
            barDockControl10.Location = new System.Drawing.Point(198, 33);
            barDockControl10.Size = new System.Drawing.Size(0, 88);
            // 
            // barDockControl11
            // 
            barDockControl11.CausesValidation = false;
            barDockControl11.Dock = DockStyle.Bottom;
            barDockControl11.Location = new System.Drawing.Point(2, 121);
            barDockControl11.Size = new System.Drawing.Size(196, 0);
            // 
            // barDockControl12
            // 
            barDockControl12.CausesValidation = false;
            barDockControl12.Dock = DockStyle.Top;
            barDockControl12.Location = new System.Drawing.Point(2, 2);
            barDockControl12.Size = new System.Drawing.Size(196, 31);
            // 
            // timeSpanSelectorPanel
            // 
            timeSpanSelectorPanel.Location = new System.Drawing.Point(410, 0);
            timeSpanSelectorPanel.MaximumSize = new System.Drawing.Size(0, 36);
            timeSpanSelectorPanel.MinimumSize = new System.Drawing.Size(0, 36);
            timeSpanSelectorPanel.Name = "timeSpanSelectorPanel";
            timeSpanSelectorPanel.Size = new System.Drawing.Size(706, 36);
            timeSpanSelectorPanel.TabIndex = 2;
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { splitterItem1, timeSpanSelectorControlItem, compareControlItem, groupListSplitter, leftPanelSplitter, leftPanelControlItem, tripsListPanelControlItem, devicePropsSplitter, devicePropsPanelControlItem, entriesListSplitter, entriesListPanelControlItem, centrControlItem });
            layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            layoutControlGroup1.Name = "layoutControlGroup1";
            layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            layoutControlGroup1.Size = new System.Drawing.Size(1116, 622);
            layoutControlGroup1.TextVisible = false;
            // 
            // splitterItem1
            // 
            splitterItem1.AllowHotTrack = true;
            splitterItem1.CustomizationFormText = "splitterItem1";
            splitterItem1.Location = new System.Drawing.Point(405, 0);
            splitterItem1.Name = "splitterItem1";
            splitterItem1.ResizeMode = SplitterItemResizeMode.AllSiblings;
            splitterItem1.Size = new System.Drawing.Size(5, 123);
            // 
            // timeSpanSelectorControlItem
            // 
            timeSpanSelectorControlItem.Control = timeSpanSelectorPanel;
            timeSpanSelectorControlItem.CustomizationFormText = "timeSpanSelectorControlItem";
            timeSpanSelectorControlItem.Location = new System.Drawing.Point(410, 0);
            timeSpanSelectorControlItem.Name = "timeSpanSelectorControlItem";
            timeSpanSelectorControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
            timeSpanSelectorControlItem.Size = new System.Drawing.Size(706, 38);
            timeSpanSelectorControlItem.TextSize = new System.Drawing.Size(0, 0);
            timeSpanSelectorControlItem.TextVisible = false;
            // 
            // compareControlItem
            // 
            compareControlItem.Control = groupListPanel;
            compareControlItem.CustomizationFormText = "compareControlItem";
            compareControlItem.Location = new System.Drawing.Point(205, 0);
            compareControlItem.Name = "compareControlItem";
            compareControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            compareControlItem.Size = new System.Drawing.Size(200, 123);
            compareControlItem.TextSize = new System.Drawing.Size(0, 0);
            compareControlItem.TextVisible = false;
            // 
            // groupListSplitter
            // 
            groupListSplitter.AllowHotTrack = true;
            groupListSplitter.CustomizationFormText = "groupListSplitter";
            groupListSplitter.Location = new System.Drawing.Point(205, 123);
            groupListSplitter.Name = "groupListSplitter";
            groupListSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            groupListSplitter.Size = new System.Drawing.Size(911, 5);
            // 
            // leftPanelSplitter
            // 
            leftPanelSplitter.AllowHotTrack = true;
            leftPanelSplitter.CustomizationFormText = "splitterItem2";
            leftPanelSplitter.Location = new System.Drawing.Point(200, 0);
            leftPanelSplitter.Name = "splitterItem2";
            leftPanelSplitter.Size = new System.Drawing.Size(5, 622);
            leftPanelSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // leftPanelControlItem
            // 
            leftPanelControlItem.Control = leftPanel;
            leftPanelControlItem.CustomizationFormText = "leftPanelControlItem";
            leftPanelControlItem.Location = new System.Drawing.Point(0, 0);
            leftPanelControlItem.Name = "leftPanelControlItem";
            leftPanelControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            leftPanelControlItem.Size = new System.Drawing.Size(200, 622);
            leftPanelControlItem.TextSize = new System.Drawing.Size(0, 0);
            leftPanelControlItem.TextVisible = false;
            leftPanelControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // tripsListPanelControlItem
            // 
            tripsListPanelControlItem.Control = tripsListPanel;
            tripsListPanelControlItem.CustomizationFormText = "tripsListPanelControlItem";
            tripsListPanelControlItem.Location = new System.Drawing.Point(410, 38);
            tripsListPanelControlItem.Name = "tripsListPanelControlItem";
            tripsListPanelControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            tripsListPanelControlItem.Size = new System.Drawing.Size(499, 85);
            tripsListPanelControlItem.TextSize = new System.Drawing.Size(0, 0);
            tripsListPanelControlItem.TextVisible = false;
            // 
            // devicePropsSplitter
            // 
            devicePropsSplitter.AllowHotTrack = true;
            devicePropsSplitter.CustomizationFormText = "devicePropsSplitter";
            devicePropsSplitter.Location = new System.Drawing.Point(909, 38);
            devicePropsSplitter.Name = "devicePropsSplitter";
            devicePropsSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            devicePropsSplitter.Size = new System.Drawing.Size(5, 85);
            devicePropsSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // devicePropsPanelControlItem
            // 
            devicePropsPanelControlItem.Control = DPControlPanel;
            devicePropsPanelControlItem.CustomizationFormText = "devicePropsPanelControlItem";
            devicePropsPanelControlItem.Location = new System.Drawing.Point(914, 38);
            devicePropsPanelControlItem.Name = "devicePropsPanelControlItem";
            devicePropsPanelControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            devicePropsPanelControlItem.Size = new System.Drawing.Size(202, 85);
            devicePropsPanelControlItem.TextSize = new System.Drawing.Size(0, 0);
            devicePropsPanelControlItem.TextVisible = false;
            devicePropsPanelControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // entriesListSplitter
            // 
            entriesListSplitter.AllowHotTrack = true;
            entriesListSplitter.CustomizationFormText = "entriesListSplitter";
            entriesListSplitter.Location = new System.Drawing.Point(205, 537);
            entriesListSplitter.Name = "entriesListSplitter";
            entriesListSplitter.ResizeMode = SplitterItemResizeMode.AllSiblings;
            entriesListSplitter.Size = new System.Drawing.Size(911, 5);
            entriesListSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // entriesListPanelControlItem
            // 
            entriesListPanelControlItem.Control = entriesListPanel;
            entriesListPanelControlItem.CustomizationFormText = "entriesListPanelControlItem";
            entriesListPanelControlItem.Location = new System.Drawing.Point(205, 542);
            entriesListPanelControlItem.Name = "entriesListPanelControlItem";
            entriesListPanelControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            entriesListPanelControlItem.Size = new System.Drawing.Size(911, 80);
            entriesListPanelControlItem.TextSize = new System.Drawing.Size(0, 0);
            entriesListPanelControlItem.TextVisible = false;
            entriesListPanelControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // centrControlItem
            // 
            centrControlItem.Control = layoutControl2;
            centrControlItem.CustomizationFormText = "mapPanelControlItem";
            centrControlItem.Location = new System.Drawing.Point(205, 128);
            centrControlItem.Name = "mapPanelControlItem";
            centrControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            centrControlItem.Size = new System.Drawing.Size(911, 409);
            centrControlItem.TextSize = new System.Drawing.Size(0, 0);
            centrControlItem.TextVisible = false;
            // 
            // classicImageList
            // 
            classicImageList.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("classicImageList.ImageStream"));
            classicImageList.TransparentColor = System.Drawing.Color.Black;
            // 
            // repositoryItemProgressBar1
            // 
            repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            // 
            // repositoryItemLookUpEditTripsList
            // 
            repositoryItemLookUpEditTripsList.AutoHeight = false;
            repositoryItemLookUpEditTripsList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemLookUpEditTripsList.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TripTextForm", "TripColumnCaption") });
            repositoryItemLookUpEditTripsList.DisplayMember = "TripTextForm";
            repositoryItemLookUpEditTripsList.Name = "reopsitoryItemLookUpEditTripsList";
            repositoryItemLookUpEditTripsList.NullText = "";
            repositoryItemLookUpEditTripsList.ValueMember = "TripCaptionForm";
            // 
            // repositoryItemProgressBar2
            // 
            repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            // 
            // repositoryItemLookUpEditGroupsList
            // 
            repositoryItemLookUpEditGroupsList.AutoHeight = false;
            repositoryItemLookUpEditGroupsList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemLookUpEditGroupsList.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("TripTextForm", "TripColumnCaption") });
            repositoryItemLookUpEditGroupsList.DisplayMember = "TripTextForm";
            repositoryItemLookUpEditGroupsList.Name = "repositoryItemLookUpEditGroupsList";
            repositoryItemLookUpEditGroupsList.NullText = "";
            repositoryItemLookUpEditGroupsList.ValueMember = "TripCaptionForm";
            // 
            // barManager1
            // 
            barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar1 });
            barManager1.DockControls.Add(barDockControl12);
            barManager1.DockControls.Add(barDockControl11);
            barManager1.DockControls.Add(barDockControl9);
            barManager1.DockControls.Add(barDockControl10);
            barManager1.Form = groupListPanel;
            barManager1.Images = classicImageList;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { tripsCaptionBarItem, leftChangeBarButtonItem });
            barManager1.LargeImages = classicImageList;
            barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(tripsCaptionBarItem), new DevExpress.XtraBars.LinkPersistInfo(leftChangeBarButtonItem) });
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DisableCustomization = true;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Text = "Tools";
            // 
            // tripsCaptionBarItem
            // 
            tripsCaptionBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            tripsCaptionBarItem.Caption = "Trips";
            tripsCaptionBarItem.Id = 1;
            tripsCaptionBarItem.Name = "tripsCaptionBarItem";
            tripsCaptionBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // leftChangeBarButtonItem
            // 
            leftChangeBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            leftChangeBarButtonItem.Hint = "Trips selection";
            leftChangeBarButtonItem.Id = 2;
            leftChangeBarButtonItem.ImageIndex = 20;
            leftChangeBarButtonItem.Name = "leftChangeBarButtonItem";
            leftChangeBarButtonItem.ItemClick += leftChangeBarButtonItem_ItemClick;
            // 
            // barManager3
            // 
            barManager3.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar3 });
            barManager3.DockControls.Add(barDockControl27);
            barManager3.DockControls.Add(barDockControl28);
            barManager3.DockControls.Add(barDockControl25);
            barManager3.DockControls.Add(barDockControl26);
            barManager3.Form = controllerPanel;
            barManager3.Images = classicImageList;
            barManager3.Items.AddRange(new DevExpress.XtraBars.BarItem[] { TSCheckItem, DPCheckItem, TCCheckItem });
            barManager3.LargeImages = classicImageList;
            barManager3.MaxItemId = 3;
            // 
            // bar3
            // 
            bar3.BarName = "Tools";
            bar3.DockCol = 0;
            bar3.DockRow = 0;
            bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(TSCheckItem), new DevExpress.XtraBars.LinkPersistInfo(DPCheckItem), new DevExpress.XtraBars.LinkPersistInfo(TCCheckItem) });
            bar3.OptionsBar.AllowQuickCustomization = false;
            bar3.OptionsBar.DisableCustomization = true;
            bar3.OptionsBar.DrawDragBorder = false;
            bar3.OptionsBar.UseWholeRow = true;
            bar3.Text = "Tools";
            // 
            // TSCheckItem
            // 
            TSCheckItem.BindableChecked = true;
            TSCheckItem.Caption = "Indicators";
            TSCheckItem.Checked = true;
            TSCheckItem.GroupIndex = 1;
            TSCheckItem.Id = 1;
            TSCheckItem.Name = "TSCheckItem";
            TSCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            TSCheckItem.Tag = "Indicators";
            TSCheckItem.CheckedChanged += ItemsChecked;
            // 
            // DPCheckItem
            // 
            DPCheckItem.Caption = "Devise data";
            DPCheckItem.GroupIndex = 1;
            DPCheckItem.Id = 0;
            DPCheckItem.Name = "DPCheckItem";
            DPCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            DPCheckItem.Tag = "Devise data";
            DPCheckItem.CheckedChanged += ItemsChecked;
            // 
            // TCCheckItem
            // 
            TCCheckItem.Caption = "Tiles editor";
            TCCheckItem.GroupIndex = 1;
            TCCheckItem.Id = 2;
            TCCheckItem.Name = "TCCheckItem";
            TCCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            TCCheckItem.Tag = "Tiles editor";
            TCCheckItem.CheckedChanged += ItemsChecked;
            // 
            // barManager4
            // 
            barManager4.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar4 });
            barManager4.DockControls.Add(barDockControl32);
            barManager4.DockControls.Add(barDockControl31);
            barManager4.DockControls.Add(barDockControl29);
            barManager4.DockControls.Add(barDockControl30);
            barManager4.Form = leftPanel;
            barManager4.Images = classicImageList;
            barManager4.Items.AddRange(new DevExpress.XtraBars.BarItem[] { leftCaptionBarItem, centrChangeBarButtonItem });
            barManager4.LargeImages = classicImageList;
            barManager4.MaxItemId = 2;
            // 
            // bar4
            // 
            bar4.BarName = "Tools";
            bar4.DockCol = 0;
            bar4.DockRow = 0;
            bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar4.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(leftCaptionBarItem), new DevExpress.XtraBars.LinkPersistInfo(centrChangeBarButtonItem) });
            bar4.OptionsBar.AllowQuickCustomization = false;
            bar4.OptionsBar.DisableCustomization = true;
            bar4.OptionsBar.DrawDragBorder = false;
            bar4.OptionsBar.UseWholeRow = true;
            bar4.Text = "Tools";
            // 
            // leftCaptionBarItem
            // 
            leftCaptionBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            leftCaptionBarItem.Caption = "Trips";
            leftCaptionBarItem.Id = 0;
            leftCaptionBarItem.Name = "leftCaptionBarItem";
            leftCaptionBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // centrChangeBarButtonItem
            // 
            centrChangeBarButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            centrChangeBarButtonItem.Hint = "Trips selection";
            centrChangeBarButtonItem.Id = 1;
            centrChangeBarButtonItem.ImageIndex = 19;
            centrChangeBarButtonItem.Name = "centrChangeBarButtonItem";
            centrChangeBarButtonItem.ItemClick += centrChangeBarButtonItem_ItemClick;
            // 
            // group
            // 
            group.Location = new System.Drawing.Point(236, 339);
            group.MinimumSize = new System.Drawing.Size(100, 40);
            group.Name = "group";
            group.Size = new System.Drawing.Size(720, 471);
            group.TabIndex = 6;
            group.Text = "Entries list";
            // 
            // barManager5
            // 
            barManager5.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar5 });
            barManager5.DockControls.Add(barDockControl40);
            barManager5.DockControls.Add(barDockControl39);
            barManager5.DockControls.Add(barDockControl37);
            barManager5.DockControls.Add(barDockControl38);
            barManager5.Form = tripsListPanel;
            barManager5.Images = classicImageList;
            barManager5.Items.AddRange(new DevExpress.XtraBars.BarItem[] { bsiInformation, barButtonItem1, barButtonItem2, barButtonItem3, barButtonItem4, showDevicePropsButton });
            barManager5.LargeImages = classicImageList;
            barManager5.MaxItemId = 10;
            // 
            // bar5
            // 
            bar5.BarName = "Tools";
            bar5.DockCol = 0;
            bar5.DockRow = 0;
            bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar5.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(bsiInformation), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem1), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem2), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem3), new DevExpress.XtraBars.LinkPersistInfo(barButtonItem4), new DevExpress.XtraBars.LinkPersistInfo(showDevicePropsButton) });
            bar5.OptionsBar.AllowQuickCustomization = false;
            bar5.OptionsBar.DisableCustomization = true;
            bar5.OptionsBar.DrawDragBorder = false;
            bar5.OptionsBar.UseWholeRow = true;
            bar5.Text = "Tools";
            // 
            // bsiInformation
            // 
            bsiInformation.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            bsiInformation.Caption = "Trips";
            bsiInformation.Id = 0;
            bsiInformation.Name = "bsiInformation";
            bsiInformation.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem1
            // 
            barButtonItem1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barButtonItem1.Caption = "barButtonItem1";
            barButtonItem1.Id = 1;
            barButtonItem1.Name = "barButtonItem1";
            barButtonItem1.Tag = "barButtonItem1";
            barButtonItem1.ItemClick += elementsButton_ItemClick;
            // 
            // barButtonItem2
            // 
            barButtonItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barButtonItem2.Caption = "barButtonItem2";
            barButtonItem2.Id = 2;
            barButtonItem2.Name = "barButtonItem2";
            barButtonItem2.Tag = "barButtonItem2";
            barButtonItem2.ItemClick += elementsButton_ItemClick;
            // 
            // barButtonItem3
            // 
            barButtonItem3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barButtonItem3.Caption = "barButtonItem3";
            barButtonItem3.Id = 7;
            barButtonItem3.Name = "barButtonItem3";
            barButtonItem3.Tag = "barButtonItem3";
            barButtonItem3.ItemClick += elementsButton_ItemClick;
            // 
            // barButtonItem4
            // 
            barButtonItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            barButtonItem4.Caption = "barButtonItem4";
            barButtonItem4.Id = 8;
            barButtonItem4.Name = "barButtonItem4";
            barButtonItem4.Tag = "barButtonItem4";
            barButtonItem4.ItemClick += elementsButton_ItemClick;
            // 
            // showDevicePropsButton
            // 
            showDevicePropsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            showDevicePropsButton.Hint = "Device data";
            showDevicePropsButton.Id = 9;
            showDevicePropsButton.ImageIndex = 6;
            showDevicePropsButton.Name = "showDevicePropsButton";
            showDevicePropsButton.ItemClick += showDevicePropsButton_ItemClick;
            // 
            // barManager2
            // 
            barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar2 });
            barManager2.DockControls.Add(barDockControl16);
            barManager2.DockControls.Add(barDockControl15);
            barManager2.DockControls.Add(barDockControl13);
            barManager2.DockControls.Add(barDockControl14);
            barManager2.Form = DPControlPanel;
            barManager2.Images = classicImageList;
            barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] { entriesListChangeBarButtonItem, showTripsListButton, baseViewButtonItem });
            barManager2.LargeImages = classicImageList;
            barManager2.MaxItemId = 3;
            // 
            // bar2
            // 
            bar2.BarName = "Tools";
            bar2.DockCol = 0;
            bar2.DockRow = 0;
            bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(entriesListChangeBarButtonItem), new DevExpress.XtraBars.LinkPersistInfo(showTripsListButton), new DevExpress.XtraBars.LinkPersistInfo(baseViewButtonItem) });
            bar2.OptionsBar.AllowQuickCustomization = false;
            bar2.OptionsBar.DisableCustomization = true;
            bar2.OptionsBar.DrawDragBorder = false;
            bar2.OptionsBar.UseWholeRow = true;
            bar2.Text = "Tools";
            // 
            // entriesListChangeBarButtonItem
            // 
            entriesListChangeBarButtonItem.BindableChecked = true;
            entriesListChangeBarButtonItem.Caption = "Entries list";
            entriesListChangeBarButtonItem.Checked = true;
            entriesListChangeBarButtonItem.GroupIndex = 1;
            entriesListChangeBarButtonItem.Id = 0;
            entriesListChangeBarButtonItem.Name = "entriesListChangeBarButtonItem";
            entriesListChangeBarButtonItem.Tag = "Entries list";
            entriesListChangeBarButtonItem.CheckedChanged += DevicePropsPage_CheckedChanged;
            // 
            // showTripsListButton
            // 
            showTripsListButton.Caption = "Trips list";
            showTripsListButton.GroupIndex = 1;
            showTripsListButton.Id = 1;
            showTripsListButton.Name = "showTripsListButton";
            showTripsListButton.Tag = "Trips list";
            showTripsListButton.CheckedChanged += DevicePropsPage_CheckedChanged;
            // 
            // baseViewButtonItem
            // 
            baseViewButtonItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            baseViewButtonItem.Hint = "Device data";
            baseViewButtonItem.Id = 2;
            baseViewButtonItem.ImageIndex = 7;
            baseViewButtonItem.Name = "baseViewButtonItem";
            baseViewButtonItem.ItemClick += baseViewButtonItem_ItemClick;
            // 
            // barManager6
            // 
            barManager6.Bars.AddRange(new DevExpress.XtraBars.Bar[] { bar6 });
            barManager6.DockControls.Add(barDockControl20);
            barManager6.DockControls.Add(barDockControl19);
            barManager6.DockControls.Add(barDockControl17);
            barManager6.DockControls.Add(barDockControl18);
            barManager6.Form = entriesListPanel;
            barManager6.Items.AddRange(new DevExpress.XtraBars.BarItem[] { entriesCaptionBarItem });
            barManager6.MaxItemId = 1;
            // 
            // bar6
            // 
            bar6.BarName = "Tools";
            bar6.DockCol = 0;
            bar6.DockRow = 0;
            bar6.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar6.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(entriesCaptionBarItem) });
            bar6.OptionsBar.AllowQuickCustomization = false;
            bar6.OptionsBar.DisableCustomization = true;
            bar6.OptionsBar.DrawDragBorder = false;
            bar6.OptionsBar.UseWholeRow = true;
            bar6.Text = "Tools";
            // 
            // entriesCaptionBarItem
            // 
            entriesCaptionBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            entriesCaptionBarItem.Caption = "Entries list";
            entriesCaptionBarItem.Id = 0;
            entriesCaptionBarItem.Name = "entriesCaptionBarItem";
            entriesCaptionBarItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ClassicControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(layoutControl1);
            Name = "ClassicControl";
            Size = new System.Drawing.Size(1116, 622);
            Load += ClassicControl_Load;
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).EndInit();
            layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(controllerPanel)).EndInit();
            controllerPanel.ResumeLayout(false);
            controllerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(TCOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TCReceiving)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(TCStages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mapRightPanel)).EndInit();
            mapRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(mapTopPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tabControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MapPanelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(MapHostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mapTopSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(mapRightSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListPanel)).EndInit();
            entriesListPanel.ResumeLayout(false);
            entriesListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DPControlPanel)).EndInit();
            DPControlPanel.ResumeLayout(false);
            DPControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(DPCard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(DPReporter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tripsListPanel)).EndInit();
            tripsListPanel.ResumeLayout(false);
            tripsListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(leftPanel)).EndInit();
            leftPanel.ResumeLayout(false);
            leftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(groupListPanel)).EndInit();
            groupListPanel.ResumeLayout(false);
            groupListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(groupsListContentPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(timeSpanSelectorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(timeSpanSelectorControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(compareControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupListSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(leftPanelSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(leftPanelControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(tripsListPanelControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(devicePropsSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(devicePropsPanelControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(entriesListPanelControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(centrControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(classicImageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEditTripsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemLookUpEditGroupsList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(group)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(barManager6)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
