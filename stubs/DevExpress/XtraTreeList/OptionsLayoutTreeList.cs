// Stand-in for DevExpress (OptionsLayoutTreeList): what a tree list's saved layout restores; AddNewColumns keeps
// columns the saved layout doesn't name.
namespace DevExpress.XtraTreeList
{
    public class OptionsLayoutTreeList : DevExpress.Utils.OptionsLayoutBase
    {
        public bool AddNewColumns { get; set; } = true;
    }
}
