// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public TimeEditStyle TimeEditStyle { get; set; }
    }
}
