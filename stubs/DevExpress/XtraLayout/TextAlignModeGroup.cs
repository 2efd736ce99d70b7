// Stand-in for DevExpress (TextAlignModeGroup): how a group aligns its items' captions.
namespace DevExpress.XtraLayout
{
    public enum TextAlignModeGroup
    {
        UseParentOptions,
        AlignLocal,
        AlignWithChildren,
        AutoSize,
        CustomSize
    }
}
