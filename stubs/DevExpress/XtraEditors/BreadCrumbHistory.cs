// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors
{
    /// <summary>The paths the bread-crumb edit went to, oldest first.</summary>
    public class BreadCrumbHistory : Collection<BreadCrumbHistoryItem>
    {
    }
}
