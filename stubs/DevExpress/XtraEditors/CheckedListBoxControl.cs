// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl: a WinForms CheckedListBox whose ItemCheck is
// raised after the item's state has changed (with no handle yet: at once, with the change counted as made).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Set while the owner refills the list, so the refill raises no ItemCheck.</summary>
        internal bool Filling;

        public new event Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>A change whose ItemCheck is raised at once (no handle yet), before the list takes it.</summary>
        private System.Windows.Forms.ItemCheckEventArgs changing;

        /// <summary>How many items are checked, with the change being raised counted as made.</summary>
        public int CheckedItemsCount => CheckedItems.Count + (changing == null ? 0
            : (changing.NewValue != CheckState.Unchecked ? 1 : 0) - (changing.CurrentValue != CheckState.Unchecked ? 1 : 0));

        public IStyleController StyleController { get; set; }

        private Controls.CheckedListBoxItemCollection items;

        /// <summary>The items, each a CheckedListBoxItem.</summary>
        public new Controls.CheckedListBoxItemCollection Items => items ?? (items = new Controls.CheckedListBoxItemCollection(this));

        /// <summary>Whether the focused item is framed (the WinForms list frames it).</summary>
        public bool ShowFocusRect { get; set; } = true;

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            // An item that keeps its own check state follows the box.
            if (ice.Index >= 0 && ice.Index < Items.Count && Items[ice.Index] is Controls.CheckedListBoxItem item)
                item.CheckState = ice.NewValue;
            if (Filling)
                return;
            int index = ice.Index;
            if (IsHandleCreated)
            {
                BeginInvoke(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, GetItemCheckState(index))));
                return;
            }
            // with no handle the event is raised now, with the state the list is about to take
            changing = ice;
            try
            {
                ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, ice.NewValue));
            }
            finally
            {
                changing = null;
            }
        }
    }
}
