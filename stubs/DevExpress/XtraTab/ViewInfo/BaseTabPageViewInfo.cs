// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabPageViewInfo: where a page's header is drawn.
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabPageViewInfo
    {
        public Rectangle Bounds { get; set; }
    }
}
