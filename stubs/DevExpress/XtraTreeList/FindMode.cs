// Stand-in for DevExpress (FindMode): when the find panel searches.
namespace DevExpress.XtraTreeList
{
    public enum FindMode
    {
        Default,
        Always,
        FindClick
    }
}
