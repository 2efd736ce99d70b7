// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Look-up editor. Rows come from Properties.DataSource (read again each time the list opens or the
    /// text is shown), shown by DisplayMember; the value is the row's ValueMember, or the row itself when
    /// no value member is set. The drop-down is a list of the rows (DropDownRows high), the current one selected.
    /// </summary>
    public class LookUpEdit : PopupBaseEdit
    {
        public LookUpEdit()
        {
            Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo));
            TextBox.ReadOnly = true;
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemLookUpEdit();
        }

        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        /// <summary>Raised before the list drops down; a handler that sets Cancel keeps it closed.</summary>
        public event System.ComponentModel.CancelEventHandler QueryPopUp;

        /// <summary>The text typed to find a row while the list is open; the stand-in's list has no typed search, so it is empty.</summary>
        public string AutoSearchText => string.Empty;

        public override void ShowPopup()
        {
            var args = new System.ComponentModel.CancelEventArgs();
            QueryPopUp?.Invoke(this, args);
            if (args.Cancel || !Properties.RaiseQueryPopUp(this))
                return;
            base.ShowPopup();
        }

        public int ItemIndex
        {
            get => EditValue == null ? -1 : Properties.GetDataSourceRowIndex(Properties.ValueMember, EditValue);
            set => EditValue = RepositoryItemLookUpEdit.GetMemberValue(Properties.GetDataSourceRow(value), Properties.ValueMember);
        }

        public object GetSelectedDataRow()
        {
            return Properties.GetDataSourceRow(ItemIndex);
        }

        protected override string GetDisplayText()
        {
            return EditValue == null ? Properties.NullText ?? string.Empty : Properties.RowDisplayText(EditValue);
        }

        protected override object ParseText(string text)
        {
            return EditValue;
        }

        protected override void RefreshDisplay()
        {
            base.RefreshDisplay();
            TextBox.ReadOnly = true;
        }

        protected override void FillPopup(Form form)
        {
            var list = new ListBox { Dock = DockStyle.Fill };
            form.VisibleChanged += delegate
            {
                if (!form.Visible)
                    return;
                list.Items.Clear();
                for (var row = Properties.GetDataSourceRow(0); row != null; row = Properties.GetDataSourceRow(list.Items.Count))
                    list.Items.Add(System.Convert.ToString(RepositoryItemLookUpEdit.GetMemberValue(row, Properties.DisplayMember)));
                list.SelectedIndex = ItemIndex;
                form.ClientSize = new System.Drawing.Size(form.ClientSize.Width, list.ItemHeight * System.Math.Max(1, System.Math.Min(list.Items.Count, Properties.DropDownRows)) + 4);
            };
            list.Click += delegate
            {
                if (list.SelectedIndex >= 0)
                    ItemIndex = list.SelectedIndex;
                ClosePopup();
            };
            form.Controls.Add(list);
        }
    }
}
