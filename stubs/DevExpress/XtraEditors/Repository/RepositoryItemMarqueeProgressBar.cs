// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar: a bar that shows work going on.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        private bool stopped;
        private bool paused;

        public bool Stopped
        {
            get => stopped;
            set { stopped = value; OnPropertiesChanged(); }
        }

        /// <summary>Whether the block stands still where it is.</summary>
        public bool Paused
        {
            get => paused;
            set { paused = value; OnPropertiesChanged(); }
        }

        public System.Drawing.Color StartColor { get; set; }
        public System.Drawing.Color EndColor { get; set; }
        public DevExpress.XtraEditors.Controls.ProgressViewStyle ProgressViewStyle { get; set; }
        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool ShowTitle { get; set; }
    }
}
