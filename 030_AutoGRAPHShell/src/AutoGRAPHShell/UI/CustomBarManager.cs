/*
 * Bar manager whose submenu open/close interval is always the constant 100000, ignoring whatever
 * the base class would return.
 */
using DevExpress.XtraBars;

namespace AutoGRAPHShell.UI
{
    ///<summary>
    /// BarManager with fixed submenu open delay
    ///</summary>
    public class CustomBarManager : BarManager
    {
        public CustomBarManager() : base() { }
        public CustomBarManager(System.ComponentModel.IContainer container) : base(container) { }

        public override int SubMenuOpenCloseInterval
        {
            get { return 100000; }
        }
    }


}
