// Stand-in for DevExpress (WinExplorerViewCustomDrawItemEventArgs): one item about to be drawn; Draw paints it the
// default way, Handled keeps the default drawing from following.
using System;
using System.Drawing;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace DevExpress.XtraGrid.Views.WinExplorer
{
    public class WinExplorerViewCustomDrawItemEventArgs : EventArgs
    {
        private readonly Action draw;

        public WinExplorerViewCustomDrawItemEventArgs(Graphics graphics, WinExplorerItemViewInfo itemInfo, Rectangle imageBounds, Action draw)
        {
            Graphics = graphics;
            ItemInfo = itemInfo;
            ImageBounds = imageBounds;
            this.draw = draw;
        }

        public Graphics Graphics { get; }
        public WinExplorerItemViewInfo ItemInfo { get; }
        public Rectangle ImageBounds { get; }
        public bool Handled { get; set; }

        public void Draw()
        {
            draw();
        }
    }
}
