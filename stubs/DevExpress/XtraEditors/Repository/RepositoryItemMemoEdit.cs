// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool WordWrap { get; set; } = true;
        public bool AcceptsTab { get; set; }
    }
}
