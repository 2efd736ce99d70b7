// Stand-in for DevExpress.Utils.ToolTipLocation: where a hint shows relative to the mouse or its control.
namespace DevExpress.Utils
{
    public enum ToolTipLocation
    {
        Default,
        BottomRight,
        BottomLeft,
        BottomCenter,
        TopRight,
        TopLeft,
        TopCenter,
        RightTop,
        RightBottom,
        RightCenter,
        LeftTop,
        LeftBottom,
        LeftCenter,
        Fixed
    }
}
