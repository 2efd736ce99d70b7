// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraRichEdit
{
    /// <summary>Options of a rich text editor about pasting, fields and mail merge: kept, not applied.</summary>
    public partial class RichEditControlOptions
    {
        public CopyPasteOptions CopyPaste { get; } = new CopyPasteOptions();
        public FieldOptions Fields { get; } = new FieldOptions();
        public MailMergeOptions MailMerge { get; } = new MailMergeOptions();

        public class CopyPasteOptions
        {
            public bool MaintainDocumentSectionSettings { get; set; }
        }

        public class FieldOptions
        {
            public bool UseCurrentCultureDateTimeFormat { get; set; }
        }

        public class MailMergeOptions
        {
            public bool KeepLastParagraph { get; set; }
        }
    }
}
