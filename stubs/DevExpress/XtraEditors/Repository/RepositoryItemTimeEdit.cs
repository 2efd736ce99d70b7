// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }
}
