// Stand-in for DevExpress (RepositoryItemMRUEdit): settings of an MRUEdit, the combo box that remembers the values typed in it.
using System;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMRUEdit : RepositoryItemComboBox
    {
        /// <summary>Whether the list offers to remove its items.</summary>
        public bool AllowRemoveMRUItems { get; set; } = true;

        /// <summary>Whether Enter validates the typed value (and so adds it to the list).</summary>
        public bool ValidateOnEnterKey { get; set; }

        /// <summary>Raised before a typed value is added to the list; cancel to keep it out.</summary>
        public event AddingMRUItemEventHandler AddingMRUItem;

        /// <summary>Raised (with the editor as sender) when another list item is chosen.</summary>
        public event EventHandler SelectedIndexChanged;

        internal bool RaiseAddingMRUItem(object editor, object item)
        {
            var e = new AddingMRUItemEventArgs(item);
            AddingMRUItem?.Invoke(editor, e);
            return !e.Cancel;
        }

        internal void RaiseSelectedIndexChanged(object editor, EventArgs e)
        {
            SelectedIndexChanged?.Invoke(editor, e);
        }
    }
}
