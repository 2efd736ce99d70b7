// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
    }
}
