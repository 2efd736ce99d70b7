// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit: the values listed with check boxes.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }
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
    }
}
