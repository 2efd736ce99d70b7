// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// Here a contract rather than a base class, since the grid and the tree list derive from different
// Windows Forms controls; both implement it.
namespace DevExpress.XtraEditors.Container
{
    /// <summary>A control that hosts in-place editors, taken from a shared repository.</summary>
    public interface EditorContainer
    {
        DevExpress.XtraEditors.Repository.PersistentRepository ExternalRepository { get; set; }
    }
}
