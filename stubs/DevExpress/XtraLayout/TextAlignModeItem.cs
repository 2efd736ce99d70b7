// Stand-in for DevExpress (TextAlignModeItem): how an item sizes its caption.
namespace DevExpress.XtraLayout
{
    public enum TextAlignModeItem
    {
        UseParentOptions,
        AutoSize,
        CustomSize
    }
}
