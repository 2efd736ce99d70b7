// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
// The images of an image collection, over the collection's WinForms ImageList. The pictures added are kept as given
// (the ImageList hands out copies), so an image read from the collection is found in it again (IndexOf).
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public class Images : IEnumerable
    {
        private readonly ImageList list;
        private readonly List<Image> added = new List<Image>();

        internal Images(ImageList list)
        {
            this.list = list;
        }

        public int Count => list.Images.Count;

        public Image this[int index] => index >= 0 && index < added.Count ? added[index] : null;

        /// <summary>The image under the key; null when no image has it.</summary>
        public Image this[string key] => this[IndexOfKey(key)];

        public StringCollection Keys => list.Images.Keys;

        public void Add(Image image)
        {
            list.Images.Add(image);
            added.Add(image);
        }

        public void Add(string key, Image image)
        {
            list.Images.Add(key, image);
            added.Add(image);
        }

        public void Add(Image image, string key) => Add(key, image);

        public void AddRange(Image[] images)
        {
            foreach (var image in images)
                Add(image);
        }

        public void Clear()
        {
            list.Images.Clear();
            added.Clear();
        }

        public void RemoveAt(int index)
        {
            list.Images.RemoveAt(index);
            added.RemoveAt(index);
        }

        public void SetKeyName(int index, string name) => list.Images.SetKeyName(index, name);

        public int IndexOf(Image image) => image == null ? -1 : added.IndexOf(image);

        public int IndexOfKey(string key) => list.Images.IndexOfKey(key);

        public bool ContainsKey(string key) => list.Images.ContainsKey(key);

        public bool Empty => Count == 0;

        /// <summary>The images in their order.</summary>
        public Image[] ToArray() => added.ToArray();

        public IEnumerator GetEnumerator() => added.GetEnumerator();
    }
}
