// Stand-in for DevExpress.XtraEditors.FindMode: whether a find panel searches as the user types or on demand.
namespace DevExpress.XtraEditors
{
    public enum FindMode
    {
        Default,
        Always,
        FindClick
    }
}
