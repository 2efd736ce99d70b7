// Stand-in for DevExpress.XtraTab.TabPageChangingEventHandler: handler of SelectedPageChanging.
namespace DevExpress.XtraTab
{
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);
}
