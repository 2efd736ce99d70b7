// Stand-in for DevExpress (TreeListLookUpEdit): a look-up editor over the rows of Properties.DataSource.
namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : LookUpEdit
    {
    }
}
