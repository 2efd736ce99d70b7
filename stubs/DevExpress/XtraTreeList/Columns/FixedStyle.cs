// Stand-in for DevExpress (FixedStyle): side a tree list column is kept at.
namespace DevExpress.XtraTreeList.Columns
{
    public enum FixedStyle
    {
        None,
        Left,
        Right
    }
}
