// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraTreeList.Columns
{
    /// <summary>What the user may do with a band.</summary>
    public class TreeListOptionsBand
    {
        public bool AllowSize { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool AllowMove { get; set; } = true;
    }
}
