// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraLayout
{
    /// <summary>Group of pages (each a layout group) of which one is shown.</summary>
    public class TabbedControlGroup : BaseLayoutItem
    {
        public TabbedGroupsCollection TabPages { get; } = new TabbedGroupsCollection();

        public int SelectedTabPageIndex { get; set; }
    }
}
