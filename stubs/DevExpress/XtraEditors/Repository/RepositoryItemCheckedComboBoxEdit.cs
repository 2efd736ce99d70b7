// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit: the values listed with check boxes.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }
        public int DropDownRows { get; set; } = 7;
        public bool SelectAllItemVisible { get; set; } = true;

        /// <summary>Separator between the checked values in the edit text.</summary>
        public char SeparatorChar { get; set; } = ',';
    }
}
