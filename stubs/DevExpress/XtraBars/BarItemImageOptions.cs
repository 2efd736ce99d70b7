// Stand-in for DevExpress (BarItemImageOptions): the pictures of a bar item.
using System.Drawing;

namespace DevExpress.XtraBars
{
    public class BarItemImageOptions
    {
        public System.Drawing.Size SvgImageSize { get; set; }
        public Image Image { get; set; }
        /// <summary>Index of the item's image in the manager's Images (-1: none).</summary>
        public int ImageIndex { get; set; } = -1;
        public Image LargeImage { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }
}
