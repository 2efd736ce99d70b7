// Stand-in for DevExpress (WinExplorerViewStyleOptions): image size and selection mark of one view style.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewStyleOptions
    {
        public Size ImageSize { get; set; } = new Size(32, 32);
        public SelectionDrawMode SelectionDrawMode { get; set; }
        public int ItemWidth { get; set; }
    }
}
