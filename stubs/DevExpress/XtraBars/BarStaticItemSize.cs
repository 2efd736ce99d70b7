// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars
{
    /// <summary>How a static item is sized: to its Width (None), to its text (Content), or to fill the bar (Spring).</summary>
    public enum BarStaticItemSize
    {
        None,
        Content,
        Spring
    }
}
