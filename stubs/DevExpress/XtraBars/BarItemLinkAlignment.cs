// Stand-in for DevExpress (BarItemLinkAlignment): side of a bar an item link keeps to.
namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment
    {
        Default,
        Left,
        Right
    }
}
