// Stand-in for DevExpress.Utils.Menu.DXSubMenuItem: a menu entry that opens further entries.
namespace DevExpress.Utils.Menu
{
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }

        public DXSubMenuItem(string caption) : base(caption) { }

        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }
}
