// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>The hyperlinks of a document; a range made a link is shown blue and underlined.</summary>
    public class HyperlinkCollection
    {
        private readonly Document document;
        private readonly List<Hyperlink> links = new List<Hyperlink>();

        internal HyperlinkCollection(Document document)
        {
            this.document = document;
        }

        public Hyperlink Create(DocumentRange range)
        {
            var link = new Hyperlink(document.Anchor(range));
            var look = document.BeginUpdateCharacters(range);
            look.ForeColor = Color.Blue;
            look.Underline = true;
            document.EndUpdateCharacters(look);
            links.Add(link);
            return link;
        }

        /// <summary>The link at the offset, if any.</summary>
        internal Hyperlink At(int offset)
        {
            links.RemoveAll(l => !document.IsAnchored(l.Range));
            return links.FirstOrDefault(l => offset >= l.Range.start && offset < l.Range.start + l.Range.length);
        }
    }
}
