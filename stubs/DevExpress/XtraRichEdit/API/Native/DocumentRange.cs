// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>A stretch of a document's text.</summary>
    public class DocumentRange
    {
        internal int start;
        internal int length;

        internal DocumentRange(int start, int length)
        {
            this.start = start;
            this.length = length;
        }

        public DocumentPosition Start => new DocumentPosition(start);

        public DocumentPosition End => new DocumentPosition(start + length);

        public int Length => length;
    }
}
