// Stand-in for DevExpress (a plain replacement over Windows Forms): what a copy of tree list nodes takes.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsClipboard
    {
        public DevExpress.Utils.DefaultBoolean CopyNodeHierarchy { get; set; }
    }
}
