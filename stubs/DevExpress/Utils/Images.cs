// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>Images kept in order, each under its name.</summary>
    public class Images
    {
        private readonly List<string> keys = new List<string>();
        private readonly List<Image> images = new List<Image>();

        /// <summary>The names, in the order the images were added.</summary>
        public IList<string> Keys => keys.AsReadOnly();

        public int Count => images.Count;

        public Image this[int index] => images[index];

        /// <summary>The image under the name, or null.</summary>
        public Image this[string name]
        {
            get
            {
                int index = keys.IndexOf(name);
                return index < 0 ? null : images[index];
            }
        }

        /// <summary>Adds the image under the name; an image already under it is replaced.</summary>
        public void Add(Image image, string name)
        {
            int index = keys.IndexOf(name);
            if (index >= 0)
            {
                images[index] = image;
                return;
            }
            keys.Add(name);
            images.Add(image);
        }

        public void Clear()
        {
            keys.Clear();
            images.Clear();
        }
    }
}
