// Stand-in for DevExpress (MRUEdit): a combo box that puts each newly validated value at the top of its list.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MRUEdit : ComboBoxEdit
    {
        public MRUEdit() : base(new RepositoryItemMRUEdit())
        {
        }

        public new RepositoryItemMRUEdit Properties => (RepositoryItemMRUEdit)base.Properties;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Properties.RaiseSelectedIndexChanged(this, e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == System.Windows.Forms.Keys.Return && Properties.ValidateOnEnterKey)
                AddTypedValue();
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);
            AddTypedValue();
        }

        /// <summary>Adds the typed text at the top of the list unless it is there already or a handler refuses it.</summary>
        private void AddTypedValue()
        {
            string text = Text;
            if (string.IsNullOrEmpty(text) || Properties.Items.Contains(text))
                return;
            if (Properties.RaiseAddingMRUItem(this, text))
                Properties.Items.Insert(0, text);
        }
    }
}
