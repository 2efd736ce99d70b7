// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    /// <summary>The editor's document, its views, and the click on a hyperlink (raised on a left click inside one).</summary>
    public partial class RichEditControl
    {
        private Document document;

        public Document Document => document ?? (document = new Document(this));

        public bool EnableToolTips { get; set; }

        public RichEditViews Views { get; } = new RichEditViews();

        public event HyperlinkClickEventHandler HyperlinkClick;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left || HyperlinkClick == null)
                return;
            var link = Document.Hyperlinks.At(GetCharIndexFromPosition(e.Location));
            if (link != null)
                HyperlinkClick(this, new HyperlinkClickEventArgs(link, (ModifierKeys & Keys.Control) == Keys.Control));
        }
    }
}
