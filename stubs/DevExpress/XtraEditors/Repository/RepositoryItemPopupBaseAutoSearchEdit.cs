// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of drop-down editors that search as the user types (look-up editors).</summary>
    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase
    {
        /// <summary>Whether the user may resize the drop-down.</summary>
        public bool PopupSizeable { get; set; }
    }
}
