// Stand-in for DevExpress.XtraBars.BarToggleSwitchItem: an on/off switch in a bar, as a check item.
namespace DevExpress.XtraBars
{
    public class BarToggleSwitchItem : BarCheckItem
    {
    }
}
