// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit: lists its items (Properties' items, else the data source's
// values) with check boxes in its drop-down; the value is the checked values joined with the separator ("1, 3"), or, where
// the items are the flags of one enumeration (SetFlags), their combined flags. The items' CheckState, the drop-down's
// checks and the value are one set of checks, as in the real editor.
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

        /// <summary>The flags enumeration whose values all the items are, else null.</summary>
        private Type FlagsType()
        {
            var items = Properties.GetItems();
            Type type = items.FirstOrDefault()?.Value?.GetType();
            return type != null && type.IsEnum && type.IsDefined(typeof(FlagsAttribute), false) && items.All(item => item.Value?.GetType() == type) ? type : null;
        }

        protected override object ParseText(string text)
        {
            return EditValue;
        }

        protected override void OnEditValueChanged()
        {
            var tokens = CheckedTokens();
            bool flags = FlagsType() != null;
            long value = flags && (EditValue is Enum || EditValue is int) ? Convert.ToInt64(EditValue) : 0;
            foreach (var item in Properties.GetItems())
                item.CheckState = (flags ? (value & Convert.ToInt64(item.Value)) != 0 : tokens.Contains(Convert.ToString(item.Value))) ? CheckState.Checked : CheckState.Unchecked;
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
                var values = list.Items.Where((item, i) => list.GetItemChecked(i)).Select(item => item.Value);
                Type flags = FlagsType();
                EditValue = flags != null ? Enum.ToObject(flags, values.Sum(v => Convert.ToInt64(v)))
                    : string.Join(Properties.SeparatorChar + " ", values.Select(v => Convert.ToString(v)));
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
