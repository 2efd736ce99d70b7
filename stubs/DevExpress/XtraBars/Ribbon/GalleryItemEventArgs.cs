// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItemEventArgs : EventArgs
    {
        public GalleryItemEventArgs(GalleryItem item)
        {
            Item = item;
        }

        public GalleryItem Item { get; }
    }
}
