// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    
        /// <summary>Whether the user may drag bands to another place.</summary>
        public bool AllowBandMoving { get; set; } = true;
        /// <summary>Whether the user may drag a band or a column under another band.</summary>
        public bool AllowChangeBandParent { get; set; }
        public bool AllowChangeColumnParent { get; set; }
}
}
