// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Linq;

namespace DevExpress.XtraLayout
{
    /// <summary>Group of pages (each a layout group) of which one is shown.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedControlGroup()
        {
            TabPages = new TabbedGroupsCollection(this);
        }

        public TabbedGroupsCollection TabPages { get; }

        private int selectedTabPageIndex;

        /// <summary>The page shown (its header is clicked to choose it): setting it lays the pages out again.</summary>
        public int SelectedTabPageIndex
        {
            get { return selectedTabPageIndex; }
            set
            {
                selectedTabPageIndex = value;
                Owner?.ArrangeItems();
            }
        }

        /// <summary>Where the selected page stands inside the group (below the page headers, inside the padding).</summary>
        internal System.Drawing.Point ContentOrigin => new System.Drawing.Point(3 + Padding.Left, 25 + Padding.Top);

        private bool enabled = true;

        /// <summary>False disables the controls of every page.</summary>
        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                foreach (var page in TabPages.OfType<LayoutControlGroup>())
                    page.Enabled = value;
            }
        }

        /// <summary>The page shown: the one at SelectedTabPageIndex.</summary>
        public LayoutControlGroup SelectedTabPage
        {
            get => SelectedTabPageIndex >= 0 && SelectedTabPageIndex < TabPages.Count ? TabPages[SelectedTabPageIndex] : null;
            set
            {
                for (int i = 0; i < TabPages.Count; i++)
                    if (TabPages[i] == value)
                        SelectedTabPageIndex = i;
            }
        }
    }
}
