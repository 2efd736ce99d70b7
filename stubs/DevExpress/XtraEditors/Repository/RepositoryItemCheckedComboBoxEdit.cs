// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit: the values listed with check boxes.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        private object dataSource;

        /// <summary>The values listed; setting it makes the items again from it.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; Items.Clear(); }
        }
        public int DropDownRows { get; set; } = 7;
        public bool SelectAllItemVisible { get; set; } = true;
        /// <summary>How small the drop-down may get, and whether the user may size it.</summary>
        public System.Drawing.Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; }

        /// <summary>Separator between the checked values in the edit text.</summary>
        public char SeparatorChar { get; set; } = ',';

        /// <summary>The items of the drop-down list.</summary>
        public System.Collections.Generic.List<DevExpress.XtraEditors.Controls.CheckedListBoxItem> Items { get; } =
            new System.Collections.Generic.List<DevExpress.XtraEditors.Controls.CheckedListBoxItem>();

        /// <summary>Fills the items with the values of a flags enumeration (one item per named value, its name as text).</summary>
        public void SetFlags(System.Type enumType)
        {
            Items.Clear();
            foreach (object value in System.Enum.GetValues(enumType))
                Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(value, System.Enum.GetName(enumType, value)));
        }

        /// <summary>Raised before an item of the list is drawn.</summary>
        public event DevExpress.XtraEditors.ListBoxDrawItemEventHandler DrawListBoxItem;

        /// <summary>The members of the bound items shown as text and kept as value.</summary>
        public string DisplayMember { get; set; } = string.Empty;

        public string ValueMember { get; set; } = string.Empty;

        /// <summary>Whether the edit value is the checked values' list or their text joined by the separator.</summary>
        public EditValueTypeCollection EditValueType { get; set; }

        /// <summary>Whether the drop-down shows its OK/Cancel and close buttons.</summary>
        public bool ShowButtons { get; set; } = true;

        public bool ShowPopupCloseButton { get; set; } = true;

        /// <summary>Takes the item's settings and its items (copies, whose checks are the editor's own).</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemCheckedComboBoxEdit source))
                return;
            Items.Clear();
            foreach (var listed in source.Items)
                Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(listed.Value, listed.Description, listed.CheckState, listed.Enabled));
        }

        /// <summary>The list's items: those set, else one per item of the data source (its value member as value, display member as text).</summary>
        public System.Collections.Generic.List<DevExpress.XtraEditors.Controls.CheckedListBoxItem> GetItems()
        {
            if (Items.Count == 0 && DataSource is System.Collections.IEnumerable source)
                foreach (object item in source)
                    Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem(Member(item, ValueMember), System.Convert.ToString(Member(item, DisplayMember))));
            return Items;
        }

        /// <summary>The values of the checked items, as a list.</summary>
        public object GetCheckedItems()
        {
            var values = new System.Collections.Generic.List<object>();
            foreach (var item in GetItems())
                if (item.CheckState == System.Windows.Forms.CheckState.Checked)
                    values.Add(item.Value);
            return values;
        }

        /// <summary>Builds the items again from the data source, keeping the checks of the values still there.</summary>
        public void RefreshDataSource()
        {
            var checkedValues = (System.Collections.Generic.List<object>)GetCheckedItems();
            Items.Clear();
            foreach (var item in GetItems())
                if (checkedValues.Contains(item.Value))
                    item.CheckState = System.Windows.Forms.CheckState.Checked;
        }

        private static object Member(object item, string member)
        {
            if (string.IsNullOrEmpty(member))
                return item;
            var property = item.GetType().GetProperty(member);
            if (property != null)
                return property.GetValue(item);
            var field = item.GetType().GetField(member);
            return field != null ? field.GetValue(item) : item;
        }
    }
}
