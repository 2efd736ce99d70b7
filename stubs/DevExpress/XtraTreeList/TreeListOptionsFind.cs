// Stand-in for DevExpress (TreeListOptionsFind): the find panel's options (the stand-in shows no find panel).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsFind
    {
        public bool AlwaysVisible { get; set; }
        public bool AllowFindPanel { get; set; } = true;
        public int FindDelay { get; set; } = 1000;
        public FindMode FindMode { get; set; }
        public bool ShowClearButton { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowFindButton { get; set; } = true;
    }
}
