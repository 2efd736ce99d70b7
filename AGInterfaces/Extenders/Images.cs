using System.Collections.Generic;
using System.Drawing;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Images in the order they were added, each reachable by index and by its key. A key given
    /// twice names the first image with it.
    /// </summary>
    public class Images
    {
        private readonly List<Image> images = new List<Image>();
        private readonly List<string> keys = new List<string>();

        public int Count => images.Count;

        public Image this[int index] => images[index];

        /// <summary>
        /// Image with the key, or null when there is none.
        /// </summary>
        public Image this[string key]
        {
            get
            {
                int index = IndexOf(key);
                return index < 0 ? null : images[index];
            }
        }

        public IList<string> Keys => keys.AsReadOnly();

        public string KeyOf(int index) => keys[index];

        /// <summary>
        /// Index of the first image with the key; -1 when there is none or the key is null.
        /// </summary>
        public int IndexOf(string key) => key == null ? -1 : keys.IndexOf(key);

        public bool TryGetValue(string key, out Image image)
        {
            image = this[key];
            return image != null;
        }

        public void Add(Image image, string key)
        {
            images.Add(image);
            keys.Add(key);
        }

        public void Clear()
        {
            images.Clear();
            keys.Clear();
        }
    }
}
