// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemProgressBar.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Step { get; set; } = 10;
        private int minimum;
        private int maximum = 100;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public bool ShowTitle { get; set; }

        /// <summary>When set the title shows the share in percent, otherwise the value.</summary>
        public bool PercentView { get; set; } = true;

        public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var source = item as RepositoryItemProgressBar;
            if (source == null)
                return;
            Minimum = source.Minimum;
            Maximum = source.Maximum;
            Step = source.Step;
            ShowTitle = source.ShowTitle;
            PercentView = source.PercentView;
            BorderStyle = source.BorderStyle;
        }
    }
}
