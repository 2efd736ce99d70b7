// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        /// <summary>Links take the colour of the editor's appearance.</summary>
        public bool LinkColorUseParentAppearance { get; set; }

        /// <summary>One click (not a double click) opens the link.</summary>
        public bool SingleClick { get; set; }

        /// <summary>A click beside the link text opens the link too.</summary>
        public bool StartLinkOnClickingEmptySpace { get; set; } = true;

        /// <summary>Lets a handler change the text shown for a value.</summary>
        public event DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler CustomDisplayText;
    }
}
