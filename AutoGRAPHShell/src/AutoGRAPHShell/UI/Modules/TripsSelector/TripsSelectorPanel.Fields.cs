namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // The panel's controls that its InitializeComponent (TripsSelectorPanel.Designer.cs) makes and neither copy declares.
    public partial class TripsSelectorPanel
    {
        private global::DevExpress.XtraBars.Bar bar1;
        private global::DevExpress.XtraBars.BarDockControl barDockControl1;
        private global::DevExpress.XtraBars.BarDockControl barDockControl2;
        private global::DevExpress.XtraBars.BarDockControl barDockControl3;
        private global::DevExpress.XtraBars.BarDockControl barDockControl4;
        private global::DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox borderStyleEdit;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn countColumn;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem2;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem3;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem4;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem5;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem6;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem7;
        private global::DevExpress.XtraBars.BarButtonItem exportFormatItem8;
        private global::DevExpress.XtraBars.BarSubItem exportRowsSubItem;
        private global::DevExpress.XtraBars.BarCheckItem fixedStyleItem1;
        private global::DevExpress.XtraBars.BarCheckItem fixedStyleItem2;
        private global::DevExpress.XtraBars.BarCheckItem fixedStyleItem3;
        private global::DevExpress.Utils.ImageCollection imageCollection1;
        private global::DevExpress.XtraLayout.LayoutControl layoutControl1;
        private global::DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private global::DevExpress.XtraEditors.LabelControl loadingLabel;
        private global::DevExpress.XtraEditors.PanelControl loadingPanel;
        private global::DevExpress.XtraEditors.ProgressBarControl loadingProgressBar;
        private global::DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn progressColumn1;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn progressColumn2;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn progressColumn3;
        /// <summary>The areas grouping item's editor under the name the panel fills its list by.</summary>
        private global::DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1
        {
            get { return areaGroupingLookUpEdit; }
            set { areaGroupingLookUpEdit = value; }
        }
        private global::DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private global::DevExpress.XtraBars.BarButtonItem resetViewItem;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand stageBand1;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand stageBand2;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand stageBand3;
        private global::DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit textEdit1;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand totalBand1;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand totalBand2;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand totalBand3;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand totalsBand;
        private global::DevExpress.XtraTreeList.Columns.TreeListBand tripsBand;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn1;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn2;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn3;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn4;
        private global::DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn5;
        /// <summary>The panel's menu (its items are the context menu's too) under the name the panel copies its links by.</summary>
        private global::DevExpress.XtraBars.BarSubItem viewSubItem
        {
            get { return contextSubItem; }
            set { contextSubItem = value; }
        }

        /// <summary>The columns presets of the module (its common settings' list), set by the module.</summary>
        internal System.Collections.Generic.List<global::AutoGRAPHShell.UI.Modules.TripsSelector.PresetItem> PresetsList;

        /// <summary>The progress bar of the loading panel, under the name the module sets the areas' progress by.</summary>
        internal global::DevExpress.XtraEditors.ProgressBarControl progressEdit => loadingProgressBar;
    }
}
