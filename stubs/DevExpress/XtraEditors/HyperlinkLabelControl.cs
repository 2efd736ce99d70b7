// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;
using System.Text.RegularExpressions;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Label showing a link: a text "&lt;href=target&gt;caption&lt;/href&gt;" shows the caption and a
    /// click gives the target (a plain text is its own target). A visited link is drawn in another colour.
    /// </summary>
    public class HyperlinkLabelControl : LabelControl
    {
        private static readonly Regex Href = new Regex("<href=([^>]*)>(.*?)</href>", RegexOptions.IgnoreCase);
        private string markup;
        private string link;
        private bool linkVisited;

        public HyperlinkLabelControl()
        {
            ForeColor = Color.Blue;
        }

        public event HyperlinkClickEventHandler HyperlinkClick;

        public override string Text
        {
            get => markup;
            set
            {
                markup = value;
                Match match = value == null ? Match.Empty : Href.Match(value);
                link = match.Success ? match.Groups[1].Value : value;
                base.Text = match.Success ? Href.Replace(value, "$2") : value;
            }
        }

        public bool LinkVisited
        {
            get => linkVisited;
            set
            {
                linkVisited = value;
                ForeColor = value ? Color.Purple : Color.Blue;
            }
        }

        protected override void OnClick(System.EventArgs e)
        {
            base.OnClick(e);
            HyperlinkClick?.Invoke(this, new HyperlinkClickEventArgs { Link = link, Text = base.Text });
        }
    }
}
