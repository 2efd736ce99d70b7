// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>An image in a document (a one-character mark in its text), with the address it is tagged with.</summary>
    public class DocumentImage
    {
        internal DocumentImage(DocumentRange range, Image image)
        {
            Range = range;
            Image = image;
        }

        public DocumentRange Range { get; }

        public Image Image { get; }

        public string Uri { get; set; } = string.Empty;
    }
}
