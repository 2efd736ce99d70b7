// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars
{
    [System.Flags]
    public enum BarLinkUserDefines
    {
        None = 0,
        PaintStyle = 1,
        Width = 2,
        Caption = 4,
        Glyph = 8,
        KeyTip = 16
    }
}
