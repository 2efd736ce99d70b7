using System.Collections.Generic;
using System.Windows.Forms;
using AGInterfaces;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Fills a list of the values a template may hold: a group each, an item each (its value, then what it stands for).
    /// </summary>
    internal static class ListViewItemFactory
    {
        public static void BindPrescribedValues(ListView list, Dictionary<string, LookUpEditItem[]> items)
        {
            list.BeginUpdate();
            list.Items.Clear();
            list.Groups.Clear();
            if (items != null)
                foreach (var group in items)
                {
                    var listGroup = list.Groups.Add(group.Key, group.Key);
                    foreach (var item in group.Value)
                        list.Items.Add(new ListViewItem(new[] { item.Value?.ToString() ?? "", item.Display ?? "" }, listGroup));
                }
            list.EndUpdate();
        }
    }
}
