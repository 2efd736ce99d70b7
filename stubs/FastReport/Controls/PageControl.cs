// Stand-in for FastReport (reporting engine): pages chosen from a list at its left side (the selector); one page shows at a time.
using System;
using System.Linq;
using System.Windows.Forms;

namespace FastReport.Controls
{
    public class PageControl : Panel
    {
        private int activePageIndex = -1;

        public int SelectorWidth { get; set; } = 120;

        /// <summary>The pictures the selector shows beside the pages' names.</summary>
        public ImageList Images { get; set; }

        public event EventHandler PageSelected;

        public PageControlPage[] Pages => Controls.OfType<PageControlPage>().ToArray();

        public int ActivePageIndex
        {
            get => activePageIndex;
            set
            {
                var pages = Pages;
                if (value < 0 || value >= pages.Length || value == activePageIndex)
                    return;
                activePageIndex = value;
                for (int i = 0; i < pages.Length; i++)
                    pages[i].Visible = i == value;
                PageSelected?.Invoke(this, EventArgs.Empty);
            }
        }

        public PageControlPage ActivePage => activePageIndex < 0 ? null : Pages[activePageIndex];
    }
}
