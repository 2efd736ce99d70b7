// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.XtraBars.Ribbon
{
    /// <summary>One picture of a gallery: its image, texts, the value it stands for and whether it is checked.</summary>
    public class GalleryItem
    {
        private bool isChecked;

        public GalleryItem()
        {
        }

        public GalleryItem(Image image, Image hoverImage, string caption, string description, int imageIndex, int hoverImageIndex, object tag, string hint)
        {
            Image = image;
            HoverImage = hoverImage;
            Caption = caption;
            Description = description;
            ImageIndex = imageIndex;
            HoverImageIndex = hoverImageIndex;
            Tag = tag;
            Hint = hint;
        }

        public Image Image { get; set; }
        public Image HoverImage { get; set; }
        public string Caption { get; set; }
        public string Description { get; set; }
        public int ImageIndex { get; set; }
        public int HoverImageIndex { get; set; }
        public object Tag { get; set; }
        public string Hint { get; set; }
        public object Value { get; set; }

        /// <summary>The group that holds the item (set when it is added).</summary>
        public GalleryItemGroup Group { get; internal set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                Group?.Gallery?.OnItemCheckedChanged(this);
            }
        }

        /// <summary>Scrolls the gallery that shows the item so that it is in view.</summary>
        public void MakeVisible()
        {
            Group?.Gallery?.OnMakeVisible(this);
        }
    }
}
