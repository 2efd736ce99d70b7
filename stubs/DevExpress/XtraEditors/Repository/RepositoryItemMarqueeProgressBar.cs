// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar: a bar that shows work going on.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public bool Stopped { get; set; }
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool ShowTitle { get; set; }
    }
}
