// Stand-in for DevExpress.XtraGrid.Controls.FindControl: the find panel of a grid view. A text box with Find, Clear and
// Close buttons in a layout control; Find gives the text to the view (ColumnView.FindFilterText), Clear empties it,
// Close hides the panel.
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;

namespace DevExpress.XtraGrid.Controls
{
    public class FindControl : XtraUserControl
    {
        protected LayoutControl layoutControl1;
        protected LayoutControlGroup lcGroupMain;
        protected LayoutControlItem lciFind;
        protected LayoutControlItem lciFindButton;
        protected LayoutControlItem lciClearButton;
        protected LayoutControlItem lciCloseButton;

        public ButtonEdit FindEdit { get; }
        public SimpleButton FindButton { get; }
        public SimpleButton ClearButton { get; }
        public SimpleButton CloseButton { get; }

        /// <summary>The view the panel searches.</summary>
        public ColumnView View { get; }

        public FindControl(ColumnView view, object findPanelProperties)
        {
            View = view;
            FindEdit = new ButtonEdit { Name = "FindEdit" };
            FindButton = new SimpleButton { Name = "FindButton", Text = "Find" };
            ClearButton = new SimpleButton { Name = "ClearButton", Text = "Clear" };
            CloseButton = new SimpleButton { Name = "CloseButton", Text = "x" };
            layoutControl1 = new LayoutControl { Name = "layoutControl1", Dock = System.Windows.Forms.DockStyle.Fill };
            lcGroupMain = layoutControl1.Root;
            lciCloseButton = layoutControl1.AddItem(string.Empty, CloseButton);
            lciFind = layoutControl1.AddItem(string.Empty, FindEdit);
            lciFindButton = layoutControl1.AddItem(string.Empty, FindButton);
            lciClearButton = layoutControl1.AddItem(string.Empty, ClearButton);
            Controls.Add(layoutControl1);

            FindButton.Click += (sender, e) => ApplyFindText(FindEdit.Text);
            ClearButton.Click += (sender, e) =>
            {
                FindEdit.Text = string.Empty;
                ApplyFindText(string.Empty);
            };
            CloseButton.Click += (sender, e) => Visible = false;
        }

        private void ApplyFindText(string text)
        {
            if (View != null) View.FindFilterText = text;
        }
    }
}
