// Stand-in for DevExpress (BrickAlignment): where a brick sits across its line.
namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment
    {
        None,
        Near,
        Center,
        Far
    }
}
