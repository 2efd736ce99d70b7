// Stand-in for DevExpress.XtraBars.BarBaseButtonItemLink: the link of a button or check item.
namespace DevExpress.XtraBars
{
    public class BarBaseButtonItemLink : BarItemLink
    {
        public BarBaseButtonItemLink(BarItem item, bool beginGroup) : base(item, beginGroup)
        {
        }
    }
}
