// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Linq;

namespace DevExpress.XtraLayout
{
    /// <summary>Group of pages (each a layout group) of which one is shown.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedGroupsCollection TabPages { get; } = new TabbedGroupsCollection();

        public int SelectedTabPageIndex { get; set; }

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
