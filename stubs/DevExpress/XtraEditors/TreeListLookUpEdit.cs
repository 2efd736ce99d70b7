// Stand-in for DevExpress (TreeListLookUpEdit): a look-up editor over the rows of Properties.DataSource (a list of them,
// or the tree itself where its nodes are checked).
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class TreeListLookUpEdit : LookUpEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemTreeListLookUpEdit();
        }

        public new RepositoryItemTreeListLookUpEdit Properties => (RepositoryItemTreeListLookUpEdit)base.Properties;

        /// <summary>Raised when the drop-down closes, with the value it leaves in the editor.</summary>
        public event CloseUpEventHandler CloseUp;

        /// <summary>Shows the current value's text again (after the list under it changed).</summary>
        public void RefreshEditValue()
        {
            RefreshDisplay();
        }

        protected override void FillPopup(Form form)
        {
            base.FillPopup(form);
            form.VisibleChanged += delegate
            {
                var tree = Properties.TreeList;
                if (form.Visible && tree != null && tree.OptionsView.ShowCheckBoxes && tree.Parent != form)
                {
                    // a tree whose nodes are checked drops down itself (the check boxes are on it)
                    foreach (Control shown in form.Controls)
                        shown.Visible = false;
                    tree.Dock = DockStyle.Fill;
                    form.Controls.Add(tree);
                }
                if (!form.Visible)
                    CloseUp?.Invoke(this, new CloseUpEventArgs(EditValue, true, PopupCloseMode.Normal));
            };
        }
    }
}
