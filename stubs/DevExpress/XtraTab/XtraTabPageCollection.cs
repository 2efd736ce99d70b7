// Stand-in for DevExpress.XtraTab.XtraTabPageCollection: the pages of a tab control, as XtraTabPage.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly TabControl.TabPageCollection pages;

        public XtraTabPageCollection(TabControl.TabPageCollection pages)
        {
            this.pages = pages;
        }

        public int Count => pages.Count;

        public XtraTabPage this[int index] => (XtraTabPage)pages[index];

        public XtraTabPage Add(string text)
        {
            var page = new XtraTabPage { Text = text };
            pages.Add(page);
            return page;
        }

        public void Add(XtraTabPage page) => pages.Add(page);

        public void AddRange(XtraTabPage[] newPages) => pages.AddRange(newPages);

        public void Insert(int index, XtraTabPage page) => pages.Insert(index, page);

        public void Remove(XtraTabPage page) => pages.Remove(page);

        public void Clear() => pages.Clear();

        public bool Contains(XtraTabPage page) => pages.Contains(page);

        public int IndexOf(XtraTabPage page) => pages.IndexOf(page);

        public IEnumerator<XtraTabPage> GetEnumerator() => pages.Cast<XtraTabPage>().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>Puts the page at the index (moving it from where it was).</summary>
        public void Move(int index, XtraTabPage page)
        {
            pages.Remove(page);
            pages.Insert(System.Math.Min(index, pages.Count), page);
        }

        public void RemoveAt(int index) => pages.RemoveAt(index);
    }
}
