// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Utils.Drawing
{
    public enum TextOrientation
    {
        Default,
        Horizontal,
        VerticalUpwards,
        VerticalDownwards
    }
}
