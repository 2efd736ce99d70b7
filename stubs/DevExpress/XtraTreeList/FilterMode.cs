// Stand-in for DevExpress (FilterMode): which nodes a filter keeps.
namespace DevExpress.XtraTreeList
{
    public enum FilterMode
    {
        Default,
        Standard,
        Smart,
        Extended,
        ParentBranch,
        EntireBranch,
        Matches
    }
}
