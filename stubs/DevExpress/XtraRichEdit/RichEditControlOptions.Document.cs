// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit
{
    /// <summary>Options of a rich text editor about pasting: kept, not applied.</summary>
    public partial class RichEditControlOptions
    {
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();

        public class CopyPasteOptions
        {
            public bool MaintainDocumentSectionSettings { get; set; }
        }
    }
}
