// Stand-in for DevExpress (RepositoryItemGridLookUpEdit): settings of a GridLookUpEdit, with the grid view its drop-down shows.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEdit
    {
        /// <summary>The view the drop-down shows the rows in (its columns, filters and styles).</summary>
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; } = new DevExpress.XtraGrid.Views.Grid.GridView();

        /// <summary>Size of the drop-down (a zero width: the editor's width).</summary>
        public System.Drawing.Size PopupFormSize { get; set; }
    }
}
