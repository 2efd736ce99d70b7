// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using DevExpress.Utils.Svg;

namespace DevExpress.XtraLayout
{
    /// <summary>The picture a layout item shows and the size it is drawn at.</summary>
    public class LayoutItemImageOptions
    {
        public SvgImage SvgImage { get; set; }

        public Size SvgImageSize { get; set; }

        public Image Image { get; set; }

        /// <summary>Index of the image in the layout control's Images; -1: none.</summary>
        public int ImageIndex { get; set; } = -1;

        /// <summary>Where the picture is placed in the item.</summary>
        public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
    }
}
