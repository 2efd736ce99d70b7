// Stand-in for DevExpress (PopupCloseMode): how a drop-down was closed.
namespace DevExpress.XtraEditors
{
    public enum PopupCloseMode
    {
        Normal,
        Cancel,
        Immediate,
        ButtonClick,
        CloseUpKey
    }
}
