// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Text editor for several lines; the pop-up editor is the box itself.</summary>
    public class MemoExEdit : ButtonEdit
    {
        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemMemoExEdit();
        }

        public new RepositoryItemMemoExEdit Properties => (RepositoryItemMemoExEdit)base.Properties;

        public event CancelEventHandler QueryPopUp;

        /// <summary>Asks QueryPopUp before the text is edited on several lines.</summary>
        public void ShowPopup()
        {
            var e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            if (!e.Cancel)
                Multiline = true;
        }

        /// <summary>True while the text is edited on several lines (after ShowPopup).</summary>
        public bool IsPopupOpen => Multiline;
    }
}
