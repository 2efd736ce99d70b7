/*
 * A BarManager whose submenu open/close interval is fixed at 100000 ms (100 s), so submenus
 * effectively do not open or close on hover delay alone.
 */
namespace AutoGRAPHShell.UI{
using DevExpress.XtraBars;
using System.ComponentModel;

    public class CustomBarManager : BarManager
    {
        public CustomBarManager()
        {
        }
        public CustomBarManager(IContainer container) : base(container)
        {
        }
        public override int SubMenuOpenCloseInterval
        {
            get
            {
                return 100000;
            }
        }
    }
}
