// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit: lists its items (Properties' items, else the data source's
// values) with check boxes in its drop-down; the value is the checked values joined with the separator ("1, 3"). The
// items' CheckState, the drop-down's checks and the value are one set of checks, as in the real editor.
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit, IPopupControl
    {
        private CheckedListBoxControl list;

        public CheckedComboBoxEdit()
        {
            TextBox.ReadOnly = true;
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

        Form IPopupControl.PopupWindow => PopupForm;

        public void SetEditValue(object value)
        {
            EditValue = value;
        }

        /// <summary>The values named in the edit text.</summary>
        private string[] CheckedTokens()
        {
            return (Convert.ToString(EditValue) ?? string.Empty)
                .Split(Properties.SeparatorChar)
                .Select(t => t.Trim())
                .Where(t => t.Length > 0)
                .ToArray();
        }

        protected override object ParseText(string text)
        {
            return EditValue;
        }

        protected override void OnEditValueChanged()
        {
            var tokens = CheckedTokens();
            foreach (var item in Properties.GetItems())
                item.CheckState = tokens.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
            base.OnEditValueChanged();
        }

        protected override void RefreshDisplay()
        {
            base.RefreshDisplay();
            TextBox.ReadOnly = true;
        }

        protected override void FillPopup(Form form)
        {
            var container = new PopupContainerControl { Dock = DockStyle.Fill };
            list = new CheckedListBoxControl { Dock = DockStyle.Fill, CheckOnClick = true };
            container.Controls.Add(list);
            form.Controls.Add(container);
            form.VisibleChanged += delegate
            {
                if (form.Visible)
                    FillList();
            };
            FillList();
            list.ItemCheck += delegate
            {
                if (list.Filling)
                    return;
                var values = list.Items.Where((item, i) => list.GetItemChecked(i)).Select(item => Convert.ToString(item.Value));
                EditValue = string.Join(Properties.SeparatorChar + " ", values);
            };
        }

        private void FillList()
        {
            list.Filling = true;
            try
            {
                list.Items.Clear();
                foreach (var item in Properties.GetItems())
                    list.Items.Add(item, item.CheckState);
                list.Height = Math.Min(list.Items.Count, Properties.DropDownRows) * list.ItemHeight + 4;
            }
            finally
            {
                list.Filling = false;
            }
        }
    }
}
