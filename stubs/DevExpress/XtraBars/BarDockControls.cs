// Stand-in for DevExpress.XtraBars.BarDockControls: the dock controls a manager places its bars in.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class BarDockControls : Collection<BarDockControl>
    {
        private readonly BarManager manager;

        public BarDockControls(BarManager manager)
        {
            this.manager = manager;
        }

        protected override void InsertItem(int index, BarDockControl item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
            manager.ShowBars();
        }
    }
}
