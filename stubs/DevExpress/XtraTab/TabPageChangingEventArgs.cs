// Stand-in for DevExpress.XtraTab.TabPageChangingEventArgs: a page about to be opened; Cancel keeps the current one.
namespace DevExpress.XtraTab
{
    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
            : base(prevPage, page)
        {
        }

        public bool Cancel { get; set; }
    }
}
