// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class LayoutOptionsView
    {
        public AutoSizeModes AutoSizeInLayoutControl { get; set; }
        public Color ItemBorderColor { get; set; }
        public bool UseDefaultDragAndDropRendering { get; set; } = true;
        public bool UseSkinIndents { get; set; } = true;
    }
}
