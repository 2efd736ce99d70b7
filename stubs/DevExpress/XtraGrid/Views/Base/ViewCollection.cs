// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ViewCollection : DevExpress.XtraGrid.Repository.ViewRepositoryCollection
    {
        public void AddRange(BaseView[] views)
        {
            foreach (BaseView view in views)
                Add(view);
        }
    }
}
