// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitInfo: the point tested, the part it is over and the page.
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        public Point HitPoint { get; set; }
        public XtraTabHitTest HitTest { get; set; }
        public XtraTabPage Page { get; set; }
    }
}
