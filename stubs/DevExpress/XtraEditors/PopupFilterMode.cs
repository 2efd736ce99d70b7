// Stand-in for DevExpress (PopupFilterMode): how a look-up's list is narrowed by the typed text.
namespace DevExpress.XtraEditors
{
    public enum PopupFilterMode
    {
        Default,
        StartsWith,
        Contains
    }
}
