// Stand-in for FastReport (reporting engine): a list box on a dialog page, its items from a data column.
using System;
using System.Windows.Forms;

namespace FastReport.Dialog
{
    public class ListBoxBaseControl : DialogControl
    {
        public string SelectedIndexChangedEvent { get; set; } = string.Empty;
        public string DataColumn { get; set; }
        public bool AutoFill { get; set; }
        public bool AutoFilter { get; set; }
        public bool Sorted { get => ((ListBox)Control).Sorted; set => ((ListBox)Control).Sorted = value; }

        /// <summary>Raised when the items were filled from the data column.</summary>
        public event EventHandler DataLoaded;

        /// <summary>Fills the items with the values of the data column (each distinct value once) and raises DataLoaded.</summary>
        public void FillData(Data.DataSourceBase source, Func<object, object> column)
        {
            var list = (ListBox)Control;
            list.Items.Clear();
            if (source != null)
                foreach (var row in source.Rows)
                {
                    var value = Convert.ToString(column(row));
                    if (value != null && !list.Items.Contains(value))
                        list.Items.Add(value);
                }
            DataLoaded?.Invoke(this, EventArgs.Empty);
        }
    }
}
