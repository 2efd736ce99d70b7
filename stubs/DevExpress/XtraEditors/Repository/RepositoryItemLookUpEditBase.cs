// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings shared by look-up editors: the rows they offer.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBaseAutoSearchEdit
    {
        private object dataSource;

        /// <summary>The rows; the editors made from the item read them again when they change.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (dataSource == value)
                    return;
                dataSource = value;
                OnPropertiesChanged();
            }
        }

        /// <summary>The index of the button that opens the drop-down (the stand-in opens it by the button's kind).</summary>
        public int ActionButtonIndex { get; set; }
    }
}
