// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraBars.Ribbon
{
    public enum CheckDrawMode
    {
        Default,
        OnlyImage,
        ImageAndText
    }
}
