// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>The images of a document, in the order they stand in its text.</summary>
    public class DocumentImageCollection
    {
        private readonly Document document;
        private readonly List<DocumentImage> images = new List<DocumentImage>();

        internal DocumentImageCollection(Document document)
        {
            this.document = document;
        }

        public DocumentImage Insert(DocumentPosition position, Image image)
        {
            var mark = document.InsertText(position, Document.ImageMark);
            var inserted = new DocumentImage(document.Anchor(mark), image);
            images.Add(inserted);
            return inserted;
        }

        /// <summary>The images within the range (deleted ones are gone).</summary>
        public ReadOnlyCollection<DocumentImage> Get(DocumentRange range)
        {
            images.RemoveAll(i => !document.IsAnchored(i.Range));
            return images
                .Where(i => i.Range.start >= range.start && i.Range.start < range.start + range.length)
                .OrderBy(i => i.Range.start)
                .ToList()
                .AsReadOnly();
        }
    }
}
