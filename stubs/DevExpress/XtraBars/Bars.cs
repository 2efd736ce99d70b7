// Stand-in for DevExpress.XtraBars.Bars: the bars of a manager (a CollectionBase, as callers cast it to one).
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraBars
{
    public class Bars : CollectionBase, IEnumerable<Bar>
    {
        private readonly BarManager manager;

        public Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public Bar this[int index] => (Bar)List[index];

        public int Add(Bar bar)
        {
            return List.Add(bar);
        }

        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars)
                Add(bar);
        }

        public void Insert(int index, Bar bar)
        {
            List.Insert(index, bar);
        }

        public bool Remove(Bar bar)
        {
            if (!List.Contains(bar))
                return false;
            List.Remove(bar);
            return true;
        }

        public int IndexOf(Bar bar)
        {
            return List.IndexOf(bar);
        }

        public bool Contains(Bar bar)
        {
            return List.Contains(bar);
        }

        public new IEnumerator<Bar> GetEnumerator()
        {
            foreach (Bar bar in InnerList)
                yield return bar;
        }

        /// <summary>A bar taken out of the manager leaves its dock control.</summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            ((Bar)value).Hide();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((Bar)value).Manager = manager;
            base.OnInsertComplete(index, value);
            manager.ShowBars();
        }
    }
}
