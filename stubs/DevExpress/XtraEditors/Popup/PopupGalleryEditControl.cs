// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>Shows a gallery's items as a list of pictures with their descriptions; clicking one checks it.</summary>
    public class PopupGalleryEditControl : Control
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.LargeIcon, MultiSelect = false, HideSelection = false };
        private readonly ImageList images = new ImageList { ColorDepth = ColorDepth.Depth32Bit };

        public PopupGalleryEditControl(BaseGallery gallery)
        {
            Gallery = gallery;
            list.LargeImageList = images;
            Controls.Add(list);
            Fill();
            list.ItemActivate += delegate
            {
                if (list.SelectedItems.Count > 0)
                    ((GalleryItem)list.SelectedItems[0].Tag).Checked = true;
            };
            gallery.ItemMadeVisible += (s, e) =>
            {
                var shown = list.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == e.Item);
                shown?.EnsureVisible();
            };
        }

        public BaseGallery Gallery { get; }

        private void Fill()
        {
            list.Items.Clear();
            images.Images.Clear();
            var items = Gallery.GetAllItems();
            var first = items.FirstOrDefault(i => i.Image != null);
            if (first != null)
                images.ImageSize = new Size(System.Math.Min(256, first.Image.Width), System.Math.Min(256, first.Image.Height));
            foreach (var item in items)
            {
                int index = -1;
                if (item.Image != null)
                {
                    images.Images.Add(item.Image);
                    index = images.Images.Count - 1;
                }
                var text = Gallery.ShowItemText ? item.Description ?? item.Caption : item.Caption;
                list.Items.Add(new ListViewItem(text ?? string.Empty, index) { Tag = item, Selected = item.Checked });
            }
        }
    }
}
