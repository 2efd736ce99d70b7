// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Group of pages (each a layout group) of which one is shown.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedGroupsCollection TabPages { get; } = new TabbedGroupsCollection();

        public int SelectedTabPageIndex { get; set; }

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
