// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The image an editor button shows.</summary>
    public class EditorButtonImageOptions : DevExpress.Utils.ImageCollectionImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }
}
