// Stand-in for DevExpress.XtraBars.ShortcutItemClickEventArgs: the bar item a shortcut is about to click; Cancel stops it.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public ShortcutItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }
}
