// Stand-in for DevExpress (TreeListOptionsBehavior): whether the cells of a tree list can be edited.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
    }
}
