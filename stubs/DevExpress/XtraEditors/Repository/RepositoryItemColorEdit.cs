// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public bool ShowSystemColors { get; set; } = true;

        /// <summary>When set the editor's value is the colour's ARGB integer, otherwise a Color.</summary>
        public bool StoreColorAsInteger { get; set; }
    }
}
