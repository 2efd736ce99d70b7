// Stand-in for DevExpress XtraGauges (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraGauges.Core.Base
{
    /// <summary>A gauge element list that callers may change; tells its owner after each change.</summary>
    public class BaseChangeableList<T> : BaseReadOnlyList<T>
    {
        public event EventHandler CollectionChanged;

        public void Add(T item)
        {
            InnerList.Add(item);
            OnChanged();
        }

        public void AddRange(IEnumerable<T> items)
        {
            InnerList.AddRange(items);
            OnChanged();
        }

        public bool Remove(T item)
        {
            bool removed = InnerList.Remove(item);
            if (removed)
                OnChanged();
            return removed;
        }

        public void Clear()
        {
            InnerList.Clear();
            OnChanged();
        }

        private void OnChanged()
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
