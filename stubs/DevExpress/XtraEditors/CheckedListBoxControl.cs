// Stand-in for DevExpress.XtraEditors.CheckedListBoxControl: a WinForms CheckedListBox whose ItemCheck is
// raised after the item's state has changed.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class CheckedListBoxControl : CheckedListBox
    {
        /// <summary>Set while the owner refills the list, so the refill raises no ItemCheck.</summary>
        internal bool Filling;

        public new event Controls.ItemCheckEventHandler ItemCheck;

        protected override void OnItemCheck(System.Windows.Forms.ItemCheckEventArgs ice)
        {
            base.OnItemCheck(ice);
            if (Filling)
                return;
            int index = ice.Index;
            BeginInvokeOrRun(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, GetItemCheckState(index))));
        }

        private void BeginInvokeOrRun(System.Action action)
        {
            if (IsHandleCreated)
                BeginInvoke(action);
            else
                action();
        }
    }
}
