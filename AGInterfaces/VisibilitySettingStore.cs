using System;
using System.Collections.Generic;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// Remembers the check states of named items across devices, keeping at most capacity items
    /// (the least recently merged ones are dropped first).
    /// </summary>
    public class VisibilitySettingStore
    {
        private readonly int capacity;
        private readonly List<VisibilityInfo> items = new List<VisibilityInfo>();

        public VisibilitySettingStore(int capacity)
        {
            this.capacity = capacity;
        }

        /// <summary>
        /// Gives each info the check state stored under its name, then keeps the infos themselves
        /// as the stored entries, so later changes of their check are remembered.
        /// </summary>
        public void Merge(IEnumerable<VisibilityInfo> infos)
        {
            foreach (VisibilityInfo info in infos)
            {
                int index = items.FindIndex(item => item.name == info.name);
                if (index >= 0)
                {
                    info.check = items[index].check;
                    items.RemoveAt(index);
                }
                items.Add(info);
            }
            if (items.Count > capacity)
                items.RemoveRange(0, items.Count - capacity);
        }

        /// <summary>
        /// Copies of the stored entries, for saving.
        /// </summary>
        public VisibilityInfo[] GetVisibilitySettingStore()
        {
            return items.Select(item => new VisibilityInfo(item.desc, item.name, item.bold) { check = item.check, enabled = item.enabled, strGroupInfo = item.strGroupInfo }).ToArray();
        }

        /// <summary>
        /// Replaces the stored entries with saved ones; null clears the store.
        /// </summary>
        public void SetVisibilitySettingStore(VisibilityInfo[] infos)
        {
            items.Clear();
            if (infos != null)
                items.AddRange(infos.Where(info => info != null).Skip(Math.Max(0, infos.Length - capacity)));
        }
    }
}
