// Stand-in for DevExpress.XtraBars.Bars: the bars of a manager.
using System.Collections.ObjectModel;

namespace DevExpress.XtraBars
{
    public class Bars : Collection<Bar>
    {
        private readonly BarManager manager;

        public Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars)
                Add(bar);
        }

        protected override void InsertItem(int index, Bar item)
        {
            item.Manager = manager;
            base.InsertItem(index, item);
            manager.ShowBars();
        }
    }
}
