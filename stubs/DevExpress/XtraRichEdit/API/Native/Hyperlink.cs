// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit.API.Native
{
    /// <summary>A range of a document that links to an address.</summary>
    public class Hyperlink
    {
        internal Hyperlink(DocumentRange range)
        {
            Range = range;
        }

        public DocumentRange Range { get; }

        public string NavigateUri { get; set; }
    }
}
