// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsView
    {
        public bool RowAutoHeight { get; set; }
        public bool AllowGlyphSkinning { get; set; }
        public DevExpress.XtraGrid.Views.Base.GridAnimationType AnimationType { get; set; }
        /// <summary>When the cells show their editors' buttons.</summary>
        public DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public bool AllowCellMerge { get; set; }
        public bool ShowGroupedColumns { get; set; }
        public bool ShowGroupExpandCollapseButtons { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowViewCaption { get; set; }
        public bool ShowColumnHeaders { get; set; } = true;
        public DevExpress.Utils.DefaultBoolean ShowVerticalLines { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowHorizontalLines { get; set; }
        /// <summary>Where the row for a new item is shown (none: no such row); a change shows at once (the view's rows are built again).</summary>
        public NewItemRowPosition NewItemRowPosition
        {
            get => newItemRowPosition;
            set
            {
                if (newItemRowPosition == value)
                    return;
                newItemRowPosition = value;
                if (View?.GridControl?.IsHandleCreated == true)
                    View.GridControl.RefreshDataSource();
            }
        }

        private NewItemRowPosition newItemRowPosition;

        /// <summary>The view these options are of.</summary>
        internal GridView View { get; set; }
    
        /// <summary>Whether the columns are stretched to fill the view's width.</summary>
        public bool ColumnAutoWidth { get; set; } = true;
        /// <summary>Whether the headers' captions are read as HTML (the stand-in shows them as text).</summary>
        public bool AllowHtmlDrawHeaders { get; set; }

        /// <summary>When group footers are shown.</summary>
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
}
}
