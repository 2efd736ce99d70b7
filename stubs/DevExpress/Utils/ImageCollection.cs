// Stand-in for DevExpress.Utils.ImageCollection: a list of images over a WinForms ImageList.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly ImageList list = new ImageList { ColorDepth = ColorDepth.Depth32Bit };
        private ImageCollectionStreamer stream;
        private Images images;

        public ImageCollection() { }

        public ImageCollection(IContainer container)
        {
            container?.Add(this);
        }

        public Images Images => images ?? (images = new Images(list));

        /// <summary>Size every image is shown at.</summary>
        public System.Drawing.Size ImageSize
        {
            get { return list.ImageSize; }
            set { list.ImageSize = value; }
        }

        /// <summary>Colour shown as transparent in the images.</summary>
        public System.Drawing.Color TransparentColor
        {
            get { return list.TransparentColor; }
            set { list.TransparentColor = value; }
        }

        /// <summary>Puts a gallery image at the index under its id (the name is the gallery's own).</summary>
        public void InsertGalleryImage(string name, string id, System.Drawing.Image image, int index)
        {
            if (index < 0 || index > Images.Count)
                index = Images.Count;
            var images = new System.Collections.Generic.List<System.Tuple<string, System.Drawing.Image>>();
            for (int i = 0; i < Images.Count; i++)
                images.Add(System.Tuple.Create(Images.Keys[i], Images[i]));
            images.Insert(index, System.Tuple.Create(id, image));
            Images.Clear();
            foreach (var entry in images)
                Images.Add(entry.Item1, entry.Item2);
        }

        /// <summary>Removes all the images.</summary>
        public void Clear()
        {
            Images.Clear();
        }

        /// <summary>Adds the image without a key.</summary>
        public void AddImage(System.Drawing.Image image)
        {
            Images.Add(image);
        }

        /// <summary>Adds the image under the key (Images.Keys holds the keys in order).</summary>
        public void AddImage(System.Drawing.Image image, string key)
        {
            Images.Add(key, image);
        }

        /// <summary>Setting the stream replaces the images with the ones it holds.</summary>
        public ImageCollectionStreamer ImageStream
        {
            get { return stream; }
            set
            {
                stream = value;
                Images.Clear();
                if (value == null)
                    return;
                var images = value.GetImages();
                if (images.Count > 0)
                    list.ImageSize = images[0].Size;
                foreach (var image in images)
                    Images.Add(image);
            }
        }

        /// <summary>Puts the image at the index (at the end when the index is past it) under the key.</summary>
        public void InsertImage(System.Drawing.Image image, string key, System.Type resourceType, int index)
        {
            if (image == null)
                return;
            var images = new System.Collections.Generic.List<System.Tuple<string, System.Drawing.Image>>();
            for (int i = 0; i < Images.Count; i++)
                images.Add(System.Tuple.Create(Images.Keys[i], Images[i]));
            images.Insert(System.Math.Max(0, System.Math.Min(images.Count, index)), System.Tuple.Create(key, image));
            Images.Clear();
            foreach (var item in images)
                Images.Add(item.Item1 ?? string.Empty, item.Item2);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                list.Dispose();
            base.Dispose(disposing);
        }
    }
}
