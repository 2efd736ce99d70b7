// Stand-in for DevExpress (GridLookUpEdit): a look-up editor over the rows of Properties.DataSource.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemGridLookUpEdit();
        }

        public new RepositoryItemGridLookUpEdit Properties => (RepositoryItemGridLookUpEdit)base.Properties;
    }
}
