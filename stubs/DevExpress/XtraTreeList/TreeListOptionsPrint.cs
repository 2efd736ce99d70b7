// Stand-in for DevExpress (a plain replacement over Windows Forms): what a printed tree list shows.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsPrint
    {
        public bool PrintAllNodes { get; set; }
        public bool PrintTreeButtons { get; set; } = true;
    }
}
