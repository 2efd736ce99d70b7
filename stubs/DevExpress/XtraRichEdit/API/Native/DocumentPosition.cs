// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>A place in a document: the number of characters before it.</summary>
    public class DocumentPosition
    {
        private readonly int offset;

        internal DocumentPosition(int offset)
        {
            this.offset = offset;
        }

        public int ToInt() => offset;
    }
}
