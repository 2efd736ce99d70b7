// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraEditors
{
    /// <summary>A path the bread-crumb edit went to.</summary>
    public class BreadCrumbHistoryItem
    {
        public BreadCrumbHistoryItem(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
