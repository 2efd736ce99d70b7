// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraLayout
{
    /// <summary>Items taken out of the layout (hidden by the user).</summary>
    public class HiddenItemsCollection : Collection<BaseLayoutItem>
    {
        /// <summary>The layout control whose hidden items these are.</summary>
        internal LayoutControl Owner { get; set; }

        /// <summary>An item dropped from the hidden items leaves the layout control with its control.</summary>
        protected override void RemoveItem(int index)
        {
            Release(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                Release(item);
            base.ClearItems();
        }

        private void Release(BaseLayoutItem item)
        {
            var control = (item as LayoutControlItem)?.Control;
            if (Owner != null && control != null && control.Parent == Owner)
                Owner.Controls.Remove(control);
        }
    }
}
