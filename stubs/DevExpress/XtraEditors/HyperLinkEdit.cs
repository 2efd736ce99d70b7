// Stand-in for DevExpress.XtraEditors.HyperLinkEdit: shows its value as a link; a double click opens it
// (OpenLink first; when no handler sets Handled the value is started as a path or URL).
using System;
using System.Diagnostics;
using System.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            TextBox.ForeColor = Color.Blue;
            TextBox.Font = new Font(TextBox.Font, FontStyle.Underline);
        }

        protected override RepositoryItemTextEdit CreateProperties()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;

        public event OpenLinkEventHandler OpenLink;

        /// <summary>A double click opens the link (instead of pressing the first button).</summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            ShowBrowser();
        }

        public void ShowBrowser()
        {
            var args = new OpenLinkEventArgs(EditValue);
            OpenLink?.Invoke(this, args);
            if (args.Handled || args.EditValue == null)
                return;
            var link = args.EditValue.ToString();
            if (link.Length > 0)
                Process.Start(link);
        }
    }
}
