// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Rich text editor over a WinForms RichTextBox. RtfText takes RTF (plain text is shown as it is);
    /// a right click builds the context menu (copy, select all), lets PopupMenuShowing change it and
    /// shows what is left.
    /// </summary>
    public partial class RichEditControl : RichTextBox
    {
        public RichEditControl()
        {
            Options.Changed += delegate { ApplyScrollBars(); };
            Appearance = new RichEditAppearance();
        }

        public RichEditViewType ActiveViewType { get; set; }

        public RichEditAppearance Appearance { get; }

        public RichEditControlOptions Options { get; } = new RichEditControlOptions();

        public bool ShowCaretInReadOnly { get; set; } = true;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        /// <summary>The document as RTF; text that isn't RTF is taken as plain text.</summary>
        public string RtfText
        {
            get { return Rtf; }
            set
            {
                if (value != null && value.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                    Rtf = value;
                else
                    Text = value ?? string.Empty;
                if (Appearance.Text.Options.UseBackColor && !Appearance.Text.BackColor.IsEmpty)
                    BackColor = Appearance.Text.BackColor;
            }
        }

        private void ApplyScrollBars()
        {
            bool horizontal = Options.HorizontalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            bool vertical = Options.VerticalScrollbar.Visibility != RichEditScrollbarVisibility.Hidden;
            ScrollBars = horizontal && vertical ? RichTextBoxScrollBars.Both
                : horizontal ? RichTextBoxScrollBars.Horizontal
                : vertical ? RichTextBoxScrollBars.Vertical
                : RichTextBoxScrollBars.None;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
                return;
            var menu = new DXPopupMenu();
            menu.Items.Add(new DXMenuItem("Copy", delegate { Copy(); }) { Enabled = SelectionLength > 0 });
            menu.Items.Add(new DXMenuItem("Select all", delegate { SelectAll(); }));
            var args = new PopupMenuShowingEventArgs(menu);
            PopupMenuShowing?.Invoke(this, args);
            if (args.Menu != null && args.Menu.Items.Count > 0)
                args.Menu.ToContextMenuStrip().Show(this, e.Location);
        }
    }
}
