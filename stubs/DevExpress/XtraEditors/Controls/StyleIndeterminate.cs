// Stand-in for DevExpress (StyleIndeterminate): how a null check value is shown.
namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Unchecked,
        Checked,
        Grayed,
        Inactive
    }
}
