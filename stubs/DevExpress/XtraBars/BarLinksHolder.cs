// Stand-in for DevExpress.XtraBars.BarLinksHolder: what holds links to bar items (a popup menu, a sub-menu).
namespace DevExpress.XtraBars
{
    public interface BarLinksHolder
    {
        BarItemLinkCollection ItemLinks { get; }
    }
}
