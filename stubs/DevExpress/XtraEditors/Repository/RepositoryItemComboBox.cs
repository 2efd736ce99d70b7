// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        /// <summary>Key that opens or closes the drop-down list.</summary>
        public DevExpress.Utils.KeyShortcut CloseUpKey { get; set; }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool AutoComplete { get; set; } = true;
        public int MaxLength { get; set; }
        public System.Drawing.Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; }

        /// <summary>Takes the item's settings and a copy of its items.</summary>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (!(item is RepositoryItemComboBox source))
                return;
            Items.Clear();
            Items.AddRange(new System.Collections.Generic.List<object>(source.Items));
        }

        /// <summary>Raised (with the editor as sender) when a key is typed in an editor made from this item.</summary>
        public event System.Windows.Forms.KeyPressEventHandler KeyPress;

        public void RaiseKeyPress(object editor, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPress?.Invoke(editor, e);
        }
    }
}
