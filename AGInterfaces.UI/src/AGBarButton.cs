/*
 * A clickable bar item whose two constructors pass either a bitmap or an SVG image with its size
 * straight to the base.
 */
using System.Drawing;

namespace AGInterfaces.UI;

public class AGBarButton : AGBarItem
{
    public event AGBarEventHandler ItemClick;

    public void OnItemClick()
    {
        // Nothing here raises this by itself; handlers get whatever ShellProvider and Module the
        // item holds at the time.
        ItemClick?.Invoke(this, new AGBarEventArgs(ShellProvider, Module));
    }

    public AGBarButton(string caption, Image image = null, 
        bool visible = true, bool enabled = true, bool beginGroup = false)
    : base(caption, image, visible, enabled, beginGroup) {}
    public AGBarButton(string caption, DevExpress.Utils.Svg.SvgImage image, Size imageSize, 
        bool visible = true, bool enabled = true, bool beginGroup = false)
    : base(caption, image, imageSize, visible, enabled, beginGroup) {}
}
