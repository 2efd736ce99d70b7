// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>The image a column header shows and where in the header.</summary>
    public class GridColumnImageOptions
    {
        public StringAlignment Alignment { get; set; } = StringAlignment.Near;
        public Image Image { get; set; }
        /// <summary>Index of the image in the control's images; -1: none.</summary>
        public int ImageIndex { get; set; } = -1;
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
    }
}
