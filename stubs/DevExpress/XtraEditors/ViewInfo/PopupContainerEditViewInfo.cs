// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class PopupContainerEditViewInfo : BaseEditViewInfo
    {
        public PopupContainerEditViewInfo(RepositoryItem item) : base(item)
        {
        }
    }
}
