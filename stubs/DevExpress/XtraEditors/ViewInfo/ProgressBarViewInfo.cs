// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class ProgressBarViewInfo : ProgressBarBaseViewInfo
    {
        public ProgressBarViewInfo(RepositoryItem item)
            : base(item)
        {
        }
    }
}
