// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public bool UseReadOnlyAppearance { get; set; } = true;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsTab { get; set; }

        private System.Windows.Forms.ScrollBars scrollBars = System.Windows.Forms.ScrollBars.Vertical;

        /// <summary>The scroll bars the memo shows.</summary>
        public System.Windows.Forms.ScrollBars ScrollBars
        {
            get { return scrollBars; }
            set { scrollBars = value; OnPropertiesChanged(); }
        }
    }
}
