// Stand-in for DevExpress.XtraEditors.Controls.CustomDrawButtonEventHandler: handler of RepositoryItemButtonEdit.CustomDrawButton.
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDrawButtonEventHandler(object sender, CustomDrawButtonEventArgs e);
}
